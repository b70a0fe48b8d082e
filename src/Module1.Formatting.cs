unsafe internal partial class Module1 {
  internal static void adi(CUiPrxCtrlDocumentImpl* _this, CUiToolbarComboBoxButton* combo) { throw new System.NotImplementedException(); }
  internal static void adm(CUiPrxCtrlDocumentImpl* _this, ATL.ag* fontName) { throw new System.NotImplementedException(); }
}
