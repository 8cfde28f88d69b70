/*
 * Shows a grey hint inside an empty, unfocused text box without changing Text. After the base
 * control handles each WM_PAINT, WndProc paints the hint over the client area. The text-changed
 * and focus overrides and the EmptyTextTip setter all call Invalidate, so a fresh paint runs and
 * the hint appears or disappears as soon as any of its conditions changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 带空文本提示的文本框：内容为空且没有焦点时以灰色显示EmptyTextTip，Text不变
    /// </summary>
    public class TextBoxEx : TextBox
    {
        private const int WM_PAINT = 0x000F;
        private string m_szEmptyTextTip = string.Empty;

        /// <summary>
        /// 空文本提示
        /// </summary>
        public string EmptyTextTip
        {
            get { return m_szEmptyTextTip; }
            set { m_szEmptyTextTip = value ?? string.Empty; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint has to run first, or the native paint would cover the hint.
            base.WndProc(ref m);
            if (m.Msg == WM_PAINT && Text.Length == 0 && !Focused && m_szEmptyTextTip.Length > 0)
            {
                using (Graphics g = CreateGraphics())
                {
                    TextRenderer.DrawText(g, m_szEmptyTextTip, Font, ClientRectangle, SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
                }
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(System.EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(System.EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }
}
