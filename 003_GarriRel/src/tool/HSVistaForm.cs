using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// 统一风格的窗体：VistaBackColor 为边框颜色；SetMinMaxHide 隐藏最小化、最大化按钮
    /// </summary>
    public class HSVistaForm : Form
    {
        Color m_cVistaBackColor = Color.FromArgb(0, 141, 216);

        public HSVistaForm()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        [Category("Appearance")]
        public Color VistaBackColor
        {
            get { return m_cVistaBackColor; }
            set
            {
                m_cVistaBackColor = value;
                Invalidate();
            }
        }

        public void SetMinMaxHide()
        {
            MinimizeBox = false;
            MaximizeBox = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(m_cVistaBackColor, 2))
            {
                Rectangle rect = ClientRectangle;
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pen, rect);
            }
        }
    }
}
