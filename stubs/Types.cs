// Declarations of the outside native types that the module names: Windows, OLE, the C runtime, GDI+, MFC, ATL and the
// report viewer host. They stand for types of libraries and a host program that are not on this platform; the module
// only passes their addresses on, so they are opaque unless the module reads their members.
#pragma warning disable CS0169
using System.Runtime.InteropServices;

public struct AFX_MODULE_STATE { }
public struct AFX_MSGMAP { }
public struct CArchive { }
public struct CControlCreationInfo { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct CDataExchange { }
public struct CDialog { }
public struct CEdit { }
public struct CException { }
public struct CMenu { }
public struct CObject { }
public struct CPlex { }
public struct CRuntimeClass { }
public struct CWnd { }
public struct CBCGPPopupMenu { }
public struct HDC__ { }
public struct HINSTANCE__ { }
public struct HMENU__ { }
public struct HRSRC__ { }
public struct HWND__ { }
public struct IDispatch { }
public struct IStream { }
public struct ISupportErrorInfo { }
public struct ITypeLib { }
public struct _EXCEPTION_POINTERS { }
[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 24)]
public struct _RTL_CRITICAL_SECTION { }
public struct _bstr_t { public struct Data_t { } }
public struct _s__ThrowInfo { }
public struct tagDISPPARAMS { }
public struct tagEXCEPINFO { }
/// <summary>A window message in the 32-bit layout that the module reads as ints.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct tagMSG { public int hwnd, message, wParam, lParam, time, x, y; }
public struct tagPOINT { }
public struct tagRECT { }
public struct tagSIZE { }
public struct tagVARIANT { }
public struct CPiComCreator { public struct CRef { } }
public struct CPiCultureInfo { }
public struct CPiException { public enum CPiExceptionType { } }
public struct CPiMemoryStream { }
public struct CPiRegKey { }
public struct CPiState { }
public struct CPiStream { }
public struct CPiTypeInfoHolder { }
public struct EIndexOutOfRange { }
public struct CUiAxiomDialog { }
public struct CUiCtrlForm { }
public struct CUiCtrlPrxTextFieldsBar { }
public struct CUiDlgBase { }
public struct CUiIntegerEdit { }
public struct CUiPrxBaseReporter { }
public struct CUiPrxReportViewer { }
public struct CUiPrxSheet { }
public struct CUiToolbarComboBoxButton { }
public struct IGxDocumentPrinter { }
public struct IGxGraphics { }
public struct IGxImage { }
public struct IGxPageSettings { }
public struct IGxSizeF { }
public struct IPrxDocument { }
public struct IPrxDocumentHost { }
public struct IPrxPrintDocumentHost { }
public struct IPrxSheet { }
public struct IPrxTextFields { }
public struct at { }
public struct av { }
public struct ay { }
public struct bi { }
public struct bj { }

namespace ATL {
  public struct CAtlBaseModule { }
  public struct CComBSTR { }
  public struct CComTypeInfoHolder { public struct stringdispid { } }
  public struct CStringData { }
  public struct IAtlStringMgr { }
  public struct CStringT { }
  public struct am { }
  public struct ap { }
  public struct aq { }
  public struct bb { }
  public struct be { }
  public struct bh { }
  public struct bl { }
  public struct bm { }
  public struct CComCritSecLock { }
  public struct ek { }
}

namespace Gdiplus {
  public struct GpGraphics { }
  public struct GpImage { }
  public enum Status { }
  public enum Unit { }
}
