// Stand-in for MFC's managed WinForms site (namespace Microsoft.VisualC.MFC), which is not on this platform: the site
// that hosts a WinForms control in a parent, in the native layout the module reads.
namespace Microsoft.VisualC.MFC {
  public class CWinFormsEventsHelper {
    public System.Windows.Forms.Control m_pControl;
  }

  public unsafe struct CWinFormsControlSite {
    [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "new")]
    static extern void* New(uint size);

    /// <summary>
    /// Creates a control of the given type docked in the parent and returns its site: a native block whose int slot
    /// 60 holds the GCHandle of the events helper that refers to the control.
    /// </summary>
    public static CWinFormsControlSite* CreateManagedControl(System.Type type, System.Windows.Forms.Control parent) {
      System.Windows.Forms.Control control = (System.Windows.Forms.Control) System.Activator.CreateInstance(type);
      control.Dock = System.Windows.Forms.DockStyle.Fill;
      parent.Controls.Add(control);
      CWinFormsEventsHelper helper = new CWinFormsEventsHelper();
      helper.m_pControl = control;
      CWinFormsControlSite* site = (CWinFormsControlSite*) New(256);
      ((int*) site)[60] = (int) System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(helper));
      return site;
    }
  }

  public struct CControlCreationInfoEx { }
  public struct aj { }
}
