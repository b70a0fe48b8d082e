/*
 * Drives the document module through one disposable Host per test, reaching its implementation,
 * WinForms site and events helper by fixed pointer and int slots. It checks hosting, focus, the
 * message map, the modified state and the viewer's counters.
 */
using System.Windows.Forms;
using Xunit;

public unsafe class DocumentTests {
  [Fact]
  public void CreateObjectAndTheStartHostTheTextControlWithItsRulers() {
    using (Host host = new Host()) {
      // Pointer slot 11 of the document holds its implementation.
      Assert.True(((CUiPrxCtrlDocumentImpl**) host.Document)[11] == host.Impl);
      PrxTextControl control = host.Control;
      Assert.Equal("TextControl", control.Name);
      // Pointer slot 20 of the implementation is the site that parents the text control and both
      // rulers.
      Control site = Module1.GetControl(((Microsoft.VisualC.MFC.CWinFormsControlSite**) host.Impl)[20]);
      Assert.Same(site, control.Parent);
      Assert.Same(site.Controls["rulerBarHorz"], control.RulerBar);
      Assert.Same(site.Controls["rulerBarVert"], control.VerticalRulerBar);
      Assert.True(Module1.GetBaseClass() == Module1.GetCtrlFormClass());
      Assert.False(Module1.IsReadOnly(host.Document));
      Assert.True(Module1.IsEditable(host.Document));
      Assert.Equal(1, Module1.GetPageCount(host.Impl));
      Module1.OnSetFocus(host.Document, null);
      // DoEvents runs the window messages queued so far before FocusTextControl and the focus
      // check.
      Application.DoEvents();
      Module1.FocusTextControl(host.Document);
      Assert.True(control.ContainsFocus);
    }
  }

  [Fact]
  public void TheMessageMapRoutesFocusAndTheTableCommands() {
    // The map's second pointer slot points to its entry table; five of its uint slots are compared
    // with fixed values.
    uint* entry = ((uint**) Module1.GetMessageMap(null))[1];
    Assert.Equal(new uint[] { 7, 0x111, 25563, 25571, 0 }, new[] { entry[0], entry[8], entry[10], entry[11], entry[16] });
  }

  [Fact]
  public void ADocumentIsModifiedByAnEditOrByThePageSetupFlag() {
    using (Host host = new Host()) {
      Assert.False(Module1.IsModified(host.Impl));
      host.Control.Selection.Text = "typed";
      Assert.True(Module1.IsModified(host.Impl));
      // Undoing the only edit clears the modified state again; the byte at offset 180, the
      // page-setup flag of the test name, sets it on its own.
      Module1.UndoEdit(host.Document);
      Assert.False(Module1.IsModified(host.Impl));
      ((byte*) host.Impl)[180] = 1;
      Assert.True(Module1.IsModified(host.Impl));
    }
  }

  [Fact]
  public void WithoutItsControlTheSiteGivesNoTextControlAndRaisesForNoControl() {
    using (Host host = new Host()) {
      Microsoft.VisualC.MFC.CWinFormsControlSite* site = ((Microsoft.VisualC.MFC.CWinFormsControlSite**) host.Impl)[20];
      Control root = Module1.GetControl(site);
      root.Controls.Remove(host.Control);
      Assert.Null(Module1.GetTextControl(host.Impl));
      // Int slot 60 of the site holds the events helper's GCHandle; with the helper's control
      // cleared, GetControl throws.
      System.Runtime.InteropServices.GCHandle helper = System.Runtime.InteropServices.GCHandle.FromIntPtr((System.IntPtr) ((int*) site)[60]);
      ((Microsoft.VisualC.MFC.CWinFormsEventsHelper) helper.Target).m_pControl = null;
      Assert.Throws<System.ArgumentException>(() => Module1.GetControl(site));
    }
  }

  [Fact]
  public void ViewerCommandsAndTheReporterReachTheViewer() {
    using (Host host = new Host()) {
      // Baselines are read first, so each check is an increase of one whatever was counted before.
      int first = Host.HostCount("SheetCommandFirst", -1), second = Host.HostCount("SheetCommandSecond", -1);
      int third = Host.HostCount("SheetCommandThird", -1), updates = Host.HostCount("ReporterUpdate", -1);
      Module1.OnSheetCommandFirst(host.Document);
      Module1.OnSheetCommandSecond(host.Document);
      Module1.OnSheetCommandThird(host.Document);
      Module1.UpdateReporter(host.Document, host.Reporter);
      Assert.Equal(new[] { first + 1, second + 1, third + 1, updates + 1 }, new[] { Host.HostCount("SheetCommandFirst", -1),
          Host.HostCount("SheetCommandSecond", -1), Host.HostCount("SheetCommandThird", -1), Host.HostCount("ReporterUpdate", -1) });
      // A moved input position updates the reporter through the document's event sink.
      host.Control.Selection.Text = "moved";
      Application.DoEvents();
      // Checks only that the event sink made at least one more update, not how many.
      Assert.True(Host.HostCount("ReporterUpdate", -1) > updates + 1);
    }
  }
}
