// The host's part: a frame that loads the module and hosts its document.
static class Program {
  [System.STAThread]
  static void Main() {
    System.Windows.Forms.Application.Run(new System.Windows.Forms.Form { Text = "Document" });
  }
}
