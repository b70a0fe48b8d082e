unsafe internal partial class Module1 {
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "ComboBoxClear")]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ComboBoxClear(CUiToolbarComboBoxButton* combo);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "ComboBoxAddItem")]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ComboBoxAddItem(CUiToolbarComboBoxButton* combo, char* text);
  /// <summary>
  /// Fills the host's style combo with the text control's formatting style names, replacing what
  /// it listed.
  /// </summary>
  internal static void FillStyleCombo(CUiPrxCtrlDocumentImpl* _this, CUiToolbarComboBoxButton* combo) {
    ComboBoxClear(combo);
    foreach (string name in GetTextControl(_this).FormattingStyles) {
      fixed (char* text = name) {
        ComboBoxAddItem(combo, text);
      }

    }

  }
  /// <summary>
  /// Sets the selection's font name from the CString's text.
  /// </summary>
  internal static void SetSelectionFontName(CUiPrxCtrlDocumentImpl* _this, ATL.CStringT* fontName) {
    GetTextControl(_this).Selection.FontName = new string(StringGetText(fontName));
  }
}
