// The document host buffer, the COM and string helpers and the WPF bridges, run through the module's code.
// Every block whose address the module stores in an int or adds to through (uint) comes from Module1.@new.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using M = Module1;

/// <summary>
/// Each test builds the module's structures with Module1.@new and writes fields by raw offset, so
/// the offsets here must match the layouts the module reads.
/// </summary>
public unsafe class HelperTests {
  /// <summary>
  /// The test calls the stubs' critical-section functions itself to build and hold the section that
  /// CriticalSectionUnlock releases.
  /// </summary>
  [DllImport("stubs")] static extern void InitializeCriticalSection(void* cs);
  [DllImport("stubs")] static extern void EnterCriticalSection(void* cs);
  [DllImport("stubs")] static extern int TryEnterCriticalSection(void* cs);

  /// <summary>
  /// The string header sits 16 bytes before the characters; as the tests read it, slot 1 is the
  /// length, slot 2 the capacity and slot 3 the reference count.
  /// </summary>
  static int* Head(void* s) => (int*) (*(int*) s - 16);
  /// <summary>
  /// Reads the characters up to the first zero.
  /// </summary>
  static string Text(void* s) => new string((char*) *(int*) s);

  [Fact]
  public void StreamBufferGivesItsBytesBackAsText() {
    var buf = (CPrxDocumentHost.StreamBuffer*) M.@new(8);
    M.StreamBufferAssign(buf, System.Text.Encoding.Unicode.GetBytes("Héllo"));
    // "Héllo" as UTF-16 is 10 bytes and 5 characters, so the round trip shows the bytes are taken
    // as little-endian UTF-16 units.
    Assert.Equal("Héllo", M.ToManagedString(M.StreamBufferToBstr(buf)));
    // An odd last byte is dropped. An empty array frees the buffer and allocates none. A buffer that
    // can't be allocated (the stand-in heap refuses blocks over 512 MB) is out of memory, and the
    // buffer stays empty.
    M.StreamBufferAssign(buf, new byte[] { 97, 0, 98, 0, 99 });
    Assert.Equal("ab", M.ToManagedString(M.StreamBufferToBstr(buf)));
    M.StreamBufferAssign(buf, new byte[0]);
    Assert.Equal((0L, ""), (*(long*) buf, M.ToManagedString(M.StreamBufferToBstr(buf))));
    M.StreamBufferAssign(buf, new byte[] { 97, 0 });
    Assert.Throws<OutOfMemoryException>(() => M.StreamBufferAssign(buf, new byte[(256 << 20) + 1]));
    Assert.Equal(0L, *(long*) buf);
  }

  [Fact]
  public void BstrTHoldsItsTextAndNull() {
    // _bstr_t is one pointer wide: its only slot points to the shared data block.
    var b = (_bstr_t*) M.@new(4);
    fixed (char* s = "text") M.BstrConstruct(b, s);
    Assert.Equal("text", M.ToManagedString(*M.BstrGetAddress(b)));
    M.BstrDestruct(b);
    // Destruction zeroes the slot, so the same block can be constructed again below.
    Assert.Equal(0, *(int*) b);
    // A null source gives a null BSTR, not an empty one.
    M.BstrConstruct(b, null);
    Assert.Null(M.ToManagedString(*M.BstrGetAddress(b)));
  }

  [Fact]
  public void OnlyTheLastBstrDataReleaseFrees() {
    var b = (_bstr_t*) M.@new(4);
    fixed (char* s = "kept") M.BstrConstruct(b, s);
    // In the data block, slot 0 holds the wide-string pointer and slot 2 the reference count.
    // Raising the count from 1 to 3 needs three releases: each returns the count left (2, then 1,
    // then 0), and the text is still readable after the first two.
    var data = *(_bstr_t.Data_t**) b;
    ((int*) data)[2] += 2;
    Assert.Equal(2u, M.BstrDataRelease(data));
    Assert.Equal(1u, M.BstrDataRelease(data));
    Assert.Equal("kept", new string(*(char**) data));
    Assert.Equal(0u, M.BstrDataRelease(data));
  }

  [Fact]
  public void ComBstrCopyKeepsEmbeddedZerosAndNull() {
    var src = (ATL.CComBSTR*) M.@new(4);
    var dst = (ATL.CComBSTR*) M.@new(4);
    // A length of 6 bytes takes all three characters, including the zero in the middle.
    fixed (char* s = "a\0b") *(char**) src = M.SysAllocStringByteLen((byte*) s, 6);
    M.ComBstrCopyConstruct(dst, src);
    char* copy = *(char**) dst;
    Assert.True(copy != *(char**) src);
    // A byte length of 6 shows the copy follows the stored length, not the first zero.
    Assert.Equal(6u, M.SysStringByteLen(copy));
    Assert.Equal("a\0b", new string(copy, 0, 3));
    *(char**) src = null;
    M.ComBstrCopyConstruct(dst, src);
    Assert.True(*(char**) dst == null);
  }

