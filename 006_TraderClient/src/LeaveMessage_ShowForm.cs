/*
 * Displays one stored message in a fixed dialog: the caller fills the three public strings before
 * showing it, Load copies them into the title label, the grey date label and the read-only content
 * box, and the close button, being the CancelButton, also answers Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 查看留言: shows one message of the system message list (title, date, content).
    /// </summary>
    public class LeaveMessage_ShowForm : Form, IFormSetting
    {
        public string m_szTitle = string.Empty;
        public string m_szDate = string.Empty;
        public string m_szContent = string.Empty;

        private Label l_title;
        private Label l_date;
        private TextBox tb_content;
        private Button b_close;

        public LeaveMessage_ShowForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private void InitializeComponent()
        {
            this.l_title = new Label();
            this.l_date = new Label();
            this.tb_content = new TextBox();
            this.b_close = new Button();
            this.SuspendLayout();
            // 
            // l_title
            // 
            this.l_title.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.l_title.Location = new Point(12, 10);
            this.l_title.Name = "l_title";
            this.l_title.Size = new Size(400, 20);
            // 
            // l_date
            // 
            this.l_date.ForeColor = Color.DimGray;
            this.l_date.Location = new Point(12, 34);
            this.l_date.Name = "l_date";
            this.l_date.Size = new Size(400, 16);
            // 
            // tb_content
            // 
            this.tb_content.BackColor = SystemColors.Window;
            this.tb_content.Location = new Point(12, 56);
            this.tb_content.Multiline = true;
            this.tb_content.Name = "tb_content";
            this.tb_content.ReadOnly = true;
            this.tb_content.ScrollBars = ScrollBars.Vertical;
            this.tb_content.Size = new Size(400, 200);
            this.tb_content.TabStop = false;
            // 
            // b_close
            // 
            this.b_close.DialogResult = DialogResult.Cancel;
            this.b_close.Location = new Point(332, 266);
            this.b_close.Name = "b_close";
            this.b_close.Size = new Size(80, 27);
            this.b_close.Text = "关闭";
            // 
            // LeaveMessage_ShowForm
            // 
            this.CancelButton = this.b_close;
            this.ClientSize = new Size(424, 304);
            this.Controls.Add(this.l_title);
            this.Controls.Add(this.l_date);
            this.Controls.Add(this.tb_content);
            this.Controls.Add(this.b_close);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LeaveMessage_ShowForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "查看留言";
            this.Load += new EventHandler(this.LeaveMessage_ShowForm_Load);
            this.ResumeLayout(false);
        }

        private void LeaveMessage_ShowForm_Load(object sender, EventArgs e)
        {
            // The strings are read once at Load, so changing them after the form is shown does not
            // update it.
            l_title.Text = m_szTitle;
            l_date.Text = m_szDate;
            tb_content.Text = m_szContent;
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = Program.g_Picture.GetIcon("fico_leavemessage");
        }
    }
}
