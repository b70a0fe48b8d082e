unsafe internal partial class Module1 {
  internal static void ahq(CUiPrxCtrlDocument* _this) { throw new System.NotImplementedException(); }
  internal static InsertTableDlg* InsertTableConstruct(InsertTableDlg* _this, CWnd* parent) { throw new System.NotImplementedException(); }
}
