unsafe internal partial class Module1 {
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void SheetEntry(CUiPrxSheet* sheet);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void SheetComboEntry(CUiPrxSheet* sheet, CUiToolbarComboBoxButton* combo);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void FocusHandler(CUiPrxCtrlDocument* document, CWnd* oldWnd);
  [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
  internal delegate void CommandRangeHandler(CUiPrxCtrlDocument* document, uint id);
  // The delegates behind the native tables are kept here so that the function pointers stay valid.
  internal static readonly System.Delegate[] sheetEntries = {
    new SheetEntry(sheet => UpdateTextFieldsBarFromSheet((CUiPrxCtrlDocument*) sheet)),
    new SheetComboEntry((sheet, combo) => FillComboBox((CUiPrxCtrlDocument*) ((uint) sheet - 124), combo))
  };
  internal static readonly System.Delegate[] messageMapEntries = { new FocusHandler(OnSetFocus), new CommandRangeHandler(OnTableCommand) };
  internal static void** sheetVtable;
  internal static AFX_MSGMAP* messageMap;
  /// <summary>
  /// A table of function pointers in native memory, one for each delegate, in their order.
  /// </summary>
  internal static void** FunctionTable(System.Delegate[] entries) {
    void** table = (void**) @new((uint) (4 * entries.Length));
    for (int i = 0; i < entries.Length; i++) {
      table[i] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(entries[i]).ToPointer();
    }

    return table;
  }
  /// <summary>
  /// The document's constructor: the base form, the sheet part at byte 124 with the vtable through
  /// which the viewer calls it, and a new implementation object in pointer slots 11 and 42.
  /// </summary>
  internal static CUiPrxCtrlDocument* DocumentConstruct(CUiPrxCtrlDocument* _this) {
    // The form has no dialog template of its own: its controls are created by
    // CreateDocumentWindow.
    CtrlFormConstruct(((CUiCtrlForm*) _this), 0u);
    CUiPrxSheet* sheet = (CUiPrxSheet*) ((uint) _this + 124);
    SheetConstruct(sheet, null);
    if (sheetVtable == null) {
      // Slot 0 refreshes the text fields bar, slot 1 fills the style combo.
      sheetVtable = FunctionTable(sheetEntries);
    }

    ((void***) sheet)[0] = sheetVtable;
    CUiPrxCtrlDocumentImpl* impl = (CUiPrxCtrlDocumentImpl*) @new(184);
    ImplConstruct(impl, _this);
    ((CUiPrxCtrlDocumentImpl**) _this)[11] = impl;
    ((CUiPrxCtrlDocumentImpl**) _this)[42] = impl;
    return _this;
  }
  /// <summary>
  /// The implementation: no site until the window is created (slot 20), the event sink at byte 84
  /// knowing its document, and the page setup's modified flag at byte 180 cleared.
  /// </summary>
  internal static CUiPrxCtrlDocumentImpl* ImplConstruct(CUiPrxCtrlDocumentImpl* _this, CUiPrxCtrlDocument* document) {
    ((void**) _this)[20] = null;
    ((CUiPrxCtrlDocument**) ((uint) _this + 84))[0] = document;
    ((byte*) _this)[180] = 0;
    return _this;
  }
  /// <summary>
  /// The start the host calls after CreateObject: the WinForms site in the parent, kept in slot 20
  /// of the implementation, then the text control with its rulers and events.
  /// </summary>
  internal static void CreateDocumentWindow(CUiPrxCtrlDocument* _this, System.Windows.Forms.Control parent) {
    CUiPrxCtrlDocumentImpl* impl = ((CUiPrxCtrlDocumentImpl**) _this)[42];
    ((Microsoft.VisualC.MFC.CWinFormsControlSite**) impl)[20] =
        Microsoft.VisualC.MFC.CWinFormsControlSite.CreateManagedControl(typeof(System.Windows.Forms.UserControl), parent);
    CreateTextControl(impl);
  }
  /// <summary>
  /// The document's message map: WM_SETFOCUS to OnSetFocus and the table commands 25563 to 25571
  /// to OnTableCommand. The map is {base map getter, entries}; an entry is {message, code, first
  /// id, last id, signature, handler}, and a zero entry ends the list. The base form's map lies
  /// outside this module, so the getter is null.
  /// </summary>
  internal static AFX_MSGMAP* GetThisMessageMap() {
    if (messageMap == null) {
      void** map = (void**) @new(8);
      uint* entries = (uint*) @new(72);
      void** handlers = FunctionTable(messageMapEntries);
      MessageMapEntry(entries, 0x0007u, 0u, 0u, handlers[0]);
      MessageMapEntry(entries + 8, 0x0111u, 25563u, 25571u, handlers[1]);
      map[1] = entries;
      messageMap = (AFX_MSGMAP*) map;
    }

    return messageMap;
  }
  internal static void MessageMapEntry(uint* entry, uint message, uint firstId, uint lastId, void* handler) {
    entry[0] = message;
    entry[2] = firstId;
    entry[3] = lastId;
    ((void**) entry)[3] = handler;
  }
  /// <summary>
  /// The event sink: a moved input position updates the viewer's reporter.
  /// </summary>
  internal static void TextControlEventsPositionChanged(TextControlEvents* _this) {
    CUiPrxCtrlDocument* document = ((CUiPrxCtrlDocument**) _this)[0];
    CUiPrxBaseReporter* reporter = ReportViewerGetReporter(SheetGetViewer((CUiPrxSheet*) ((uint) document + 124)));
    if (reporter != null) {
      UpdateReporter(document, reporter);
    }

  }
  /// <summary>
  /// The event sink: a text field created, deleted or changed refreshes the text fields bar.
  /// </summary>
  internal static void TextControlEventsFieldsChanged(TextControlEvents* _this) {
    UpdateTextFieldsBar(((CUiPrxCtrlDocument**) _this)[0]);
  }
}
