/*
 * Hosts a candlestick chart control with a strip of data-cycle buttons, a wait label, a hidden
 * drawing-tool panel and a transparent top panel that sits over the chart when the time-line view
 * is chosen. InitChart binds a symbol and a set of data managers to the chart through a new
 * MemoryDataManager. UpdateChartData rebinds the same symbol to fresh managers. Live quotes are
 * queued in a TQuoteUpdateManager, whose TQuoteElapsed event appends packets to the chart's memory
 * data. A cycle button either switches the chart's cycle in place, when the new cycle is in the
 * same group as the current one, or raises DataCycleChanged so the host can supply data for
 * another group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using StockChart.Finance;
using StockChart.Finance.DataProvider;
using StockChart.Finance.Objects;
using StockChart.Finance.Win;
using System.Reflection;


namespace TorlaNia
{
    /// <summary>
    /// InitChart must run before UpdateChartData, before an in-place cycle switch, before
    /// live-quote handling and before skin callbacks, because each of these reads m_oSymbolInfo and
    /// only InitChart assigns it.
    /// </summary>
    public class TorlaNia_Nav : UserControl
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The chart itself. Its CurrentDataCycle drives CurDataCycle, and its HistoryDataManager
        /// is expected to be a MemoryDataManager by the update and live-quote code.
        /// </summary>
        private StockChart.Finance.Win.HSChartWinControl HSChart;
        /// <summary>
        /// Full-size overlay label showing the waiting or failure text until the first data arrives
        /// for the current symbol.
        /// </summary>
        private System.Windows.Forms.Label l_wait;
        /// <summary>
        /// Left-docked container for the drawing tools, hidden at start and toggled from the
        /// chart's right-click menu.
        /// </summary>
        private Panel p_tool;
        /// <summary>
        /// Fills the same area as the chart and is shown only while the time-line view is selected.
        /// </summary>
        private Panel p_top;
        private HSObjectToolPanel HSTools;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls are added in front-to-back z-order, so l_wait is frontmost and p_top sits in
        /// front of HSChart. Docking is laid out from the back, so p_tool takes the left 24 pixels
        /// before HSChart and p_top fill the remainder.
        /// </summary>
        private void InitializeComponent()
        {
            StockChart.Finance.ExchangeIntraday exchangeIntraday1 = new StockChart.Finance.ExchangeIntraday();
            this.l_wait = new System.Windows.Forms.Label();
            this.p_tool = new System.Windows.Forms.Panel();
            this.HSTools = new StockChart.Finance.Objects.HSObjectToolPanel();
            this.HSChart = new StockChart.Finance.Win.HSChartWinControl();
            this.p_top = new System.Windows.Forms.Panel();
            this.p_tool.SuspendLayout();
            this.SuspendLayout();
            // 
            // l_wait
            // 
            this.l_wait.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right))));
            this.l_wait.BackColor = System.Drawing.Color.Black;
            this.l_wait.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.l_wait.ForeColor = System.Drawing.Color.DarkGray;
            this.l_wait.Location = new System.Drawing.Point(-7, 0);
            this.l_wait.Name = "l_wait";
            this.l_wait.Size = new System.Drawing.Size(641, 363);
            this.l_wait.TabIndex = 8;
            this.l_wait.Tag = "";
            this.l_wait.Text = "更新等待";
            this.l_wait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // p_tool
            // 
            this.p_tool.Controls.Add(this.HSTools);
            this.p_tool.Dock = System.Windows.Forms.DockStyle.Left;
            this.p_tool.Location = new System.Drawing.Point(0, 0);
            this.p_tool.Name = "p_tool";
            this.p_tool.Size = new System.Drawing.Size(24, 353);
            this.p_tool.TabIndex = 9;
            this.p_tool.Visible = false;
            // 
            // HSTools
            // 
            this.HSTools.AutoSize = true;
            this.HSTools.BackColor = System.Drawing.SystemColors.Control;
            this.HSTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSTools.Location = new System.Drawing.Point(0, 0);
            this.HSTools.Name = "HSTools";
            this.HSTools.ResetAfterEachDraw = true;
            this.HSTools.Size = new System.Drawing.Size(24, 353);
            this.HSTools.TabIndex = 0;
            // 
            // HSChart
            // 
            this.HSChart.BackColor = System.Drawing.Color.Black;
            this.HSChart.ChartDragMode = StockChart.Finance.ChartDragMode.Y;
            this.HSChart.ColumnWidth = 5;
            this.HSChart.CrossCursorMouseMode = StockChart.Finance.MouseAction.LeftButton;
            this.HSChart.CurrentDataCycle.CycleBase = StockChart.Finance.DataCycleBase.Minute;
            this.HSChart.DefaultFormulas = "MAIN";
            this.HSChart.Designing = false;
            this.HSChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSChart.EndTime = new System.DateTime(((long)(0)));
            this.HSChart.FavoriteFormulas = "VOL(成交量);VOLMA(平均成交量);MACD(平滑异同平均线);RSI(相对强弱指标);CCI(顺势指标);ATR(均幅指标均幅指标);ROC(变动率指标);WR(威廉指标);StochRSI(随机强弱指数);ULT(终极指标);BBWidth(布林极限宽);KDJ(随机指标)";
            exchangeIntraday1.TimePeriods = new StockChart.Finance.TimePeriod[0];
            exchangeIntraday1.TimeZone = -4;
            this.HSChart.IntradayInfo = exchangeIntraday1;
            this.HSChart.LatestValueType = StockChart.Finance.LatestValueType.LastBar;
            this.HSChart.Location = new System.Drawing.Point(24, 0);
            this.HSChart.MaxPrice = 0;
            this.HSChart.MinColumnWidth = 1;
            this.HSChart.MinPrice = 0;
            this.HSChart.MouseWheelMode = StockChart.Finance.Win.MouseWheelMode.Zoom;
            this.HSChart.MouseZoomMode = StockChart.Finance.Win.MouseZoomMode.MouseCenter;
            this.HSChart.Name = "HSChart";
            this.HSChart.PriceLabelFormat = "{CODE} {CYCLE} 开:{OPEN} 高:{HIGH} 低:{LOW} 收:{CLOSE} 涨跌:{CHANGE} 时间：{D:yyyy-MM-dd HH:mm:ss}";
            this.HSChart.ResetYAfterXChanged = false;
            this.HSChart.ScaleType = StockChart.Finance.ScaleType.Linear;
            this.HSChart.SelectFormulaMouseMode = StockChart.Finance.MouseAction.DblClick;
            this.HSChart.ShowHorizontalGrid = StockChart.Finance.Win.ShowLineMode.Default;
            this.HSChart.ShowStatistic = false;
            this.HSChart.ShowVerticalGrid = StockChart.Finance.Win.ShowLineMode.Default;
            this.HSChart.Size = new System.Drawing.Size(604, 353);
            this.HSChart.Skin = "BlackGreenRed";
            this.HSChart.StartTime = new System.DateTime(((long)(0)));
            this.HSChart.StickRenderType = StockChart.Finance.StickRenderType.Line;
            this.HSChart.StockRenderType = StockChart.Finance.StockRenderType.Candlestick;
            this.HSChart.TabIndex = 0;
            this.HSChart.ValueTextMode = StockChart.Finance.ValueTextMode.OneChar;
            this.HSChart.ZoomPosition = StockChart.Finance.Win.ZoomCenterPosition.MouseCenter;
            this.HSChart.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HSChart_MouseDoubleClick);
            this.HSChart.CustomRightMenuClick += new System.EventHandler(this.HSChart_CustomRightMenuClick);
            this.HSChart.AfterApplySkin += new System.EventHandler(this.HSChart_AfterApplySkin);
            // 
            // p_top
            // 
            this.p_top.BackColor = System.Drawing.Color.Transparent;
            this.p_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.p_top.Location = new System.Drawing.Point(24, 0);
            this.p_top.Name = "p_top";
            this.p_top.Size = new System.Drawing.Size(604, 353);
            this.p_top.TabIndex = 10;
            // 
            // TorlaNia_Nav
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.l_wait);
            this.Controls.Add(this.p_top);
            this.Controls.Add(this.HSChart);
            this.Controls.Add(this.p_tool);
            this.Name = "TorlaNia_Nav";
            this.Size = new System.Drawing.Size(628, 353);
            this.p_tool.ResumeLayout(false);
            this.p_tool.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Reads and writes the chart's StockBars directly; this class does no range check on the
        /// value.
        /// </summary>
        [System.ComponentModel.Description("设置屏幕上展示的K线根数")]
        public int StockBarsCount
        {
            get
            {
                return this.HSChart.StockBars;
            }
            set
            {
                this.HSChart.StockBars = value;
            }
        }

        #region Field

        /// <summary>
        /// Set true by InitChart and flipped to false by the first successful update, the first
        /// failure or the first single live quote. The wait label therefore changes state only once
        /// per InitChart.
        /// </summary>
        public bool m_bIsFirstUpdate = true;

        private SymbolInfo m_oSymbolInfo;
        /// <summary>
        /// Queue for live ticks; quotes added here come back through TQuoteElapsed, which is
        /// handled by m_TQuoteUpdateManager_TQuoteElapsed.
        /// </summary>
        private TQuoteUpdateManager m_TQuoteUpdateManager;
        private IxverenDataManagers m_IxverenDataManagers;
        /// <summary>
        /// Built once by Init; tsb_Click, FindToolStripItem and GetSelectedNavBtn all scan this
        /// array in order.
        /// </summary>
        private ToolStripItem[] m_ToolButtons = null;
        private ObjectManager m_obManager;
        /// <summary>
        /// Last button with a cycle tag that was clicked; it starts as the M30 button, and
        /// EnterChangeChart returns to it when leaving the time-line view.
        /// </summary>
        private ToolStripItem m_preNavBtn;
        /// <summary>
        /// The time-line button, whose tag is null; that is what routes its clicks to the time-line
        /// path in tsb_Click.
        /// </summary>
        private ToolStripItem m_timeNavBtn;
        #endregion

        #region Properities
        /// <summary>
        /// Raised by tsb_Click only when the chosen cycle leaves the current group and maps to a
        /// type other than None.
        /// </summary>
        public event TorlaNia.DataCycleChangedEventHandler DataCycleChanged;

        /// <summary>
        /// Raised when the time-line button is clicked; the args carry CurSymbolInfo as it is at
        /// that moment.
        /// </summary>
        public event EventHandler<TimeLineEventArgs> TimeLineBtnClicked;

        public SymbolInfo CurSymbolInfo
        {
            get { return m_oSymbolInfo; }
        }

        /// <summary>
        /// Its Visible flag tracks whether the time-line view is active, and EnterChangeChart reads
        /// it to pick which way to toggle.
        /// </summary>
        public Panel TopPanel
        {
            get { return p_top; }
        }

        /// <summary>
        /// Groups the chart's current cycle into a coarse data type. For example, a 30-minute cycle
        /// gives Minutes_15, a 5-minute cycle gives Minutes and a weekly cycle gives Day. Any base
        /// not listed gives None.
        /// </summary>
        public enKQuoteDataType CurDataCycle
        {
            get
            {
                enKQuoteDataType eDataType = enKQuoteDataType.None;
                if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Minute)
                {
                    // Only 15 and 30 minutes fall in the Minutes_15 group; every other minute
                    // repeat counts as Minutes.
                    if (HSChart.CurrentDataCycle.Repeat == 15 || HSChart.CurrentDataCycle.Repeat == 30)
                    {
                        eDataType = enKQuoteDataType.Minutes_15;
                    }
                    else
                    {
                        eDataType = enKQuoteDataType.Minutes;
                    }
                }
                else if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Hour)
                {
                    eDataType = enKQuoteDataType.Hours;
                }
                else if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Day)
                {
                    eDataType = enKQuoteDataType.Day;
                }
                else if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Week)
                {
                    // Weeks share the Day group, so tsb_Click can switch between D and W without
                    // raising DataCycleChanged.
                    eDataType = enKQuoteDataType.Day;
                }
                else if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Month)
                {
                    eDataType = enKQuoteDataType.Month;
                }
                else if (HSChart.CurrentDataCycle.CycleBase == DataCycleBase.Year)
                {
                    eDataType = enKQuoteDataType.Year;
                }
                return eDataType;
            }
        }

        protected TQuoteUpdateManager TQuoteUpdateManager
        {
            get { return m_TQuoteUpdateManager; }
            set { m_TQuoteUpdateManager = value; }
        }

        public IxverenDataManagers IxverenDataManagers
        {
            get { return m_IxverenDataManagers; }
            set { m_IxverenDataManagers = value; }
        }

        /// <summary>
        /// 获取导航工具条按钮列表
        /// </summary>
        public ToolStripItem[] ToolButtons
        {
            get { return m_ToolButtons; }
            set { m_ToolButtons = value; }
        }
        #endregion

        public event TorlaNia.ViewChangedEventHandler ViewChanged;
        
        #region Constructors
        /// <summary>
        /// Set-up runs in order: the designer controls, plugins, the key filter, the drawing-object
        /// manager, the live-quote queue, chart display options and finally the toolbar buttons
        /// through Init.
        /// </summary>
        public TorlaNia_Nav()
        {
            InitializeComponent();
            // Plugins are looked up under the executable folder.
            StockChart.Finance.PluginManager.Load(Application.StartupPath + "\\plugins\\");
            KeyMessageFilter.AddMessageFilter(HSChart);
            // Links the chart to the tool panel so that drawn objects can be listed, selected and
            // deleted. The right-click menu handlers rely on this manager.
            m_obManager = new ObjectManager(HSChart, new PropertyGrid(), HSTools, null);
            m_TQuoteUpdateManager = new TQuoteUpdateManager();
            // All live ticks reach the chart only through this handler, never directly.
            m_TQuoteUpdateManager.TQuoteElapsed += new EventHandler<TQuoteArgs>(m_TQuoteUpdateManager_TQuoteElapsed);

            this.HSChart.EndTime = DateTime.MinValue;
            this.HSChart.MemoryCrossCursor = true;
            this.HSChart.ShowCrossCursor = false;
            this.HSChart.ShowIndicatorValues = false;
            this.HSChart.ShowHorizontalGrid = ShowLineMode.Strech;
            this.HSChart.ShowVerticalGrid = ShowLineMode.Strech;
            this.HSChart.ShowTopLine = true;

            // Appends to the designer value "MAIN", giving "MAIN#MA(5)#MA(10)#MA(20);MACD" after
            // all four lines have run.
            this.HSChart.DefaultFormulas += "#MA(5)";
            this.HSChart.DefaultFormulas += "#MA(10)";
            this.HSChart.DefaultFormulas += "#MA(20)";
            this.HSChart.DefaultFormulas += ";MACD";

            KeyMessageFilter.AddMessageFilter(HSChart);

            this.HSChart.ViewChanged += new ViewChangedHandler(HSChart_ViewChanged);
            this.HSChart.BeforeShowRightMenu += new EventHandler(HSChart_BeforeShowRightMenu);
            this.HSChart.DeleteCustomerDrawLine += new EventHandler(HSChart_DeleteCustomerDrawLine);
            // DoubleBuffered is a protected member of Control, so it is set on the panel through
            // reflection with non-public instance binding.
            p_tool.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(p_tool, true, null);
            Init();
        }
        #endregion

        #region private Methods

        #region 工具栏
        /// <summary>
        /// 加载综合交易界面工具栏的住方法
        /// </summary>
        private void Init()
        {
            // A null tag marks this as the time-line button rather than a cycle button.
            m_timeNavBtn = CreateToolStripButton("tsb_timeline", "分时线", null, false, "分时线", tsb_Click, true);
            // Starts checked with tag "MINUTE30", so M30 is the initially selected cycle button
            // and the first target of EnterChangeChart.
            m_preNavBtn = CreateToolStripButton("tsb_minutes_30", "M30", "MINUTE30", true, "30分钟线", tsb_Click, true);

            // Each button tag is a string that DataCycle.Parse turns into a cycle, for example
            // "HOUR4" for the 4-hour button. The array order is also the lookup order for
            // FindToolStripItem.
            ToolButtons = new ToolStripItem[]{
                    m_timeNavBtn,
                    CreateToolStripSeparator("tsp_timeline",true),
                    CreateToolStripButton("tsb_minutes_1","M1","MINUTE1",false,"1分钟线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_minutes_1",true),
                    CreateToolStripButton("tsb_minutes_5","M5","MINUTE5",false,"5分钟线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_minutes_5",true),
                    CreateToolStripButton("tsb_minutes_15","M15","MINUTE15",false,"15分钟线",tsb_Click,true),
                    CreateToolStripSeparator("tsb_minutes_15",true),
                    m_preNavBtn,
                    CreateToolStripSeparator("tsp_minutes_30",true),
                    CreateToolStripButton("tsb_hours_1","H1","HOUR1",false,"1小时线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_hours_1",true),
                    CreateToolStripButton("tsb_hours_2","H2","HOUR2",false,"2小时线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_hours_2",true),
                    CreateToolStripButton("tsb_hours_4","H4","HOUR4",false,"4小时线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_hours_4",true),
                    CreateToolStripButton("tsb_day","D","DAY1",false,"日线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_day",true),
                    CreateToolStripButton("tsb_week","W","WEEK1",false,"周线",tsb_Click,true),
                    CreateToolStripSeparator("tsp_week",true),                
                    CreateToolStripButton("tsb_month","MH","MONTH1",false,"月线",tsb_Click,true)
                };
        }

        /// <summary>
        /// 查找工具栏
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private ToolStripItem FindToolStripItem(string name)
        {
            // Returns the first item in ToolButtons whose Name matches, or null when none matches
            // or when ToolButtons is null.
            ToolStripItem result = null;

            if (ToolButtons != null)
            {
                foreach (ToolStripItem item in ToolButtons)
                {
                    if (item.Name == name)
                    {
                        result = item;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 创建一个导航按钮
        /// </summary>
        /// <param name="name"></param>
        /// <param name="text"></param>
        /// <param name="tag"></param>
        /// <param name="chked"></param>
        /// <param name="tiptext"></param>
        /// <param name="clickhandler"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        private ToolStripItem CreateToolStripButton(string name, string text, object tag, bool chked, string tiptext, EventHandler clickhandler, bool visible)
        {
            // Every button shares the same look and size. Only the name, text, tag, checked state,
            // tooltip, handler and visibility differ between buttons.
            ToolStripButton tsb = new ToolStripButton();
            tsb.BackColor = Color.WhiteSmoke;
            tsb.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tsb.ForeColor = Color.DimGray;
            tsb.ImageTransparentColor = Color.Magenta;
            tsb.Margin = new Padding(0);
            tsb.Name = name;
            tsb.Size = new System.Drawing.Size(43, 22);
            tsb.Tag = tag;
            tsb.Text = text;
            tsb.ToolTipText = tiptext;
            tsb.Checked = chked;

            tsb.Click += clickhandler;
            tsb.Visible = visible;
            return tsb;
        }

        /// <summary>
        /// 创建按钮分割
        /// </summary>
        /// <param name="name"></param>
        /// <param name="visible"></param>
        /// <returns></returns>
        private ToolStripItem CreateToolStripSeparator(string name, bool visible)
        {
            return new ToolStripSeparator() { Name = name, Size = new System.Drawing.Size(6, 25), Visible = visible };
        }

        #endregion

        #region 事件
        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected virtual void RaiseTimeLineBtnClicked(object sender, EventArgs e)
        {
            if (TimeLineBtnClicked != null)
            {
                TimeLineBtnClicked(sender, new TimeLineEventArgs(CurSymbolInfo));
            }
        }

        /// <summary>
        /// Shows the panel over the chart before notifying listeners, so subscribers see the
        /// time-line view already active.
        /// </summary>
        private void tsb_TimeLineBtn_Click(object sender, EventArgs e)
        {
            TopPanel.Visible = true;
            RaiseTimeLineBtnClicked(sender, e);
        }

        /// <summary>
        /// 进入和当前周期不同的另一个周期
        /// </summary>
        public void EnterChangeChart()
        {
            // Toggles between views. While the time-line panel is visible it replays the last
            // cycle button; otherwise it selects the time-line button.
            if (TopPanel.Visible)
            {
                tsb_Click(m_preNavBtn, new EventArgs());
            }
            else
            {
                tsb_Click(m_timeNavBtn, new EventArgs());
            }
        }

        /// <summary>
        /// 触发导航按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RaiseNavBtnClick(object sender, EventArgs e)
        {
            // Public way into tsb_Click. A sender that is not in ToolButtons leaves every button
            // unchecked.
            tsb_Click(sender, e);
        }

        /// <summary>
        /// 获取已经选择的导航按钮
        /// </summary>
        /// <returns></returns>
        public object GetSelectedNavBtn()
        {
            // Returns the first checked button in array order, or null if none is checked.
            ToolStripButton result = null;

            foreach (var item in ToolButtons)
            {
                if (item is ToolStripButton)
                {
                    if ((item as ToolStripButton).Checked)
                    {
                        result = item as ToolStripButton;
                        break;
                    }
                }
            }

            return result;
        }

        #region 周期数据
        /// <summary>
        /// Acts like a radio group: it checks the sender and unchecks every other button. A cycle
        /// tag either switches the chart in place or asks the host for other data; a null tag opens
        /// the time-line view.
        /// </summary>
        private void tsb_Click(object sender, EventArgs e)
        {
            foreach (var item in ToolButtons)
            {
                if (item is ToolStripButton)
                {
                    if (item.Equals(sender))
                    {
                        (item as ToolStripButton).Checked = true;
                    }
                    else
                    {
                        (item as ToolStripButton).Checked = false;
                    }
                }
            }

            if (sender is ToolStripButton)
            {
                ToolStripButton selItem = sender as ToolStripButton;

                // The sender is recorded as the last cycle button before any group test, so it is
                // remembered even when only an event is raised.
                if (selItem.Tag != null)
                {
                    m_preNavBtn = selItem;
                    bool beChange = true;
                    TopPanel.Visible = false;
                    DataCycle cycle = DataCycle.Parse(selItem.Tag.ToString());
                    // The group test compares the chart's current cycle with the parsed one. For
                    // example, from M5 a click on M1 (Minute, repeat 1) stays local, while a click
                    // on M15 raises DataCycleChanged with Minutes_15. Month and Year have no
                    // branch here, so from those cycles every click raises the event.
                    if (CurDataCycle == enKQuoteDataType.Minutes)
                    {
                        if (cycle.CycleBase == DataCycleBase.Minute && (cycle.Repeat == 1 || cycle.Repeat == 3 || cycle.Repeat == 5))
                        {
                            beChange = false;
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Minutes_15)
                    {
                        if (cycle.CycleBase == DataCycleBase.Minute && (cycle.Repeat == 15 || cycle.Repeat == 30))
                        {
                            beChange = false;
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Hours)
                    {
                        if (cycle.CycleBase == DataCycleBase.Hour && (cycle.Repeat == 1 || cycle.Repeat == 2 || cycle.Repeat == 3 || cycle.Repeat == 4))
                        {
                            beChange = false;
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Day)
                    {
                        if (cycle.CycleBase == DataCycleBase.Day || cycle.CycleBase == DataCycleBase.Week)
                        {
                            beChange = false;
                        }
                    }

                    // A cross-group change does not touch the chart here; it only notifies
                    // DataCycleChanged subscribers, and only when the new cycle maps to a type
                    // other than None.
                    if (beChange)
                    {
                        if (DataCycleChanged != null)
                        {
                            var cycleType = GetDataTypeByCycleType(cycle);
                            if (cycleType != enKQuoteDataType.None)
                            {
                                DataCycleChanged(this, cycleType, cycle);
                            }
                        }
                    }
                    else
                    {
                        // An in-place switch reuses the data already bound to the chart: it resets
                        // the end time, sets the new cycle and reassigns the symbol.
                        HSChart.EndTime = DateTime.MinValue;
                        this.HSChart.CurrentDataCycle = cycle;
                        this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
                    }
                }
                else
                {
                    // A button without a tag is treated as the time-line button.
                    tsb_TimeLineBtn_Click(sender, e);
                }
            }

        }
        #endregion

        #endregion

        #region 动态显示k线

        /// <summary>
        /// 删除一个画线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HSChart_DeleteCustomerDrawLine(object sender, EventArgs e)
        {
            // Deletes through the object manager, which removes the drawing currently selected
            // there.
            m_obManager.Delete();
        }

        /// <summary>
        /// 动态显示隐藏 删除画线按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HSChart_BeforeShowRightMenu(object sender, EventArgs e)
        {
            // The delete-drawing menu item is shown only when the manager's selected object is
            // found in its object list.
            int index = m_obManager.Objects.IndexOf(m_obManager.SelectedObject);
            if (index >= 0)
            {
                HSChart.MI_DeleteDrawLine.Visible = true;
            }
            else
            {
                HSChart.MI_DeleteDrawLine.Visible = false;
            }
        }

        /// <summary> 
        /// 实时行情替换k线图sm中的最后一笔的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void m_TQuoteUpdateManager_TQuoteElapsed(object sender, TQuoteArgs e)
        {
            // Turns each queued tick into a packet for the current symbol. Ticks are ignored when
            // they are null, when the chart's data is not a MemoryDataManager, or when the tick id
            // differs from the bound symbol id.
            TQuote tQuote = e.TQuote;
            if (tQuote == null)
            {
                return;
            }

            if (HSChart.HistoryDataManager is MemoryDataManager)
            {

                MemoryDataManager dataMgr = HSChart.HistoryDataManager as MemoryDataManager;

                if (m_oSymbolInfo.m_szSymbolId == tQuote.id)
                {
                    // The tick's qt string is converted to the bar time, and its n value is used
                    // as the price and as Last.
                    DataPacket packet = new DataPacket(m_oSymbolInfo.m_szSymbolName,
                    Convert.ToDateTime(tQuote.qt), tQuote.n, 0);
                    packet.Last = tQuote.n;
                    packet.TimeZone = 1;
                    dataMgr.AddNewPacket(packet);

                    // After appending, the chart rebinds. When StartBar is 0 it is shifted by 5
                    // bars and rebound once more.
                    HSChart.NeedRebind();
                    if (HSChart.StartBar == 0)
                    {
                        HSChart.MoveChartXBars(5);
                        HSChart.NeedRebind();
                    }
                }
            }
        }
        #endregion

        private void OtherSetting()
        {
        }

        /// <summary>
        /// Forwards the chart's view change with this control as the sender.
        /// </summary>
        void HSChart_ViewChanged(object sender, ViewChangedArgs e)
        {
            if (ViewChanged!=null)
            {
                ViewChanged(this, e);
            }
        }

        /// <summary>
        /// Binds a new symbol. It first drops the previous symbol's data from the old memory
        /// manager, then builds a new MemoryDataManager over the given managers and resets the wait
        /// state, the first-update flag and the time-line panel.
        /// </summary>
        public void InitChart(SymbolInfo info, IxverenDataManagers datamanagers)
        {
            if (!String.IsNullOrEmpty(this.HSChart.Symbol) && this.HSChart.Symbol.Length > 0 && HSChart.HistoryDataManager is MemoryDataManager)
            {
                (HSChart.HistoryDataManager as MemoryDataManager).RemoveSymbol(HSChart.Symbol);
            }
            m_IxverenDataManagers = datamanagers;
            m_oSymbolInfo = info;

            HSChart.CurrentDataCycle = datamanagers.DataCycle;
            MemoryDataManager dataMgr = new MemoryDataManager(datamanagers);
            HSChart.DataManager = dataMgr;
            HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            HSChart.EndTime = DateTime.MinValue;
            l_wait.Text = "更新等待";
            l_wait.Height = this.Height;
            // The wait label stays up only when the current manager holds no history quotes yet.
            l_wait.Visible = datamanagers.CurrentDataManager.ListHisQuote.Count < 1;
            m_bIsFirstUpdate = true;
            TopPanel.Visible = false;
        }

        /// <summary>
        /// Rebinds the already stored symbol to new managers without replacing the stored
        /// m_IxverenDataManagers. On the first call after InitChart it also hides the wait label
        /// and forces a garbage collection.
        /// </summary>
        public void UpdateChartData(IxverenDataManagers datamanager)
        {
            if (!String.IsNullOrEmpty(this.HSChart.Symbol) && this.HSChart.Symbol.Length > 0 && HSChart.HistoryDataManager is MemoryDataManager)
            {
                (HSChart.HistoryDataManager as MemoryDataManager).RemoveSymbol(HSChart.Symbol);
            }

            HSChart.CurrentDataCycle = datamanager.DataCycle;
            MemoryDataManager dataMgr = new MemoryDataManager(datamanager);
            HSChart.DataManager = dataMgr;
            HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            HSChart.EndTime = DateTime.MinValue;
            if (m_bIsFirstUpdate)
            {
                l_wait.Visible = false;
                m_bIsFirstUpdate = !m_bIsFirstUpdate;
                GC.Collect();
            }
        }

        /// <summary>
        /// Has effect only while the first update is still pending. It shows the failure text on a
        /// label 22 pixels shorter than the control.
        /// </summary>
        public void UpdateChartData_failure()
        {
            if (m_bIsFirstUpdate)
            {
                m_bIsFirstUpdate = !m_bIsFirstUpdate;
                l_wait.Height = this.Height - 22;
                l_wait.Text = "更新失败";
                l_wait.Visible = true;
            }
        }

        /// <summary>
        /// Queues the tick unconditionally and clears the wait state on the first one.
        /// </summary>
        public void UpdateChartByLiveQuote(TQuote tquote)
        {
            m_TQuoteUpdateManager.AddLiveQuote(tquote);
            if (m_bIsFirstUpdate)
            {
                l_wait.Visible = false;
                m_bIsFirstUpdate = false;
            }
        }

        /// <summary>
        /// Unlike the single-quote overload, this queues ticks only when the chart's data is a
        /// MemoryDataManager and leaves the wait label and the first-update flag untouched.
        /// </summary>
        public void UpdateChartByLiveQuote(List<TQuote> tquotelist)
        {
            if (HSChart.HistoryDataManager is MemoryDataManager)
            {
                foreach (var item in tquotelist)
                {
                    m_TQuoteUpdateManager.AddLiveQuote(item);
                }
            }
        }

        private void HSChart_AfterApplySkin(object sender, EventArgs e)
        {
            // Builds the format from the symbol's price digits; for example, 5 digits gives "f5".
            HSChart.Chart.SetBondFormat(true, "f" + m_oSymbolInfo.m_iPriceDigits);
        }

        /// <summary>
        /// 双击 显示cross
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HSChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left double-click toggles the cross cursor; other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                HSChart.ShowCrossCursor = !HSChart.ShowCrossCursor;
            }
        }

        /// <summary>
        /// Same grouping as CurDataCycle, applied to any given cycle. For example, Hour with repeat
        /// 2 gives Hours and Week gives Day.
        /// </summary>
        private enKQuoteDataType GetDataTypeByCycleType(DataCycle cycle)
        {
            var eDataType = enKQuoteDataType.None;

            if (cycle.CycleBase == DataCycleBase.Minute)
            {
                if (cycle.Repeat == 15 || cycle.Repeat == 30)
                {
                    eDataType = enKQuoteDataType.Minutes_15;
                }
                else
                {
                    eDataType = enKQuoteDataType.Minutes;
                }
            }
            else if (cycle.CycleBase == DataCycleBase.Hour)
            {
                eDataType = enKQuoteDataType.Hours;
            }
            else if (cycle.CycleBase == DataCycleBase.Day)
            {
                eDataType = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == DataCycleBase.Week)
            {
                eDataType = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == DataCycleBase.Month)
            {
                eDataType = enKQuoteDataType.Month;
            }
            else if (cycle.CycleBase == DataCycleBase.Year)
            {
                eDataType = enKQuoteDataType.Year;
            }

            return eDataType;
        }

        /// <summary>
        /// Handles right-click menu items by their Tag string. Items without a MenuItem sender or
        /// without a tag are ignored.
        /// </summary>
        private void HSChart_CustomRightMenuClick(object sender, EventArgs e)
        {
            MenuItem tempItem = sender as MenuItem;
            if (tempItem != null && tempItem.Tag != null)
            {
                string tempTag = tempItem.Tag.ToString();
                if (tempTag.Equals("mi_showclose_drawline"))
                {
                    // Shows or hides the drawing-tool panel at the chart's left edge.
                    p_tool.Visible = !p_tool.Visible;
                }
                else if (tempTag.Equals("mi_showclose_cycle"))
                {

                }
                else if (tempTag.StartsWith("micycle"))
                {
                    // Each micycle tag looks up a toolbar button by name and reuses tsb_Click.
                    // When FindToolStripItem returns null, the tag has no effect.
                    if (tempTag.Equals("micycle_minute_1"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_minutes_1");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_minute_3"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_minutes_3");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_minute_5"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_minutes_5");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_minute_15"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_minutes_15");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_minute_30"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_minutes_30");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_hours_1"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_hours_1");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_hours_2"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_hours_2");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_hours_3"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_hours_3");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_hours_4"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_hours_4");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_day"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_day");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_week"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_week");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_month"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_month");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                    else if (tempTag.Equals("micycle_year"))
                    {
                        ToolStripItem tempTSB = FindToolStripItem("tsb_year");
                        if (tempTSB != null)
                        {
                            tsb_Click(tempTSB, new EventArgs());
                        }
                    }
                }
            }
        }
        #endregion

        #region 画图
        /// <summary>
        /// Passes the icon straight to the drawing-tool panel.
        /// </summary>
        public void SetChartLineColorBackImage(Icon icon)
        {
            HSTools.SetColorBackImage(icon);
        }
        #endregion

    }

    /// <summary>
    /// 导航到深度图参数对象
    /// </summary>
    public class TimeLineEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the symbol that was current when the time-line button was clicked; the setter
        /// allows it to be replaced later.
        /// </summary>
        private SymbolInfo _SymbolInfo;

        public SymbolInfo SymbolInfo
        {
            get { return _SymbolInfo; }
            set { _SymbolInfo = value; }
        }

        public TimeLineEventArgs(SymbolInfo symbolInfo)
        {
            this._SymbolInfo = symbolInfo;
        }
    }
}
