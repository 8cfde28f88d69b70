using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TraderClient
{
    /// <summary>
    /// 服务器设置 of the login window: adds, edits and deletes the trading servers and their links
    /// in the services file (MyServiceXml) and chooses the current link. Every saved change raises
    /// m_AppEvent so the login window reloads its server list.
    /// </summary>
    public class ServiceSetForm : Form, IFormSetting
    {
        public delegate void ApplicationData();
        public event ApplicationData m_AppEvent;

        private ComboBox cb_service, cb_runmode;
        private TextBox tb_servicename, tb_linkname, tb_url, tb_port, tb_safeport;
        private DataGridView view_link;

        public ServiceSetForm()
        {
            InitializeComponent();
            SetFormStyle();
            SetLanguage();
        }

        private T AddControl<T>(T ctrl, int x, int y, int width, string text) where T : Control
        {
            ctrl.Location = new Point(x, y);
            ctrl.Width = width;
            if (text != null) ctrl.Text = text;
            this.Controls.Add(ctrl);
            return ctrl;
        }

        private void AddButton(string name, int x, int y, string text, EventHandler click)
        {
            Button button = AddControl(new Button(), x, y, 75, text);
            button.Name = name;
            button.Click += click;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            AddControl(new Label(), 12, 15, 60, "服务器:");
            cb_service = AddControl(new ComboBox(), 75, 12, 200, null);
            cb_service.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_service.SelectedIndexChanged += new EventHandler(cb_service_SelectedIndexChanged);
            AddControl(new Label(), 12, 45, 60, "名称:");
            tb_servicename = AddControl(new TextBox(), 75, 42, 200, null);
            AddControl(new Label(), 290, 45, 40, "模式:");
            cb_runmode = AddControl(new ComboBox(), 330, 42, 90, null);
            cb_runmode.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_runmode.Items.AddRange(new object[] { "http", "https" });
            AddButton("b_service_add", 290, 10, "新增", b_service_add_Click);
            AddButton("b_service_save", 370, 10, "保存", b_service_save_Click);
            AddButton("b_service_del", 450, 10, "删除", b_service_del_Click);

            view_link = AddControl(new DataGridView(), 12, 75, 513, null);
            view_link.Height = 150;
            view_link.ReadOnly = true;
            view_link.AllowUserToAddRows = false;
            view_link.AllowUserToDeleteRows = false;
            view_link.AllowUserToResizeRows = false;
            view_link.MultiSelect = false;
            view_link.RowHeadersVisible = false;
            view_link.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            view_link.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            view_link.BackgroundColor = Color.White;
            foreach (string[] col in new string[][] { new[] { "id", "编号" }, new[] { "name", "线路名称" }, new[] { "url", "地址" }, new[] { "port", "端口" }, new[] { "safeport", "安全端口" }, new[] { "select", "当前" } })
            {
                view_link.Columns.Add(col[0], col[1]);
            }
            view_link.SelectionChanged += new EventHandler(view_link_SelectionChanged);

            AddControl(new Label(), 12, 238, 60, "线路名称:");
            tb_linkname = AddControl(new TextBox(), 75, 235, 120, null);
            AddControl(new Label(), 205, 238, 40, "地址:");
            tb_url = AddControl(new TextBox(), 245, 235, 280, null);
            AddControl(new Label(), 12, 268, 60, "端口:");
            tb_port = AddControl(new TextBox(), 75, 265, 120, null);
            AddControl(new Label(), 205, 268, 60, "安全端口:");
            tb_safeport = AddControl(new TextBox(), 270, 265, 80, null);
            AddButton("b_link_add", 130, 300, "新增线路", b_link_add_Click);
            AddButton("b_link_save", 210, 300, "保存线路", b_link_save_Click);
            AddButton("b_link_del", 290, 300, "删除线路", b_link_del_Click);
            AddButton("b_link_select", 370, 300, "设为当前", b_link_select_Click);
            Button b_close = new Button();
            b_close.DialogResult = DialogResult.Cancel;
            AddControl(b_close, 450, 300, 75, "关闭");

            this.CancelButton = b_close;
            this.ClientSize = new Size(537, 338);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ServiceSetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "服务器设置";
            this.Load += new EventHandler(ServiceSetForm_Load);
            this.ResumeLayout(false);
        }

        private void ServiceSetForm_Load(object sender, EventArgs e)
        {
            FillServices(-1);
        }

        private MyService CurService
        {
            get
            {
                long lId = cb_service.SelectedItem == null ? -1 : ((KeyValuePair<long, string>)cb_service.SelectedItem).Key;
                return GlobalInfo.g_dirServices.ContainsKey(lId) ? GlobalInfo.g_dirServices[lId] : null;
            }
        }

        private MyServiceLink CurLink
        {
            get
            {
                MyService service = CurService;
                if (service == null || view_link.SelectedRows.Count == 0) return null;
                long lId = Convert.ToInt64(view_link.SelectedRows[0].Cells["id"].Value);
                return service.m_dirLinks.ContainsKey(lId) ? service.m_dirLinks[lId] : null;
            }
        }

        /// <summary>
        /// Reloads the combo from GlobalInfo.g_dirServices and selects the given server, or the
        /// checked one when none is given.
        /// </summary>
        private void FillServices(long lSelectId)
        {
            cb_service.Items.Clear();
            foreach (MyService service in GlobalInfo.g_dirServices.Values)
            {
                int index = cb_service.Items.Add(new KeyValuePair<long, string>(service.m_lId, service.m_szName));
                if (service.m_lId == lSelectId || (lSelectId < 0 && service.m_bSelect)) cb_service.SelectedIndex = index;
            }
            cb_service.DisplayMember = "Value";
            if (cb_service.SelectedIndex < 0 && cb_service.Items.Count > 0) cb_service.SelectedIndex = 0;
            if (cb_service.Items.Count == 0) cb_service_SelectedIndexChanged(cb_service, EventArgs.Empty);
        }

        private void cb_service_SelectedIndexChanged(object sender, EventArgs e)
        {
            MyService service = CurService;
            tb_servicename.Text = service == null ? string.Empty : service.m_szName;
            cb_runmode.SelectedIndex = service == null ? 0 : (int)service.m_enRunModeType;
            view_link.Rows.Clear();
            if (service == null) return;
            foreach (MyServiceLink link in service.m_dirLinks.Values)
            {
                view_link.Rows.Add(link.m_lId, link.m_szName, link.m_szUrl, link.m_iPort, link.m_iSafePort < 0 ? "" : link.m_iSafePort.ToString(), link.m_bSelect ? "√" : "");
            }
            if (view_link.Rows.Count > 0) view_link.Rows[0].Selected = true;
            view_link_SelectionChanged(view_link, EventArgs.Empty);
        }

        private void view_link_SelectionChanged(object sender, EventArgs e)
        {
            MyServiceLink link = CurLink;
            if (link == null) return;
            tb_linkname.Text = link.m_szName;
            tb_url.Text = link.m_szUrl;
            tb_port.Text = link.m_iPort.ToString();
            tb_safeport.Text = link.m_iSafePort < 0 ? "" : link.m_iSafePort.ToString();
        }

        /// <summary>
        /// Reloads the view after a saved change and tells the login window.
        /// </summary>
        private void Changed(bool bResult, long lServiceId)
        {
            if (!bResult)
            {
                MessageBoxEx.Show(this, "保存失败!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FillServices(lServiceId);
            if (m_AppEvent != null) m_AppEvent();
        }

        private void b_service_add_Click(object sender, EventArgs e)
        {
            if (tb_servicename.Text.Trim().Length == 0)
            {
                MessageBoxEx.Show(this, "请输入服务器名称!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            MyService service = new MyService();
            service.m_lId = GlobalInfo.g_dirServices.Count == 0 ? 1 : GlobalInfo.g_dirServices.Keys.Max() + 1;
            service.m_szName = tb_servicename.Text.Trim();
            service.m_enRunModeType = (enServiceRunMode)Math.Max(0, cb_runmode.SelectedIndex);
            Changed(MyServiceXml.Instance().AddService(service), service.m_lId);
        }

        private void b_service_save_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            if (service == null || tb_servicename.Text.Trim().Length == 0) return;
            service = service.Copy();
            service.m_szName = tb_servicename.Text.Trim();
            service.m_enRunModeType = (enServiceRunMode)Math.Max(0, cb_runmode.SelectedIndex);
            Changed(MyServiceXml.Instance().UpdateServiceInfo(service), service.m_lId);
        }

        private void b_service_del_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            if (service == null) return;
            if (MessageBoxEx.Show(this, string.Format("确定要删除服务器\"{0}\"?", service.m_szName), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Changed(MyServiceXml.Instance().DeleteService(service.m_lId.ToString()), -1);
            }
        }

        /// <summary>
        /// Reads the link fields; a port must be 1-65535 and the safe port may be left empty.
        /// </summary>
        private MyServiceLink ReadLink(long lId)
        {
            MyServiceLink link = new MyServiceLink();
            link.m_lId = lId;
            link.m_szName = tb_linkname.Text.Trim();
            link.m_szUrl = tb_url.Text.Trim();
            int iSafePort = -1;
            bool bSafePortOk = tb_safeport.Text.Trim().Length == 0 || (int.TryParse(tb_safeport.Text.Trim(), out iSafePort) && iSafePort > 0 && iSafePort < 65536);
            if (link.m_szName.Length == 0 || link.m_szUrl.Length == 0 || !int.TryParse(tb_port.Text.Trim(), out link.m_iPort) || link.m_iPort <= 0 || link.m_iPort > 65535 || !bSafePortOk)
            {
                MessageBoxEx.Show(this, "请输入正确的线路名称、地址和端口!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            link.m_iSafePort = tb_safeport.Text.Trim().Length == 0 ? -1 : iSafePort;
            return link;
        }

        private void b_link_add_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            if (service == null) return;
            MyServiceLink link = ReadLink(service.m_dirLinks.Count == 0 ? 1 : service.m_dirLinks.Keys.Max() + 1);
            if (link != null) Changed(MyServiceXml.Instance().AddLink(service.m_lId.ToString(), link), service.m_lId);
        }

        private void b_link_save_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            MyServiceLink old = CurLink;
            if (old == null) return;
            MyServiceLink link = ReadLink(old.m_lId);
            if (link != null)
            {
                link.m_szUrlAlia = old.m_szUrlAlia;
                Changed(MyServiceXml.Instance().UpdateLinkInfo(service.m_lId.ToString(), link), service.m_lId);
            }
        }

        private void b_link_del_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            MyServiceLink link = CurLink;
            if (link == null) return;
            if (MessageBoxEx.Show(this, string.Format("确定要删除线路\"{0}\"?", link.m_szName), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                Changed(MyServiceXml.Instance().DeleteLink(service.m_lId.ToString(), link.m_lId.ToString()), service.m_lId);
            }
        }

        private void b_link_select_Click(object sender, EventArgs e)
        {
            MyService service = CurService;
            MyServiceLink link = CurLink;
            if (link == null) return;
            Changed(MyServiceXml.Instance().UpdateLinkCheck(service.m_lId.ToString(), link.m_lId.ToString()), service.m_lId);
        }

        public void SetLanguage()
        {
        }

        public void SetFormStyle()
        {
            this.Icon = GlobalInfo.CustomerMainIcon;
        }
    }
}
