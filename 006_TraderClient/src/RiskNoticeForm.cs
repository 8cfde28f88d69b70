/*
 * Shows the risk-disclosure page in an embedded browser with agree and refuse buttons, which close
 * the dialog with OK or Cancel as its result.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class RiskNoticeForm : Form, IFormSetting
    {
        public RiskNoticeForm()
        {
            InitializeComponent();
        }

        private void RiskNoticeForm_Load(object sender, EventArgs e)
        {
            SetLanguage();
            SetFormStyle();
            // The page loads only if riskwarn.html exists; otherwise the browser keeps its empty
            // address.
            string szPath = GlobalInfo.g_szDomainPath + "html\\riskwarn.html";
            if (File.Exists(szPath))
                wb_url.Url = new Uri(szPath);

            // A 1 ms timer shows the form fully on its first tick and focuses the agree button.
            this.Opacity = 0;
            timer.Interval = 1;
            this.timer.Start();
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
        }

        #endregion

        private void timer_Tick(object sender, EventArgs e)
        {
            if (this.Opacity < 1)
            {
                this.Opacity = 1;
                this.timer.Stop();
                b_ok.Focus();
            }
        }
    }
}
