// Stand-in for the drag-and-dock parts of a DockPanelSuite theme package: pane and panel indicators, dock outline.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace DockTheme
{
    // Square targets: the pane indicator is a cross of five, a panel indicator one at the panel's edge.
    abstract class Indicator : Control
    {
        protected const int S = 24;
        DockStyle m_status = DockStyle.None;
        public DockStyle Status { get { return m_status; } set { m_status = value; Invalidate(); } }

        protected void PaintCell(Graphics g, Rectangle cell, DockStyle style)
        {
            g.FillRectangle(style == m_status ? SystemBrushes.Highlight : SystemBrushes.Window, cell);
            g.DrawRectangle(SystemPens.ControlDarkDark, cell.X, cell.Y, cell.Width - 1, cell.Height - 1);
            Rectangle m = new Rectangle(cell.X + 6, cell.Y + 6, 12, 12);
            if (style == DockStyle.Left) m.Width = 4;
            else if (style == DockStyle.Right) { m.X += 8; m.Width = 4; }
            else if (style == DockStyle.Top) m.Height = 4;
            else if (style == DockStyle.Bottom) { m.Y += 8; m.Height = 4; }
            g.FillRectangle(SystemBrushes.ActiveCaption, m);
        }
    }

    /// <summary>
    /// Unlike the indicators of DockPanelSuite's own themes, which show theme bitmaps and hit-test
    /// against hot-spot images, these stub indicators paint flat squares in system colours and
    /// hit-test by rectangle.
    /// </summary>
    class PaneIndicator : Indicator, DockPanel.IPaneIndicator
    {
        static readonly DockStyle[] Styles = { DockStyle.Left, DockStyle.Top, DockStyle.Right, DockStyle.Bottom, DockStyle.Fill };
        readonly GraphicsPath m_path = new GraphicsPath();

        public PaneIndicator()
        {
            Size = new Size(3 * S, 3 * S);
            foreach (DockStyle s in Styles) m_path.AddRectangle(Cell(s));
            Region = new Region(m_path);
        }

        static Rectangle Cell(DockStyle s)
        {
            int x = s == DockStyle.Left ? 0 : s == DockStyle.Right ? 2 * S : S;
            int y = s == DockStyle.Top ? 0 : s == DockStyle.Bottom ? 2 * S : S;
            return new Rectangle(x, y, S, S);
        }

        public GraphicsPath DisplayingGraphicsPath { get { return m_path; } }

        public DockStyle HitTest(Point pt)
        {
            if (!Visible) return DockStyle.None;
            Point p = PointToClient(pt);
            foreach (DockStyle s in Styles) if (Cell(s).Contains(p)) return s;
            return DockStyle.None;
        }

        protected override void OnPaint(PaintEventArgs e) { foreach (DockStyle s in Styles) PaintCell(e.Graphics, Cell(s), s); }
    }

    class PanelIndicator : Indicator, DockPanel.IPanelIndicator
    {
        readonly DockStyle m_style;
        public PanelIndicator(DockStyle style) { m_style = style; Size = new Size(S, S); }
        public DockStyle HitTest(Point pt) { return Visible && ClientRectangle.Contains(PointToClient(pt)) ? m_style : DockStyle.None; }
        protected override void OnPaint(PaintEventArgs e) { PaintCell(e.Graphics, ClientRectangle, m_style); }
    }

    // Shows where a dragged pane would land: a translucent rectangle over that part of the pane or panel.
    class Outline : DockOutlineBase
    {
        readonly DragForm m_form = new DragForm { BackColor = SystemColors.Highlight, Opacity = 0.5 };

        protected override void OnShow()
        {
            Rectangle r = Area();
            if (r.IsEmpty) { m_form.Hide(); return; }
            m_form.Bounds = r;
            if (!m_form.Visible) m_form.Show(false);
        }

        protected override void OnClose() { m_form.Dispose(); }

        Rectangle Area()
        {
            if (DockTo == null) return FloatWindowBounds;
            DockPane pane = DockTo as DockPane;
            if (pane != null) return Part(pane.RectangleToScreen(pane.ClientRectangle), Dock, 2);
            DockPanel panel = (DockPanel)DockTo;
            if (Dock == DockStyle.Fill) return panel.RectangleToScreen(panel.DocumentWindowBounds);
            return Part(panel.RectangleToScreen(FlagFullEdge ? panel.DockArea : panel.DocumentWindowBounds), Dock, 3);
        }

        static Rectangle Part(Rectangle r, DockStyle d, int n)
        {
            if (d == DockStyle.Right) r.X = r.Right - r.Width / n;
            if (d == DockStyle.Bottom) r.Y = r.Bottom - r.Height / n;
            if (d == DockStyle.Left || d == DockStyle.Right) r.Width /= n;
            if (d == DockStyle.Top || d == DockStyle.Bottom) r.Height /= n;
            return d == DockStyle.None ? Rectangle.Empty : r;
        }
    }
}
