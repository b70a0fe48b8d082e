// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls. The document is plain text plus marks (ranges that follow every edit): text
// fields, tables, character and paragraph attributes; a RichTextBox shows it. Undo keeps snapshots
// of text and marks: Mono's RichTextBox undo gives wrong text and its RTF drops formatting.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WF = System.Windows.Forms;

namespace TXTextControl {
  internal enum Attr { None, Bold, Italic, Size, Name, Fore, Back, Align }

  // A tracked range of the text: a field or table (Owner), or an attribute (A, V) where later marks win.
  internal sealed class Mark {
    internal int S, L; internal object Owner; internal Attr A; internal object V;
    internal int E => S + L;
  }

  internal struct Fmt { internal string Name; internal float Size; internal bool Bold, Italic; internal Color Fore, Back; }

  public partial class TextControl : Control {
    sealed class State { internal string Text; internal (Mark m, int s, int l)[] Marks; internal int SelS, SelL; }

    // Mono's RichTextBox keeps ZoomFactor but does not scale its layout: there the shown fonts are scaled instead.
    static readonly bool BoxZooms = Type.GetType("Mono.Runtime") == null;
    readonly Box box;
    internal List<Mark> marks = new List<Mark>();
    internal string doc = "";
    readonly List<State> states = new List<State>();
    readonly List<Action> pending = new List<Action>();
    readonly Dictionary<(string, float, FontStyle), Font> fonts = new Dictionary<(string, float, FontStyle), Font>();
    int cur, depth, editing, busy, typedEnd = -1, zoom = 100, lastId;
    bool typing, controlChars;
    ViewMode viewMode;
    BorderStyle border;
    Size pageSize = new Size(850, 1100);
    PageMargins margins = new PageMargins(100, 100, 100, 100);
    RulerBar ruler, vruler;

    public TextControl() {
      box = new Box(this) { Dock = DockStyle.Fill };
      Controls.Add(box);
      box.TextChanged += (s, e) => OnBoxText();
      box.SelectionChanged += (s, e) => { if (busy == 0) InputPositionChanged?.Invoke(this, EventArgs.Empty); };
      Selection = new Selection(this);
      TextFields = new TextFieldCollection(this);
      Tables = new TableCollection(this);
      BorderStyle = BorderStyle.FixedSingle;
      states.Add(Snap());
    }

    public event EventHandler InputPositionChanged;
    public event TextFieldEventHandler TextFieldCreated, TextFieldDeleted, TextFieldChanged;
    public RichTextBox TextBox => box;
    public Selection Selection { get; }
    public TextFieldCollection TextFields { get; }
    public TableCollection Tables { get; }
    public List<string> FormattingStyles { get; } = new List<string> { "Normal" };

    // Setting the text starts a new document: no fields, tables or formatting, and nothing to undo.
    public override string Text {
      get => box == null ? base.Text : doc;
      set {
        if (box == null) { base.Text = value; return; }
        foreach (var f in Fields()) { f.text = f.Text; f.tc = null; Raise(1, f); }
        marks.Clear(); editing++; busy++; box.Text = value ?? ""; busy--; editing--; doc = box.Text;
        Render(0, doc.Length); states.Clear(); states.Add(Snap()); cur = 0; typing = false; Flush();
      }
    }

    public bool CanUndo => cur > 0;
    public bool CanRedo => cur < states.Count - 1;
    public bool CanCopy => SelB > SelA;
    public bool CanPaste { get { try { return Clipboard.ContainsText(); } catch (Exception) { return false; } } }
    public void Undo() { if (CanUndo) Restore(states[--cur]); }
    public void Redo() { if (CanRedo) Restore(states[++cur]); }
    public void Copy() { if (CanCopy) box.Copy(); }
    public void Cut() { if (CanCopy) box.Cut(); }
    // Plain text only, so the pasted text takes the formatting at the input position as the model says.
    public void Paste() { if (CanPaste) box.SelectedText = Clipboard.GetText(); }
    public void SelectAll() => box.SelectAll();

