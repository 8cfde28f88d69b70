using System;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class AboutForm : Form
    {
        private string m_szCompanyUrl = "http://www.company.example";

        public AboutForm()
        {
            InitializeComponent();
            SetFormColor();
            SetLanguage();
        }

        private void SetFormColor()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                // If any step of this login-info chain is null, the exception skips the opacity
                // and timer steps below, so the form appears at once with the designer's
                // placeholder name.
                this.l_name.Text = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName;

                this.Opacity = 0;
                this.timer.Interval = 100;
                this.timer.Start();

            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The first tick finds Opacity at 0 and stops the timer, so the reveal runs once per
            // load.
            if (this.Opacity < 1)
            {
                this.Opacity = 1;
                this.timer.Stop();
                this.timer.Interval = 1000;
            }

        }

        private void SetLanguage()
        {
        }

        private void ll_copyright_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(m_szCompanyUrl))
                {
                    System.Diagnostics.Process.Start(m_szCompanyUrl);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void pb_logo_Click(object sender, EventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(m_szCompanyUrl))
                {
                    System.Diagnostics.Process.Start(m_szCompanyUrl);
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
    }

}
