/*
 * A dialog with one browser filling it. The address given to the constructor is kept until Load
 * and then opened, and the window title follows the page title whenever the page reports a
 * non-empty one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// In-app page for money in/out: shows the fund page of the current link, whose address
    /// (session, ticket, account) the main form builds.
    /// </summary>
    public class WebForm : Form
    {
        private WebBrowser wb_main;
        private string m_szUrl = string.Empty;

        public WebForm(string url)
        {
            m_szUrl = url;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.wb_main = new WebBrowser();
            this.SuspendLayout();
            // 
            // wb_main
            // 
            this.wb_main.Dock = DockStyle.Fill;
            this.wb_main.Name = "wb_main";
            this.wb_main.ScriptErrorsSuppressed = true;
            this.wb_main.DocumentTitleChanged += new EventHandler(this.wb_main_DocumentTitleChanged);
            // 
            // WebForm
            // 
            this.ClientSize = new Size(850, 550);
            this.Controls.Add(this.wb_main);
            this.Name = "WebForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "出入金";
            this.Load += new EventHandler(this.WebForm_Load);
            this.ResumeLayout(false);
        }

        private void WebForm_Load(object sender, EventArgs e)
        {
            try
            {
                wb_main.Navigate(m_szUrl);
            }
            catch (Exception ex)
            {
                // A failed navigation is logged instead of thrown, so the dialog still opens,
                // empty.
                Program.g_HSLog.Write(ex);
            }
        }

        private void wb_main_DocumentTitleChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(wb_main.DocumentTitle)) this.Text = wb_main.DocumentTitle;
        }
    }
}