    public Size PageSize { get => pageSize; set { pageSize = value; Relayout(); } }
    public PageMargins PageMargins { get => margins; set { margins = value ?? margins; Relayout(); } }
    // In percent, 10 to 400.
    public int ZoomFactor {
      get => zoom;
      set { zoom = Math.Max(10, Math.Min(400, value)); if (BoxZooms) box.ZoomFactor = zoom / 100f; else Render(0, doc.Length); Relayout(); }
    }
    public ViewMode ViewMode { get => viewMode; set { viewMode = value; Relayout(); } }
    public bool ControlChars { get => controlChars; set { controlChars = value; box.Invalidate(); } }
    public bool HideSelection { get => box.HideSelection; set => box.HideSelection = value; }
    public RulerBar RulerBar { get => ruler; set { ruler = value; if (value != null) value.Owner = this; } }
    public RulerBar VerticalRulerBar { get => vruler; set { vruler = value; if (value != null) value.Owner = this; } }
    public BorderStyle BorderStyle {
      get => border;
      set { border = value; box.BorderStyle = value == BorderStyle.None ? WF.BorderStyle.None : WF.BorderStyle.FixedSingle; }
    }

    // The text's height (top of the first character to the bottom of the last) over the page's printable height.
    public int Pages {
      get {
        int printable = pageSize.Height - margins.Top - margins.Bottom;
        if (printable <= 0 || doc.Length == 0) return 1;
        float dpi = Dpi(), px = box.GetPositionFromCharIndex(doc.Length - 1).Y - box.GetPositionFromCharIndex(0).Y
            + At(doc.Length - 1).Size * dpi / 72f * 1.2f * ViewZoom;
        return Math.Max(1, (int)Math.Ceiling(px * 100 / (dpi * ViewZoom) / printable));
      }
    }

    internal float ViewZoom => zoom / 100f;
    float FontZoom => BoxZooms ? 1f : ViewZoom;
    float Dpi() { if (!box.IsHandleCreated) return 96; using (var g = box.CreateGraphics()) return g.DpiY; }

    void Relayout() {
      // In page view the lines break at the page's printable width.
      box.RightMargin = viewMode == ViewMode.PageView ? Math.Max(0, (int)((pageSize.Width - margins.Left - margins.Right) * Dpi() * FontZoom / 100)) : 0;
      ruler?.Invalidate(); vruler?.Invalidate();
    }

    protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); box.Focus(); }

    // Mono lets the selection run past the text's end, and its SelectionLength counts each line break twice.
    internal int SelA => Math.Min(box.SelectionStart, doc.Length);
    internal int SelB => Math.Min(SelA + box.SelectedText.Length, doc.Length);
    internal void SelectRange(int start, int length) => box.Select(start, length);
    internal void Caret(int pos) { box.Select(Math.Max(0, Math.Min(pos, doc.Length)), 0); box.ScrollToCaret(); }
    internal int LineStart(int i) => i <= 0 ? 0 : doc.LastIndexOf('\n', Math.Min(i, doc.Length) - 1) + 1;
    internal int LineEnd(int i) { int e = doc.IndexOf('\n', Math.Min(i, doc.Length)); return e < 0 ? doc.Length : e; }

    // ---- edits and marks ----

    // Batches edits into one undo step; events are raised after it.
    internal void Op(Action a) {
      depth++;
      try { a(); } finally { if (--depth == 0) { Commit(); Flush(); } }
    }

    void OnBoxText() {
      if (editing > 0) return;
      string old = doc, now = box.Text;
      if (now == old) return;
      int min = Math.Min(old.Length, now.Length), a = 0, z = 0;
      while (a < min && old[a] == now[a]) a++;
      while (z < min && old[old.Length - 1 - z] == now[now.Length - 1 - z]) z++;
      int zz = Math.Min(z, min - a), p = a, r = old.Length - a - zz, n = now.Length - a - zz;
      // A pure insertion ending at the caret is placed there (typing "b" after "ab" inserts at 2, not 3).
      int d = now.Length - old.Length, c = box.SelectionStart;
      if (d > 0 && c - d >= 0 && c - d < a && now.Length - c <= z) { p = c - d; r = 0; n = d; }
      doc = now;
      Apply(p, r, n, null, old);
      if (n > 0) Render(p, p + n);
      bool t = r == 0 && n == 1 && now[p] != '\n';
      Commit(t && typing && p == typedEnd);
      typing = t; typedEnd = p + n;
      Flush();
    }

    // Replaces [start, start+len) in the box, touching only the part that differs.
    (int p, int r, int n) Swap(int start, int len, string text) {
      string old = doc.Substring(start, len);
      int a = 0, z = 0;
      while (a < old.Length && a < text.Length && old[a] == text[a]) a++;
      while (z < old.Length - a && z < text.Length - a && old[old.Length - 1 - z] == text[text.Length - 1 - z]) z++;
      int r = old.Length - a - z, n = text.Length - a - z;
      if (r > 0 || n > 0) {
        editing++; busy++;
        box.Select(start + a, r); box.SelectedText = text.Substring(a, n);
        busy--; editing--;
        doc = box.Text;
      }
      return (start + a, r, n);
    }

    // Edits the document; owner (a field's or table's mark) is set to exactly the new text.
    internal void SetRange(int start, int len, string text, Mark owner) {
      string old = doc;
      var (p, r, n) = Swap(start, len, text);
      Apply(p, r, n, owner, old);
      if (owner != null) { owner.S = start; owner.L = text.Length; if (!marks.Contains(owner)) marks.Add(owner); }
      if (n > 0) Render(p, p + n);
    }

    // Replaces a paragraph's list prefix: the prefix takes the character formatting of the text after it.
    internal void SetPrefix(int start, int len, string text) {
      var after = marks.Where(m => m.A != Attr.None && m.A != Attr.Align && m.L > 0 && m.S == start + len).ToList();
      SetRange(start, len, text, null);
      foreach (var m in after) { m.L += m.S - start; m.S = start; }
      Render(start, start + text.Length, false);
    }

    // Moves the marks for r characters at p replaced by n. Text typed at an attribute's end carries
    // the attribute on; text typed at a field's or table's edge stays outside it.
    void Apply(int p, int r, int n, Mark owner, string old) {
      foreach (var m in marks.ToArray()) {
        int s = m.S, e = m.E;
        if (m == owner) continue;
        if (m.A == Attr.Align && r == 0 && p >= s && p <= e) m.L += n;
        else if (m.A != Attr.None && r == 0 && p == e) m.L += n;
        else if (s >= p + r) m.S += n - r;
        else if (e <= p) continue;
        else {
          if (s <= p && p + r <= e) m.L += n - r;
          else if (p < s && p + r < e) { m.S = p + n; m.L = e - p - r; }
          else if (s < p && e < p + r) m.L = p - s;
          else m.L = 0;
          if (m.L == 0) Kill(m, old.Substring(s, e - s));
          else if (m.Owner is TextField f) Raise(2, f);
        }
      }
    }

    void Kill(Mark m, string oldText) {
      marks.Remove(m);
      if (m.Owner is TextField f) { f.text = oldText; f.tc = null; Raise(1, f); }
    }

    internal void Raise(int kind, TextField f) =>
        pending.Add(() => (kind == 0 ? TextFieldCreated : kind == 1 ? TextFieldDeleted : TextFieldChanged)?.Invoke(this, new TextFieldEventArgs(f)));

    void Flush() { var a = pending.ToArray(); pending.Clear(); foreach (var x in a) x(); }

    // ---- undo ----

    State Snap() => new State { Text = doc, Marks = marks.Select(m => (m, m.S, m.L)).ToArray(), SelS = SelA, SelL = SelB - SelA };

    void Commit(bool merge = false) {
      if (depth > 0) return;
      marks.RemoveAll(m => m.A != Attr.None && m.A != Attr.Align && m.L == 0 && m.S != box.SelectionStart);
      var st = Snap(); var top = states[cur];
      if (st.Text == top.Text && st.Marks.SequenceEqual(top.Marks)) return;
      if (merge && cur > 0 && cur == states.Count - 1) { states[cur] = st; return; }
      states.RemoveRange(cur + 1, states.Count - cur - 1);
      states.Add(st);
      if (states.Count > 200) states.RemoveAt(0);
      cur = states.Count - 1;
    }

    void Restore(State st) {
      var had = Fields(); var texts = had.ToDictionary(f => f, f => f.Text);
      Swap(0, doc.Length, st.Text);
      marks = st.Marks.Select(x => { x.m.S = x.s; x.m.L = x.l; return x.m; }).ToList();
      var now = Fields();
      foreach (var f in now) f.tc = this;
      foreach (var f in had) {
        if (!now.Contains(f)) { f.tc = null; f.text = texts[f]; Raise(1, f); }
        else if (f.Text != texts[f]) Raise(2, f);
      }
      foreach (var f in now) if (!had.Contains(f)) Raise(0, f);
      Render(0, doc.Length);
      busy++; box.Select(st.SelS, st.SelL); busy--;
      typing = false;
      Flush();
      InputPositionChanged?.Invoke(this, EventArgs.Empty);
    }

    // ---- formatting ----

    Fmt Eff(Func<Mark, bool> at) {
      var f = new Fmt { Name = box.Font.FontFamily.Name, Size = box.Font.SizeInPoints, Fore = box.ForeColor, Back = box.BackColor };
      foreach (var m in marks) {
        if (m.A == Attr.None || m.A == Attr.Align || !at(m)) continue;
        switch (m.A) {
          case Attr.Bold: f.Bold = (bool)m.V; break;
          case Attr.Italic: f.Italic = (bool)m.V; break;
          case Attr.Size: f.Size = (float)m.V; break;
          case Attr.Name: f.Name = (string)m.V; break;
          case Attr.Fore: f.Fore = (Color)m.V; break;
          case Attr.Back: f.Back = (Color)m.V; break;
        }
      }
      return f;
    }

    Fmt At(int x) => Eff(m => m.S <= x && x < m.E);
    // At the caret: a pending (empty) attribute there, else the character before it.
    Fmt CaretFmt(int a) { int x = a > 0 ? a - 1 : 0; return Eff(m => m.L == 0 ? m.S == a : m.S <= x && x < m.E); }

    List<(int, int)> Segs(int a, int b) {
      var c = new SortedSet<int> { a, b };
      foreach (var m in marks) {
        if (m.A == Attr.None || m.A == Attr.Align) continue;
        if (m.S > a && m.S < b) c.Add(m.S);
        if (m.E > a && m.E < b) c.Add(m.E);
      }
      var l = c.ToList();
      return Enumerable.Range(0, l.Count - 1).Select(i => (l[i], l[i + 1])).ToList();
    }

    // The selection's value, or mixed when its parts differ.
    internal T Common<T>(Func<Fmt, T> get, T mixed) {
      int a = SelA, b = SelB;
      var v = b > a ? Segs(a, b).Select(s => get(At(s.Item1))).Distinct().ToList() : new List<T> { get(CaretFmt(a)) };
      return v.Count == 1 ? v[0] : mixed;
    }

    internal void SetAttrs(params (Attr k, object v)[] kv) => Op(() => {
      int a = SelA, b = SelB;
      foreach (var (k, v) in kv) {
        marks.RemoveAll(m => m.A == k && (b > a ? m.S >= a && m.E <= b && m.L > 0 : m.L == 0 && m.S == a));
        marks.Add(new Mark { S = a, L = b - a, A = k, V = v });
      }
      Render(a, b, false);
    });

    // The paragraphs the selection touches, as their start positions.
    internal List<int> Paras() {
      int a = SelA, b = SelB;
      if (b > a && doc[b - 1] == '\n') b--;
      var l = new List<int>();
      for (int s = LineStart(a); ; s = LineEnd(s) + 1) { l.Add(s); if (LineEnd(s) >= b || LineEnd(s) >= doc.Length) break; }
      return l;
    }

    HorizontalAlignment AlignAt(int ls) {
      var h = HorizontalAlignment.Left;
      foreach (var m in marks) if (m.A == Attr.Align && m.S <= ls && ls <= m.E) h = (HorizontalAlignment)m.V;
      return h;
    }

    internal HorizontalAlignment Align {
      get => AlignAt(LineStart(SelA));
      set => Op(() => {
        var p = Paras(); int a = p[0], b = LineEnd(p[p.Count - 1]);
        marks.RemoveAll(m => m.A == Attr.Align && m.S >= a && m.E <= b);
        marks.Add(new Mark { S = a, L = b - a, A = Attr.Align, V = value });
        Render(a, b);
      });
    }

    // Shows the model's formatting of [a, b) (at the caret when empty) in the box.
    internal void Render(int a, int b, bool paras = true) {
      int s0 = SelA, l0 = SelB - SelA;
      busy++; editing++;
      if (b <= a) { box.Select(a, 0); ToBox(CaretFmt(a)); }
      foreach (var (x, y) in b > a ? Segs(a, b) : new List<(int, int)>()) { box.Select(x, y - x); ToBox(At(x)); }
      // Only paragraphs whose alignment differs are set: Mono's RichTextBox lays out the whole text for each.
      var todo = new List<(int s, int e, WF.HorizontalAlignment h)>();
      for (int ls = LineStart(a); paras && ls <= b && ls <= doc.Length; ls = LineEnd(ls) + 1) {
        // A RichTextBox cannot justify: justified paragraphs show left-aligned and report Justify.
        var h = new[] { WF.HorizontalAlignment.Left, WF.HorizontalAlignment.Center, WF.HorizontalAlignment.Right, WF.HorizontalAlignment.Left }[(int)AlignAt(ls)];
        int le = LineEnd(ls), n = todo.Count;
        box.Select(ls, le - ls);
        if (box.SelectionAlignment == h) continue;
        if (n > 0 && todo[n - 1].h == h && todo[n - 1].e + 1 == ls) todo[n - 1] = (todo[n - 1].s, le, h); else todo.Add((ls, le, h));
      }
      foreach (var (x, y, h) in todo) { box.Select(x, y - x); box.SelectionAlignment = h; }
      box.Select(s0, l0);
      editing--; busy--;
    }

    void ToBox(Fmt f) {
      var key = (f.Name, f.Size * FontZoom, (f.Bold ? FontStyle.Bold : 0) | (f.Italic ? FontStyle.Italic : 0));
      if (!fonts.TryGetValue(key, out var font)) fonts[key] = font = new Font(f.Name, key.Item2, key.Item3);
      if (!font.Equals(box.SelectionFont)) box.SelectionFont = font;
      if (box.SelectionColor.ToArgb() != f.Fore.ToArgb()) box.SelectionColor = f.Fore;
      if (box.SelectionBackColor.ToArgb() != f.Back.ToArgb()) box.SelectionBackColor = f.Back;
    }

    // Paragraph and tab marks, drawn over the box after it paints.
    internal void DrawMarks() {
      if (!controlChars || doc.Length == 0) return;
      int a = box.GetCharIndexFromPosition(Point.Empty), b = box.GetCharIndexFromPosition(new Point(box.ClientSize.Width, box.ClientSize.Height));
      using (var g = box.CreateGraphics())
        for (int i = Math.Max(0, a); i <= Math.Min(b, doc.Length - 1); i++)
          if (doc[i] == '\n' || doc[i] == '\t')
            g.DrawString(doc[i] == '\n' ? "\u00b6" : "\u2192", box.Font, Brushes.Gray, box.GetPositionFromCharIndex(i));
    }

    sealed class Box : RichTextBox {
      readonly TextControl tc;
      internal Box(TextControl t) { tc = t; }
      // Mono loses a selection set over a shown one when it ends after a line break; set from an empty one it holds.
      public new void Select(int start, int length) { base.Select(start, 0); base.Select(start, length); }
      protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
        switch (keyData) {
          case Keys.Control | Keys.Z: tc.Undo(); return true;
          case Keys.Control | Keys.Y: tc.Redo(); return true;
          case Keys.Control | Keys.V: case Keys.Shift | Keys.Insert: tc.Paste(); return true;
        }
        return base.ProcessCmdKey(ref msg, keyData);
      }
      protected override void WndProc(ref Message m) { base.WndProc(ref m); if (m.Msg == 0x000F) tc.DrawMarks(); }
    }
  }
}
