/*
 * Hosts two child forms inside a dockable window, one per tab page. On load it applies the window
 * style, then creates an open-order form and a close-order form and embeds each in its tab through
 * ShowForm, which turns a form into a borderless child that fills the page.
 */
using System;
using System.Windows.Forms;

namespace TraderClient
{
    public partial class TradeOrderForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting
    {
        #region 构造函数
        public TradeOrderForm()
        {
            InitializeComponent();
        }
        #endregion

        #region 事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.SetLanguage();
            this.SetFormStyle();

            OpenOrderForm openOrderForm = new OpenOrderForm();
            CloseOrderForm closeOrderForm = new CloseOrderForm();
            

            this.ShowForm(this.tp_openorder, openOrderForm);
            this.ShowForm(this.tp_closeorder, closeOrderForm);
            
            
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 多语言处理
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置Form的样式
        /// </summary>
        public void SetFormStyle()
        {
            // Double buffering with all painting done in WM_PAINT reduces flicker on redraw.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.Icon = Program.g_Picture.GetIcon("fico_openorder");
        }

        /// <summary>
        /// 使用TabControl
        /// </summary>
        /// <param name="tab"></param>
        /// <param name="frm"></param>
        public void ShowForm(TabPage tab, Form frm)
        {
            // A null tab or form makes the call do nothing.
            if (tab != null && frm != null)
            {
                // Clearing first means a repeated call replaces the tab's content instead of
                // stacking forms.
                tab.Controls.Clear();
                // This must happen before the form is added, because WinForms rejects a top-level
                // form as a child control.
                frm.TopLevel = false;
                tab.Controls.Add(frm);
                frm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                frm.Dock = DockStyle.Fill;
                frm.Show();
            }
        }
        #endregion
    }
}
