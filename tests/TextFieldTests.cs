/*
 * Tests the text-field support of a TX Text Control host through Module1 entry points. Covered are
 * a bar listing fields as "name:ID" that follows field events, scrolling by bar index, lookup by
 * index and ID, a name/value edit dialog, and an interface accessor. Document tests use a
 * disposable Host. Dialog tests build the dialog on raw native memory and read its strings and
 * child windows at fixed byte offsets.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

public unsafe class TextFieldTests {

  /// <summary>
  /// Returns the added field so tests can compare its identity or its assigned ID.
  /// </summary>
  static TextField Add(Host host, string name, string text, int id = 0) {
    TextField field = new TextField(text) { Name = name, ID = id };
    host.Control.TextFields.Add(field);
    return field;
  }

  /// <summary>
  /// Offset 548 holds the stored name and 552 the stored value, as the Dialog helper's setters
  /// show.
  /// </summary>
  static string Text(void* dialog, int offset) => new string(Module1.StringGetText((ATL.CStringT*) ((byte*) dialog + offset)));

  /// <summary>
  /// Reads what the child window currently shows rather than the dialog's stored strings.
  /// </summary>
  static string EditText(CUiTextFieldEditDlg* dialog, int offset) {
    ATL.CStringT* text = Host.CString("");
    Module1.WndGetWindowText((CWnd*) ((byte*) dialog + offset), text);
    return new string(Module1.StringGetText(text));
  }

  static CUiTextFieldEditDlg* Dialog(string name, string value) {
    // Constructs the dialog in place on 556 raw bytes; callers must destruct it.
    CUiTextFieldEditDlg* dialog = Module1.TextFieldEditConstruct((CUiTextFieldEditDlg*) Module1.@new(556), null);
    Module1.TextFieldEditSetName(dialog, Host.CString(name));
    Module1.TextFieldEditSetValue(dialog, Host.CString(value));
    return dialog;
  }

  [Fact]
  public void FieldEventsKeepTheBarInStepAndScrollingTakesTheBarIndex() {
    using (Host host = new Host()) {
      host.Control.Selection.Text = "start ";
      TextField first = Add(host, "one", "x1");
      host.Control.Selection.Text = " mid ";
      TextField second = Add(host, "two", "y2");
      // Entries follow insertion order.
      Assert.Equal(new[] { "one:" + first.ID, "two:" + second.ID }, host.Bar());
      first.Name = "renamed";
      first.Text = "x11";
      // Only the name is listed, so the text change leaves the entries unaffected.
      Assert.Equal(new[] { "renamed:" + first.ID, "two:" + second.ID }, host.Bar());
      Module1.ScrollToTextField(host.Document, 0);
      // The first field comes after "start ", which is six characters, so the selection moves to
      // offset 6.
      Assert.Equal(6, host.Control.Selection.Start);
      Module1.ScrollToTextField(host.Document, 1);
      Assert.Equal(host.Control.Text.IndexOf("y2"), host.Control.Selection.Start);
      host.Control.TextFields.Remove(first);
      Assert.Equal(new[] { "two:" + second.ID }, host.Bar());
    }
  }

  [Fact]
  public void TheEditWindowGivesBackTheEnteredNameAndValueAndCancelKeepsTheOldOnes() {
    using (Host host = new Host()) {
      CUiTextFieldEditDlg* dialog = Dialog("customer", "Jane Doe");
      // Answering false cancels even with new values entered: DoModal returns 2 and the seeded
      // strings remain.
      Host.AnswerDialog(false, (25854, "client"), (25856, "John Roe"));
      Assert.Equal(2, Module1.AxiomDialogDoModal((CUiAxiomDialog*) dialog));
      Assert.Equal(new[] { "customer", "Jane Doe" }, new[] { Text(dialog, 548), Text(dialog, 552) });
      // Answering true returns 1 and stores the entered strings.
      Host.AnswerDialog(true, (25854, "client"), (25856, "John Roe"));
      Assert.Equal(1, Module1.AxiomDialogDoModal((CUiAxiomDialog*) dialog));
      Assert.Equal(new[] { "client", "John Roe" }, new[] { Text(dialog, 548), Text(dialog, 552) });
      Module1.TextFieldEditDestruct(dialog);
    }
  }

  [Fact]
  public void OnInitDialogShowsTheStringsAndReadValuesAndOnOKReadTheEditsBack() {
    CUiTextFieldEditDlg* dialog = Dialog("name", "value");
    // Initialization copies the stored name and value into the edit windows at 380 and 464.
    Assert.Equal(1, Module1.TextFieldEditOnInitDialog(dialog));
    Assert.Equal(new[] { "name", "value" }, new[] { EditText(dialog, 380), EditText(dialog, 464) });
    fixed (char* n = "typed name", v = "typed value") {
      Module1.WndSetWindowText((CWnd*) ((byte*) dialog + 380), n);
      Module1.WndSetWindowText((CWnd*) ((byte*) dialog + 464), v);
    }
    Module1.TextFieldEditReadValues(dialog);
    Assert.Equal(new[] { "typed name", "typed value" }, new[] { Text(dialog, 548), Text(dialog, 552) });
    fixed (char* n = "ok name") Module1.WndSetWindowText((CWnd*) ((byte*) dialog + 380), n);
    // OK reads the edits back as well, so only the changed name differs afterwards.
    Module1.TextFieldEditOnOK(dialog);
    Assert.Equal(new[] { "ok name", "typed value" }, new[] { Text(dialog, 548), Text(dialog, 552) });
  }

  [Fact]
  public void GetTextFieldAtAndFindTextFieldById() {
    using (Host host = new Host()) {
      Assert.Null(Module1.GetTextFieldAt(host.Impl, 0));
      Assert.Null(Module1.FindTextFieldById(host.Impl, 0));
      TextField a = Add(host, "a", "a", 7), b = Add(host, "b", "b", 7), c = Add(host, "c", "c");
      // With three fields, both -1 and 3 fall outside 0..2 and give null.
      Assert.Null(Module1.GetTextFieldAt(host.Impl, -1));
      Assert.Null(Module1.GetTextFieldAt(host.Impl, 3));
      Assert.Same(a, Module1.GetTextFieldAt(host.Impl, 0));
      Assert.Same(c, Module1.GetTextFieldAt(host.Impl, 2));
      // a and b share ID 7, and the lookup returns the earlier-added a.
      Assert.Same(a, Module1.FindTextFieldById(host.Impl, 7));
      Assert.Same(c, Module1.FindTextFieldById(host.Impl, c.ID));
      Assert.Null(Module1.FindTextFieldById(host.Impl, 99));
    }
  }

  [Fact]
  public void WithoutAReporterNothingReachesTheBarOrTheTextControl() {
    using (Host host = new Host(false)) {
      int updates = Host.HostCount("ReporterUpdate", -1);
      Add(host, "f", "text");
      // Pumps messages so that any deferred refresh would run before the count is compared.
      Application.DoEvents();
      Assert.Equal(updates, Host.HostCount("ReporterUpdate", -1));
      // With the text control gone, a refresh that got past the reporter check would fail in FillTextFieldsBar.
      Module1.GetControl(((Microsoft.VisualC.MFC.CWinFormsControlSite**) host.Impl)[20]).Controls.Remove(host.Control);
      Module1.UpdateTextFieldsBar(host.Document);
      Module1.UpdateTextFieldsBarFromSheet((CUiPrxCtrlDocument*) host.Sheet);
    }
  }

  [Fact]
  public void TheSheetsEntryRefreshesItsDocumentsBar() {
    using (Host host = new Host()) {
      TextField field = Add(host, "f", "text");
      // Emptying the bar first means only the sheet refresh can repopulate it.
      Module1.TextFieldsBarClear(Module1.ReporterGetTextFieldsBar(host.Reporter));
      Assert.Empty(host.Bar());
      Module1.UpdateTextFieldsBarFromSheet((CUiPrxCtrlDocument*) host.Sheet);
      Assert.Equal(new[] { "f:" + field.ID }, host.Bar());
    }
  }

  [Fact]
  public void TextFieldsGetInterfaceRaisesEPointerForNoInterface() {
    IPrxTextFieldsPtr* holder = (IPrxTextFieldsPtr*) Module1.@new(4);
    // A holder without an interface raises HRESULT 0x80004003, the E_POINTER of the test name.
    COMException e = Assert.Throws<COMException>(() => Module1.TextFieldsGetInterface(holder));
    Assert.Equal(unchecked((int) 0x80004003), e.HResult);
    IPrxTextFields* fields = (IPrxTextFields*) Module1.@new(4);
    ((IPrxTextFields**) holder)[0] = fields;
    Assert.True(Module1.TextFieldsGetInterface(holder) == fields);
  }
}
