unsafe internal partial class Module1 {
  /// <summary>
  /// ShowPageSetup's gate. Its dialog starts from a new PageSettings and FindPaperSize from a new
  /// PrintDocument, and both take the default printer's settings; so page setup is offered only
  /// when a printer is installed and the default one is valid (among the installed printers) and
  /// lists paper sizes. The document itself is not consulted.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanShowPageSetup(CUiPrxCtrlDocumentImpl* _this) {
    try{
      // The installed printers are asked first: that reads the printing system's list afresh.
      if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0) {
        return false;
      }

      System.Drawing.Printing.PrinterSettings printer = new System.Drawing.Printing.PrinterSettings();
      return printer.IsValid && printer.PaperSizes.Count > 0;
    }catch (System.Exception) {
      // A default printer whose settings cannot be read (removed, or its driver missing) is not
      // usable either.
      return false;
    }
  }
}
