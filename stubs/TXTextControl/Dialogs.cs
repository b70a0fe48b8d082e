// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls: the built-in dialogs, as the smallest modal WinForms dialogs that
// change the document. OK is each dialog's AcceptButton; Cancel changes nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WF = System.Windows.Forms;

namespace TXTextControl {
  public partial class TextControl {
    string findText = "";

    bool Ask(string title, params (string label, Control input)[] rows) {
      using (var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, MaximizeBox = false, MinimizeBox = false,
          ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(320, 50 + 30 * rows.Length) }) {
        int y = 12;
        foreach (var (label, input) in rows) {
          f.Controls.Add(new Label { Text = label, Bounds = new Rectangle(10, y + 3, 110, 20) });
          input.Bounds = new Rectangle(125, y, 185, 22); f.Controls.Add(input); y += 30;
        }
        var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(150, y + 4, 75, 25) };
        var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(235, y + 4, 75, 25) };
        f.Controls.Add(ok); f.Controls.Add(cancel); f.AcceptButton = ok; f.CancelButton = cancel;
        return f.ShowDialog(FindForm()) == DialogResult.OK;
      }
    }

    static ComboBox Choice<T>(T value) {
      var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
      foreach (var v in Enum.GetValues(typeof(T))) c.Items.Add(v);
      c.SelectedItem = value;
      return c;
    }

    // WinForms' font dialog on the selection (a mixed selection starts from the control's font).
    public void FontDialog() {
      var s = Selection; string name = s.FontName; int size = s.FontSize; var fore = s.ForeColor;
      var style = (s.Bold ? FontStyle.Bold : 0) | (s.Italic ? FontStyle.Italic : 0);
      using (var d = new WF.FontDialog { ShowColor = true, Color = fore.IsEmpty ? box.ForeColor : fore,
          Font = new Font(name == "" ? box.Font.FontFamily.Name : name, size > 0 ? size / 20f : box.Font.SizeInPoints, style) })
        if (d.ShowDialog(FindForm()) == DialogResult.OK)
          SetAttrs((Attr.Name, d.Font.FontFamily.Name), (Attr.Size, d.Font.SizeInPoints), (Attr.Bold, d.Font.Bold), (Attr.Italic, d.Font.Italic), (Attr.Fore, d.Color));
    }

    public void ParagraphFormatDialog() {
      var c = Choice(Selection.ParagraphFormat.Alignment);
      if (Ask("Paragraph", ("Alignment:", c))) Selection.ParagraphFormat.Alignment = (HorizontalAlignment)c.SelectedItem;
    }

    public void ListFormatDialog() {
      var c = Choice(Selection.ListFormat.Type);
      if (Ask("Bullets and Numbering", ("List:", c))) Selection.ListFormat.Type = (ListType)c.SelectedItem;
    }

    // Adds one named style to FormattingStyles.
    public void FormattingStylesDialog() {
      var t = new WF.TextBox();
      if (Ask("Formatting Styles", ("New style name:", t)) && t.Text.Trim() != "" && !FormattingStyles.Contains(t.Text.Trim()))
        FormattingStyles.Add(t.Text.Trim());
    }

    // The width, in characters, of the column at the input position: its cells are padded to it.
    public void TableFormatDialog() {
      var t = Tables.GetItem();
      if (t == null || !t.Here(out int r, out int c)) return;
      var cells = t.Cells();
      var w = new NumericUpDown { Minimum = 1, Maximum = 100, Value = Math.Max(1, Math.Min(100, cells.Max(x => c < x.Count ? x[c].Length : 0))) };
      if (!Ask("Table Format", ("Column width:", w))) return;
      foreach (var row in cells) if (c < row.Count) row[c] = row[c].TrimEnd().PadRight((int)w.Value);
      t.Rebuild(cells, r, c);
    }

    // Selects the next match after the selection, from the start again when there is none.
    public void Find() {
      var t = new WF.TextBox { Text = findText };
      if (!Ask("Find", ("Find what:", t)) || t.Text == "") return;
      findText = t.Text;
      int i = doc.IndexOf(findText, SelB, StringComparison.OrdinalIgnoreCase);
      if (i < 0) i = doc.IndexOf(findText, StringComparison.OrdinalIgnoreCase);
      if (i >= 0) { box.Select(i, findText.Length); box.ScrollToCaret(); }
    }

    // Replaces every match, as one undo step.
    public void Replace() {
      var f = new WF.TextBox { Text = findText }; var w = new WF.TextBox();
      if (!Ask("Replace", ("Find what:", f), ("Replace with:", w)) || f.Text == "") return;
      findText = f.Text;
      var hits = new List<int>();
      for (int i = doc.IndexOf(findText, StringComparison.OrdinalIgnoreCase); i >= 0; i = doc.IndexOf(findText, i + findText.Length, StringComparison.OrdinalIgnoreCase)) hits.Add(i);
      Op(() => { foreach (int i in hits.AsEnumerable().Reverse()) SetRange(i, findText.Length, w.Text, null); });
    }
  }
}
