unsafe internal partial class Module1 {
  internal static bool adp(CUiPrxCtrlDocumentImpl* _this) { throw new System.NotImplementedException(); }
}