  [Fact]
  public void CStringCopySharesUnlessLockedAndPrepareWriteForks() {
    var s = Host.CString("abc");
    var t = (ATL.CStringT*) M.@new(4);
    // Copy construction shares the buffer: both point at the same characters, and the reference
    // count becomes 2.
    M.StringConstruct(t, s);
    Assert.Equal(*(int*) s, *(int*) t);
    Assert.Equal(2, Head(s)[3]);
    // Writing to a shared buffer forks it: t gets its own copy of "abc" with one reference, and s
    // drops to one reference.
    M.PrepareWrite((ATL.aq*) t, 1);
    Assert.NotEqual(*(int*) s, *(int*) t);
    Assert.Equal("abc", Text(t));
    Assert.Equal(3, Head(t)[1]);
    Assert.Equal(1, Head(t)[3]);
    Assert.Equal(1, Head(s)[3]);
    // A locked buffer (references below 0) is copied, and stays locked.
    Head(s)[3] = -1;
    M.StringConstruct(t, s);
    Assert.NotEqual(*(int*) s, *(int*) t);
    Assert.Equal("abc", Text(t));
    Assert.Equal(-1, Head(s)[3]);
  }

  [Fact]
  public void PrepareWriteDoublesUpTo1024ThenAdds1024AndNeverShortens() {
    // The manager rounds a capacity up by at most 8 characters, as ATL's does.
    var s = (ATL.aq*) Host.CString("abc");
    // From 3 characters, a request for 600 gives 600 to 608. A request one past that doubles it,
    // which gives 1200 or more, and past 1024 the next growth adds 1024 instead.
    M.PrepareWrite(s, 600);
    int c = Head(s)[2];
    Assert.InRange(c, 600, 608);
    M.PrepareWrite(s, c + 1);
    Assert.InRange(Head(s)[2], 2 * c, 2 * c + 8);
    c = Head(s)[2];
    M.PrepareWrite(s, c + 1);
    Assert.InRange(Head(s)[2], c + 1024, c + 1032);
    c = Head(s)[2];
    int at = *(int*) s;
    // A request smaller than the capacity keeps the same buffer and the same capacity.
    M.PrepareWrite(s, 1);
    Assert.Equal(at, *(int*) s);
    Assert.Equal(c, Head(s)[2]);
    Assert.Equal("abc", Text(s));
  }

  [Fact]
  public void CopyCharsCountsTheTerminatorAndRejectsALargerSource() {
    var src = (char*) M.@new(8);
    var dst = (char*) M.@new(8);
    src[0] = 'a'; src[1] = 'b'; dst[2] = 'x'; dst[3] = 'y';
    // A length of -1 copies up to and including the terminator: 'a', 'b' and the zero land in
    // dst[0] to dst[2], overwriting 'x' and leaving 'y' at dst[3].
    M.CopyChars(dst, 8, src, -1);
    Assert.Equal("ab", new string(dst));
    Assert.Equal('y', dst[3]);
    // A 3-character source does not fit a 2-character destination and raises a COMException with
    // this HRESULT.
    var e = Assert.Throws<COMException>(() => M.CopyChars(dst, 2, src, 3));
    Assert.Equal(unchecked((int) 0x80070057), e.HResult);
  }

  [Fact]
  public void GuidsCompareWhole() {
    // unk is the one GUID InlineIsEqualUnknown matches, and a copied GUID matches its source in
    // all 16 bytes.
    Guid a = Guid.NewGuid(), b = a, c = Guid.NewGuid(), unk = new Guid("00000000-0000-0000-C000-000000000046");
    Assert.Equal(1, M.InlineIsEqualGUID((_GUID*) &a, (_GUID*) &b));
    Assert.Equal(0, M.InlineIsEqualGUID((_GUID*) &a, (_GUID*) &c));
    Assert.Equal(1, M.InlineIsEqualUnknown((_GUID*) &unk));
    Assert.Equal(0, M.InlineIsEqualUnknown((_GUID*) &a));
  }

