// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls: tables. A table is lines of the text, one a row, with cells between '|'
// characters ("|    |    |"), tracked as one range like a field.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TXTextControl {
  public enum TableAddPosition { Before, After }

  public class TableCollection {
    readonly TextControl tc;
    internal TableCollection(TextControl t) { tc = t; }
    // The table at the input position, or null.
    public Table GetItem() => tc.TableAt(tc.SelA);
    // True when the control is editable. Inside a table a new table goes on the line after it
    // (the module's CanEditTable asks for a table at the input position and CanAdd together).
    public bool CanAdd => tc.Enabled && !tc.TextBox.ReadOnly;
    public bool Add(int rows, int columns) => tc.AddTable(rows, columns);
    public bool Remove() { var t = GetItem(); return t != null && tc.RemoveTable(t); }
  }

  public class Table {
    internal const string EmptyCell = "    ";
    internal readonly TextControl tc;
    internal readonly Mark mark, mono = new Mark { A = Attr.Name, V = System.Drawing.FontFamily.GenericMonospace.Name };
    internal Table(TextControl t) { tc = t; mark = new Mark { Owner = this }; Rows = new TableRowCollection(this); Columns = new TableColumnCollection(this); }
    public TableRowCollection Rows { get; }
    public TableColumnCollection Columns { get; }

    internal List<List<string>> Cells() => tc.doc.Substring(mark.S, mark.L).Split('\n').Select(line => {
      if (line.StartsWith("|")) line = line.Substring(1);
      if (line.EndsWith("|")) line = line.Substring(0, line.Length - 1);
      return line.Split('|').ToList();
    }).ToList();

    // Table text is monospaced so that the columns line up.
    internal void Mono() { mono.S = mark.S; mono.L = mark.L; tc.marks.Remove(mono); tc.marks.Add(mono); tc.Render(mark.S, mark.E); }

    // The cell at the input position; false when the input position is not in this table.
    internal bool Here(out int row, out int col) {
      row = col = 0;
      int pos = tc.SelA;
      if (!tc.marks.Contains(mark) || pos < mark.S || pos > mark.E) return false;
      string s = tc.doc;
      int ls = Math.Max(mark.S, tc.LineStart(pos));
      row = s.Substring(mark.S, pos - mark.S).Count(ch => ch == '\n');
      col = Math.Max(0, Math.Min(s.Substring(ls, pos - ls).Count(ch => ch == '|') - 1, Cells()[row].Count - 1));
      return true;
    }

    // Writes the cells back (rows without cells dropped; none left removes the table) and puts
    // the input position in cell (row, col).
    internal bool Rebuild(List<List<string>> cells, int row, int col) {
      cells.RemoveAll(r => r.Count == 0);
      if (cells.Count == 0) return tc.RemoveTable(this);
      var lines = cells.Select(r => "|" + string.Join("|", r) + "|").ToList();
      row = Math.Max(0, Math.Min(row, cells.Count - 1)); col = Math.Max(0, Math.Min(col, cells[row].Count - 1));
      int at = lines.Take(row).Sum(l => l.Length + 1) + 1 + cells[row].Take(col).Sum(c => c.Length + 1);
      tc.Op(() => { tc.SetRange(mark.S, mark.L, string.Join("\n", lines), mark); Mono(); tc.Caret(mark.S + at); });
      return true;
    }
  }

  public class TableRowCollection {
    readonly Table t;
    internal TableRowCollection(Table table) { t = table; }
    public int Count => t.Cells().Count;
    // True when the input position is in the table; removing its only row removes the table.
    public bool CanRemove => t.Here(out _, out _);
    public bool Add(TableAddPosition position, int count) {
      if (count < 1 || !t.Here(out int r, out int c)) return false;
      var cells = t.Cells(); int at = position == TableAddPosition.Before ? r : r + 1;
      for (int i = 0; i < count; i++) cells.Insert(at, Enumerable.Repeat(Table.EmptyCell, cells[r].Count).ToList());
      return t.Rebuild(cells, position == TableAddPosition.Before ? r + count : r, c);
    }
    // Removes the row at the input position.
    public bool Remove() {
      if (!t.Here(out int r, out int c)) return false;
      var cells = t.Cells(); cells.RemoveAt(r);
      return t.Rebuild(cells, r, c);
    }
  }

  public class TableColumnCollection {
    readonly Table t;
    internal TableColumnCollection(Table table) { t = table; }
    public int Count => t.Cells().Max(r => r.Count);
    public bool Add(TableAddPosition position) {
      if (!t.Here(out int r, out int c)) return false;
      var cells = t.Cells(); int at = position == TableAddPosition.Before ? c : c + 1;
      foreach (var row in cells) row.Insert(Math.Min(at, row.Count), Table.EmptyCell);
      return t.Rebuild(cells, r, position == TableAddPosition.Before ? c + 1 : c);
    }
    // Removes the column at the input position; removing the only column removes the table.
    public bool Remove() {
      if (!t.Here(out int r, out int c)) return false;
      var cells = t.Cells();
      foreach (var row in cells) if (c < row.Count) row.RemoveAt(c);
      return t.Rebuild(cells, r, c);
    }
  }

  public partial class TextControl {
    internal Table TableAt(int pos) => marks.Where(m => m.Owner is Table && m.S <= pos && pos <= m.E).Select(m => (Table)m.Owner).FirstOrDefault();

    // Inserts rows × columns empty cells on lines of their own at the input position, or after
    // the table the input position is in.
    internal bool AddTable(int rows, int columns) {
      if (rows < 1 || columns < 1 || !Tables.CanAdd) return false;
      var t = new Table(this); var outer = TableAt(SelA);
      int pos = outer != null ? outer.mark.E : SelA;
      string pre = pos > 0 && doc[pos - 1] != '\n' ? "\n" : "", post = pos < doc.Length && doc[pos] != '\n' ? "\n" : "";
      string text = string.Join("\n", Enumerable.Repeat("|" + string.Join("|", Enumerable.Repeat(Table.EmptyCell, columns)) + "|", rows));
      Op(() => { SetRange(pos, 0, pre + text + post, t.mark); t.mark.S += pre.Length; t.mark.L = text.Length; t.Mono(); Caret(t.mark.S + 1); });
      return true;
    }

    // Removes the table's text with one line break next to it.
    internal bool RemoveTable(Table t) {
      if (!marks.Contains(t.mark)) return false;
      int a = t.mark.S, b = t.mark.E;
      if (b < doc.Length) b++; else if (a > 0) a--;
      Op(() => { SetRange(a, b - a, "", null); marks.Remove(t.mark); Caret(a); });
      return true;
    }
  }
}
