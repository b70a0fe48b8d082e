/*
 * Checks the module's start-up, unload, exit list and lock by reading and setting its static state
 * directly. A Probe made in a fresh AppDomain starts the module there and hooks DomainUnload to
 * send State to a Sink in the test's domain, so the state seen during unload can be compared after
 * the domain is gone. State joins fifteen values into one space-separated string, and the tests
 * compare it whole. Counters from the stubs show which native entry points ran, and tests that
 * change flags put them back in finally blocks so later tests see the started module.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using M = Module1;

// The module's start-up and unload.
public unsafe class StartupTests {
  /// <summary>
  /// Counts the stub calls of a named entry point with a given value.
  /// </summary>
  [DllImport("stubs")] static extern int HostCount(string name, int value);

  // Made in a new AppDomain: uses the module there and reports its state, also once it unloads.
  public class Probe : MarshalByRefObject {
    public string Start(Sink sink) {
      // A non-null wpfLib makes the thirteenth state value True, so the unload report shows it
      // cleared.
      M.wpfLib = (WpfUtils.Impl.WpfLibImpl*) M.@new(1);
      // The Sink lives in the test's domain and is reached by reference, so the state reported
      // during unload stays readable after the domain is gone.
      AppDomain.CurrentDomain.DomainUnload += (s, e) => sink.Report(State());
      return State();
    }
    public string State() {
      return string.Join(" ", M.moduleInitialized, M.unloadStarted, M.appDomainCount, M.initializedVtables,
          M.initializedNative, M.initializedPerProcess, M.initializedPerAppDomain, M.isDefaultDomain,
          M.perProcessInitialized, M.nativeInitializationStarted, M.nativeStartupRan, M.__native_startup_state,
          M.wpfLib != null, M.__onexitbegin_m != null, M.lockHandle != null);
    }
  }
  public class Sink : MarshalByRefObject {
    public string Seen;
    public void Report(string state) { Seen = state; }
  }

  /// <summary>
  /// The counters are taken for InternalDllMain and RawDllMain with 1, then with 0, then _cexit
  /// with -1. Tests compare differences, so counts from earlier domains cancel out.
  /// </summary>
  static int[] Natives() {
    return new[] { HostCount("InternalDllMain", 1), HostCount("RawDllMain", 1), HostCount("InternalDllMain", 0),
        HostCount("RawDllMain", 0), HostCount("_cexit", -1) };
  }

  [Fact]
  public void ANewDomainStartsTheModuleOnceAndItsUnloadRunsTheExitListAndTheDetach() {
    int[] before = Natives();
    AppDomain domain = AppDomain.CreateDomain("startup", null,
        new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
    var probe = (Probe) domain.CreateInstanceAndUnwrap(typeof(Probe).Assembly.FullName, typeof(Probe).FullName);
    var sink = new Sink();
    string started = "1 0 1 Completed Completed Completed Completed False True True True __initialized True True True";
    Assert.Equal(started, probe.Start(sink));
    Assert.Equal(started, probe.State());
    // Starting the new domain ran only the two entry points with 1, once each.
    Assert.Equal(new[] { 1, 1, 0, 0, 0 }, Natives().Zip(before, (n, b) => n - b));
    AppDomain.Unload(domain);
    // DomainUnload ran the exit list (ModuleCleanup freed wpfLib), freed it and the lock, and ended the native part.
    Assert.Equal("1 1 0 Completed Completed Completed Completed False False False False __uninitialized False False False",
        sink.Seen);
    // After the unload all five counters have gone up by one.
    Assert.Equal(new[] { 1, 1, 1, 1, 1 }, Natives().Zip(before, (n, b) => n - b));
  }

  [Fact]
  public void NeedsInitializationAndCanInitializeNativeFollowTheFlags() {
    bool perProcess = M.perProcessInitialized, nativeStarted = M.nativeInitializationStarted, isDefault = M.isDefaultDomain;
    var state = M.__native_startup_state;
    uint dllmain = M.__native_dllmain_reason, vcclrit0 = M.__native_vcclrit_reason;
    int initialized = M.moduleInitialized, unloading = M.unloadStarted;
    var progress = (M.initializedVtables, M.initializedNative, M.initializedPerProcess, M.initializedPerAppDomain);
    try {
      // Done after the start-up, and the per-AppDomain resets leave it done.
      Assert.False(M.NeedsInitialization());
      M.ResetModuleInitialized(); M.ResetUnloadStarted(); M.ResetIsDefaultDomain();
      M.ResetInitializedVtables(); M.ResetInitializedNative();
      M.ResetInitializedPerProcess(); M.ResetInitializedPerAppDomain();
      // The per-AppDomain resets leave perProcessInitialized and the native start-up state alone,
      // so nothing is needed yet.
      Assert.False(M.NeedsInitialization());
      M.perProcessInitialized = false;
      Assert.True(M.NeedsInitialization());
      M.perProcessInitialized = true; M.nativeInitializationStarted = false;
      M.__native_startup_state = __enative_startup_state.__uninitialized;
      Assert.True(M.NeedsInitialization());
      M.__native_startup_state = __enative_startup_state.__initializing;
      Assert.False(M.NeedsInitialization());
      Assert.True(M.CanInitializeNative());
      // With the vcclrit reason at uint.MaxValue, only a dllmain reason of 2 allows native
      // initialization. A vcclrit reason of 1 allows it even with a dllmain reason of 1.
      foreach (var (reason, vcclrit, can) in new[] { (1u, uint.MaxValue, false), (0u, uint.MaxValue, false),
          (2u, uint.MaxValue, true), (1u, 1u, true) }) {
        M.__native_dllmain_reason = reason; M.__native_vcclrit_reason = vcclrit;
        Assert.Equal(can, M.CanInitializeNative());
      }
    } finally {
      M.__native_dllmain_reason = dllmain; M.__native_vcclrit_reason = vcclrit0;
      M.perProcessInitialized = perProcess; M.nativeInitializationStarted = nativeStarted; M.__native_startup_state = state;
      M.moduleInitialized = initialized; M.unloadStarted = unloading; M.isDefaultDomain = isDefault;
      (M.initializedVtables, M.initializedNative, M.initializedPerProcess, M.initializedPerAppDomain) = progress;
    }
  }

  /// <summary>
  /// Records the order in which the exit list calls the three functions.
  /// </summary>
  static string ran;
  static void First() { ran += "first"; }
  static void Middle() { ran += "middle,"; }
  static void Last() { ran += "last,"; }

  [Fact]
  public void TheExitListRunsLastFirstOnceAndGrowsWhenFull() {
    void* begin = M.__onexitbegin_m, end = M.__onexitend_m;
    uint size = M.__exit_list_size;
    int refs = M.lockRefCount;
    ran = "";
    try {
      Assert.Equal(1, M._initatexit_m());
      Assert.Equal(0, M._atexit_m(&First));
      // First plus fifteen Middle entries make 16, and the size is still 0x20.
      for (int i = 0; i < 15; i++) M._atexit_m(&Middle);
      Assert.Equal(0x20u, M.__exit_list_size);
      M._atexit_m(&Last);
      // The 17th entry does not fit 128 bytes of 8-byte pointers.
      Assert.Equal(IntPtr.Size == 8 ? 0x40u : 0x20u, M.__exit_list_size);
      M._exit_callback();
      // The second callback finds the list gone and runs nothing, so each entry ran once, last
      // added first.
      M._exit_callback();
      Assert.Equal("last," + string.Concat(Enumerable.Repeat("middle,", 15)) + "first", ran);
      Assert.True(M.__onexitbegin_m == null);
      // Running the exit list leaves the lock's reference count where it was before the test.
      Assert.Equal(refs, M.lockRefCount);
    } finally {
      M.__onexitbegin_m = begin; M.__onexitend_m = end; M.__exit_list_size = size;
    }
  }

  [Fact]
  public void TheLockLivesWhileReferenced() {
    void* handle = M.lockHandle;
    int refs = M.lockRefCount;
    // Starts with no lock, and the finally block restores the module's own.
    M.lockHandle = null; M.lockRefCount = 0;
    try {
      Assert.False(M.LockEnter());
      Assert.True(M.LockInitialize());
      object lockObject = M.GetLockObject();
      // A second LockInitialize adds a reference and keeps the same lock object, so one release
      // leaves the lock usable.
      Assert.True(M.LockInitialize());
      Assert.Same(lockObject, M.GetLockObject());
      M.LockRelease();
      Assert.True(M.LockEnter());
      Assert.True(M.LockExit());
      // The last release drops the handle: the object becomes null and LockEnter fails again.
      M.LockRelease();
      Assert.Null(M.GetLockObject());
      Assert.False(M.LockEnter());
    } finally {
      M.lockHandle = handle; M.lockRefCount = refs;
    }
  }
}
