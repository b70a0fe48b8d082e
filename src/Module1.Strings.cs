unsafe internal partial class Module1 {
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "StringMgrAllocate")]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringData* StringMgrAllocate(ATL.IAtlStringMgr* manager, int nChars, int charSize);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "StringMgrReallocate")]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static ATL.CStringData* StringMgrReallocate(ATL.IAtlStringMgr* manager, ATL.CStringData* data, int nChars, int charSize);
  [System.Runtime.InteropServices.DllImport("stubs", EntryPoint = "StringMgrFree")]
  [System.Security.SuppressUnmanagedCodeSecurity()]
  public extern static void StringMgrFree(ATL.IAtlStringMgr* manager, ATL.CStringData* data);
  internal static ATL.CStringData* StringDataClone(int data) {
    // The header holds the manager, length, capacity and references as ints. A negative count
    // means the buffer is locked: the copy then gets its own block, otherwise it shares this one.
    int* p = (int*) data;
    if (p[3] >= 0) {
      InterlockedIncrement(&p[3]);
      return (ATL.CStringData*) p;
    }

    int* copy = (int*) StringMgrAllocate((ATL.IAtlStringMgr*) (uint) p[0], p[1], 2);
    if (copy == null) {
      ThrowStringOutOfMemory();
    }

    copy[1] = p[1];
    CopyChars((char*) (copy + 4), p[1] + 1, (char*) (p + 4), p[1] + 1);
    return (ATL.CStringData*) copy;
  }
  internal static void StringFork(ATL.aq* _this, int nLength) {
    // The string gets a block of its own for nLength characters. The text is copied up to that
    // length with its terminator, the length stays the old one, and the old block loses a
    // reference.
    int* old = (int*) (((int*) _this)[0] - 16);
    int oldLength = old[1];
    int* data = (int*) StringMgrAllocate((ATL.IAtlStringMgr*) (uint) old[0], nLength, 2);
    if (data == null) {
      ThrowStringOutOfMemory();
    }

    int count = ((oldLength < nLength) ? oldLength : nLength) + 1;
    CopyChars((char*) (data + 4), count, (char*) (old + 4), count);
    data[1] = oldLength;
    if (InterlockedDecrement(&old[3]) <= 0) {
      StringMgrFree((ATL.IAtlStringMgr*) (uint) old[0], (ATL.CStringData*) old);
    }

    ((int*) _this)[0] = (int) ((uint) data + 16);
  }
  internal static void StringReallocate(ATL.aq* _this, int nLength) {
    // The manager grows the block to nLength characters and keeps the text; the block may move.
    int* old = (int*) (((int*) _this)[0] - 16);
    ATL.CStringData* data = StringMgrReallocate((ATL.IAtlStringMgr*) (uint) old[0], (ATL.CStringData*) old, nLength, 2);
    if (data == null) {
      ThrowStringOutOfMemory();
    }

    ((int*) _this)[0] = (int) ((uint) data + 16);
  }
  internal static WpfUtils.Impl.WpfLibImpl* WpfLibConstruct(WpfUtils.Impl.WpfLibImpl* _this) {
    // Byte 0 records whether the WPF library could be loaded. Where PresentationFramework is not
    // installed, as on Mono, the flag stays false.
    bool loaded;
    try{
      loaded = System.Reflection.Assembly.Load("PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35") != null;
    }catch (System.IO.IOException) {
      loaded = false;
    }

    ((byte*) _this)[0] = loaded ? (byte) 1 : (byte) 0;
    return _this;
  }
}
