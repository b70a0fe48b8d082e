unsafe internal partial class Module1 {
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate int InsertTableInitEntry(InsertTableDlg* dialog);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void InsertTableExchangeEntry(InsertTableDlg* dialog, CDataExchange* pDX);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void InsertTableOkEntry(InsertTableDlg* dialog);
  // The delegates behind the dialog's vtable are kept here so that the function pointers stay
  // valid.
  internal static readonly System.Delegate[] insertTableEntries = {
    new InsertTableInitEntry(InsertTableOnInitDialog),
    new InsertTableExchangeEntry(InsertTableDoDataExchange),
    new InsertTableOkEntry(InsertTableOnOK)
  };
  internal static void** insertTableVtable;
  /// <summary>
  /// Table command 25564: asks for the table's size in the insert table dialog and, when it is
  /// confirmed, adds a table of that many rows and columns at the input position.
  /// </summary>
  internal static void InsertTable(CUiPrxCtrlDocument* _this) {
    // 596 for the second edit plus the edit's own 208 bytes.
    InsertTableDlg* dlg = (InsertTableDlg*) @new(804);
    InsertTableConstruct(dlg, ((CWnd*) _this));
    try{
      if (AxiomDialogDoModal(((CUiAxiomDialog*) dlg)) == 1) {
        GetTextControl(((CUiPrxCtrlDocumentImpl**) _this)[42]).Tables.Add((int) InsertTableGetRows(dlg), (int) InsertTableGetColumns(dlg));
      }

    }finally{
      InsertTableDestruct(dlg);
      delete(dlg);
    }

  }
  /// <summary>
  /// The insert table dialog: the base dialog, the vtable through which DoModal calls it, the
  /// first values it shows (columns in int 95, rows in int 96) and its two integer edits at bytes
  /// 388 (columns) and 596 (rows).
  /// </summary>
  internal static InsertTableDlg* InsertTableConstruct(InsertTableDlg* _this, CWnd* parent) {
    // The dialog's resource is not in this file: 25579, the id just before its two controls
    // (25580, 25581), stands for its template.
    DlgBaseConstruct(((CUiDlgBase*) _this), 25579u, 0, parent);
    if (insertTableVtable == null) {
      // [0] OnInitDialog, [1] DoDataExchange, [2] OnOK.
      insertTableVtable = FunctionTable(insertTableEntries);
    }

    ((void***) _this)[0] = insertTableVtable;
    // The code does not give the first size; a plain 3 columns by 2 rows is taken (not square, so
    // that columns and rows cannot be mistaken for each other).
    ((int*) _this)[95] = 3;
    ((int*) _this)[96] = 2;
    IntegerEditConstruct((CUiIntegerEdit*) ((uint) _this + 388));
    IntegerEditConstruct((CUiIntegerEdit*) ((uint) _this + 596));
    return _this;
  }
  /// <summary>
  /// The dialog's destructor: the edits, last constructed first, then the base dialog.
  /// </summary>
  internal static void InsertTableDestruct(InsertTableDlg* _this) {
    IntegerEditDestruct((CUiIntegerEdit*) ((uint) _this + 596));
    IntegerEditDestruct((CUiIntegerEdit*) ((uint) _this + 388));
    DlgBaseDestruct(((CUiDlgBase*) _this));
  }
}
