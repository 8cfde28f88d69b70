namespace TraderClient
{
    partial class TimeChartForm_Sec
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_bStopDealQuoteThread = false;
                m_oMessageClient.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            TorlaNia.DataSourceProvider dataSourceProvider1 = new TorlaNia.DataSourceProvider();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeChartForm_Sec));
            TorlaNia.SymbolInfo symbolInfo1 = new TorlaNia.SymbolInfo();
            TorlaNia.TimeControlBaseParam timeControlBaseParam1 = new TorlaNia.TimeControlBaseParam();
            TorlaNia.TimeControlColorTable timeControlColorTable1 = new TorlaNia.TimeControlColorTable();
            this.timer_getdata = new System.Windows.Forms.Timer(this.components);
            this.timeChart = new TorlaNia.TimeChartControl();
            this.SuspendLayout();
            // 
            // timer_getdata
            // 
            this.timer_getdata.Tick += new System.EventHandler(this.timer_getdata_Tick);
            // 
            // timeChart
            // 
            dataSourceProvider1.DataSouce = ((System.Collections.Hashtable)(resources.GetObject("dataSourceProvider1.DataSouce")));
            dataSourceProvider1.HighPrice = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            dataSourceProvider1.LowPrice = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            dataSourceProvider1.YesterdayClose = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.timeChart.DataSourceProvider = dataSourceProvider1;
            this.timeChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.timeChart.Format = "f0";
            this.timeChart.IsRender = false;
            this.timeChart.Location = new System.Drawing.Point(0, 0);
            this.timeChart.Name = "timeChart";
            this.timeChart.Size = new System.Drawing.Size(699, 388);
            this.timeChart.SymbolInfo = symbolInfo1;
            this.timeChart.TabIndex = 0;
            timeControlBaseParam1.ChartPadding = new System.Windows.Forms.Padding(0);
            timeControlBaseParam1.EndTime = new System.DateTime(((long)(0)));
            timeControlBaseParam1.IsShowTipAndCross = false;
            timeControlBaseParam1.IsShowVolumnChart = true;
            timeControlBaseParam1.RowMinHeight = 18;
            timeControlBaseParam1.ShowBottomLine = false;
            timeControlBaseParam1.ShowLeftLine = false;
            timeControlBaseParam1.ShowRightLine = false;
            timeControlBaseParam1.ShowTopLine = false;
            timeControlBaseParam1.StartTime = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            timeControlColorTable1.BackColor = System.Drawing.Color.Black;
            timeControlColorTable1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(176)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            timeControlColorTable1.BorderWidth = 1F;
            timeControlColorTable1.CrossLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            timeControlColorTable1.CrossLineWidth = 1F;
            timeControlColorTable1.CrossTipBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            timeControlColorTable1.DownColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(230)))), ((int)(((byte)(0)))));
            timeControlColorTable1.ScaleTextFontSize = 8F;
            timeControlColorTable1.TimeAvgLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            timeControlColorTable1.TimeLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            timeControlColorTable1.TimeVolumnLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            timeControlColorTable1.TipTextFontSize = 8F;
            timeControlColorTable1.TipTitleFontSize = 10F;
            timeControlColorTable1.Title_FontSize = 9F;
            timeControlColorTable1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            timeControlColorTable1.UpColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            timeControlBaseParam1.TimeControlColorTable = timeControlColorTable1;
            timeControlBaseParam1.TimesLiceCount = 8;
            this.timeChart.TimeControlBaseParams = timeControlBaseParam1;
            // 
            // TimeChartForm_Sec
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(699, 388);
            this.Controls.Add(this.timeChart);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TimeChartForm_Sec";
            this.ShowInTaskbar = false;
            this.TabText = "分时图";
            this.Text = "分时图";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Timer timer_getdata;
        private TorlaNia.TimeChartControl timeChart;
    }
}
