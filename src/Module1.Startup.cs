unsafe internal partial class Module1 {
  internal static WpfUtils.Impl.WpfLibImpl* wk;
  internal static bool aac;
  internal static bool aae;
  internal static bool aai;
  internal static int aaf;
  internal static delegate*<void>* aan;
  internal static delegate*<void>* aao;
  internal static uint aam;
  internal static uint __native_dllmain_reason = uint.MaxValue;
  internal static uint __native_vcclrit_reason = uint.MaxValue;
  internal static __enative_startup_state __native_startup_state;
  internal static void apn(b.LanguageSupport* _this) { throw new System.NotImplementedException(); }
  internal static void aoz() { throw new System.NotImplementedException(); }
  internal static bool aow() { throw new System.NotImplementedException(); }
  internal static bool aox() { throw new System.NotImplementedException(); }
  internal static void apq() { throw new System.NotImplementedException(); }
  internal static void aqc(object lockObject) { throw new System.NotImplementedException(); }
  internal static object aqd() { throw new System.NotImplementedException(); }
  internal static void aqe() { throw new System.NotImplementedException(); }
  internal static void abg() { throw new System.NotImplementedException(); }
  internal static int _atexit_m(delegate*<void> function) { throw new System.NotImplementedException(); }
  internal static void _app_exit_callback() { throw new System.NotImplementedException(); }
  internal static void _exit_callback() { throw new System.NotImplementedException(); }
  internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> deleter, void* pointer) { throw new System.NotImplementedException(); }
}
