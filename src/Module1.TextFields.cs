unsafe internal partial class Module1 {
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate int TextFieldEditInitEntry(CUiTextFieldEditDlg* dialog);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void TextFieldEditExchangeEntry(CUiTextFieldEditDlg* dialog, CDataExchange* pDX);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void TextFieldEditOkEntry(CUiTextFieldEditDlg* dialog);
  // The delegates behind the dialog's vtable are kept here so that the function pointers stay
  // valid.
  internal static readonly System.Delegate[] textFieldEditEntries = {
    new TextFieldEditInitEntry(TextFieldEditOnInitDialog),
    new TextFieldEditExchangeEntry(TextFieldEditDoDataExchange),
    new TextFieldEditOkEntry(TextFieldEditOnOK)
  };
  internal static void** textFieldEditVtable;
  /// <summary>
  /// The text field edit dialog's constructor, in a block of 556 bytes: the dialog base, the
  /// module's vtable in pointer slot 0, the name and value edits at bytes 380 and 464, and the
  /// CStrings name and value at 548 and 552, both empty.
  /// </summary>
  internal static CUiTextFieldEditDlg* TextFieldEditConstruct(CUiTextFieldEditDlg* _this, CWnd* parent) {
    // The dialog's resource is the host's: its template id is not known from this module, so a
    // plain id is used.
    DlgBaseConstruct(((CUiDlgBase*) _this), 25853u, 0, parent);
    if (textFieldEditVtable == null) {
      // [0] OnInitDialog, [1] DoDataExchange, [2] OnOK.
      textFieldEditVtable = FunctionTable(textFieldEditEntries);
    }

    ((void***) _this)[0] = textFieldEditVtable;
    WndConstruct((CWnd*) ((uint) _this + 380));
    WndConstruct((CWnd*) ((uint) _this + 464));
    StringConstruct((ATL.CStringT*) ((uint) _this + 548), (char*) null);
    StringConstruct((ATL.CStringT*) ((uint) _this + 552), (char*) null);
    return _this;
  }
  /// <summary>
  /// The destructor: the two edits, then the dialog base. The CStrings are left, as the module
  /// does.
  /// </summary>
  internal static void TextFieldEditDestruct(CUiTextFieldEditDlg* _this) {
    EditDestruct((CEdit*) ((uint) _this + 464));
    EditDestruct((CEdit*) ((uint) _this + 380));
    DlgBaseDestruct(((CUiDlgBase*) _this));
  }
  /// <summary>
  /// Refills the viewer's text fields bar with each field's name and ID, in the control's order,
  /// so that an index of the bar is the index that ScrollToTextField takes.
  /// </summary>
  internal static void FillTextFieldsBar(CUiPrxCtrlDocumentImpl* _this, CUiCtrlPrxTextFieldsBar* bar) {
    TextFieldsBarClear(bar);
    TXTextControl.TextFieldCollectionBase.TextFieldEnumerator enumerator = GetTextControl(_this).TextFields.GetEnumerator();
    while (enumerator.MoveNext()) {
      TXTextControl.TextField field = (TXTextControl.TextField) enumerator.Current;
      // The name goes to the bar as a CString, whose object is the 4-byte address of its
      // characters.
      int name;
      fixed (char* text = field.Name) {
        StringConstruct(((ATL.CStringT*) &name), text);
      }

      TextFieldsBarAddField(bar, ((ATL.CStringT*) &name), field.ID);
    }

  }
}
