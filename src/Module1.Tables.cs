unsafe internal partial class Module1 {
  internal static void ahq(CUiPrxCtrlDocument* _this) { throw new System.NotImplementedException(); }
}
