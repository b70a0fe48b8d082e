/*
 * Declares native entry points from MFC, ATL, COM, the C runtime, Win32 and GDI+, alongside
 * managed helpers for a rich-text document, its table and text-field dialogs, BSTR and string
 * buffers, and module start-up and shutdown. Most document commands reach the text control through
 * GetTextControl. That method goes from a native implementation object to its WinForms control
 * site, then to the child named "TextControl" that CreateTextControl adds, so that control has to
 * exist before any command runs. Native objects are read at fixed word and byte offsets, and
 * addresses are cast to int and uint throughout, so 4-byte pointers are assumed. Module lifetime
 * is kept in shared static state: LanguageSupportInitialize raises appDomainCount, DomainUnload or
 * LanguageSupportCleanup lowers it, and whichever brings it to zero runs CleanupPerProcess.
 * LockInitialize and LockRelease keep lockRefCount paired around the lock handle.
 */
#pragma warning disable CS0169
unsafe internal partial class Module1 {
  /// <summary>
  /// DomainUnload sets this to 1 through Interlocked.Exchange, so only the caller that finds it at
  /// 0 does the unload work. ResetUnloadStarted puts it back to 0. FixedAddressValueType gives each
  /// of these statics one fixed address that the garbage collector does not move.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static int unloadStarted;
  /// <summary>
  /// Progress marker for the virtual-table step. Within this class only ResetInitializedVtables
  /// writes it, setting it back to the default State.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State initializedVtables;
  /// <summary>
  /// Only ResetIsDefaultDomain writes this within the class, and it sets it to false.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static bool isDefaultDomain;
  /// <summary>
  /// Progress marker for native initialization. ResetInitializedNative clears it to the default
  /// State.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State initializedNative;
  /// <summary>
  /// DomainUnload does nothing while this is 0. ResetModuleInitialized sets it to 0.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static int moduleInitialized;
  /// <summary>
  /// Progress marker for the per-process step. ResetInitializedPerProcess clears it to the default
  /// State.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State initializedPerProcess;
  /// <summary>
  /// Progress marker for the per-AppDomain step. ResetInitializedPerAppDomain clears it to the
  /// default State.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static CrtImplementationDetails.Progress.State initializedPerAppDomain;
  /// <summary>
  /// Capacity of the AppDomain exit list, in entries. _initatexit_app_domain sets it to 32 together
  /// with a 128-byte block, which gives 4 bytes per entry in the 32-bit layout used throughout.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static uint __exit_list_size_app_domain;
  /// <summary>
  /// Start of the AppDomain exit list. It is stored after being passed through _encode_pointer, not
  /// as a plain address.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static delegate*<void>* __onexitbegin_app_domain;
  /// <summary>
  /// End of the used part of the AppDomain exit list. _initatexit_app_domain sets it equal to the
  /// start, which marks the list as holding no entries yet.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static delegate*<void>* __onexitend_app_domain;
  /// <summary>
  /// Raw GCHandle value for the module lock object; null means no lock handle is stored.
  /// GetLockHandle turns it back into a GCHandle, and AddLockRef clears it before storing a new
  /// one.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static void* lockHandle;
  /// <summary>
  /// Counts LockInitialize calls not yet matched by LockRelease. AddLockRef resets it to 0 when it
  /// creates a new lock object, then adds 1.
  /// </summary>
  [System.Runtime.CompilerServices.FixedAddressValueType]
  internal static int lockRefCount;
  /// <summary>
  /// Has MethodImplOptions.Unmanaged and no DllImport, so its body is native code rather than IL.
  /// PreserveSig passes the native return value back unchanged. The same pattern is used by the
  /// other declarations here that lack DllImport.
  /// </summary>
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ISupportErrorInfo* ConstructSupportErrorInfo(ISupportErrorInfo* self);
  /// <summary>
  /// ThisCall passes str as the native object the entry point works on. TextFieldEditOnInitDialog
  /// hands the returned character pointer straight to WndSetWindowText, so the text must stay valid
  /// until that call returns.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "SimpleStringGetText", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static char* SimpleStringGetText(ATL.ap* str);
  /// <summary>
  /// Shares its name with the managed copy constructor further down, which takes a string object
  /// instead of a character pointer. Overload resolution picks between them by the type of the
  /// second argument.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "StringConstruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringT* StringConstruct(ATL.CStringT* str, char* text);
  /// <summary>
  /// StringAssign is overloaded the same way. This form copies from another string object and is
  /// the one the text-field dialog setters call. The next form takes raw characters and binds to
  /// the StringAssignText entry point.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "StringAssign", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringT* StringAssign(ATL.CStringT* str, ATL.CStringT* source);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "StringAssignText", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringT* StringAssign(ATL.CStringT* str, char* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int StringCompare(ATL.CStringT* str, char* text);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "StringGetText", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static char* StringGetText(ATL.CStringT* str);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.ap* SimpleStringConstruct(ATL.ap* str, ATL.IAtlStringMgr* manager);
  /// <summary>
  /// Raw allocation by byte count with the C calling convention. Every caller here checks for null
  /// before constructing into the block. If construction throws, the caller frees the block through
  /// delete, either directly or via DeletePointer.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "new", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* @new(uint size);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* LocalFree(void* memory);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint ArchiveRead(CArchive* archive, void* buffer, uint count);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ArchiveWrite(CArchive* archive, void* buffer, uint count);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint ArchiveReadCount(CArchive* archive);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ArchiveWriteCount(CArchive* archive, uint count);
  /// <summary>
  /// May return null. The three callers below test the reporter for null before asking it for the
  /// style combo or the text-fields bar.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "ReportViewerGetReporter")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiPrxBaseReporter* ReportViewerGetReporter(CUiPrxReportViewer* viewer);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int __CxxQueryExceptionSize();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int __CxxDetectRethrow(void* exception);
  /// <summary>
  /// GetControl calls this when the control site's handle target or the resolved WinForms control
  /// is null.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxThrowInvalidArgException", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AfxThrowInvalidArgException();
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "WndConstruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CWnd* WndConstruct(CWnd* wnd);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int WndCreateControl(CWnd* wnd, CControlCreationInfo* info, uint style, tagPOINT* point, tagSIZE* size, CWnd* parent, uint id);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CWnd* WndGetDlgItem(CWnd* wnd, int id);
  /// <summary>
  /// The text-field edit dialog pairs this with WndGetWindowText. At start-up SetWindowText fills
  /// the dialog's two edits from stored strings, and GetWindowText later copies the edited text
  /// back into those same strings.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "WndSetWindowText", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void WndSetWindowText(CWnd* wnd, char* text);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "WndGetWindowText", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void WndGetWindowText(CWnd* wnd, ATL.CStringT* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void WndDestroy(CWnd* wnd);
  /// <summary>
  /// Base-class message handling. PreTranslateMessage falls back to it for every message it does
  /// not consume and returns its result unchanged.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "WndPreTranslateMessage", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int WndPreTranslateMessage(CWnd* wnd, tagMSG* msg);
  /// <summary>
  /// ControlHostDestruct forwards here, treating the host object as a plain CWnd.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "WndDestruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void WndDestruct(CWnd* wnd);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HINSTANCE__* AfxFindResourceHandle(char* name, char* type);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int LoadRegTypeLib(_GUID* libId, ushort major, ushort minor, uint lcid, ITypeLib** typeLib);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SizeSetWidth(IGxSizeF* size, double value);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SizeSetHeight(IGxSizeF* size, double value);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int GetWindowRect(HWND__* window, tagRECT* rect);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AfxmEnsureManagedInitialization();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "DlgBaseConstruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiDlgBase* DlgBaseConstruct(CUiDlgBase* dialog, uint templateId, int flags, CWnd* parent);
  /// <summary>
  /// Frees a BSTR. ComBstrDestruct, StringDispIdDestruct and BstrDataRelease each call it on the
  /// pointer held in an object's first slot.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SysFreeString", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SysFreeString(char* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiException* PiExceptionConstruct(CPiException* exception, char* message, CPiException* inner, int code,
      CPiException.CPiExceptionType type);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void PiExceptionSetLocation(CPiException* exception, char* file, int line, char* function);
  /// <summary>
  /// Returns the byte length stored with a BSTR. ComBstrCopyConstruct passes it to
  /// SysAllocStringByteLen, so the copy keeps the same byte count, including any embedded null
  /// characters.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SysStringByteLen", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint SysStringByteLen(char* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void _CxxThrowException(void* exception, _s__ThrowInfo* throwInfo);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int MenuDestroy(CMenu* menu);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CMenu* MenuFromHandle(HMENU__* handle);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int MenuAttach(CMenu* menu, HMENU__* handle);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HMENU__* GetSubMenu(HMENU__* menu, int position);
  /// <summary>
  /// AtlThrow's path for every HRESULT other than the out-of-memory value 0x8007000E.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxThrowOleException", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AfxThrowOleException(int hr);
  /// <summary>
  /// Takes sizes in bytes. CopyChars doubles its character counts before calling, then turns the
  /// returned error code into an HRESULT for AtlThrow.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "memcpy_s", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int memcpy_s(void* destination, uint destinationSize, void* source, uint count);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CBCGPPopupMenu* UiShowPopupMenu(HMENU__* menu, int x, int y, CWnd* owner, int flags, CRuntimeClass* menuClass);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CControlCreationInfo* ControlCreationInfoConstruct(CControlCreationInfo* info);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CRuntimeClass* GetPopupMenuClass();
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void DocumentSetHost(IPrxDocument* document, IPrxDocumentHost* host);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static _bstr_t* DocumentGetText(IPrxDocument* document, _bstr_t* result);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxGetAppModuleState", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static AFX_MODULE_STATE* AfxGetAppModuleState();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void EnterCriticalSection(_RTL_CRITICAL_SECTION* section);
  /// <summary>
  /// Receives an HRESULT. It is used when a BSTR wrapper block or its string cannot be allocated,
  /// and when a smart interface pointer holds null.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "_com_issue_error")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void _com_issue_error(int hr);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "GetCurrentCulture", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiCultureInfo* GetCurrentCulture();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void __CxxUnregisterExceptionObject(void* record, int rethrow);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int GetClientRect(HWND__* window, tagRECT* rect);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "ReporterUpdate")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ReporterUpdate(CUiPrxBaseReporter* reporter);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "ReporterGetTextFieldsBar")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiCtrlPrxTextFieldsBar* ReporterGetTextFieldsBar(CUiPrxBaseReporter* reporter);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "ReporterGetStyleCombo")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiToolbarComboBoxButton* ReporterGetStyleCombo(CUiPrxBaseReporter* reporter);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "delete", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void delete(void* memory);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPlex* PlexCreate(CPlex** head, uint maxCount, uint elementSize);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void PlexFreeDataChain(CPlex* plex);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int DialogCreate(CDialog* dialog, char* templateName, CWnd* parent);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "DialogOnOK", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void DialogOnOK(CDialog* dialog);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void StreamSeek(CPiStream* stream, int position);
  /// <summary>
  /// The insert-table dialog builds on these edits. OnInitDialog uses the Set calls with 0 as
  /// SetValue's third argument, and OnOK reads the results back with IntegerEditGetValue.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditConstruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiIntegerEdit* IntegerEditConstruct(CUiIntegerEdit* edit);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditDestruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void IntegerEditDestruct(CUiIntegerEdit* edit);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditGetValue", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int IntegerEditGetValue(CUiIntegerEdit* edit);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditSetValue", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int IntegerEditSetValue(CUiIntegerEdit* edit, int value, int notify);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditSetMinimum", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void IntegerEditSetMinimum(CUiIntegerEdit* edit, int value);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "IntegerEditSetMaximum", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void IntegerEditSetMaximum(CUiIntegerEdit* edit, int value);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiTypeInfoHolder* GetTypeInfoHolder();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ITypeLib* TypeInfoHolderGetTypeLib(CPiTypeInfoHolder* holder, _GUID libId);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void RaiseException(uint code, uint flags, uint argumentCount, uint* arguments);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static double SheetGetZoom(IPrxSheet* sheet);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static bj* SheetGetSize(IPrxSheet* sheet, bj* outSize);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HDC__* GetDC(HWND__* window);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int ObjectIsKindOf(CObject* obj, CRuntimeClass* runtimeClass);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int lstrlenW(char* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int __CxxExceptionFilter(void* exception, void* type, int flags, void* copy);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void PiResetException();
  /// <summary>
  /// Pairs with AllocateBuffer. StreamBufferClear and StreamBufferAssign release the old stream
  /// buffer with it, and BstrDataRelease releases the second word of a BSTR data block.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "FreeBuffer", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void FreeBuffer(void* buffer);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint GetModuleFileNameW(HINSTANCE__* module, char* fileName, uint size);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ExceptionDelete(CException* exception);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int ImageLoad(IGxImage* image, IStream* stream);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* ImageGetHandle(IGxImage* image);
  /// <summary>
  /// PreTranslateMessage tests bit 0x8000 of the result, which is set while the key is physically
  /// down at the moment of the call.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetAsyncKeyState", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static short GetAsyncKeyState(int key);
  /// <summary>
  /// CriticalSectionUnlock calls this only while its held flag is set, then clears the flag.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "LeaveCriticalSection", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* section);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HMENU__* LoadMenuW(HINSTANCE__* instance, char* name);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "GetCtrlFormClass", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CRuntimeClass* GetCtrlFormClass();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int CtrlFormInitialize(CUiCtrlForm* form);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "CtrlFormConstruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiCtrlForm* CtrlFormConstruct(CUiCtrlForm* form, uint templateId);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void CtrlFormOnSize(CUiCtrlForm* form, uint type, int width, int height);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiRegKey* RegKeyCopy(CPiRegKey* key, CPiRegKey* source);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void RegKeyDestruct(CPiRegKey* key);
  /// <summary>
  /// The length is in characters. StreamBufferToBstr halves its byte count before calling.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SysAllocStringLen", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static char* SysAllocStringLen(char* text, uint length);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ay* PrintDocumentHostGetSettings(IPrxPrintDocumentHost* host, ay* result);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringT* PiGetResSubstring(ATL.CStringT* result, uint id, uint index);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HINSTANCE__* LoadLibraryW(char* fileName);
  /// <summary>
  /// ShowPageSetup shows message 24001 through this when the usable page width comes out too
  /// narrow. It passes the document implementation pointer as the parent window.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "UiInformationBox", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void UiInformationBox(uint messageId, CWnd* parent);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int ReleaseDC(HWND__* window, HDC__* dc);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringT* PiLoadString(ATL.CStringT* result, uint id);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxThrowMemoryException", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AfxThrowMemoryException();
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "DDX_Control", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void DDX_Control(CDataExchange* pDX, int id, CWnd* control);
  /// <summary>
  /// The length is in bytes, not characters. ComBstrCopyConstruct uses this so odd byte counts
  /// survive the copy.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SysAllocStringByteLen", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static char* SysAllocStringByteLen(byte* data, uint length);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static EIndexOutOfRange* IndexOutOfRangeConstruct(EIndexOutOfRange* exception, int index, char* name);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int __CxxRegisterExceptionObject(void* exception, void* storage);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AfxThrowArchiveException(int cause, char* fileName);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiMemoryStream* MemoryStreamConstruct(CPiMemoryStream* stream);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* GraphicsGetHandle(IGxGraphics* graphics);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int LoadTypeLib(char* fileName, ITypeLib** typeLib);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int PiStoreException(CPiException* exception);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int UiConfirmationBox(uint messageId, CWnd* parent);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int UiConfirmationBox(ATL.CStringT* message, CWnd* parent);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxGetStringManager", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.IAtlStringMgr* AfxGetStringManager();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static IStream* GetIStreamImpl(CPiStream* stream, int addRef);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static bi* PageSettingsGetMargins(IGxPageSettings* settings, bi* result);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void free(void* memory);
  /// <summary>
  /// Returns the decremented value. BstrDataRelease relies on that returned value, not a second
  /// read, to decide whether to free.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "InterlockedDecrement", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int InterlockedDecrement(int* value);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "AxiomDialogDoModal", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int AxiomDialogDoModal(CUiAxiomDialog* dialog);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "AxiomDialogDestruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void AxiomDialogDestruct(CUiAxiomDialog* dialog);
  /// <summary>
  /// Base dialog initialization. Both dialog initializers below stop and return 0 as soon as this
  /// returns 0, leaving their own controls untouched.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "AxiomDialogOnInitDialog", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int AxiomDialogOnInitDialog(CUiAxiomDialog* dialog);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "EditDestruct", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void EditDestruct(CEdit* edit);
  /// <summary>
  /// Returns the incremented value, which the AddRef methods hand back as the new reference count.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "InterlockedIncrement", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int InterlockedIncrement(int* value);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int FreeLibrary(HINSTANCE__* module);
  /// <summary>
  /// Returns null on failure. StreamBufferAssign turns a null result into AfxThrowMemoryException
  /// before storing a length.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "AllocateBuffer", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* AllocateBuffer(uint size);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static Gdiplus.Status GdipSetPageUnit(Gdiplus.GpGraphics* graphics, Gdiplus.Unit unit);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static Gdiplus.Status GdipDrawImage(Gdiplus.GpGraphics* graphics, Gdiplus.GpImage* image, float x, float y);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static at* DocumentPrinterGetSettings(IGxDocumentPrinter* printer, at* result);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int DocumentPrinterPrint(IGxDocumentPrinter* printer);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "TextFieldsBarClear")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void TextFieldsBarClear(CUiCtrlPrxTextFieldsBar* bar);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "TextFieldsBarAddField")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void TextFieldsBarAddField(CUiCtrlPrxTextFieldsBar* bar, ATL.CStringT* name, int id);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetConstruct")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiPrxSheet* SheetConstruct(CUiPrxSheet* sheet, CUiPrxReportViewer* viewer);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static av* SheetGetInfo(CUiPrxSheet* sheet, av* result);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetGetViewer")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CUiPrxReportViewer* SheetGetViewer(CUiPrxSheet* sheet);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetFillStyleCombo")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SheetFillStyleCombo(CUiPrxSheet* sheet, CUiToolbarComboBoxButton* combo);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public extern static bool SheetQueryFirst(CUiPrxSheet* sheet);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public extern static bool SheetQuerySecond(CUiPrxSheet* sheet);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public extern static bool SheetQueryThird(CUiPrxSheet* sheet);
  /// <summary>
  /// The document calls the three sheet commands on its sheet sub-object, which it locates at byte
  /// offset 124 of itself.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetCommandFirst")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SheetCommandFirst(CUiPrxSheet* sheet);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetCommandSecond")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SheetCommandSecond(CUiPrxSheet* sheet);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "SheetCommandThird")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void SheetCommandThird(CUiPrxSheet* sheet);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void ComCreatorCreate(CPiComCreator* creator, void** result, _GUID* classId, CPiComCreator.CRef reference);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static CPiComCreator* GetComCreator();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.ThisCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  public extern static bool ComCreatorInvoke(CPiComCreator* creator, int* result, _GUID* classId, _GUID* interfaceId, IDispatch* dispatch, int dispId,
      _GUID* riid, uint lcid, ushort flags, tagDISPPARAMS* parameters, tagVARIANT* varResult, tagEXCEPINFO* excepInfo, uint* argError);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int CopyRect(tagRECT* destination, tagRECT* source);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int memmove_s(void* destination, uint destinationSize, void* source, uint count);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint SysStringLen(char* text);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "SysAllocString", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static char* SysAllocString(char* text);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static WpfUtils.WpfFormattedText* FormattedTextConstruct(WpfUtils.WpfFormattedText* text, WpfUtils.Impl.WpfFormattedTextImpl* impl);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static WpfUtils.Impl.WpfFormattedTextImpl* FormattedTextGetImpl(WpfUtils.WpfFormattedText* text);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void DebugBreak();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* LockResource(void* resource);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static uint SizeofResource(HINSTANCE__* module, HRSRC__* resource);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* LoadResource(HINSTANCE__* module, HRSRC__* resource);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HRSRC__* FindResourceW(HINSTANCE__* module, char* name, char* type);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HRSRC__* FindResourceExW(HINSTANCE__* module, char* type, char* name, ushort language);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HINSTANCE__* BaseModuleGetResourceInstance(ATL.CAtlBaseModule* module, int index);
  /// <summary>
  /// PostDllMainConstruct calls this with reason 1 and PostDllMainDestruct with reason 0, both only
  /// when the module reported itself as a DLL.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "InternalDllMain")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int InternalDllMain(HINSTANCE__* instance, uint reason, void* reserved);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxIsModuleDll", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int AfxIsModuleDll();
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "AfxGetInstanceHandleHelper", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static HINSTANCE__* AfxGetInstanceHandleHelper();
  /// <summary>
  /// Called with reason 1 by PostRawDllMainConstruct and PostRawDllMainAttach, and with reason 0 by
  /// PostRawDllMainDetach. The instance is always null here.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "RawDllMain")]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int RawDllMain(HINSTANCE__* instance, uint reason, void* reserved);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* _getFiberPtrId();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void _amsg_exit(int code);
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | 
      System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void __security_init_cookie();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void Sleep(uint milliseconds);
  /// <summary>
  /// Always throws a plain System.Exception. LanguageSupportInitialize uses it to report a failed
  /// load, with the message held in the GcRoot at that moment.
  /// </summary>
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static void ThrowModuleLoadException(string message, System.Exception innerException) {
    throw new System.Exception(message, innerException);
  }
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static void ThrowModuleLoadException(string message) {
    throw new System.Exception(message);
  }
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static void ThrowModuleLoadException() {
    throw new System.Exception();
  }
  /// <summary>
  /// FindAll drops the null arguments, so the AggregateException holds zero, one or two inner
  /// exceptions. For example, (ex, null) yields one, and two nulls yield an empty aggregate.
  /// </summary>
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static void ThrowModuleUnloadException(System.Exception innerException, System.Exception disconnectedInnerException) {
    throw new System.AggregateException(System.Array.FindAll(new[] { innerException, disconnectedInnerException }, e => e != null));
  }
  /// <summary>
  /// The same handler is attached to both DomainUnload and ProcessExit, so it can be raised twice.
  /// DomainUnload's exchange on unloadStarted lets only the first raise do the work.
  /// </summary>
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public static void RegisterModuleUninitializer(System.EventHandler handler) {
    System.AppDomain.CurrentDomain.DomainUnload += handler;
    System.AppDomain.CurrentDomain.ProcessExit += handler;
  }
  /// <summary>
  /// ProcessShutdown calls this only when nativeStartupRan is set, and clears that flag right
  /// after, so it runs at most once per start-up.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "_cexit", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void _cexit();
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static int __FrameUnwindFilter(_EXCEPTION_POINTERS* pointers);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void terminate();
  /// <summary>
  /// The exit-list start pointers are stored through this. Any code that reads them back has to
  /// pass them through _decode_pointer first.
  /// </summary>
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "_encode_pointer", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* _encode_pointer(void* pointer);
  [System.Runtime.InteropServices.DllImport("stubs", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "_decode_pointer", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* _decode_pointer(void* pointer);
  [System.Runtime.InteropServices.DllImport("??", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "??", 
      SetLastError = true)]
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged)]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void* _encoded_null();
  /// <summary>
  /// Reads each 16-byte GUID as four 32-bit ints and returns 1 only when all four match, else 0.
  /// The &amp;&amp; chain stops at the first word that differs.
  /// </summary>
  internal static int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2) {
    return ((((int*) rguid1)[0] == ((int*) rguid2)[0]) && (((int*) rguid1)[1] == ((int*) rguid2)[1]) &&
        (((int*) rguid1)[2] == ((int*) rguid2)[2]) && (((int*) rguid1)[3] == ((int*) rguid2)[3])) ? 1 : 0;
  }
  /// <summary>
  /// 0x8007000E goes to AfxThrowMemoryException, and every other HRESULT goes to
  /// AfxThrowOleException.
  /// </summary>
  internal static void AtlThrow(int hr) {
    if (hr == unchecked((int) 0x8007000E)) {
      AfxThrowMemoryException();
    }
    AfxThrowOleException(hr);
  }
  /// <summary>
  /// The BSTR lives in the first pointer-sized slot. A null source yields a null copy without
  /// error. A non-null source whose copy fails raises out-of-memory after the destination slot has
  /// already been set to null.
  /// </summary>
  [System.Runtime.CompilerServices.SpecialName]
  internal static ATL.CComBSTR* ComBstrCopyConstruct(ATL.CComBSTR* _this, ATL.CComBSTR* src) {
    char* source = ((char**) src)[0];
    char* copy = source == null ? null : SysAllocStringByteLen((byte*) source, SysStringByteLen(source));
    ((char**) _this)[0] = copy;
    if ((source != null) && (copy == null)) {
      AtlThrow(unchecked((int) 0x8007000E));
    }
    return _this;
  }
  /// <summary>
  /// Frees the BSTR in the first slot but leaves the slot's value in place.
  /// </summary>
  internal static void ComBstrDestruct(ATL.CComBSTR* _this) {
    SysFreeString(((char**) _this)[0]);
  }
  /// <summary>
  /// Adapter with the void(void*) shape that ___CxxCallUnwindDelDtor expects. CreateObject passes
  /// it so a half-built document's memory is released with delete.
  /// </summary>
  internal static void DeletePointer(void* p) {
    delete(p);
  }
  /// <summary>
  /// Compares the GUID's four 32-bit words with fixed values (0, 0, 192, 0x46000000) and returns 1
  /// only when all match.
  /// </summary>
  internal static int InlineIsEqualUnknown(_GUID* rguid1) {
    return ((((int*) rguid1)[0] == 0) && (((int*) rguid1)[1] == 0) && (((int*) rguid1)[2] == 192) &&
        (((int*) rguid1)[3] == 0x46000000)) ? 1 : 0;
  }
  internal static void RegisterModuleCleanup() {
    // This module's cleanup, ModuleCleanup, is queued through the managed exit list.
    _atexit_m((delegate*<void>) (&ModuleCleanup));
  }
  /// <summary>
  /// Frees the BSTR held in the first slot of the entry; the slot itself is not cleared.
  /// </summary>
  internal static void StringDispIdDestruct(ATL.CComTypeInfoHolder.stringdispid* _this) {
    SysFreeString(((char**) _this)[0]);
  }
  /// <summary>
  /// Builds a reference-counted BSTR wrapper from s and stores the block pointer in _this's first
  /// slot. The constructed flag is set only after the block is fully filled, so any throw inside
  /// the try makes the finally delete the raw block.
  /// </summary>
  internal static _bstr_t* BstrConstruct(_bstr_t* _this, char* s) {
    bool constructed = false;
    // The 12-byte Data_t holds three words: word 0 is the BSTR, word 1 is a second pointer that
    // BstrDataRelease frees with FreeBuffer, and word 2 is the reference count, which starts at 1.
    _bstr_t.Data_t* data = (_bstr_t.Data_t*) @new(((uint) 12));
    _bstr_t.Data_t* result;
    try{
      if (data != null) {
        ((int*) data)[1] = 0;
        ((int*) data)[2] = 1;
        char* text = SysAllocString(s);
        ((char**) data)[0] = text;
        // A null s is allowed and leaves a null BSTR. Only a failed copy of a non-null s raises
        // out-of-memory, and that throw lets the finally free the block.
        if ((text == null) && (s != null)) {
          _com_issue_error(unchecked((int) 0x8007000E));
        }
        result = data;
      }else {
        result = null;
      }
      constructed = true;
    }finally{
      if (constructed == false) {
        delete(((void*) data));
      }
    }
    ((_bstr_t.Data_t**) _this)[0] = result;
    // A null block from @new is still stored in _this before the error is raised, so the slot
    // holds null when the error leaves.
    if (result == null) {
      _com_issue_error(unchecked((int) 0x8007000E));
    }
    return _this;
  }
  /// <summary>
  /// Releases one reference on the shared block and clears the slot. An empty wrapper does nothing.
  /// </summary>
  internal static void BstrDestruct(_bstr_t* _this) {
    _bstr_t.Data_t* data = ((_bstr_t.Data_t**) _this)[0];
    if (data != null) {
      BstrDataRelease(data);
      ((int*) _this)[0] = 0;
    }
  }
  /// <summary>
  /// Returns the address of the BSTR slot, creating an empty Data_t first when the wrapper has
  /// none. The BSTR is word 0 of Data_t, so the block pointer itself serves as that address. An
  /// existing block is returned as is, with its current BSTR still in place.
  /// </summary>
  internal static char** BstrGetAddress(_bstr_t* _this) {
    if (((_bstr_t.Data_t**) _this)[0] == null) {
      bool constructed = false;
      _bstr_t.Data_t* data = (_bstr_t.Data_t*) @new(((uint) 12));
      _bstr_t.Data_t* result;
      try{
        if (data != null) {
          ((int*) data)[1] = 0;
          ((int*) data)[2] = 1;
          ((int*) data)[0] = 0;
          result = data;
        }else {
          result = null;
        }
        constructed = true;
      }finally{
        if (constructed == false) {
          delete(((void*) data));
        }
      }
      ((_bstr_t.Data_t**) _this)[0] = result;
      // As in BstrConstruct, a failed allocation is stored as null before the error is raised.
      if (result == null) {
        _com_issue_error(unchecked((int) 0x8007000E));
      }
    }
    return (char**) ((_bstr_t.Data_t**) _this)[0];
  }
  /// <summary>
  /// Lowers the count in word 2 and returns the new value. At zero it frees the BSTR, the word-1
  /// buffer and the block itself. For example, a count of 2 drops to 1 and nothing is freed; the
  /// next release frees all three.
  /// </summary>
  internal static uint BstrDataRelease(_bstr_t.Data_t* _this) {
    uint num = ((uint) InterlockedDecrement(&((int*) _this)[2]));
    if ((num == ((uint) 0)) && (_this != null)) {
      char* text = ((char**) _this)[0];
      if (text != null) {
        SysFreeString(text);
      }
      void* chars = ((void**) _this)[1];
      if (chars != null) {
        FreeBuffer(chars);
      }
      delete(((void*) _this));
    }
    return num;
  }
  /// <summary>
  /// Fills word 3 of the application module state from word 1 of the current culture object, but
  /// only while word 3 is still 0. The first construction sets it and later ones keep that value.
  /// _this is returned untouched.
  /// </summary>
  internal static CPiState* StateConstruct(CPiState* _this) {
    AFX_MODULE_STATE* state = AfxGetAppModuleState();
    if ((state != null) && (((int*) state)[3] == 0)) {
      CPiCultureInfo* culture = GetCurrentCulture();
      ((int*) state)[3] = ((int*) culture)[1];
    }
    return _this;
  }
  internal static void StateDestruct(CPiState* _this) {
  }
  /// <summary>
  /// Word 60 (byte offset 240) of the site holds a GCHandle to a helper whose m_pControl is the
  /// hosted WinForms control. The handle is converted twice: once to read the control and once for
  /// the null check that leads to AfxThrowInvalidArgException.
  /// </summary>
  internal static System.Windows.Forms.Control GetControl(Microsoft.VisualC.MFC.CWinFormsControlSite* _this) {
    System.Runtime.InteropServices.GCHandle helperHandle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[60]);
    System.Windows.Forms.Control control = ((Microsoft.VisualC.MFC.CWinFormsEventsHelper) helperHandle.Target).m_pControl;
    System.Runtime.InteropServices.GCHandle checkHandle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[60]);
    if ((checkHandle.Target == null) || (control == null)) {
      AfxThrowInvalidArgException();
    }
    return control;
  }
  /// <summary>
  /// Frees the GCHandle stored in word 1 and zeroes that word, so the object no longer refers to
  /// the freed handle.
  /// </summary>
  internal static void ControlCreationInfoExDestruct(Microsoft.VisualC.MFC.CControlCreationInfoEx* _this) {
    ((System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[1])).Free();
    ((int*) _this)[1] = 0;
  }
  /// <summary>
  /// Builds a ruler bar at the top-left with the given dock and tab order. The same string is used
  /// for both Name and Text.
  /// </summary>
  internal static TXTextControl.RulerBar CreateRulerBar(CUiPrxCtrlDocumentImpl* _this, string name, System.Windows.Forms.DockStyle dock, int tabIndex) {
    TXTextControl.RulerBar t = new TXTextControl.RulerBar();
    t.Dock = dock;
    t.Location = new System.Drawing.Point(0, 0);
    t.Name = name;
    t.TabIndex = tabIndex;
    t.Text = name;
    return t;
  }
  /// <summary>
  /// Paper sizes come from a new PrintDocument's printer settings. The first entry whose width and
  /// height exactly equal the document size is returned; with no match, a default PaperSize is
  /// returned.
  /// </summary>
  internal static System.Drawing.Printing.PaperSize FindPaperSize(CUiPrxCtrlDocumentImpl* _this, System.Drawing.Size DocSize,
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool Landscape) {
    System.Drawing.Printing.PrintDocument t = new System.Drawing.Printing.PrintDocument();
    // A landscape document is compared in portrait orientation, so the size is swapped first. For
    // example, 1169 x 827 becomes 827 x 1169 before the search.
    if (Landscape) {
      DocSize = new System.Drawing.Size(DocSize.Height, DocSize.Width);
    }

    System.Drawing.Printing.PrinterSettings.PaperSizeCollection papersizes = t.PrinterSettings.PaperSizes;
    int num = papersizes.Count;
    for (int i = 0; i < num; i++) {
      System.Drawing.Printing.PaperSize paper = papersizes[i];
      if ((System.Math.Abs(paper.Height - DocSize.Height) == 0) && (System.Math.Abs(paper.Width - DocSize.Width) == 0)) {
        return paper;
      }
    }

    return new System.Drawing.Printing.PaperSize();
  }
  /// <summary>
  /// Connects the text control's position and text-field events to the native event sink embedded
  /// in the implementation object.
  /// </summary>
  internal static void AttachTextControlEvents(CUiPrxCtrlDocumentImpl* _this) {
    TextControlEvents* txtControlEvent;
    if (_this == null) {
      txtControlEvent = null;
    }else {
      // The sink sits at byte offset 84 inside the implementation object. A null implementation
      // gives a null sink instead of the address 84.
      txtControlEvent = (TextControlEvents*) (((uint) _this) + ((uint) 84));
    }

    PrxTextControl textControl = GetTextControl(_this);
    // One EventHolder carries the sink and the control and receives all four events. Calling this
    // a second time would attach every handler again, because nothing detaches the earlier ones.
    EventHolder ev = new EventHolder(txtControlEvent, textControl);
    textControl.InputPositionChanged += new System.EventHandler(ev.ChangedPosition);
    textControl.TextFieldDeleted += new TXTextControl.TextFieldEventHandler(ev.DeleteTextField);
    textControl.TextFieldCreated += new TXTextControl.TextFieldEventHandler(ev.CreateTextField);
    textControl.TextFieldChanged += new TXTextControl.TextFieldEventHandler(ev.ChangedTextField);
  }
  /// <summary>
  /// Turns the list type off when the selection already has it, and otherwise applies it. For
  /// example, Numbered on a numbered selection gives None, while Numbered on a bulleted selection
  /// gives Numbered.
  /// </summary>
  internal static void ToggleListType(CUiPrxCtrlDocumentImpl* _this, TXTextControl.ListType type) {
    if (GetTextControl(_this).Selection.ListFormat.Type == type) {
      GetTextControl(_this).Selection.ListFormat.Type = TXTextControl.ListType.None;
    }else {
      GetTextControl(_this).Selection.ListFormat.Type = type;
    }

  }
  /// <summary>
  /// Returns the text field at a zero-based position by walking the collection's enumerator. A
  /// negative index or one at or beyond Count gives null.
  /// </summary>
  internal static TXTextControl.TextField GetTextFieldAt(CUiPrxCtrlDocumentImpl* _this, int index) {
    if ((GetTextControl(_this).TextFields.Count > index) && (index >= 0)) {
      int num = index + 1;
      // The enumerator starts before the first field, so MoveNext runs index + 1 times. Index 2
      // takes three calls and stops on the third field.
      TXTextControl.TextFieldCollectionBase.TextFieldEnumerator enumerator = GetTextControl(_this).TextFields.GetEnumerator();
      do {
        enumerator.MoveNext();
      }while(--num > 0);
      return (TXTextControl.TextField) enumerator.Current;
    }

    return null;
  }
  /// <summary>
  /// Linear search by field ID that returns the first match. An empty collection or an ID that
  /// matches nothing gives null.
  /// </summary>
  internal static TXTextControl.TextField FindTextFieldById(CUiPrxCtrlDocumentImpl* _this, int key) {
    if (GetTextControl(_this).TextFields.Count > 0) {
      TXTextControl.TextFieldCollectionBase.TextFieldEnumerator enumerator = GetTextControl(_this).TextFields.GetEnumerator();
      while (enumerator.MoveNext()) {
        TXTextControl.TextField field = (TXTextControl.TextField) enumerator.Current;
        if (field.ID == key) {
          return field;
        }
      }
    }

    return null;
  }
  /// <summary>
  /// Pointer slot 20 of the implementation (byte offset 80) holds the WinForms control site, which
  /// CreateTextControl also reads. The site must be set, because root is used without a null check.
  /// </summary>
  internal static PrxTextControl GetTextControl(CUiPrxCtrlDocumentImpl* _this) {
    PrxTextControl active = null;
    Microsoft.VisualC.MFC.CWinFormsControlSite* site = ((Microsoft.VisualC.MFC.CWinFormsControlSite**) _this)[20];
    System.Windows.Forms.Control root = null;
    if (site != null) {
      root = GetControl(site);
    }

    // Only direct children are searched (false), so the text control has to be added straight to
    // the host, as CreateTextControl does. A child with that name that is not a PrxTextControl
    // yields null through the as cast.
    System.Windows.Forms.Control[] controls = root.Controls.Find("TextControl", false);
    if (controls.Length > 0) {
      active = controls[0] as PrxTextControl;
    }

    return active;
  }
  /// <summary>
  /// A document counts as modified when the control has undo history, or when byte 180 of the
  /// implementation is non-zero. ShowPageSetup sets that byte, so page changes count even though
  /// they leave no undo entry.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsModified(CUiPrxCtrlDocumentImpl* _this) {
    return GetTextControl(_this).CanUndo || (((byte*) _this)[180] != (byte) 0);
  }
  /// <summary>
  /// Creates the text control and its two ruler bars and adds all three to the site's host control.
  /// </summary>
  internal static void CreateTextControl(CUiPrxCtrlDocumentImpl* _this) {
    PrxTextControl textControl = new PrxTextControl();
    TXTextControl.RulerBar horz = CreateRulerBar(_this, "rulerBarHorz", System.Windows.Forms.DockStyle.Top, 1);
    TXTextControl.RulerBar vert = CreateRulerBar(_this, "rulerBarVert", System.Windows.Forms.DockStyle.Left, 2);
    textControl.BorderStyle = TXTextControl.BorderStyle.FixedSingle;
    // GetTextControl finds the control by this exact name among the host's direct children.
    // Renaming it here would make every document command fail to find the control.
    textControl.Name = "TextControl";
    textControl.Dock = System.Windows.Forms.DockStyle.Fill;
    textControl.Location = new System.Drawing.Point(0, 0);
    textControl.ViewMode = TXTextControl.ViewMode.PageView;
    textControl.TabIndex = 0;
    textControl.VerticalRulerBar = vert;
    textControl.RulerBar = horz;
    // The site pointer is read from slot 20 and resolved through GetControl again before each of
    // the three Add calls, so each Add repeats GetControl's handle checks.
    Microsoft.VisualC.MFC.CWinFormsControlSite* site = ((Microsoft.VisualC.MFC.CWinFormsControlSite**) _this)[20];
    System.Windows.Forms.Control host = null;
    if (site != null) {
      host = GetControl(site);
    }

    host.Controls.Add(textControl);
    Microsoft.VisualC.MFC.CWinFormsControlSite* site1 = ((Microsoft.VisualC.MFC.CWinFormsControlSite**) _this)[20];
    System.Windows.Forms.Control host1 = null;
    if (site1 != null) {
      host1 = GetControl(site1);
    }

    host1.Controls.Add(vert);
    Microsoft.VisualC.MFC.CWinFormsControlSite* site2 = ((Microsoft.VisualC.MFC.CWinFormsControlSite**) _this)[20];
    System.Windows.Forms.Control host2 = null;
    if (site2 != null) {
      host2 = GetControl(site2);
    }

    host2.Controls.Add(horz);
    // With HideSelection false, the selection stays highlighted while the control does not have
    // focus.
    textControl.HideSelection = false;
    // Events are wired last because AttachTextControlEvents finds the control through
    // GetTextControl, which can only see it once it is in the host.
    AttachTextControlEvents(_this);
  }
  /// <summary>
  /// Adds one row before the row at the table returned by Tables.GetItem(). That call is used
  /// without a null check, so a table must be present.
  /// </summary>
  internal static void InsertRowAbove(CUiPrxCtrlDocumentImpl* _this) {
    PrxTextControl textControl = GetTextControl(_this);
    textControl.Tables.GetItem().Rows.Add(TXTextControl.TableAddPosition.Before, 1);
  }
  /// <summary>
  /// Same as InsertRowAbove, but the new row goes after.
  /// </summary>
  internal static void InsertRowBelow(CUiPrxCtrlDocumentImpl* _this) {
    PrxTextControl textControl = GetTextControl(_this);
    textControl.Tables.GetItem().Rows.Add(TXTextControl.TableAddPosition.After, 1);
  }
  internal static int GetPageCount(CUiPrxCtrlDocumentImpl* _this) {
    return GetTextControl(_this).Pages;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool ShowPageSetup(CUiPrxCtrlDocumentImpl* _this) {
    // The dialog is shown only when CanShowPageSetup is true for this document. Otherwise it
    // returns false without changing anything.
    if (CanShowPageSetup(_this)) {
      try{
        PrxTextControl doc = GetTextControl(_this);
        // Orientation is inferred from the page size: wider than tall is landscape, so a square
        // page is treated as portrait.
        bool landscape = doc.PageSize.Width > doc.PageSize.Height;
        System.Windows.Forms.PageSetupDialog ds = new System.Windows.Forms.PageSetupDialog();
        ds.PageSettings = new System.Drawing.Printing.PageSettings();
        ds.PageSettings.PaperSize = FindPaperSize(_this, doc.PageSize, landscape);
        ds.PageSettings.Landscape = landscape;
        // In a metric region, each margin is multiplied by 2.54 and truncated before being shown;
        // for example, 100 becomes 254. Otherwise the margins are passed through unchanged.
        if (System.Globalization.RegionInfo.CurrentRegion.IsMetric) {
          ds.PageSettings.Margins = new System.Drawing.Printing.Margins((int) (doc.PageMargins.Left * 2.54), (int) (doc.PageMargins.Right * 2.54),
              (int) (doc.PageMargins.Top * 2.54), (int) (doc.PageMargins.Bottom * 2.54));
        }else {
          ds.PageSettings.Margins = new System.Drawing.Printing.Margins(doc.PageMargins.Left, doc.PageMargins.Right, doc.PageMargins.Top,
              doc.PageMargins.Bottom);
        }

        ds.PageSettings.Landscape = landscape;
        // Cancel, or any exception in this block, ends in the final return false. An exception
        // also shows a message box with its text.
        if (ds.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
          // The paper size from the dialog is portrait. For landscape its height and width are
          // swapped into the page size; otherwise they are copied as they are.
          if (ds.PageSettings.Landscape) {
            System.Drawing.Size landscapeSize = new System.Drawing.Size(ds.PageSettings.PaperSize.Height, ds.PageSettings.PaperSize.Width);
            doc.PageSize = landscapeSize;
          }else {
            System.Drawing.Size portraitSize = new System.Drawing.Size(ds.PageSettings.PaperSize.Width, ds.PageSettings.PaperSize.Height);
            doc.PageSize = portraitSize;
          }

          int rm = ds.PageSettings.Margins.Right;
          int lm = ds.PageSettings.Margins.Left;
          int width = doc.PageSize.Width;
          // The usable width is (page width − left − right) × 0.254, truncated. Below 30 the user
          // is warned and one margin is reduced. For example, width 827 with both margins at 400
          // gives 210.058 − 203.2 = 6.858, which truncates to 6, so the warning appears.
          if ((int) (((width) * 0.254) - (((lm + rm)) * 0.254)) < 30) {
            UiInformationBox(24001u, (CWnd*) _this);
            // d is the right margin that would leave 118 units between the margins. In the
            // example, 827 − 400 − 118 = 309 becomes the right margin. If d is negative, as with
            // width 827 and left 800, the left margin drops by 118 (800 to 682) and the right
            // margin stays.
            int d = width - lm - 118;
            if (d < 0) {
              lm = lm - 118;
            }else {
              rm = d;
            }

          }

          // Top and bottom are taken straight from the dialog. Left and right may have been
          // adjusted just above.
          doc.PageMargins = new TXTextControl.PageMargins(lm, ds.PageSettings.Margins.Top, rm, ds.PageSettings.Margins.Bottom);
          ((sbyte*) _this)[180] = (sbyte) 1;
          return true;
        }
      }catch (System.Exception __ex) {
        System.Windows.Forms.MessageBox.Show("Error setting page size or margins.\r\n\r\n" + __ex.ToString());
      }
    }

    return false;
  }
  internal static void ControlHostDestruct(Microsoft.VisualC.MFC.aj* _this) {
    WndDestruct(((CWnd*) _this));
  }
  internal static void DlgBaseDestruct(CUiDlgBase* _this) {
    AxiomDialogDestruct(((CUiAxiomDialog*) _this));
  }
  /// <summary>
  /// Word 0 is the buffer and word 1 its length in bytes. Both are zeroed after the free, and a
  /// buffer that is already empty is left as is.
  /// </summary>
  internal static void StreamBufferClear(CPrxDocumentHost.StreamBuffer* _this) {
    void* p = ((void**) _this)[0];
    if (p != null) {
      FreeBuffer(p);
      ((int*) _this)[0] = 0;
      ((int*) _this)[1] = 0;
    }
  }
  /// <summary>
  /// The array must not be null, because its Length is read first.
  /// </summary>
  internal static void StreamBufferAssign(CPrxDocumentHost.StreamBuffer* _this, byte[] array) {
    // The old buffer is always freed first. A new one is allocated and filled only when the array
    // is not empty, and it is sized exactly to the array.
    uint length = ((uint) array.Length);
    void* p = ((void**) _this)[0];
    if (p != null) {
      FreeBuffer(p);
      ((int*) _this)[0] = 0;
      ((int*) _this)[1] = 0;
    }

    if (length > ((uint) 0)) {
      ((int*) _this)[0] = (int) AllocateBuffer(length);
      // If allocation fails, AfxThrowMemoryException is called before the length is stored, so
      // word 1 still reads 0 from the free above.
      if (((int*) _this)[0] == 0) {
        AfxThrowMemoryException();
      }

      ((int*) _this)[1] = (int) length;
      // Copies exactly the stored length in bytes from the array into the new native buffer.
      System.Runtime.InteropServices.Marshal.Copy(array, 0, new System.IntPtr(((int*) _this)[0]), ((int*) _this)[1]);
    }
  }
  /// <summary>
  /// Builds a BSTR from the stored bytes, read as two-byte characters.
  /// </summary>
  internal static char* StreamBufferToBstr(CPrxDocumentHost.StreamBuffer* _this) {
    uint size = ((uint) ((int*) _this)[1]);
    // The byte length is halved into characters, so an odd count drops the last byte. For example,
    // 7 bytes become 3 characters.
    return SysAllocStringLen(((char**) _this)[0], ((size) >> 1));
  }
  /// <summary>
  /// Returns 0 for every riid without reading it. Under COM's ISupportErrorInfo contract, 0 (S_OK)
  /// reports support for rich error information.
  /// </summary>
  internal static int InterfaceSupportsErrorInfo(CPrxDocumentHost* _this, _GUID* riid) {
    return 0;
  }
  internal static CObject* CreateObject() {
    bool constructed = false;
    // The document's 176 bytes are built in place by DocumentConstruct. If it throws, the unwind
    // helper frees the memory through DeletePointer.
    CUiPrxCtrlDocument* document = (CUiPrxCtrlDocument*) @new(((uint) 176));
    CUiPrxCtrlDocument* result;
    try{
      if (document != null) {
        result = DocumentConstruct(document);
      }else {
        result = null;
      }
      constructed = true;
    }finally{
      if (constructed == false) {
        ___CxxCallUnwindDelDtor((delegate*<void*, void>) (&DeletePointer), (void*) (document));
      }
    }
    return ((CObject*) (result));
  }
  /// <summary>
  /// Reports the control-form class as the base class.
  /// </summary>
  internal static CRuntimeClass* GetBaseClass() {
    return GetCtrlFormClass();
  }
  internal static AFX_MSGMAP* GetMessageMap(CUiPrxCtrlDocument* _this) {
    return GetThisMessageMap();
  }
  /// <summary>
  /// Moves keyboard focus to the text control, reached through pointer slot 42. If no text control
  /// is found, the as cast gives null and focus is left as it was.
  /// </summary>
  internal static void OnSetFocus(CUiPrxCtrlDocument* _this, CWnd* pOldWnd) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]);
    System.Windows.Forms.Control control = textControl as System.Windows.Forms.Control;
    if (control != null) {
      control.Focus();
    }
  }
  /// <summary>
  /// Flips bold by reading the selection's current state and writing the opposite. Each access
  /// resolves the control again through GetTextControl.
  /// </summary>
  internal static void ToggleBold(CUiPrxCtrlDocument* _this) {
    CUiPrxCtrlDocumentImpl* doc = ((CUiPrxCtrlDocumentImpl**) _this)[11];
    bool bold = !(GetTextControl(doc).Selection.Bold);
    GetTextControl(doc).Selection.Bold = bold;
  }
  /// <summary>
  /// Same read-then-invert pattern as ToggleBold, applied to italic.
  /// </summary>
  internal static void ToggleItalic(CUiPrxCtrlDocument* _this) {
    CUiPrxCtrlDocumentImpl* doc = ((CUiPrxCtrlDocumentImpl**) _this)[11];
    bool italic = !(GetTextControl(doc).Selection.Italic);
    GetTextControl(doc).Selection.Italic = italic;
  }
  /// <summary>
  /// The four alignment commands set the selection's paragraph alignment on the control reached
  /// through pointer slot 11.
  /// </summary>
  internal static void AlignCenter(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
  }
  internal static void AlignRight(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
  }
  internal static void AlignJustify(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
  }
  internal static void AlignLeft(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
  }
  /// <summary>
  /// The size is in points and the control stores twentieths of a point, so 12 becomes 240.
  /// </summary>
  internal static void SetFontSize(CUiPrxCtrlDocument* _this, int size) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.FontSize = size * 20;
  }
  /// <summary>
  /// The scale is passed through unchanged as the control's zoom factor.
  /// </summary>
  internal static void SetZoom(CUiPrxCtrlDocument* _this, int scale) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).ZoomFactor = scale;
  }
  internal static int PreTranslateMessage(CUiPrxCtrlDocument* _this, tagMSG* pMsg) {
    // Message 256 is WM_KEYDOWN and the key code is in wParam. Ctrl+A (either letter case) with
    // the control key (virtual key 17) held (the key state's high bit) selects all text, and the
    // message counts as handled.
    if (((int*) pMsg)[1] == 256) {
      uint key = ((uint*) pMsg)[2];
      if ((key == 65u) || (key == 97u)) {
        // Only the key state at the time of this call is checked, not the state when the message
        // was posted.
        if ((GetAsyncKeyState(17) & 0x8000) != 0) {
          GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).SelectAll();
          return 1;
        }
      }
    }

    // Every message not consumed above goes to the base CWnd handling, and its result is returned.
    return WndPreTranslateMessage(((CWnd*) _this), pMsg);
  }
  /// <summary>
  /// Converts the selection size back to points by integer division. For example, 241 gives 12 and
  /// 250 gives 12.
  /// </summary>
  internal static int GetFontSize(CUiPrxCtrlDocument* _this) {
    return (GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Selection.FontSize / 20);
  }
  /// <summary>
  /// Calls ToggleListType, so a second toggle on a numbered selection removes the numbering.
  /// </summary>
  internal static void ToggleNumberedList(CUiPrxCtrlDocument* _this) {
    ToggleListType(((CUiPrxCtrlDocumentImpl**) _this)[11], TXTextControl.ListType.Numbered);
  }
  internal static void ToggleBulletedList(CUiPrxCtrlDocument* _this) {
    ToggleListType(((CUiPrxCtrlDocumentImpl**) _this)[11], TXTextControl.ListType.Bulleted);
  }
  internal static void FillComboBox(CUiPrxCtrlDocument* _this, CUiToolbarComboBoxButton* combo) {
    FillStyleCombo(((CUiPrxCtrlDocumentImpl**) _this)[11], combo);
  }
  /// <summary>
  /// Refreshes the given reporter; the document itself is not used.
  /// </summary>
  internal static void UpdateReporter(CUiPrxCtrlDocument* _this, CUiPrxBaseReporter* reporter) {
    ReporterUpdate(reporter);
  }
  internal static void ShowFontDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).FontDialog();
  }
  internal static void ShowStylesDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).FormattingStylesDialog();
  }
  internal static void ShowParagraphDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).ParagraphFormatDialog();
  }
  internal static void ShowListDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).ListFormatDialog();
  }
  /// <summary>
  /// The three sheet commands reach the sheet sub-object at byte offset 124 of the document.
  /// </summary>
  internal static void OnSheetCommandFirst(CUiPrxCtrlDocument* _this) {
    SheetCommandFirst(((CUiPrxSheet*) (((uint) _this) + ((uint) 124))));
  }
  internal static void OnSheetCommandSecond(CUiPrxCtrlDocument* _this) {
    SheetCommandSecond(((CUiPrxSheet*) (((uint) _this) + ((uint) 124))));
  }
  internal static void OnSheetCommandThird(CUiPrxCtrlDocument* _this) {
    SheetCommandThird(((CUiPrxSheet*) (((uint) _this) + ((uint) 124))));
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanCopySelection(CUiPrxCtrlDocument* _this) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]);
    return textControl.CanCopy;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanPasteClipboard(CUiPrxCtrlDocument* _this) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]);
    return textControl.CanPaste;
  }
  /// <summary>
  /// Cut availability comes from CanCopy, the same property CanCopySelection uses.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanCutSelection(CUiPrxCtrlDocument* _this) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]);
    return textControl.CanCopy;
  }
  internal static void CopySelection(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Copy();
  }
  internal static void PasteClipboard(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Paste();
  }
  internal static void CutSelection(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Cut();
  }
  internal static void OnParagraphFormat(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).ParagraphFormatDialog();
  }
  internal static void OnFont(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).FontDialog();
  }
  internal static void OnListFormat(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).ListFormatDialog();
  }
  /// <summary>
  /// After the styles dialog closes, the toolbar style combo is refilled through the chain sheet,
  /// viewer, reporter, combo. Nothing is refilled when no reporter is present.
  /// </summary>
  internal static void OnFormattingStyles(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).FormattingStylesDialog();
    CUiPrxBaseReporter* reporter;
    CUiPrxSheet* sheet = (CUiPrxSheet*) (((uint) _this) + ((uint) 124));
    reporter = ReportViewerGetReporter(SheetGetViewer(sheet));
    if (reporter != null) {
      SheetFillStyleCombo(sheet, ReporterGetStyleCombo(reporter));
    }

  }
  internal static void OnTableFormat(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).TableFormatDialog();
  }
  /// <summary>
  /// idCommand − 25563 selects the action. Because the subtraction is unsigned, ids below 25563
  /// wrap to large values and fall to default. For example, 25566 gives 3 and removes a column, and
  /// 25569 gives 6 and inserts a row above.
  /// </summary>
  internal static void OnTableCommand(CUiPrxCtrlDocument* _this, uint idCommand) {
    switch (idCommand - (uint) 25563) {
      case 0:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.GetItem().Rows.Remove();
        break;
      case 1:
        InsertTable(_this);
        break;
      case 2:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.Remove();
        break;
      case 3:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.GetItem().Columns.Remove();
        break;
      case 4:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.GetItem().Columns.Add(TXTextControl.TableAddPosition.Before);
        break;
      case 5:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.GetItem().Columns.Add(TXTextControl.TableAddPosition.After);
        break;
      case 6:
        InsertRowAbove(((CUiPrxCtrlDocumentImpl**) _this)[42]);
        break;
      case 7:
        InsertRowBelow(((CUiPrxCtrlDocumentImpl**) _this)[42]);
        break;
      case 8:
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).TableFormatDialog();
        break;
      default:
        break;
    }

  }
  /// <summary>
  /// False when the control finds no current table, and otherwise whatever the rows report for
  /// CanRemove.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanRemoveRow(CUiPrxCtrlDocument* _this) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]);
    TXTextControl.Table table = textControl.Tables.GetItem();
    return (table != null) && table.Rows.CanRemove;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanInsertTable(CUiPrxCtrlDocument* _this) {
    return GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.CanAdd;
  }
  /// <summary>
  /// True only when a current table exists and the table collection reports CanAdd.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanEditTable(CUiPrxCtrlDocument* _this) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]);
    return (textControl.Tables.GetItem() != null) && textControl.Tables.CanAdd;
  }
  /// <summary>
  /// The edit at byte offset 388 holds the column count, stored in word 95; the edit at byte offset
  /// 596 holds the row count, stored in word 96. Values are set first, then both edits are limited
  /// to 1 through 30.
  /// </summary>
  internal static int InsertTableOnInitDialog(InsertTableDlg* _this) {
    if (AxiomDialogOnInitDialog(((CUiAxiomDialog*) _this)) == 0) {
      return 0;
    }

    CUiIntegerEdit* edit = (CUiIntegerEdit*) (((uint) _this) + ((uint) 388));
    IntegerEditSetValue(edit, ((int*) _this)[95], 0);
    CUiIntegerEdit* edit1 = (CUiIntegerEdit*) (((uint) _this) + ((uint) 596));
    IntegerEditSetValue(edit1, ((int*) _this)[96], 0);
    IntegerEditSetMaximum(edit, 30);
    IntegerEditSetMaximum(edit1, 30);
    IntegerEditSetMinimum(edit, 1);
    IntegerEditSetMinimum(edit1, 1);
    return 1;
  }
  /// <summary>
  /// Both counts are read from the edits before DialogOnOK ends the dialog, while the controls
  /// still exist.
  /// </summary>
  internal static void InsertTableOnOK(InsertTableDlg* _this) {
    ((int*) _this)[95] = IntegerEditGetValue(((CUiIntegerEdit*) (((uint) _this) + ((uint) 388))));
    ((int*) _this)[96] = IntegerEditGetValue(((CUiIntegerEdit*) (((uint) _this) + ((uint) 596))));
    DialogOnOK(((CDialog*) _this));
  }
  /// <summary>
  /// Counts below 1 become 1, so 0 and −5 both give 1 and 7 stays 7. InsertTableGetRows clamps the
  /// same way.
  /// </summary>
  internal static uint InsertTableGetColumns(InsertTableDlg* _this) {
    int columns = ((int*) _this)[95];
    return ((uint) (((columns >= 1)) ? columns : 1));
  }
  internal static uint InsertTableGetRows(InsertTableDlg* _this) {
    int rows = ((int*) _this)[96];
    return ((uint) (((rows >= 1)) ? rows : 1));
  }
  /// <summary>
  /// Links control id 25581 to the row edit (byte offset 596) and id 25580 to the column edit (byte
  /// offset 388).
  /// </summary>
  internal static void InsertTableDoDataExchange(InsertTableDlg* _this, CDataExchange* pDX) {
    DDX_Control(pDX, 25581, (CWnd*) (((uint) _this) + ((uint) 596)));
    DDX_Control(pDX, 25580, (CWnd*) (((uint) _this) + ((uint) 388)));
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanUndoEdit(CUiPrxCtrlDocument* _this) {
    return GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).CanUndo;
  }
  internal static void UndoEdit(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Undo();
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanRedoEdit(CUiPrxCtrlDocument* _this) {
    return GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).CanRedo;
  }
  internal static void RedoEdit(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Redo();
  }
  internal static void ShowFindDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Find();
  }
  internal static void ShowReplaceDialog(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Replace();
  }
  internal static void SetFontName(CUiPrxCtrlDocument* _this, ATL.CStringT* fontName) {
    SetSelectionFontName(((CUiPrxCtrlDocumentImpl**) _this)[11], fontName);
  }
  /// <summary>
  /// FromWin32 reads the value as a Win32 COLORREF with red in the low byte. For example,
  /// 0x000000FF becomes pure red. The foreground setter below does the same.
  /// </summary>
  internal static void SetTextBackColor(CUiPrxCtrlDocument* _this, uint color) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]);
    System.Drawing.Color rgbColor = System.Drawing.ColorTranslator.FromWin32(((int) color));
    textControl.Selection.TextBackColor = rgbColor;
  }
  internal static void SetTextForeColor(CUiPrxCtrlDocument* _this, uint color) {
    PrxTextControl textControl = GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]);
    System.Drawing.Color rgbColor = System.Drawing.ColorTranslator.FromWin32(((int) color));
    textControl.Selection.ForeColor = rgbColor;
  }
  /// <summary>
  /// Always reports the document as writable. IsEditable below always reports true.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsReadOnly(CUiPrxCtrlDocument* _this) {
    return false;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsEditable(CUiPrxCtrlDocument* _this) {
    return true;
  }
  /// <summary>
  /// Flips the display of control characters by reading the current flag and writing its inverse.
  /// </summary>
  internal static void ToggleControlChars(CUiPrxCtrlDocument* _this) {
    CUiPrxCtrlDocumentImpl* doc = ((CUiPrxCtrlDocumentImpl**) _this)[11];
    bool controlChars = GetTextControl(doc).ControlChars == false;
    GetTextControl(doc).ControlChars = controlChars;
  }
  /// <summary>
  /// Refills the text-fields bar from the document, using the sheet at byte offset 124. Nothing
  /// happens when the viewer has no reporter. The reporter is looked up a second time for the fill.
  /// </summary>
  internal static void UpdateTextFieldsBar(CUiPrxCtrlDocument* _this) {
    CUiPrxSheet* sheet = (CUiPrxSheet*) (((uint) _this) + ((uint) 124));
    if (ReportViewerGetReporter(SheetGetViewer(sheet)) != null) {
      FillTextFieldsBar(((CUiPrxCtrlDocumentImpl**) _this)[42], ReporterGetTextFieldsBar(ReportViewerGetReporter(SheetGetViewer(sheet))));
    }

  }
  /// <summary>
  /// _this is really the sheet sub-object's address. Subtracting 124 recovers the document, and
  /// adding 124 again returns to the sheet. For example, a sheet at 0x107C gives a document at
  /// 0x1000.
  /// </summary>
  internal static void UpdateTextFieldsBarFromSheet(CUiPrxCtrlDocument* _this) {
    CUiPrxCtrlDocument* document = (CUiPrxCtrlDocument*) (((uint) _this) - ((uint) 124));
    CUiPrxSheet* sheet = (CUiPrxSheet*) (((uint) document) + ((uint) 124));
    if (ReportViewerGetReporter(SheetGetViewer(sheet)) != null) {
      FillTextFieldsBar(((CUiPrxCtrlDocumentImpl**) document)[42], ReporterGetTextFieldsBar(ReportViewerGetReporter(SheetGetViewer(sheet))));
    }

  }
  internal static void FocusTextControl(CUiPrxCtrlDocument* _this) {
    GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[11]).Focus();
  }
  /// <summary>
  /// Looks the field up by position through GetTextFieldAt. An index outside the collection does
  /// nothing.
  /// </summary>
  internal static void ScrollToTextField(CUiPrxCtrlDocument* _this, int index) {
    TXTextControl.TextField textField = GetTextFieldAt(((CUiPrxCtrlDocumentImpl**) _this)[11], index);
    if (textField != null) {
      textField.ScrollTo();
    }

  }
  /// <summary>
  /// Fills the edit at byte offset 380 from the name string at 548, and the edit at 464 from the
  /// value string at 552. Both steps are skipped, and 0 is returned, when base initialization
  /// fails.
  /// </summary>
  internal static int TextFieldEditOnInitDialog(CUiTextFieldEditDlg* _this) {
    if (AxiomDialogOnInitDialog(((CUiAxiomDialog*) _this)) == 0) {
      return 0;
    }

    WndSetWindowText(((CWnd*) (((uint) _this) + ((uint) 380))), SimpleStringGetText(((ATL.ap*) (((uint) _this) + ((uint) 548)))));
    WndSetWindowText(((CWnd*) (((uint) _this) + ((uint) 464))), SimpleStringGetText(((ATL.ap*) (((uint) _this) + ((uint) 552)))));
    return 1;
  }
  /// <summary>
  /// Links control id 25854 to the name edit (byte offset 380) and id 25856 to the value edit (byte
  /// offset 464).
  /// </summary>
  internal static void TextFieldEditDoDataExchange(CUiTextFieldEditDlg* _this, CDataExchange* pDX) {
    DDX_Control(pDX, 25854, (CWnd*) (((uint) _this) + ((uint) 380)));
    DDX_Control(pDX, 25856, (CWnd*) (((uint) _this) + ((uint) 464)));
  }
  /// <summary>
  /// Copies both edits back into the stored name and value strings without closing the dialog.
  /// </summary>
  internal static void TextFieldEditReadValues(CUiTextFieldEditDlg* _this) {
    WndGetWindowText(((CWnd*) (((uint) _this) + ((uint) 380))), ((ATL.CStringT*) (((uint) _this) + ((uint) 548))));
    WndGetWindowText(((CWnd*) (((uint) _this) + ((uint) 464))), ((ATL.CStringT*) (((uint) _this) + ((uint) 552))));
  }
  /// <summary>
  /// Reads both edits back before DialogOnOK closes the dialog, so the stored strings hold the
  /// final text.
  /// </summary>
  internal static void TextFieldEditOnOK(CUiTextFieldEditDlg* _this) {
    WndGetWindowText(((CWnd*) (((uint) _this) + ((uint) 380))), ((ATL.CStringT*) (((uint) _this) + ((uint) 548))));
    WndGetWindowText(((CWnd*) (((uint) _this) + ((uint) 464))), ((ATL.CStringT*) (((uint) _this) + ((uint) 552))));
    DialogOnOK(((CDialog*) _this));
  }
  /// <summary>
  /// Copies the given string into the name slot at byte offset 548. OnInitDialog then shows it in
  /// the name edit.
  /// </summary>
  internal static void TextFieldEditSetName(CUiTextFieldEditDlg* _this, ATL.CStringT* name) {
    StringAssign(((ATL.CStringT*) (((uint) _this) + ((uint) 548))), name);
  }
  internal static void TextFieldEditSetValue(CUiTextFieldEditDlg* _this, ATL.CStringT* value) {
    StringAssign(((ATL.CStringT*) (((uint) _this) + ((uint) 552))), value);
  }
  internal static int InterfaceSupportsErrorInfo(az* _this, _GUID* riid) {
    return 0;
  }
  /// <summary>
  /// A null out pointer gets 0x80004003 (E_POINTER) and nothing is written; otherwise the count is
  /// set to 1 and 0 (S_OK) is returned. The two overloads below behave the same way.
  /// </summary>
  internal static int GetTypeInfoCount(ATL.bb* _this, uint* pctinfo) {
    if (pctinfo == null) {
      return unchecked((int) 0x80004003);
    }

    *pctinfo = 1u;
    return 0;
  }
  internal static int InterfaceSupportsErrorInfo(bc* _this, _GUID* riid) {
    return 0;
  }
  internal static int GetTypeInfoCount(ATL.be* _this, uint* pctinfo) {
    if (pctinfo == null) {
      return unchecked((int) 0x80004003);
    }

    *pctinfo = 1u;
    return 0;
  }
  internal static int GetTypeInfoCount(ATL.am* _this, uint* pctinfo) {
    if (pctinfo == null) {
      return unchecked((int) 0x80004003);
    }

    *pctinfo = 1u;
    return 0;
  }
  /// <summary>
  /// A null interface pointer is reported through _com_issue_error with 0x80004003 instead of being
  /// returned.
  /// </summary>
  internal static IPrxTextFields* TextFieldsGetInterface(IPrxTextFieldsPtr* _this) {
    IPrxTextFields* ret = ((IPrxTextFields**) _this)[0];
    if (ret == null) {
      _com_issue_error(unchecked((int) 0x80004003));
    }

    return ret;
  }
  /// <summary>
  /// The reference count is word 2 of the object, and the incremented value is returned. The two
  /// overloads below are identical.
  /// </summary>
  internal static uint AddRef(ATL.bh* _this) {
    return ((uint) InterlockedIncrement(&((int*) _this)[2]));
  }
  internal static uint AddRef(ATL.bl* _this) {
    return ((uint) InterlockedIncrement(&((int*) _this)[2]));
  }
  internal static uint AddRef(ATL.bm* _this) {
    return ((uint) InterlockedIncrement(&((int*) _this)[2]));
  }
  /// <summary>
  /// Byte 4 records whether the section is held. It is cleared after leaving, so a second unlock
  /// call does nothing.
  /// </summary>
  internal static void CriticalSectionUnlock(ATL.CComCritSecLock* _this) {
    if (((byte*) _this)[4] != 0) {
      LeaveCriticalSection(((_RTL_CRITICAL_SECTION**) _this)[0]);
      ((sbyte*) _this)[4] = (sbyte) 0;
    }

  }
  /// <summary>
  /// Returns 1 only when both the subscriber (word 1) and the method (word 2) match the stored
  /// pair, else 0.
  /// </summary>
  internal static int IsSubscriber(bq* _this, void* Subscriber, void* Method) {
    return ((((uint*) _this)[1] == ((uint) Subscriber)) && (((uint*) _this)[2] == ((uint) Method))) ? 1 : 0;
  }
  internal static WpfUtils.Impl.WpfLibImpl* GetWpfLib() {
    // The library object is created once and cached in wpfLib. There is no lock, so two threads
    // arriving at the same time could each create one.
    if (wpfLib == null) {
      bool constructed = false;
      WpfUtils.Impl.WpfLibImpl* lib = (WpfUtils.Impl.WpfLibImpl*) @new(((uint) 1));
      WpfUtils.Impl.WpfLibImpl* result;
      try{
        if (lib != null) {
          result = WpfLibConstruct(lib);
        }else {
          result = null;
        }
        constructed = true;
      }finally{
        // When the constructor WpfLibConstruct throws, the raw allocation is freed and wpfLib
        // stays null.
        if (constructed == false) {
          delete(((void*) lib));
        }
      }
      // If @new returns null, wpfLib stays null, so the next call tries again.
      wpfLib = result;
    }

    return wpfLib;
  }
  /// <summary>
  /// The library counts as loaded when its first byte is non-zero.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsWpfLibLoaded(WpfUtils.Impl.WpfLibImpl* _this) {
    return ((byte*) _this)[0] != (byte) 0;
  }
  /// <summary>
  /// Empties the font family list of the shared font collection instance.
  /// </summary>
  internal static void ClearFontFamilies() {
    Prognoz.P5.WPF.Utils.Text.FontCollection.INST.FontFamilies.Clear();
  }
  [System.Runtime.CompilerServices.SpecialName]
  internal static ATL.CStringT* StringConstruct(ATL.CStringT* _this, ATL.CStringT* strSrc) {
    // The copy constructor does not copy characters. It takes the source's 16-byte header and
    // stores StringDataClone's data pointer, moved back past the header. Both strings may then
    // refer to the same buffer.
    ATL.CStringData* data = StringDataClone(((int*) strSrc)[0] - 16);
    ((int*) _this)[0] = (int) (((uint) data) + 16);
    return _this;
  }
  /// <summary>
  /// Frees the GCHandle stored in word 0 and zeroes the word. The three other ReleaseHandle
  /// overloads do exactly the same.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static void ReleaseHandle(el* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Free();
    ((int*) _this)[0] = 0;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void ReleaseHandle(em* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Free();
    ((int*) _this)[0] = 0;
  }
  /// <summary>
  /// Both out-of-memory helpers pass 0x8007000E to AtlThrow, which routes it to
  /// AfxThrowMemoryException.
  /// </summary>
  internal static void ThrowOutOfMemory() {
    AtlThrow(unchecked((int) 0x8007000E));
  }
  internal static void ThrowStringOutOfMemory() {
    AtlThrow(unchecked((int) 0x8007000E));
  }
  /// <summary>
  /// Word 1 holds a GCHandle to the animation editor. The BSTR is converted with ToManagedString,
  /// so a null BSTR sets the property to null. The two setters below follow the same path.
  /// </summary>
  internal static void SetExportXaml(Impl.AnimationEditorImpl* _this, char* bstrXaml) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[1]);
    ((Prognoz.P5.Wpf.Controls.ChartAnimationEditor.Editor) handle.Target).ExportXaml = ToManagedString(bstrXaml);
  }
  internal static void SetResultSettings(Impl.AnimationEditorImpl* _this, char* bstrXaml) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[1]);
    ((Prognoz.P5.Wpf.Controls.ChartAnimationEditor.Editor) handle.Target).ResultSettings = ToManagedString(bstrXaml);
  }
  internal static void SetClientCulture(Impl.AnimationEditorImpl* _this, char* bstrCulture) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[1]);
    ((Prognoz.P5.Wpf.Controls.ChartAnimationEditor.Editor) handle.Target).ClientCulture = ToManagedString(bstrCulture);
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void ReleaseHandle(en* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Free();
    ((int*) _this)[0] = 0;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void ReleaseHandle(eo* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Free();
    ((int*) _this)[0] = 0;
  }
  /// <summary>
  /// Copies characters with memcpy_s. A source length of −1 means the source is null-terminated and
  /// its length is measured first, terminator included.
  /// </summary>
  internal static void CopyChars(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength) {
    if (nSrcLength == -1) {
      char* end = pszSrc;
      if (((short*) pszSrc)[0] != ((short) 0)) {
        do {
          end = ((char*) (((short*) end) + 1));
        }while(((short*) end)[0] != (short) 0);
      }

      // For "abc", end stops 6 bytes in; 6 >> 1 = 3, and adding 1 gives 4. An empty string gives
      // 1.
      nSrcLength = (int) ((((((uint) end) - ((uint) pszSrc)) >> 1) + ((uint) 1)));
    }

    // Both counts are doubled into bytes for memcpy_s, so a 10-character destination is 20 bytes.
    int error = memcpy_s(((void*) pszDest), (uint) (nDestLength << 1), ((void*) pszSrc), (uint) (nSrcLength << 1));
    // Codes 0 and 80 return without throwing. Code 12 goes to AtlThrow with 0x8007000E, codes 22
    // and 34 with 0x80070057, and any other code with 0x80004005.
    if ((error == 0) || (error == 80)) {
      return;
    }

    if (error == 12) {
      AtlThrow(unchecked((int) 0x8007000E));
    }

    if ((error == 12) || (error == 22) || (error == 34)) {
      AtlThrow(unchecked((int) 0x80070057));
    }

    AtlThrow(unchecked((int) 0x80004005));
  }
  /// <summary>
  /// Reads the character pointer in the first slot with no null test. new string on a null char*
  /// gives an empty string, whereas the overload below returns null.
  /// </summary>
  internal static string ToManagedString(ATL.ek* unmanagedString) {
    return new string(((char**) unmanagedString)[0]);
  }
  internal static string ToManagedString(char* unmanagedString) {
    if (unmanagedString == null) {
      return null;
    }

    return new string(unmanagedString);
  }
  /// <summary>
  /// Makes sure the string buffer can take nLength characters before a write. The header sits 16
  /// bytes before the character data.
  /// </summary>
  internal static void PrepareWrite(ATL.aq* _this, int nLength) {
    ATL.CStringData* p = (ATL.CStringData*) (((int*) _this)[0] - 16);
    // Word 1 of the header is compared first, and the larger of it and nLength becomes the
    // required size.
    int num = ((int*) p)[1];
    if (num > nLength) {
      nLength = num;
    }

    // The word at index 3 of the header is used as a reference count. When it is above 1, the
    // buffer is shared, and StringFork runs instead of growing in place, so other holders never
    // see this write.
    if (((int*) p)[3] > 1) {
      StringFork(_this, nLength);
      return ;
    }

    // Word 2 is the current capacity; when it is already large enough, nothing changes.
    int num2 = ((int*) p)[2];
    if (num2 < nLength) {
      int num3 = num2;
      // Capacities up to 1024 double and larger ones grow by 1024, then the result is raised to
      // nLength if still short. For example, 100 needing 150 gives 200, 2000 needing 2100 gives
      // 3024, and 10 needing 50 gives 50.
      if (num3 > 1024) {
        num3 = num3 + 1024;
      }else {
        num3 = num3 << 1;
      }

      if (num3 < nLength) {
        num3 = nLength;
      }

      StringReallocate(_this, num3);
    }

  }
  /// <summary>
  /// Word 0 stores whether the module is a DLL and word 1 the instance handle. The attach call with
  /// reason 1 happens only when word 0 is non-zero, and PostDllMainDestruct uses the same test to
  /// send reason 0 with the stored handle.
  /// </summary>
  internal static PostDllMain* PostDllMainConstruct(PostDllMain* _this) {
    ((int*) _this)[0] = 0;
    ((int*) _this)[0] = AfxIsModuleDll();
    HINSTANCE__* instance = AfxGetInstanceHandleHelper();
    ((HINSTANCE__**) _this)[1] = instance;
    if (((int*) _this)[0] != 0) {
      InternalDllMain(instance, 1u, null);
    }

    return _this;
  }
  internal static void PostDllMainDestruct(PostDllMain* _this) {
    if (((int*) _this)[0] != 0) {
      InternalDllMain(((HINSTANCE__**) _this)[1], 0u, null);
    }

  }
  /// <summary>
  /// Sends reason 1 only. Unlike PostRawDllMainAttach, it registers no matching detach.
  /// </summary>
  internal static PostRawDllMain* PostRawDllMainConstruct(PostRawDllMain* _this) {
    RawDllMain(null, 1u, null);
    return _this;
  }
  /// <summary>
  /// Registers PostRawDllMainDetach on the managed exit list, so each attach is later followed by a
  /// call with reason 0.
  /// </summary>
  internal static void PostRawDllMainAttach() {
    RawDllMain(null, 1u, null);
    _atexit_m((delegate*<void>) (&PostRawDllMainDetach));
  }
  internal static void PostRawDllMainDetach() {
    RawDllMain(null, 0u, null);
  }
  /// <summary>
  /// uint.MaxValue means no reason was recorded. An unset DllMain reason gives true, and a set
  /// vcclrit reason gives true. Otherwise the result is true only when the DllMain reason is
  /// neither 1 nor 0; for example, reason 1 with no vcclrit reason gives false.
  /// </summary>
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool CanInitializeNative() {
    if (__native_dllmain_reason == uint.MaxValue) {
      return true;
    }

    if (__native_vcclrit_reason != uint.MaxValue) {
      return true;
    }

    return (__native_dllmain_reason != 1u) && (__native_dllmain_reason != 0u);
  }
  /// <summary>
  /// Ignores cookie and returns 0. The KeepAlive call touches only a boxed constant.
  /// </summary>
  internal static int DoNothing(void* cookie) {
    System.GC.KeepAlive((object) int.MaxValue);
    return 0;
  }
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool NeedsInitialization() {
    // Initialization is needed when HasPerProcessInitializers holds and perProcessInitialized is
    // not yet set, or when HasNativeInitializers holds, nativeInitializationStarted is
    // not set and native start-up has not begun.
    return (HasPerProcessInitializers() && !perProcessInitialized) ||
        (HasNativeInitializers() && !nativeInitializationStarted && __native_startup_state == __enative_startup_state.__uninitialized);
  }
  /// <summary>
  /// Each of these Reset methods puts one static module flag back to zero, false or the default
  /// State.
  /// </summary>
  internal static void ResetModuleInitialized() {
    moduleInitialized = 0;
  }
  internal static void ResetUnloadStarted() {
    unloadStarted = 0;
  }
  internal static void ResetIsDefaultDomain() {
    isDefaultDomain = false;
  }
  internal static void ResetInitializedPerProcess() {
    initializedPerProcess = default(CrtImplementationDetails.Progress.State);
  }
  internal static void ResetInitializedNative() {
    initializedNative = default(CrtImplementationDetails.Progress.State);
  }
  internal static void ResetInitializedPerAppDomain() {
    initializedPerAppDomain = default(CrtImplementationDetails.Progress.State);
  }
  internal static void ResetInitializedVtables() {
    initializedVtables = default(CrtImplementationDetails.Progress.State);
  }
  /// <summary>
  /// The failure message is stored in the GcRoot before the step runs. A throw in
  /// EnterDefaultDomain therefore leaves this text for GcRootGet to report.
  /// </summary>
  internal static void InitializeDefaultAppDomain(CrtImplementationDetails.LanguageSupport* _this) {
    GcRootAssign(((GcRoot*) _this), "The C++ module failed to load while attempting to initialize the default appdomain.\n");
    EnterDefaultDomain();
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void InitializeUninitializer(CrtImplementationDetails.LanguageSupport* _this) {
    // As above, the message is stored before the handler is registered, so a failure here is
    // reported with this text.
    GcRootAssign(((GcRoot*) _this), "The C++ module failed to load during registration for the unload events.\n");
    RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
  }
  internal static void RunAppExitCallbacks() {
    _app_exit_callback();
  }
  /// <summary>
  /// Process shutdown runs the exit callbacks first. It then resets the flags
  /// perProcessInitialized and nativeInitializationStarted so that
  /// NeedsInitialization would report true again.
  /// </summary>
  internal static int ProcessShutdown(void* cookie) {
    _exit_callback();
    perProcessInitialized = false;
    // _cexit runs, and the native start-up state returns to uninitialized, only when
    // nativeStartupRan is set.
    // The flag is cleared so that this block runs at most once.
    if (nativeStartupRan) {
      _cexit();
      __native_startup_state = __enative_startup_state.__uninitialized;
      nativeStartupRan = false;
    }

    nativeInitializationStarted = false;
    // The cookie is not read, and 0 is always returned.
    return 0;
  }
  [System.Runtime.ConstrainedExecution.PrePrepareMethod]
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
      System.Runtime.ConstrainedExecution.Cer.Success)]
  internal static void DomainUnload(object source, System.EventArgs arguments) {
    // Nothing happens until moduleInitialized is set. After that, only the first caller to swap
    // unloadStarted from 0 to 1 gets through, even though the handler is attached to two events.
    if ((moduleInitialized != 0) && (System.Threading.Interlocked.Exchange(ref unloadStarted, 1) == 0)) {
      // The shared count appDomainCount is decremented on every unload. Only the caller that
      // brings it to zero runs CleanupPerProcess, after the AppDomain's exit callbacks have run.
      bool lastReference = System.Threading.Interlocked.Decrement(ref appDomainCount) == 0;
      _app_exit_callback();
      if (lastReference) {
        CleanupPerProcess();
      }

    }

  }
  /// <summary>
  /// Lowers appDomainCount, runs the AppDomain exit callbacks, and runs CleanupPerProcess when this
  /// call took the count to zero. Any exception from these steps is rethrown as an
  /// AggregateException holding innerException, if present, and the new exception.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
      System.Runtime.ConstrainedExecution.Cer.Success)]
  internal static void LanguageSupportCleanup(CrtImplementationDetails.LanguageSupport* _this, System.Exception innerException) {
    try{
      bool lastReference = System.Threading.Interlocked.Decrement(ref appDomainCount) == 0;
      RunAppExitCallbacks();
      if (lastReference) {
        CleanupPerProcess();
      }

    }catch (System.Exception ex) {
      ThrowModuleUnloadException(innerException, ex);
    }catch {
      ThrowModuleUnloadException(innerException, null);
    }

  }
  [System.Diagnostics.DebuggerStepThrough]
  [System.Runtime.ConstrainedExecution.ReliabilityContract(System.Runtime.ConstrainedExecution.Consistency.WillNotCorruptState,
      System.Runtime.ConstrainedExecution.Cer.Success)]
  internal static void LanguageSupportInitialize(CrtImplementationDetails.LanguageSupport* _this) {
    bool incremented = false;
    System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
    try{
      GcRootAssign(((GcRoot*) _this), "The C++ module failed to load.\n");
      // The increment sits in the finally of an empty try inside a constrained region, so a thread
      // abort cannot land between raising appDomainCount and setting incremented. The catch blocks
      // rely on that flag.
      System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
      try{
      }finally{
        System.Threading.Interlocked.Increment(ref appDomainCount);
        incremented = true;
      }

      LanguageSupportInitializeSteps(_this);
    }catch (System.Exception ex) {
      // On failure the count is given back through LanguageSupportCleanup before the load
      // exception is thrown with the message the GcRoot holds at that point. If that cleanup
      // throws, its AggregateException leaves instead of the load exception.
      if (incremented) {
        LanguageSupportCleanup(_this, ex);
      }

      ThrowModuleLoadException(GcRootGet(((GcRoot*) _this)), ex);
    }catch {
      if (incremented) {
        LanguageSupportCleanup(_this, null);
      }

      ThrowModuleLoadException(GcRootGet(((GcRoot*) _this)), (System.Exception) null);
    }

  }
  /// <summary>
  /// The language-support object starts with a GcRoot, so constructing and destroying it only
  /// builds and frees that root.
  /// </summary>
  internal static CrtImplementationDetails.LanguageSupport* LanguageSupportConstruct(CrtImplementationDetails.LanguageSupport* _this) {
    GcRootConstruct(((GcRoot*) _this));
    return _this;
  }
  internal static void LanguageSupportDestruct(CrtImplementationDetails.LanguageSupport* _this) {
    GcRootDestruct(((GcRoot*) _this));
  }
  /// <summary>
  /// Allocates a GCHandle with a null target and stores its value in word 0 as an int, which fits
  /// only with 32-bit handles.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static GcRoot* GcRootConstruct(GcRoot* _this) {
    ((int*) _this)[0] = (int) ((System.IntPtr) System.Runtime.InteropServices.GCHandle.Alloc(null)).ToPointer();
    return _this;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void GcRootDestruct(GcRoot* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Free();
    ((int*) _this)[0] = 0;
  }
  /// <summary>
  /// Replaces the handle's target with the string t and returns the same root, so the root always
  /// holds the most recent failure message.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static GcRoot* GcRootAssign(GcRoot* _this, string t) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    handle.Target = t;
    return _this;
  }
  /// <summary>
  /// Returns the stored string, or null when nothing has been assigned since construction.
  /// </summary>
  internal static string GcRootGet(GcRoot* _this) {
    System.Runtime.InteropServices.GCHandle handle = (System.Runtime.InteropServices.GCHandle) new System.IntPtr(((int*) _this)[0]);
    return ((string) handle.Target);
  }
  /// <summary>
  /// The GCHandle is returned boxed as a ValueType, or null when no handle is stored.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static System.ValueType GetLockHandle() {
    if (lockHandle != null) {
      return System.Runtime.InteropServices.GCHandle.FromIntPtr(new System.IntPtr(lockHandle));
    }

    return null;
  }
  [System.Diagnostics.DebuggerStepThrough]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool IsLockInitialized() {
    return GetLockObject() != null;
  }
  /// <summary>
  /// The first reference creates a fresh lock object, stores its handle and resets the count; every
  /// call then adds 1. For example, two LockInitialize calls give 2, and two LockRelease calls
  /// bring it to 0 and free the handle.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static void AddLockRef() {
    if (!IsLockInitialized()) {
      object lockObject = new object();
      lockHandle = null;
      SetLockHandle(lockObject);
      lockRefCount = 0;
    }

    lockRefCount = lockRefCount + 1;
  }
  [System.Diagnostics.DebuggerStepThrough]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool LockEnter() {
    bool entered = false;
    if (IsLockInitialized()) {
      System.Threading.Monitor.Enter(GetLockObject());
      entered = true;
    }

    return entered;
  }
  [System.Diagnostics.DebuggerStepThrough]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool LockExit() {
    bool exited = false;
    if (IsLockInitialized()) {
      System.Threading.Monitor.Exit(GetLockObject());
      exited = true;
    }

    return exited;
  }
  [System.Diagnostics.DebuggerStepThrough]
  [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
  internal static bool LockInitialize() {
    AddLockRef();
    return IsLockInitialized();
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static void LockRelease() {
    // The count is changed without interlocking, so LockInitialize and LockRelease calls have to
    // be paired. FreeLockHandle runs when the count reaches zero.
    lockRefCount = lockRefCount - 1;
    if (lockRefCount == 0) {
      FreeLockHandle();
    }

  }
  /// <summary>
  /// Allocates 128 bytes for 32 entries and stores the start in encoded form, with the end equal to
  /// the start (an empty list). Returns 0 when the lock is unavailable and nothing is allocated.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static int _initatexit_m() {
    int retVal = 0;
    if (LockInitialize() == true) {
      __onexitbegin_m = _encode_pointer(System.Runtime.InteropServices.Marshal.AllocHGlobal(128).ToPointer());
      __onexitend_m = __onexitbegin_m;
      __exit_list_size = 0x00000020;
      retVal = 1;
    }

    return retVal;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static int _initatexit_app_domain() {
    // Same set-up as _initatexit_m but for the AppDomain list, and this one returns 1 even when
    // the lock is unavailable.
    if (LockInitialize() == true) {
      __onexitbegin_app_domain = (delegate*<void>*) _encode_pointer(System.Runtime.InteropServices.Marshal.AllocHGlobal(128).ToPointer());
      __onexitend_app_domain = __onexitbegin_app_domain;
      __exit_list_size_app_domain = 0x00000020;
    }

    return 1;
  }
  [System.Diagnostics.DebuggerStepThrough]
  internal static System.ModuleHandle GetThisModuleHandle() {
    return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
  }
  /// <summary>
  /// The pointer value is treated as a metadata token of this module and resolved to the method's
  /// native entry point. For example, a token value 0x06000010 selects that method definition here.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  internal static delegate*<void*> ResolveMethodToken(delegate*<void*> methodToken) {
    System.RuntimeMethodHandle handle = GetThisModuleHandle().ResolveMethodHandle((int) methodToken);
    return (delegate*<void*>) handle.GetFunctionPointer().ToPointer();
  }
}

#pragma warning restore CS0169