  [Fact]
  public void AtlThrowRaisesMemoryOrOleException() {
    // 0x8007000E turns into OutOfMemoryException, and another code turns into a COMException that
    // carries the same HResult.
    Assert.Throws<OutOfMemoryException>(() => M.AtlThrow(unchecked((int) 0x8007000E)));
    Assert.Equal(unchecked((int) 0x80004005), Assert.Throws<COMException>(() => M.AtlThrow(unchecked((int) 0x80004005))).HResult);
  }

  [Fact]
  public void GetTypeInfoCountNeedsAPointer() {
    uint n = 0;
    // A null out-pointer returns the same error for all three interfaces. Given a pointer, am
    // writes 1 even with a null object.
    Assert.Equal(unchecked((int) 0x80004003), M.GetTypeInfoCount((ATL.bb*) null, null));
    Assert.Equal(unchecked((int) 0x80004003), M.GetTypeInfoCount((ATL.be*) null, null));
    Assert.Equal(unchecked((int) 0x80004003), M.GetTypeInfoCount((ATL.am*) null, null));
    Assert.Equal(0, M.GetTypeInfoCount((ATL.am*) null, &n));
    Assert.Equal(1u, n);
  }

  [Fact]
  public void CriticalSectionUnlockTwiceLeavesOnce() {
    // The lock holds the section as an int in slot 0 and the held flag at byte 4.
    var cs = M.@new(24);
    var held = (IntPtr) cs;
    InitializeCriticalSection(cs);
    // Entered twice, so the section's recursion count is 2 when the lock is built around it.
    EnterCriticalSection(cs);
    EnterCriticalSection(cs);
    var lk = (ATL.CComCritSecLock*) M.@new(8);
    *(int*) lk = (int) cs;
    ((byte*) lk)[4] = 1;
    M.CriticalSectionUnlock(lk);
    // The second unlock finds the held flag already cleared and leaves no further time, so one
    // entry remains.
    M.CriticalSectionUnlock(lk);
    Assert.Equal(0, ((byte*) lk)[4]);
    // The probe runs on another thread because the owning thread would enter the section again
    // recursively and always succeed.
    Func<bool> free = () => {
      bool r = false;
      var th = new Thread(() => { if (r = TryEnterCriticalSection((void*) held) != 0) M.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) held); });
      th.Start(); th.Join();
      return r;
    };
    // Still held once after the two unlocks; one manual leave then frees it.
    Assert.False(free());
    M.LeaveCriticalSection((_RTL_CRITICAL_SECTION*) cs);
    Assert.True(free());
  }

  [Fact]
  public void IsSubscriberNeedsSubscriberAndMethod() {
    // Slot 1 holds the subscriber and slot 2 the method, and both must match for IsSubscriber to
    // return 1.
    var sub = (bq*) M.@new(12);
    ((int*) sub)[1] = 5;
    ((int*) sub)[2] = 7;
    Assert.Equal(1, M.IsSubscriber(sub, (void*) 5, (void*) 7));
    Assert.Equal(0, M.IsSubscriber(sub, (void*) 5, (void*) 8));
    Assert.Equal(0, M.IsSubscriber(sub, (void*) 6, (void*) 7));
  }

  [Fact]
  public void WpfBridgesSetWhatTheyAreGiven() {
    var editor = new Prognoz.P5.Wpf.Controls.ChartAnimationEditor.Editor();
    // The impl reaches the editor through the handle stored in its slot 1, so the handle is freed
    // only after the three calls.
    var h = GCHandle.Alloc(editor);
    var impl = (Impl.AnimationEditorImpl*) M.@new(8);
    ((int*) impl)[1] = (int) (IntPtr) h;
    fixed (char* x = "<x/>", r = "r=1", c = "de-DE") {
      M.SetExportXaml(impl, x);
      M.SetResultSettings(impl, r);
      M.SetClientCulture(impl, c);
    }
    h.Free();
    Assert.Equal(new[] { "<x/>", "r=1", "de-DE" }, new[] { editor.ExportXaml, editor.ResultSettings, editor.ClientCulture });
    var fonts = Prognoz.P5.WPF.Utils.Text.FontCollection.INST.FontFamilies;
    fonts.Add("Serif");
    // ClearFontFamilies empties the shared FontCollection instance, including entries added from
    // managed code.
    M.ClearFontFamilies();
    Assert.Empty(fonts);
  }

  [Fact]
  public void GetWpfLibCreatesOneHolderWithoutWpf() {
    // Repeated calls return the same holder, and it reports no WPF library loaded.
    var lib = M.GetWpfLib();
    Assert.True(lib != null && lib == M.GetWpfLib());
    Assert.False(M.IsWpfLibLoaded(lib));
  }
}
