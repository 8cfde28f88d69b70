using System;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 消息框：与MessageBox.Show同形，所有者窗体不在当前线程时转到其线程显示，
    /// 所有者已释放或不可见时不带所有者显示
    /// </summary>
    public static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return Show(null, text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(null, text, caption, buttons, icon);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Owners that are not Controls are passed through unchanged.
            Control ctl = owner as Control;
            if (ctl != null)
            {
                // A disposed, handleless or hidden owner cannot parent the box, so it is shown
                // without one.
                if (ctl.IsDisposed || !ctl.IsHandleCreated || !ctl.Visible)
                {
                    owner = null;
                }
                else if (ctl.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the user closes the box on the
                    // owner's thread.
                    return (DialogResult)ctl.Invoke(new Func<DialogResult>(delegate { return MessageBox.Show(owner, text, caption, buttons, icon); }));
                }
            }
            return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
