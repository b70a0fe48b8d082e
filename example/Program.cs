// The host's part: a frame that loads the module, registers the window its dialogs show in, creates its document and
// the document's window, attaches a viewer with a reporter, hands key messages to the document and sends it commands
// from a menu.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// Builds a frame whose fill panel hosts the module's document window, with a right-hand list
/// mirroring the viewer's text fields bar, a top combo mirroring its style names, and a status line
/// for page count and modified state. Main builds the menu, then creates the document, its window
/// and a viewer with a reporter, in that order, before starting the message loop. A 300 ms timer
/// copies the bar and combo out of native memory. A key filter and the menu handlers all reach the
/// document through the one static pointer.
/// </summary>
unsafe static class Program {
  [DllImport("stubs")] static extern CUiPrxReportViewer* HostCreateViewer(int withReporter);
  [DllImport("stubs")] static extern void HostAttachViewer(CUiPrxSheet* sheet, CUiPrxReportViewer* viewer);
  [DllImport("stubs")] static extern int HostBarCount(CUiCtrlPrxTextFieldsBar* bar);
  [DllImport("stubs")] static extern char* HostBarName(CUiCtrlPrxTextFieldsBar* bar, int index);
  [DllImport("stubs")] static extern int HostBarId(CUiCtrlPrxTextFieldsBar* bar, int index);
  [DllImport("stubs")] static extern int HostComboCount(CUiToolbarComboBoxButton* combo);
  [DllImport("stubs")] static extern char* HostComboItem(CUiToolbarComboBoxButton* combo, int index);

  /// <summary>
  /// Set once in Main and read by every handler, the filter and EditFirstTextField at the moment
  /// they run.
  /// </summary>
  static CUiPrxCtrlDocument* document;
  static Form frame;

  [STAThread]
  static void Main() {
    DialogWindow.Register();
    frame = new Form { Text = "Document", Width = 1000, Height = 700 };
    Panel view = new Panel { Dock = DockStyle.Fill };
    ListBox bar = new ListBox { Dock = DockStyle.Right, Width = 180 };
    ComboBox styles = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
    StatusStrip status = new StatusStrip();
    ToolStripStatusLabel state = new ToolStripStatusLabel();
    status.Items.Add(state);
    // WinForms docks later-added controls first, so the fill panel, added first, gets whatever the
    // list, combo, status strip and menu leave.
    frame.Controls.Add(view);
    frame.Controls.Add(bar);
    frame.Controls.Add(styles);
    frame.Controls.Add(status);
    // The menu is built before the document exists, which is why Item reads the static field when
    // clicked rather than when built.
    frame.MainMenuStrip = Menu();
    frame.Controls.Add(frame.MainMenuStrip);

    // The host creates the document through its runtime class, then its window, then attaches its viewer.
    document = (CUiPrxCtrlDocument*) Module1.CreateObject();
    Module1.CreateDocumentWindow(document, view);
    // DocumentConstruct places the sheet part 124 bytes into the document, so the viewer is
    // attached to that part, not to the document's start.
    CUiPrxSheet* sheet = (CUiPrxSheet*) ((byte*) document + 124);
    // An argument of 1 asks for a viewer with a reporter, which the next lines and the timer
    // depend on.
    CUiPrxReportViewer* viewer = HostCreateViewer(1);
    HostAttachViewer(sheet, viewer);
    CUiPrxBaseReporter* reporter = Module1.ReportViewerGetReporter(viewer);
    Application.AddMessageFilter(new KeyFilter());

    // The viewer's bar and combo are shown as the module leaves them.
    Timer refresh = new Timer { Interval = 300 };
    refresh.Tick += (s, e) => {
      CUiCtrlPrxTextFieldsBar* b = Module1.ReporterGetTextFieldsBar(reporter);
      string[] fields = new string[HostBarCount(b)];
      for (int i = 0; i < fields.Length; i++) fields[i] = new string(HostBarName(b, i)) + " (" + HostBarId(b, i) + ")";
      // The lists are rebuilt only when their joined text differs, so an unchanged tick keeps the
      // user's selection and scroll position.
      if (string.Join("\n", fields) != string.Join("\n", Items(bar.Items))) { bar.Items.Clear(); bar.Items.AddRange(fields); }
      CUiToolbarComboBoxButton* c = Module1.ReporterGetStyleCombo(reporter);
      string[] names = new string[HostComboCount(c)];
      for (int i = 0; i < names.Length; i++) names[i] = new string(HostComboItem(c, i));
      if (string.Join("\n", names) != string.Join("\n", Items(styles.Items))) { styles.Items.Clear(); styles.Items.AddRange(names); }
      // Pointer slot 42 holds the implementation object that DocumentConstruct created.
      state.Text = "Pages: " + Module1.GetPageCount(((CUiPrxCtrlDocumentImpl**) document)[42]) +
          (Module1.IsModified(((CUiPrxCtrlDocumentImpl**) document)[42]) ? "  modified" : "");
    };
    refresh.Start();
    // Bar rows follow the bar's own index order, so the selected row index is the field index
    // passed to the module.
    bar.DoubleClick += (s, e) => { if (bar.SelectedIndex >= 0) Module1.ScrollToTextField(document, bar.SelectedIndex); };
    // Focus is given on Shown, once the frame and the document's window exist on screen.
    frame.Shown += (s, e) => Module1.FocusTextControl(document);
    Application.Run(frame);
  }

