unsafe internal partial class Module1 {
  internal static CUiPrxCtrlDocument* afh(CUiPrxCtrlDocument* _this) { throw new System.NotImplementedException(); }
  internal static AFX_MSGMAP* afg() { throw new System.NotImplementedException(); }
}
