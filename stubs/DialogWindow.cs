// Stand-in for the host UI library's dialog window: the modal WinForms window in which the MFC dialog stand-in
// (stubs/native/mfc.c) shows a dialog's bound controls for a user to change. The dialog's template, with its labels,
// is the host's resource: each input is labelled and named with its control id.
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public static unsafe class DialogWindow {
  /// <summary>A bound control as the native dialog hands it over.</summary>
  public struct BoundControl {
    public void* Window;
    public int Id, Integer, Value, Minimum, Maximum;
    public char* Text;
  }

  [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
  delegate int ShowEntry(int templateId, int count, BoundControl* controls);
  static readonly ShowEntry show = Show;

  [DllImport("stubs")] static extern void HostSetDialogWindow(ShowEntry show);
  [DllImport("stubs")] static extern int IntegerEditSetValue(void* edit, int value, int notify);
  [DllImport("stubs", CharSet = CharSet.Unicode)] static extern void WndSetWindowText(void* window, string text);

  /// <summary>The host's start: from now on DoModal shows its dialogs in this window.</summary>
  public static void Register() => HostSetDialogWindow(show);

  /// <summary>One input a control, in binding order; OK writes each back into its control and returns 1.</summary>
  static int Show(int templateId, int count, BoundControl* controls) {
    using (Form form = new Form { Text = "Dialog " + templateId, FormBorderStyle = FormBorderStyle.FixedDialog,
        MaximizeBox = false, MinimizeBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent,
        ClientSize = new Size(300, 50 + 30 * count) }) {
      Control[] inputs = new Control[count];
      for (int i = 0; i < count; i++) {
        BoundControl c = controls[i];
        // A value stored outside the range is shown as it is, as the edit holds it.
        inputs[i] = c.Integer != 0
            ? new NumericUpDown { Minimum = System.Math.Min(c.Minimum, c.Value), Maximum = System.Math.Max(c.Maximum, c.Value), Value = c.Value }
            : (Control) new TextBox { Text = c.Text == null ? "" : new string(c.Text) };
        inputs[i].Name = c.Id.ToString();
        inputs[i].Bounds = new Rectangle(110, 12 + 30 * i, 180, 22);
        form.Controls.Add(new Label { Text = c.Id.ToString(), Bounds = new Rectangle(10, 15 + 30 * i, 95, 20) });
        form.Controls.Add(inputs[i]);
      }
      Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(130, 18 + 30 * count, 75, 25) };
      Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(215, 18 + 30 * count, 75, 25) };
      form.Controls.AddRange(new Control[] { ok, cancel });
      form.AcceptButton = ok;
      form.CancelButton = cancel;
      if (form.ShowDialog() != DialogResult.OK) return 0;
      for (int i = 0; i < count; i++) {
        if (inputs[i] is NumericUpDown number) IntegerEditSetValue(controls[i].Window, (int) number.Value, 0);
        else WndSetWindowText(controls[i].Window, inputs[i].Text);
      }
      return 1;
    }
  }
}
