// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls: text fields, which are ranges of the document's text with an ID and a name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TXTextControl {
  public delegate void TextFieldEventHandler(object sender, TextFieldEventArgs e);

  public class TextFieldEventArgs : EventArgs {
    public TextFieldEventArgs(TextField textField) { TextField = textField; }
    public TextField TextField { get; }
  }

  public class TextField {
    internal TextControl tc;        // null while the field is not in a document
    internal readonly Mark mark;
    internal string text;           // the text while not in a document
    public TextField() : this("") { }
    public TextField(string text) { this.text = text ?? ""; mark = new Mark { Owner = this }; }
    public int ID { get; set; }
    public string Name { get; set; } = "";
    public string Text {
      get => tc != null ? tc.doc.Substring(mark.S, mark.L) : text;
      set { if (tc == null) text = value ?? ""; else tc.SetFieldText(this, value ?? ""); }
    }
    // Brings the field into view with the input position at its start.
    public void ScrollTo() => tc?.Caret(mark.S);
  }

  // The fields in the order of the text.
  public class TextFieldCollectionBase {
    internal readonly TextControl tc;
    internal TextFieldCollectionBase(TextControl t) { tc = t; }
    public int Count => tc.Fields().Count;
    public TextFieldEnumerator GetEnumerator() => new TextFieldEnumerator(tc.Fields());

    public class TextFieldEnumerator {
      readonly List<TextField> list; int i = -1;
      internal TextFieldEnumerator(List<TextField> l) { list = l; }
      public bool MoveNext() => ++i < list.Count;
      public object Current => i >= 0 && i < list.Count ? list[i] : null;
    }
  }

  public class TextFieldCollection : TextFieldCollectionBase {
    internal TextFieldCollection(TextControl t) : base(t) { }
    // Inserts the field's text at the input position (not inside another field); ID 0 gets a new ID.
    public bool Add(TextField textField) => tc.AddField(textField);
    // Removes the field and its text.
    public bool Remove(TextField textField) => tc.RemoveField(textField);
  }

  public partial class TextControl {
    internal List<TextField> Fields() => marks.Where(m => m.Owner is TextField).OrderBy(m => m.S).Select(m => (TextField)m.Owner).ToList();

    internal bool AddField(TextField f) {
      int pos = SelA;
      if (f == null || f.tc != null || marks.Any(m => m.Owner is TextField && m.S < pos && pos < m.E)) return false;
      lastId = Math.Max(lastId, Fields().Select(x => x.ID).DefaultIfEmpty(0).Max());
      if (f.ID == 0) f.ID = ++lastId;
      Op(() => { SetRange(pos, 0, f.text, f.mark); f.tc = this; Raise(0, f); Caret(f.mark.E); });
      return true;
    }

    internal bool RemoveField(TextField f) {
      if (f == null || f.tc != this) return false;
      Op(() => { string t = f.Text; SetRange(f.mark.S, f.mark.L, "", f.mark); marks.Remove(f.mark); f.tc = null; f.text = t; Raise(1, f); });
      return true;
    }

    internal void SetFieldText(TextField f, string value) => Op(() => { SetRange(f.mark.S, f.mark.L, value, f.mark); Raise(2, f); });
  }
}
