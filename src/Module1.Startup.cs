unsafe internal partial class Module1 {
  internal static WpfUtils.Impl.WpfLibImpl* wpfLib;
  internal static bool perProcessInitialized;
  internal static bool nativeInitializationStarted;
  internal static bool nativeStartupRan;
  internal static int appDomainCount;
  // The per-process exit list's ends, stored encoded. They are void*: Mono 6.8 aborts on any field
  // or local whose type points to a function pointer.
  internal static void* __onexitbegin_m;
  internal static void* __onexitend_m;
  internal static uint __exit_list_size;
  internal static uint __native_dllmain_reason = uint.MaxValue;
  internal static uint __native_vcclrit_reason = uint.MaxValue;
  internal static __enative_startup_state __native_startup_state;
  // The module's static PostDllMain object, made by the native start-up and destructed from the
  // per-process exit list.
  internal static PostDllMain* postDllMain;
  /// <summary>
  /// The module initializer. It runs once in each AppDomain, before the module's code is first
  /// used there.
  /// </summary>
  static Module1() {
    CrtImplementationDetails.LanguageSupport languageSupport;
    LanguageSupportConstruct(&languageSupport);
    try{
      LanguageSupportInitialize(&languageSupport);
    }finally{
      LanguageSupportDestruct(&languageSupport);
    }
  }
  internal static void LanguageSupportInitializeSteps(CrtImplementationDetails.LanguageSupport* _this) {
    // Vtable step: the module's per-AppDomain initializers, which give this domain's start-up
    // state its initial values.
    GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during vtable initialization.\n");
    ResetModuleInitialized();
    ResetUnloadStarted();
    ResetIsDefaultDomain();
    ResetInitializedVtables();
    ResetInitializedNative();
    ResetInitializedPerProcess();
    ResetInitializedPerAppDomain();
    initializedVtables = CrtImplementationDetails.Progress.State.Completed;
    isDefaultDomain = System.AppDomain.CurrentDomain.IsDefaultAppDomain();
    // Mono gives each AppDomain its own copy of the module's fields, so the per-process part runs
    // in every domain that loads the module, when NeedsInitialization says so.
    if (NeedsInitialization()) {
      // The per-process exit list is set up first: the native start-up queues its detach calls on
      // it.
      GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during process initialization.\n");
      initializedPerProcess = CrtImplementationDetails.Progress.State.Started;
      _initatexit_m();
      // Native start-up, refused inside a DllMain attach or detach and while another start-up
      // runs. It constructs the module's native static objects: RawDllMain and MFC's DllMain see
      // the attach now, and the detach from the exit list.
      GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during native initialization.\n");
      nativeInitializationStarted = true;
      if (!CanInitializeNative() || (__native_startup_state == __enative_startup_state.__initializing)) {
        ThrowModuleLoadException(GcRootGet(((GcRoot*) _this)));
      }

      if (__native_startup_state == __enative_startup_state.__uninitialized) {
        initializedNative = CrtImplementationDetails.Progress.State.Started;
        __native_startup_state = __enative_startup_state.__initializing;
        PostRawDllMainAttach();
        PostDllMain* block = (PostDllMain*) @new(8);
        if (block == null) {
          AfxThrowMemoryException();
        }

        postDllMain = PostDllMainConstruct(block);
        _atexit_m((delegate*<void>) (&PostDllMainExit));
        __native_startup_state = __enative_startup_state.__initialized;
        // nativeStartupRan records that this start-up ran the native part, so ProcessShutdown
        // calls _cexit.
        nativeStartupRan = true;
        initializedNative = CrtImplementationDetails.Progress.State.Completed;
      }

      // The module's managed per-process initializers.
      GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during process initialization.\n");
      RegisterModuleCleanup();
      initializedPerProcess = CrtImplementationDetails.Progress.State.Completed;
      perProcessInitialized = true;
    }

    if (isDefaultDomain) {
      InitializeDefaultAppDomain(_this);
    }

    // Per-AppDomain step. The module has no per-AppDomain initializers, and the AppDomain's exit
    // list is not set up (see _app_exit_callback).
    GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during appdomain initialization.\n");
    initializedPerAppDomain = CrtImplementationDetails.Progress.State.Completed;
    moduleInitialized = 1;
    // DomainUnload runs when this domain unloads and when the process exits; after the last
    // unload it runs CleanupPerProcess, which runs ProcessShutdown.
    InitializeUninitializer(_this);
  }
  internal static void PostDllMainExit() {
    // The exit-list destructor of the PostDllMain object: MFC's DllMain sees the detach.
    PostDllMainDestruct(postDllMain);
    delete(postDllMain);
    postDllMain = null;
  }
  internal static void EnterDefaultDomain() {
    // The default-domain step calls DoNothing in the default domain, so that the module
    // initializer has run there. LanguageSupportInitializeSteps calls it only from the default
    // domain, where the call is direct.
    DoNothing(null);
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool HasPerProcessInitializers() {
    // The module has managed per-process initializers: RegisterModuleCleanup.
    return true;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool HasNativeInitializers() {
    // The module has native initializers: its PostRawDllMain and PostDllMain objects.
    return true;
  }
  internal static void CleanupPerProcess() {
    // After the last unload the per-process part is taken down in this domain, which holds it (see
    // LanguageSupportInitializeSteps). ProcessShutdown does nothing for a part that never started.
    ProcessShutdown(null);
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void SetLockHandle(object lockObject) {
    System.IntPtr ptr = (System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(lockObject);
    lockHandle = ptr.ToPointer();
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static object GetLockObject() {
    // No handle gives null, which IsLockInitialized reads as no lock.
    System.ValueType handle = GetLockHandle();
    if (handle != null) {
      return ((System.Runtime.InteropServices.GCHandle) handle).Target;
    }

    return null;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void FreeLockHandle() {
    System.ValueType handle = GetLockHandle();
    if (handle != null) {
      ((System.Runtime.InteropServices.GCHandle) handle).Free();
      lockHandle = null;
    }

  }
  internal static void ModuleCleanup() {
    // The module's clean-up releases its cached WPF library object (GetWpfLib). The lock
    // references are released by the exit lists themselves.
    if (wpfLib != null) {
      delete(wpfLib);
      wpfLib = null;
    }

  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static int _atexit_m(delegate*<void> function) {
    int retVal = -1;
    bool locked = LockEnter();
    try{
      // Nothing is queued, and -1 returned, when the per-process list is not set up.
      if (__onexitbegin_m != null) {
        void** begin = (void**) _decode_pointer(__onexitbegin_m);
        void** end = (void**) _decode_pointer(__onexitend_m);
        // __exit_list_size counts 4-byte slots, so the first 128 bytes hold 32 entries on 32-bit
        // and 16 on 64-bit. A full list is doubled.
        if (((byte*) end - (byte*) begin) + sizeof(void*) > __exit_list_size * 4) {
          System.IntPtr moved = System.Runtime.InteropServices.Marshal.ReAllocHGlobal(new System.IntPtr(begin),
              new System.IntPtr((long) __exit_list_size * 8));
          end = (void**) moved.ToPointer() + (end - begin);
          begin = (void**) moved.ToPointer();
          __exit_list_size = __exit_list_size * 2;
          __onexitbegin_m = _encode_pointer(begin);
        }

        // Entries and both ends are stored encoded.
        *end = _encode_pointer((void*) function);
        __onexitend_m = _encode_pointer(end + 1);
        retVal = 0;
      }
    }finally{
      if (locked) {
        LockExit();
      }
    }
    return retVal;
  }
  /// <summary>
  /// Runs the per-process exit list from its last entry to its first. Each entry is taken off the
  /// list before it runs, so it runs once, and an entry queued while the list runs runs next. The
  /// empty list is then freed and its reference on the lock released.
  /// </summary>
  internal static void _exit_callback() {
    // A null begin is a list never set up or already freed.
    while (__onexitbegin_m != null) {
      void** begin = (void**) _decode_pointer(__onexitbegin_m);
      void** end = (void**) _decode_pointer(__onexitend_m);
      if (end == begin) {
        System.Runtime.InteropServices.Marshal.FreeHGlobal(new System.IntPtr(begin));
        __onexitbegin_m = null;
        __onexitend_m = null;
        __exit_list_size = 0;
        LockRelease();
      }else {
        end = end - 1;
        __onexitend_m = _encode_pointer(end);
        ((delegate*<void>) _decode_pointer(*end))();
      }

    }

  }
  internal static void _app_exit_callback() {
    // The AppDomain's exit list is neither set up (LanguageSupportInitializeSteps) nor run here:
    // the module queues nothing on it, and Mono 6.8 aborts on any method that uses its fields,
    // which point to function pointers.
  }
  internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> deleter, void* pointer) {
    deleter(pointer);
  }
}
