using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// 工具条绘制：背景为主题色的渐变，按钮经过/按下时加亮
    /// </summary>
    public class HSWindowsVistaRenderer : ToolStripProfessionalRenderer
    {
        Color m_cColor;

        public HSWindowsVistaRenderer(bool roundedEdges, Color color)
        {
            RoundedEdges = roundedEdges;
            m_cColor = color;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown)
            {
                base.OnRenderToolStripBackground(e);
                return;
            }
            Rectangle rect = new Rectangle(Point.Empty, e.ToolStrip.Size);
            if (rect.Width <= 0 || rect.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, ControlPaint.Light(m_cColor), m_cColor, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(brush, rect);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (e.ToolStrip is ToolStripDropDown) base.OnRenderToolStripBorder(e);
        }

        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripButton button = e.Item as ToolStripButton;
            if (e.Item.Selected || e.Item.Pressed || (button != null && button.Checked))
                DrawHighlight(e.Graphics, e.Item);
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item.Selected || e.Item.Pressed) DrawHighlight(e.Graphics, e.Item);
        }

        void DrawHighlight(Graphics g, ToolStripItem item)
        {
            Rectangle rect = new Rectangle(0, 0, item.Width - 1, item.Height - 1);
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(item.Pressed ? 110 : 70, Color.White)))
                g.FillRectangle(brush, rect);
            using (Pen pen = new Pen(Color.FromArgb(150, Color.White)))
                g.DrawRectangle(pen, rect);
        }
    }
}
