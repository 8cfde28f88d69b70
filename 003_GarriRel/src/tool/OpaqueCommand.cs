using System.Drawing;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// 透明蒙板：盖住指定控件并拦截操作，可带等待圈，直到 HideOpaqueLayer
    /// </summary>
    public class OpaqueCommand
    {
        OpaqueLayer m_Layer = null;

        /// <param name="parent">被遮盖的控件</param>
        /// <param name="alpha">透明度 0-255</param>
        /// <param name="color">蒙板颜色</param>
        /// <param name="isShowLoadingImage">是否显示等待圈</param>
        public void ShowOpaqueLayer(Control parent, int alpha, Color color, bool isShowLoadingImage)
        {
            if (m_Layer == null || m_Layer.IsDisposed)
            {
                m_Layer = new OpaqueLayer();
                parent.Controls.Add(m_Layer);
            }
            else if (m_Layer.Parent != parent)
            {
                parent.Controls.Add(m_Layer);
            }
            m_Layer.BackColor = Color.FromArgb(System.Math.Max(0, System.Math.Min(255, alpha)), color);
            m_Layer.Bounds = parent.ClientRectangle;
            m_Layer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            m_Layer.Loading.Visible = isShowLoadingImage;
            m_Layer.Loading.Active = isShowLoadingImage;
            m_Layer.Visible = true;
            m_Layer.BringToFront();
        }

        public void HideOpaqueLayer()
        {
            if (m_Layer != null && !m_Layer.IsDisposed)
            {
                m_Layer.Loading.Active = false;
                m_Layer.Visible = false;
            }
        }

        class OpaqueLayer : Control
        {
            public HSLoadingCircle Loading = new HSLoadingCircle();

            public OpaqueLayer()
            {
                SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
                Loading.Size = new Size(40, 40);
                Loading.Color = Color.White;
                Loading.StylePreset = HSLoadingCircle.StylePresets.MacOSX;
                Loading.BackColor = Color.Transparent;
                Controls.Add(Loading);
            }

            protected override void OnResize(System.EventArgs e)
            {
                base.OnResize(e);
                Loading.Location = new Point((Width - Loading.Width) / 2, (Height - Loading.Height) / 2);
            }
        }
    }
}
