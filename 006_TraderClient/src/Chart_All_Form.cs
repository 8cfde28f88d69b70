/*
 * Lays out one contract's chart tab, with a ChartForm filling the left panel and a
 * ChartContractForm in the right panel behind a one-pixel splitter. The constructor stores the
 * contract, and OnLoad uses it for the tab caption and to build both child forms. The left form
 * gets the contract before it loads, and the right one is switched to that same contract.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorlaNia;

namespace TraderClient
{
    public class Chart_All_Form : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        /// <param name="info">合约信息。</param>
        public Chart_All_Form(ContractInfo info)
        {
            InitializeComponent();

            // Stored for OnLoad, which reads its name for the caption and gives it to both child
            // forms.
            _ContractInfo = info;

            SetFormStyle();
            SetLanguage();
        }

        /// <summary>
        /// 合约信息。
        /// </summary>
        public ContractInfo ContractInfo
        {
            get { return _ContractInfo; }
            set { _ContractInfo = value; }
        }

        /// <summary>
        /// 窗体加载事件。
        /// </summary>
        /// <param name="e">事件参数。</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            base.TabText = this.ContractInfo.m_szName;
            ShowCharts();
        }

        #region 本地数据

        private ContractInfo _ContractInfo;
        private ChartForm ofrm_left;//左边的k线图表
        private ChartContractForm ofrm_right;//右边的列表合约
        private Panel p_chart_right;
        private Splitter spl_lr;
        private Panel p_chart_left;
        #endregion

        private System.ComponentModel.IContainer components = null;


        #region 接口实现

        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式。
        /// </summary>
        public void SetFormStyle()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }

        #endregion

        #region 显示本标签下的图表
        private void ShowCharts()
        {
            if (_ContractInfo != null)
            {
                //生成chartform左边的显示
                ofrm_left = new ChartForm();
                // The contract must be set before the form is shown, because ChartForm's Load
                // reads it.
                ofrm_left.m_oContractInfo = _ContractInfo;

                ofrm_left.TimeLineBtnClicked += new System.EventHandler<TorlaNia.TimeLineEventArgs>(this.ofrm_left_TimeLineBtnClicked);
                ofrm_left.KLineBtnClicked += new System.EventHandler<TorlaNia.DataCycleEventArgs>(this.ofrm_left_KLineBtnClicked);
                ShowFromInPanel(p_chart_left, ofrm_left);

                //生成chartcontrainform右边的显示
                ofrm_right = new ChartContractForm();
                ShowFromInPanel(p_chart_right, ofrm_right);

                // Switched after the right form is shown, so it displays the same contract as the
                // left chart.
                ofrm_right.SwitchChartContractInfo(_ContractInfo);//设置右侧合约为当前合约
            }
        }

        private void ofrm_left_KLineBtnClicked(object sender, DataCycleEventArgs e)
        {
        }

        private void ofrm_left_TimeLineBtnClicked(object sender, TimeLineEventArgs e)
        {
        }

        private void ShowFromInPanel(Panel panel, Form ofrom)
        {
            // Embeds the form only into an empty panel, so a second call for the same panel does
            // nothing.
            if (panel.Controls.Count == 0 && ofrom != null)
            {
                // A Form must have TopLevel false before it can be added to another control's
                // Controls.
                ofrom.TopLevel = false;
                ofrom.FormBorderStyle = FormBorderStyle.None;
                ofrom.Dock = DockStyle.Fill;
                panel.Controls.Add(ofrom);
                ofrom.Show();
            }
        }

        #endregion

        #region 资源管理

        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's container before the base form releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 初始化窗口控件
        /// </summary>
        private void InitializeComponent()
        {
            this.p_chart_right = new System.Windows.Forms.Panel();
            this.spl_lr = new System.Windows.Forms.Splitter();
            this.p_chart_left = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // p_chart_right
            // 
            this.p_chart_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.p_chart_right.Location = new System.Drawing.Point(823, 0);
            this.p_chart_right.Margin = new System.Windows.Forms.Padding(0);
            this.p_chart_right.Name = "p_chart_right";
            this.p_chart_right.Size = new System.Drawing.Size(208, 474);
            this.p_chart_right.TabIndex = 0;
            // 
            // spl_lr
            // 
            this.spl_lr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.spl_lr.Dock = System.Windows.Forms.DockStyle.Right;
            this.spl_lr.Location = new System.Drawing.Point(822, 0);
            this.spl_lr.Margin = new System.Windows.Forms.Padding(0);
            this.spl_lr.MinExtra = 100;
            this.spl_lr.MinSize = 100;
            this.spl_lr.Name = "spl_lr";
            this.spl_lr.Size = new System.Drawing.Size(1, 474);
            this.spl_lr.TabIndex = 1;
            this.spl_lr.TabStop = false;
            // 
            // p_chart_left
            // 
            this.p_chart_left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_chart_left.Location = new System.Drawing.Point(0, 0);
            this.p_chart_left.Margin = new System.Windows.Forms.Padding(0);
            this.p_chart_left.MinimumSize = new System.Drawing.Size(1, 1);
            this.p_chart_left.Name = "p_chart_left";
            this.p_chart_left.Size = new System.Drawing.Size(822, 474);
            this.p_chart_left.TabIndex = 2;
            // 
            // Chart_All_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1031, 474);
            this.Controls.Add(this.p_chart_left);
            this.Controls.Add(this.spl_lr);
            this.Controls.Add(this.p_chart_right);
            this.Name = "Chart_All_Form";
            this.TabText = "图表";
            this.Text = "图表";
            this.ResumeLayout(false);

        }
        #endregion

     
    }
}
