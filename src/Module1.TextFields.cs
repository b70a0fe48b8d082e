unsafe internal partial class Module1 {
  internal static void adj(CUiPrxCtrlDocumentImpl* _this, CUiCtrlPrxTextFieldsBar* bar) { throw new System.NotImplementedException(); }
}
