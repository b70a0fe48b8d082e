// The host's part for the tests: a frame with the module's document in it, created as the example creates it.
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal unsafe sealed class Host : System.IDisposable {
  [DllImport("stubs")] public static extern CUiPrxReportViewer* HostCreateViewer(int withReporter);
  [DllImport("stubs")] public static extern void HostAttachViewer(CUiPrxSheet* sheet, CUiPrxReportViewer* viewer);
  [DllImport("stubs")] public static extern int HostCount(string name, int value);
  [DllImport("stubs")] public static extern int HostBarCount(CUiCtrlPrxTextFieldsBar* bar);
  [DllImport("stubs")] public static extern char* HostBarName(CUiCtrlPrxTextFieldsBar* bar, int index);
  [DllImport("stubs")] public static extern int HostBarId(CUiCtrlPrxTextFieldsBar* bar, int index);
  [DllImport("stubs")] public static extern int HostComboCount(CUiToolbarComboBoxButton* combo);
  [DllImport("stubs")] public static extern char* HostComboItem(CUiToolbarComboBoxButton* combo, int index);

  public readonly Form Frame = new Form();
  public readonly CUiPrxCtrlDocument* Document;
  public readonly CUiPrxReportViewer* Viewer;

  // The host's start: the module's dialogs show in the host's dialog window.
  static Host() => DialogWindow.Register();

  public Host(bool withReporter = true) {
    Document = (CUiPrxCtrlDocument*) Module1.CreateObject();
    Module1.CreateDocumentWindow(Document, Frame);
    Viewer = HostCreateViewer(withReporter ? 1 : 0);
    HostAttachViewer(Sheet, Viewer);
    Frame.Show();
    Application.DoEvents();
  }

  public CUiPrxCtrlDocumentImpl* Impl => ((CUiPrxCtrlDocumentImpl**) Document)[42];
  public CUiPrxSheet* Sheet => (CUiPrxSheet*) ((byte*) Document + 124);
  public PrxTextControl Control => Module1.GetTextControl(Impl);
  public CUiPrxBaseReporter* Reporter => Module1.ReportViewerGetReporter(Viewer);

  public string[] Bar() {
    CUiCtrlPrxTextFieldsBar* bar = Module1.ReporterGetTextFieldsBar(Reporter);
    string[] items = new string[HostBarCount(bar)];
    for (int i = 0; i < items.Length; i++) items[i] = new string(HostBarName(bar, i)) + ":" + HostBarId(bar, i);
    return items;
  }

  public string[] Combo() {
    CUiToolbarComboBoxButton* combo = Module1.ReporterGetStyleCombo(Reporter);
    string[] items = new string[HostComboCount(combo)];
    for (int i = 0; i < items.Length; i++) items[i] = new string(HostComboItem(combo, i));
    return items;
  }

  /// <summary>A CString holding the text, in the layout the module reads.</summary>
  public static ATL.CStringT* CString(string text) {
    ATL.CStringT* s = (ATL.CStringT*) Module1.@new(4);
    fixed (char* chars = text) Module1.StringConstruct(s, chars);
    return s;
  }

  /// <summary>Hands the next dialog (a form with an OK button) to answer once it is shown.</summary>
  public static void OnNextDialog(System.Action<Form> answer) {
    Timer timer = new Timer { Interval = 50 };
    timer.Tick += (s, e) => {
      Form[] forms = new Form[Application.OpenForms.Count];
      ((System.Collections.ICollection) Application.OpenForms).CopyTo(forms, 0);
      foreach (Form form in forms) {
        if (form.AcceptButton == null) continue;
        timer.Dispose();
        answer(form);
        return;
      }
    };
    timer.Start();
  }

  /// <summary>Answers the next dialog window: fills the inputs named by control ids, then presses OK or Cancel.</summary>
  public static void AnswerDialog(bool ok, params (int id, object value)[] inputs) => OnNextDialog(form => {
    foreach ((int id, object value) in inputs) {
      Control input = form.Controls[id.ToString()];
      if (input is NumericUpDown number) number.Value = (int) value;
      else input.Text = (string) value;
    }
    ((Button) (ok ? form.AcceptButton : form.CancelButton)).PerformClick();
  });

  public void Dispose() => Frame.Dispose();
}
