// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls: the selection's character and paragraph formatting.
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;

namespace TXTextControl {
  public enum HorizontalAlignment { Left, Center, Right, Justify }
  public enum ListType { None, Bulleted, Numbered }

  // A mixed selection reports false, 0 (size), "" (name) or Color.Empty.
  public class Selection {
    readonly TextControl tc;
    internal Selection(TextControl t) { tc = t; ParagraphFormat = new ParagraphFormat(t); ListFormat = new ListFormat(t); }
    public int Start { get => tc.TextBox.SelectionStart; set => tc.TextBox.SelectionStart = value; }
    public int Length { get => tc.SelB - tc.SelA; set => tc.TextBox.SelectionLength = value; }
    public string Text { get => tc.TextBox.SelectedText; set => tc.TextBox.SelectedText = value ?? ""; }
    public bool Bold { get => tc.Common(f => f.Bold, false); set => tc.SetAttrs((Attr.Bold, value)); }
    public bool Italic { get => tc.Common(f => f.Italic, false); set => tc.SetAttrs((Attr.Italic, value)); }
    // In twips (1/20 point).
    public int FontSize { get => tc.Common(f => (int)Math.Round(f.Size * 20), 0); set { if (value > 0) tc.SetAttrs((Attr.Size, value / 20f)); } }
    public string FontName { get => tc.Common(f => f.Name, ""); set { if (!string.IsNullOrEmpty(value)) tc.SetAttrs((Attr.Name, value)); } }
    public Color ForeColor { get => tc.Common(f => f.Fore, Color.Empty); set => tc.SetAttrs((Attr.Fore, value)); }
    public Color TextBackColor { get => tc.Common(f => f.Back, Color.Empty); set => tc.SetAttrs((Attr.Back, value)); }
    public ParagraphFormat ParagraphFormat { get; }
    public ListFormat ListFormat { get; }
  }

  public class ParagraphFormat {
    readonly TextControl tc;
    internal ParagraphFormat(TextControl t) { tc = t; }
    public HorizontalAlignment Alignment { get => tc.Align; set => tc.Align = value; }
  }

  // Lists are text: each paragraph of the selection starts with "• " or "1. ", "2. ", ...
  public class ListFormat {
    static readonly Regex Num = new Regex(@"\G\d+\. "), Bullet = new Regex(@"\G\u2022 "), Any = new Regex(@"\G(\d+\. |\u2022 )");
    readonly TextControl tc;
    internal ListFormat(TextControl t) { tc = t; }
    /// <summary>
    /// Setting Type rewrites the paragraphs' text, which changes Text and the character positions
    /// after it. In TX Text Control, list bullets and numbers are paragraph formatting and are not
    /// part of the text.
    /// </summary>
    public ListType Type {
      get {
        var p = tc.Paras();
        return p.All(s => Num.IsMatch(tc.doc, s)) ? ListType.Numbered : p.All(s => Bullet.IsMatch(tc.doc, s)) ? ListType.Bulleted : ListType.None;
      }
      set => tc.Op(() => {
        var p = tc.Paras(); int tail = tc.doc.Length - tc.LineEnd(p[p.Count - 1]);
        for (int i = p.Count - 1; i >= 0; i--)
          tc.SetPrefix(p[i], Any.Match(tc.doc, p[i]).Length, value == ListType.Numbered ? (i + 1) + ". " : value == ListType.Bulleted ? "\u2022 " : "");
        tc.SelectRange(p[0], tc.doc.Length - tail - p[0]);
      });
    }
  }
}
