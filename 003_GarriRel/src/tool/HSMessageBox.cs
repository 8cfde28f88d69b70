using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarriRel.tool
{
    /// <summary>
    /// 提示/确认框（确定、取消）。ShowDialog(seconds, ...) 在确定按钮上倒计时，到时按确定关闭。
    /// </summary>
    public class HSMessageBox : Form
    {
        public static Color GlobleBackColor = Color.FromArgb(0, 141, 216);
        public static Icon GlobleFormIcon = null;

        Label l_text;
        Button b_ok;
        Button b_cancel;
        Timer m_Timer;
        int m_iSeconds = 0;

        public static HSMessageBox Instance()
        {
            return new HSMessageBox();
        }

        public HSMessageBox()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            BackColor = Color.White;
            Font = new Font(SystemFonts.MessageBoxFont.FontFamily, 9F);
            if (GlobleFormIcon != null) Icon = GlobleFormIcon;
            else ShowIcon = false;

            l_text = new Label();
            l_text.AutoSize = true;
            l_text.MaximumSize = new Size(360, 0);
            l_text.Location = new Point(20, 20);
            b_ok = NewButton("确定", DialogResult.OK);
            b_cancel = NewButton("取消", DialogResult.Cancel);
            Panel p_bottom = new Panel();
            p_bottom.Dock = DockStyle.Bottom;
            p_bottom.Height = 44;
            p_bottom.BackColor = GlobleBackColor;
            p_bottom.Controls.Add(b_ok);
            p_bottom.Controls.Add(b_cancel);
            Controls.Add(l_text);
            Controls.Add(p_bottom);
            AcceptButton = b_ok;
            CancelButton = b_cancel;

            m_Timer = new Timer();
            m_Timer.Interval = 1000;
            m_Timer.Tick += delegate
            {
                m_iSeconds--;
                if (m_iSeconds <= 0)
                {
                    m_Timer.Stop();
                    b_ok.PerformClick();
                }
                else
                {
                    b_ok.Text = string.Format("确定({0})", m_iSeconds);
                }
            };
        }

        Button NewButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.Size = new Size(90, 26);
            button.BackColor = SystemColors.Control;
            button.DialogResult = result;
            return button;
        }

        public DialogResult ShowDialog(string text)
        {
            return ShowDialog(0, text, string.Empty);
        }

        public DialogResult ShowDialog(string text, string caption)
        {
            return ShowDialog(0, text, caption);
        }

        /// <summary>
        /// seconds 大于 0 时倒计时，到时视同按下确定
        /// </summary>
        public DialogResult ShowDialog(int seconds, string text, string caption)
        {
            Text = caption;
            l_text.Text = text;
            int width = Math.Max(l_text.PreferredSize.Width + 40, 260);
            ClientSize = new Size(width, l_text.PreferredSize.Height + 40 + 44);
            b_cancel.Location = new Point(width - 100, 9);
            b_ok.Location = new Point(width - 200, 9);
            m_iSeconds = seconds;
            if (seconds > 0)
            {
                b_ok.Text = string.Format("确定({0})", seconds);
                m_Timer.Start();
            }
            try
            {
                return base.ShowDialog();
            }
            finally
            {
                m_Timer.Stop();
                Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
