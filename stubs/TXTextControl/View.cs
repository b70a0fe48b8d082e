// Stand-in for the third-party word-processing control that the module hosts, written from the
// module's calls: page settings, view flags and the ruler bars.
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl {
  public enum ViewMode { Normal, PageView }
  public enum BorderStyle { None, FixedSingle }

  // In hundredths of an inch.
  public class PageMargins {
    public PageMargins(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
    public int Left { get; }
    public int Top { get; }
    public int Right { get; }
    public int Bottom { get; }
  }

  // A plain ruler: ticks every eighth of an inch at the control's zoom, the page margin shaded.
  // Vertical when docked left or right.
  public class RulerBar : Control {
    internal TextControl Owner;
    public RulerBar() {
      SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
      Size = new Size(25, 25);
    }
    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);
      bool v = Dock == DockStyle.Left || Dock == DockStyle.Right;
      var g = e.Graphics; int len = v ? Height : Width, depth = v ? Width : Height;
      float inch = (v ? g.DpiY : g.DpiX) * (Owner?.ViewZoom ?? 1f);
      if (Owner != null) {
        float m = (v ? Owner.PageMargins.Top : Owner.PageMargins.Left) * inch / 100;
        g.FillRectangle(Brushes.LightGray, v ? new RectangleF(0, 0, depth, m) : new RectangleF(0, 0, m, depth));
      }
      for (int i = 1; i * inch / 8 < len; i++) {
        float x = i * inch / 8, t = i % 8 == 0 ? depth / 2f : i % 4 == 0 ? depth / 3f : depth / 5f;
        if (v) g.DrawLine(Pens.Black, depth - t, x, depth, x); else g.DrawLine(Pens.Black, x, depth - t, x, depth);
        if (i % 8 == 0) g.DrawString((i / 8).ToString(), Font, Brushes.Black, v ? new PointF(1, x) : new PointF(x + 1, 1));
      }
    }
  }
}
