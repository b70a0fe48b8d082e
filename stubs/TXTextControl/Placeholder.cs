// Placeholder signatures of the word-processing control until its stand-in lands (issue 4).
namespace TXTextControl {
  public enum BorderStyle { None, FixedSingle }
  public enum HorizontalAlignment { Left, Center, Right, Justify }
  public enum ListType { None, Bulleted, Numbered }
  public enum TableAddPosition { Before, After }
  public enum ViewMode { PageView }
  public class RulerBar : System.Windows.Forms.Control { }
  public class PageMargins { public PageMargins(int l, int t, int r, int b) { } public int Left, Top, Right, Bottom; }
  public class TextFieldEventArgs : System.EventArgs { public TextField TextField; }
  public delegate void TextFieldEventHandler(object sender, TextFieldEventArgs e);
  public class TextField { public TextField() { } public TextField(string t) { } public int ID; public string Name, Text; public void ScrollTo() { } }
  public class TextFieldCollectionBase { public int Count; public bool Add(TextField f) => false; public TextFieldEnumerator GetEnumerator() => null;
    public class TextFieldEnumerator { public bool MoveNext() => false; public object Current => null; } }
  public class TableRows { public void Add(TableAddPosition p, int n) { } public void Remove() { } public bool CanRemove; }
  public class TableColumns { public void Add(TableAddPosition p) { } public void Remove() { } }
  public class Table { public TableRows Rows; public TableColumns Columns; }
  public class TableCollection { public Table GetItem() => null; public bool Remove() => false; public bool CanAdd; public bool Add(int r, int c) => false; }
  public class ParagraphFormat { public HorizontalAlignment Alignment; }
  public class ListFormat { public ListType Type; }
  public class Selection { public bool Bold, Italic; public int FontSize; public string FontName; public System.Drawing.Color ForeColor, TextBackColor;
    public ParagraphFormat ParagraphFormat; public ListFormat ListFormat; }
  public class TextControl : System.Windows.Forms.Control {
    public event System.EventHandler InputPositionChanged;
    public event TextFieldEventHandler TextFieldCreated, TextFieldDeleted, TextFieldChanged;
    public Selection Selection; public TextFieldCollectionBase TextFields; public TableCollection Tables;
    public bool CanUndo, CanRedo, CanCopy, CanPaste, ControlChars, HideSelection; public int Pages, ZoomFactor;
    public System.Drawing.Size PageSize; public PageMargins PageMargins; public ViewMode ViewMode; public new BorderStyle BorderStyle;
    public RulerBar RulerBar, VerticalRulerBar;
    public void Undo() { } public void Redo() { } public void Copy() { } public void Cut() { } public void Paste() { } public void SelectAll() { }
    public void Find() { } public void Replace() { } public void FontDialog() { } public void FormattingStylesDialog() { }
    public void ParagraphFormatDialog() { } public void ListFormatDialog() { } public void TableFormatDialog() { }
  }
}
