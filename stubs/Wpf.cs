// Stand-ins for the two WPF types that the module's bridges use (a font collection and an animation editor). WPF is
// not on this platform and is not rebuilt: these are plain classes with the members the module calls.
namespace Prognoz.P5.WPF.Utils.Text {
  public class FontCollection {
    public static readonly FontCollection INST = new FontCollection();
    public readonly System.Collections.Generic.List<string> FontFamilies = new System.Collections.Generic.List<string>();
  }
}

namespace Prognoz.P5.Wpf.Controls.ChartAnimationEditor {
  public class Editor {
    public string ExportXaml { get; set; }
    public string ResultSettings { get; set; }
    public string ClientCulture { get; set; }
  }
}
