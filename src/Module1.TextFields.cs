unsafe internal partial class Module1 {
  internal static CUiTextFieldEditDlg* TextFieldEditConstruct(CUiTextFieldEditDlg* _this, CWnd* parent) { throw new System.NotImplementedException(); }
  internal static void TextFieldEditDestruct(CUiTextFieldEditDlg* _this) { throw new System.NotImplementedException(); }
  /// <summary>
  /// Refills the viewer's text fields bar with each field's name and ID, in the control's order, so that an index
  /// of the bar is the index that ScrollToTextField takes.
  /// </summary>
  internal static void adj(CUiPrxCtrlDocumentImpl* _this, CUiCtrlPrxTextFieldsBar* bar) {
    TextFieldsBarClear(bar);
    TXTextControl.TextFieldCollectionBase.TextFieldEnumerator enumerator = GetTextControl(_this).TextFields.GetEnumerator();
    while (enumerator.MoveNext()) {
      TXTextControl.TextField field = (TXTextControl.TextField) (object) enumerator.Current;
      // The name goes to the bar as a CString, whose object is the 4-byte address of its characters.
      int name;
      fixed (char* text = field.Name) {
        StringConstruct(((ATL.ag*) &name), text);
      }

      TextFieldsBarAddField(bar, ((ATL.ag*) &name), field.ID);
    }

  }
}
