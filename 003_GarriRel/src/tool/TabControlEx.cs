using System.Drawing;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// 自绘页签的 TabControl：选中页签下方画出 ArrowColor 颜色的箭头
    /// </summary>
    public class TabControlEx : TabControl
    {
        Color m_cArrowColor = Color.FromArgb(0, 79, 125);

        public TabControlEx()
        {
            DrawMode = TabDrawMode.OwnerDrawFixed;
        }

        public Color ArrowColor
        {
            get { return m_cArrowColor; }
            set { m_cArrowColor = value; Invalidate(); }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);
            if (e.Index < 0 || e.Index >= TabPages.Count) return;
            Rectangle rect = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;
            using (SolidBrush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                e.Graphics.FillRectangle(back, rect);
            TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, Font, rect, selected ? m_cArrowColor : ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (selected)
            {
                int cx = rect.Left + rect.Width / 2, y = rect.Bottom;
                Point[] arrow = { new Point(cx - 5, y), new Point(cx + 5, y), new Point(cx, y - 5) };
                using (SolidBrush brush = new SolidBrush(m_cArrowColor))
                    e.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
