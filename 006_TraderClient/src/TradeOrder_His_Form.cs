/*
 * A docked history window that, on load, sets its paint style and icon, then builds two child
 * history forms and embeds one in each of its two tab pages through ShowForm. The tab pages
 * themselves come from InitializeComponent.
 */
using System;
using System.Windows.Forms;
using System.Net.Sockets;



using WeifenLuo.WinFormsUI.Docking;
using GarriRel.tool;




namespace TraderClient
{
    // 历史成交单
    public partial class TradeOrder_His_Form : DockContent,IFormSetting
    {
        public TradeOrder_His_Form()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.SetLanguage();
            this.SetFormStyle();
            CloseOrder_His_Form closed_order = new CloseOrder_His_Form();
            OpenOrder_His_Form opened_order = new OpenOrder_His_Form();
            // The open-order form goes in the first tab and the close-order form in the second.
            this.ShowForm(tp_openorder, opened_order);
            this.ShowForm(tp_closeorder, closed_order);
        }

        #region IFormSetting 成员

        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // 设置客户区双缓冲绘制
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_openorder_his");
        }


        #endregion

        public void ShowForm(TabPage tab, Form frm)
        {
            if (tab != null && frm != null)
            {
                // Clearing first leaves only the newly embedded form in the tab.
                tab.Controls.Clear();
                // WinForms throws when a top-level form is added as a child control, so this must
                // come before the Add.
                frm.TopLevel = false;
                tab.Controls.Add(frm);
                frm.FormBorderStyle = FormBorderStyle.None;
                frm.Dock = DockStyle.Fill;
                frm.Show();
            }
        }

    }
}
