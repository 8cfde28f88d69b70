using System;
using System.Windows.Forms;

namespace GarriRel.library
{
    /// <summary>
    /// 本程序内的鼠标、键盘活动监视（消息过滤器，创建即开始，Stop 停止），用于空闲计时
    /// </summary>
    public class HSLocalHook : IMessageFilter
    {
        const int WM_KEYUP = 0x0101, WM_SYSKEYUP = 0x0105, WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020E;

        public event MouseEventHandler OnMouseActivity;
        public event KeyEventHandler KeyUp;

        bool m_bStarted = false;

        public HSLocalHook()
        {
            Start();
        }

        public void Start()
        {
            if (!m_bStarted)
            {
                Application.AddMessageFilter(this);
                m_bStarted = true;
            }
        }

        public void Stop()
        {
            if (m_bStarted)
            {
                Application.RemoveMessageFilter(this);
                m_bStarted = false;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg >= WM_MOUSEFIRST && m.Msg <= WM_MOUSELAST)
            {
                if (OnMouseActivity != null)
                {
                    MouseButtons button = Control.MouseButtons;
                    OnMouseActivity(this, new MouseEventArgs(button, button == MouseButtons.None ? 0 : 1, Control.MousePosition.X, Control.MousePosition.Y, 0));
                }
            }
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
            {
                if (KeyUp != null)
                    KeyUp(this, new KeyEventArgs((Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys));
            }
            //只监视，不拦截
            return false;
        }
    }
}