  /// <summary>
  /// The ListBox and ComboBox hold only strings added from string arrays, so copying into a string
  /// array works.
  /// </summary>
  static string[] Items(System.Collections.IList list) {
    string[] items = new string[list.Count];
    list.CopyTo(items, 0);
    return items;
  }

  /// <summary>Key messages reach the document's PreTranslateMessage as the host's message loop would hand them.</summary>
  class KeyFilter : IMessageFilter {
    public bool PreFilterMessage(ref Message m) {
      // 0x0100 to 0x0109 is the Win32 keyboard message range, from WM_KEYDOWN to WM_UNICHAR.
      if (m.Msg < 0x0100 || m.Msg > 0x0109) return false;
      // Only the frame's own messages: a dialog's keys stay in the dialog.
      Control target = Control.FromHandle(m.HWnd);
      if (target == null || target.FindForm() != frame) return false;
      // Both parameters are truncated to 32 bits to fit the native MSG fields.
      tagMSG msg = new tagMSG { message = m.Msg, wParam = (int) (long) m.WParam, lParam = (int) (long) m.LParam };
      // Returning true tells WinForms to stop dispatching the message, so a key the document
      // translates never reaches the focused control.
      return Module1.PreTranslateMessage(document, &msg) != 0;
    }
  }

  delegate void Handler(CUiPrxCtrlDocument* document);

  static ToolStripMenuItem Item(string text, Handler handler) {
    // The static document is read at click time and passed to the handler.
    return new ToolStripMenuItem(text, null, (s, e) => handler(document));
  }

  /// <summary>A table command goes through the document's message map, as WM_COMMAND with the command's id.</summary>
  static ToolStripMenuItem Command(string text, uint id) {
    return new ToolStripMenuItem(text, null, (s, e) => {
      // The map's second pointer is its entry array; each entry spans 8 uints, and a zero message
      // ends the walk.
      for (uint* entry = ((uint**) Module1.GetMessageMap(document))[1]; entry[0] != 0; entry += 8) {
        // The entry matches only on WM_COMMAND with the id inside its first-to-last range, so
        // 25572, above the map's last id 25571, runs nothing.
        if (entry[0] == 0x0111 && id >= entry[2] && id <= entry[3]) {
          // The loop does not stop at a match, so each matching entry's handler is called.
          Marshal.GetDelegateForFunctionPointer<Module1.CommandRangeHandler>((IntPtr) ((void**) entry)[3])(document, id);
        }
      }
    });
  }

  /// <summary>A CString holding the text: the 4-byte address of its characters.</summary>
  static ATL.CStringT* CString(string text) {
    ATL.CStringT* s = (ATL.CStringT*) Module1.@new(4);
    // The characters stay pinned only for the length of the construct call.
    fixed (char* chars = text) Module1.StringConstruct(s, chars);
    return s;
  }

