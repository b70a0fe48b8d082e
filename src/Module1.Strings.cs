unsafe internal partial class Module1 {
  internal static ATL.CStringData* ann(int data) { throw new System.NotImplementedException(); }
  internal static void aol(ATL.aq* _this, int nLength) { throw new System.NotImplementedException(); }
  internal static void aom(ATL.aq* _this, int nLength) { throw new System.NotImplementedException(); }
  internal static WpfUtils.Impl.WpfLibImpl* amw(WpfUtils.Impl.WpfLibImpl* _this) { throw new System.NotImplementedException(); }
}
