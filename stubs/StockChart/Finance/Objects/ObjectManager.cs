// Stand-in for StockChart.Finance.Objects.HSObjectToolPanel and ObjectManager of the outside chart library StockChart:
// the drawing tools. The panel picks the tool (select / line) and the line colour; the manager turns a mouse drag on
// the chart into a TrendLine, draws the lines over the main pane, selects one by click and deletes the selection.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using StockChart.Finance.Win;
using StockChart.Objects;

namespace StockChart.Finance.Objects
{
    public class HSObjectToolPanel : UserControl
    {
        private readonly ToolStripButton _select, _line, _color;

        public HSObjectToolPanel()
        {
            _select = new ToolStripButton("↖") { ToolTipText = "选择", Checked = true };
            _line = new ToolStripButton("╱") { ToolTipText = "画线" };
            _color = new ToolStripButton { ToolTipText = "颜色", BackColor = LineColor };
            _select.Click += (s, e) => LineTool = false;
            _line.Click += (s, e) => LineTool = true;
            _color.Click += (s, e) =>
            {
                using (ColorDialog d = new ColorDialog { Color = LineColor })
                    if (d.ShowDialog(this) == DialogResult.OK) _color.BackColor = LineColor = d.Color;
            };
            ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow };
            strip.Items.AddRange(new ToolStripItem[] { _select, _line, _color });
            Controls.Add(strip);
        }

        /// <summary>After each finished line the tool goes back to select.</summary>
        public bool ResetAfterEachDraw { get; set; }
        internal Color LineColor = Color.Yellow;

        internal bool LineTool
        {
            get { return _line.Checked; }
            set { _line.Checked = value; _select.Checked = !value; }
        }

        public void SetColorBackImage(Icon icon) { _color.Image = icon == null ? null : icon.ToBitmap(); }
    }

    public class ObjectManager
    {
        private readonly HSChartWinControl _chart;
        private readonly PropertyGrid _grid;
        private readonly HSObjectToolPanel _tools;
        private TrendLine _drawing;

        /// <param name="owner">Unused by the stand-in (the callers pass null).</param>
        public ObjectManager(HSChartWinControl chart, PropertyGrid grid, HSObjectToolPanel tools, object owner)
        {
            _chart = chart;
            _grid = grid;
            _tools = tools;
            Objects = new ArrayList();
            chart.ObjectManager = this;
            if (grid != null) grid.PropertyValueChanged += (s, e) => chart.Invalidate();
        }

        public ArrayList Objects { get; private set; }
        /// <summary>The selected drawing, null when none.</summary>
        public object SelectedObject { get; private set; }

        public void Delete()
        {
            if (SelectedObject == null) return;
            Objects.Remove(SelectedObject);
            Select(null);
        }

        private void Select(object o)
        {
            SelectedObject = o;
            if (_grid != null) _grid.SelectedObject = o;
            _chart.Invalidate();
        }

        internal bool OnMouseDown(MouseEventArgs e)
        {
            DateTime t;
            double p;
            if (e.Button == MouseButtons.Left && _tools != null && _tools.LineTool && _chart.ToValue(e.Location, out t, out p))
            {
                _drawing = new TrendLine { LineColor = _tools.LineColor, StartTime = t, StartPrice = p, EndTime = t, EndPrice = p };
                return true;
            }
            object hit = HitTest(e.Location);
            Select(hit);
            return hit != null && e.Button == MouseButtons.Left;
        }

        internal bool OnMouseMove(MouseEventArgs e)
        {
            DateTime t;
            double p;
            if (_drawing == null) return false;
            if (_chart.ToValue(e.Location, out t, out p)) { _drawing.EndTime = t; _drawing.EndPrice = p; _chart.Invalidate(); }
            return true;
        }

        internal void OnMouseUp(MouseEventArgs e)
        {
            if (_drawing == null) return;
            if (_drawing.StartTime != _drawing.EndTime || _drawing.StartPrice != _drawing.EndPrice)
            {
                Objects.Add(_drawing);
                Select(_drawing);
            }
            _drawing = null;
            if (_tools.ResetAfterEachDraw) _tools.LineTool = false;
            _chart.Invalidate();
        }

        internal void Paint(Graphics g)
        {
            foreach (TrendLine l in Objects) Draw(g, l, l == SelectedObject);
            if (_drawing != null) Draw(g, _drawing, false);
        }

        private void Draw(Graphics g, TrendLine l, bool selected)
        {
            PointF a = _chart.ToPoint(l.StartTime, l.StartPrice), b = _chart.ToPoint(l.EndTime, l.EndPrice);
            using (Pen pen = new Pen(l.LineColor, l.LineWidth)) g.DrawLine(pen, a, b);
            if (!selected) return;
            using (Brush br = new SolidBrush(l.LineColor))
            {
                g.FillRectangle(br, a.X - 3, a.Y - 3, 6, 6);
                g.FillRectangle(br, b.X - 3, b.Y - 3, 6, 6);
            }
        }

        private object HitTest(Point p)
        {
            for (int i = Objects.Count - 1; i >= 0; i--)
            {
                TrendLine l = (TrendLine)Objects[i];
                PointF a = _chart.ToPoint(l.StartTime, l.StartPrice), b = _chart.ToPoint(l.EndTime, l.EndPrice);
                float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
                float k = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
                float ex = a.X + k * dx - p.X, ey = a.Y + k * dy - p.Y;
                if (ex * ex + ey * ey <= 16) return l;
            }
            return null;
        }
    }
}