  static MenuStrip Menu() {
    ToolStripMenuItem edit = new ToolStripMenuItem("Edit", null,
        Item("Undo", Module1.UndoEdit), Item("Redo", Module1.RedoEdit), Item("Cut", Module1.CutSelection),
        Item("Copy", Module1.CopySelection), Item("Paste", Module1.PasteClipboard), Item("Find...", Module1.ShowFindDialog),
        Item("Replace...", Module1.ShowReplaceDialog));
    edit.DropDownOpening += (s, e) => {
      // Indices follow the Edit items' order, 0 Undo to 4 Paste; Find and Replace are never
      // disabled.
      edit.DropDownItems[0].Enabled = Module1.CanUndoEdit(document);
      edit.DropDownItems[1].Enabled = Module1.CanRedoEdit(document);
      edit.DropDownItems[2].Enabled = Module1.CanCutSelection(document);
      edit.DropDownItems[3].Enabled = Module1.CanCopySelection(document);
      edit.DropDownItems[4].Enabled = Module1.CanPasteClipboard(document);
    };
    ToolStripMenuItem table = new ToolStripMenuItem("Table", null,
        Command("Insert table...", 25564), Command("Insert row above", 25569), Command("Insert row below", 25570),
        Command("Insert column before", 25567), Command("Insert column after", 25568), Command("Remove row", 25563),
        Command("Remove column", 25566), Command("Remove table", 25565), Command("Table format...", 25571),
        Item("Table format (document)...", Module1.OnTableFormat), Command("Unknown command", 25572));
    table.DropDownOpening += (s, e) => {
      // Index 0 is Insert table and index 5 Remove row, each with its own check; indices 1 to 8
      // apart from 5 share CanEditTable, and the last two items are never changed.
      table.DropDownItems[0].Enabled = Module1.CanInsertTable(document);
      table.DropDownItems[5].Enabled = Module1.CanRemoveRow(document);
      for (int i = 1; i < 9; i++) if (i != 5) table.DropDownItems[i].Enabled = Module1.CanEditTable(document);
    };
    return new MenuStrip { Items = {
      new ToolStripMenuItem("Format", null,
          Item("Bold", Module1.ToggleBold), Item("Italic", Module1.ToggleItalic),
          Item("Size 12", d => Module1.SetFontSize(d, 12)), Item("Size 20", d => Module1.SetFontSize(d, 20)),
          Item("Font DejaVu Serif", d => Module1.SetFontName(d, CString("DejaVu Serif"))),
          Item("Text red", d => Module1.SetTextForeColor(d, 0x0000FF)), Item("Background yellow", d => Module1.SetTextBackColor(d, 0x00FFFF)),
          Item("Font dialog...", Module1.ShowFontDialog), Item("Font (document)...", Module1.OnFont)),
      new ToolStripMenuItem("Paragraph", null,
          Item("Align left", Module1.AlignLeft), Item("Center", Module1.AlignCenter), Item("Align right", Module1.AlignRight),
          Item("Justify", Module1.AlignJustify), Item("Numbered list", Module1.ToggleNumberedList),
          Item("Bulleted list", Module1.ToggleBulletedList), Item("Paragraph dialog...", Module1.ShowParagraphDialog),
          Item("Paragraph (document)...", Module1.OnParagraphFormat), Item("List dialog...", Module1.ShowListDialog),
          Item("List (document)...", Module1.OnListFormat), Item("Styles dialog...", Module1.ShowStylesDialog),
          Item("Styles (document)...", Module1.OnFormattingStyles)),
      edit, table,
      new ToolStripMenuItem("View", null,
          Item("Page setup...", d => Module1.ShowPageSetup(((CUiPrxCtrlDocumentImpl**) d)[42])),
          Item("Zoom 100%", d => Module1.SetZoom(d, 100)), Item("Zoom 150%", d => Module1.SetZoom(d, 150)),
          Item("Control characters", Module1.ToggleControlChars)),
      new ToolStripMenuItem("Text fields", null,
          Item("Insert text field", d => Module1.GetTextControl(((CUiPrxCtrlDocumentImpl**) d)[42]).TextFields.Add(new TXTextControl.TextField("value") { Name = "field" })),
          Item("Edit first text field...", EditFirstTextField),
          Item("Scroll to first text field", d => Module1.ScrollToTextField(d, 0)),
          Item("Refresh text fields bar", Module1.UpdateTextFieldsBar)),
      new ToolStripMenuItem("Viewer", null,
          Item("Command 1", Module1.OnSheetCommandFirst), Item("Command 2", Module1.OnSheetCommandSecond),
          Item("Command 3", Module1.OnSheetCommandThird),
          Item("Update reporter", d => Module1.UpdateReporter(d, Module1.ReportViewerGetReporter(Module1.SheetGetViewer((CUiPrxSheet*) ((byte*) d + 124)))))) } };
  }

  /// <summary>The host's text fields bar opens the module's edit dialog for a field and writes the result back.</summary>
  static void EditFirstTextField(CUiPrxCtrlDocument* d) {
    // Index 0 is the first text field; with none, null comes back and no dialog opens.
    TXTextControl.TextField field = Module1.GetTextFieldAt(((CUiPrxCtrlDocumentImpl**) d)[42], 0);
    if (field == null) return;
    // 556 bytes are taken from the module's allocator for the dialog, whose owner is the document
    // seen as a window.
    CUiTextFieldEditDlg* dialog = Module1.TextFieldEditConstruct((CUiTextFieldEditDlg*) Module1.@new(556), (CWnd*) d);
    Module1.TextFieldEditSetName(dialog, CString(field.Name));
    Module1.TextFieldEditSetValue(dialog, CString(field.Text));
    // A result of 1 is IDOK, so a cancelled dialog leaves the field as it was.
    if (Module1.AxiomDialogDoModal((CUiAxiomDialog*) dialog) == 1) {
      // The dialog's name CString lies at byte 548 and its value at byte 552.
      field.Name = new string(Module1.StringGetText((ATL.CStringT*) ((byte*) dialog + 548)));
      field.Text = new string(Module1.StringGetText((ATL.CStringT*) ((byte*) dialog + 552)));
    }
    // The destructor runs before the block is handed back to the module's allocator.
    Module1.TextFieldEditDestruct(dialog);
    Module1.delete(dialog);
  }
}
