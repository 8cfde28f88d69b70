/*
 * Wraps a chart control, its drawing-tool panel and a row of period tabs into one user control
 * that shows bars for a single symbol. A host calls InitChart with the symbol and its data
 * managers, then UpdateChartData when history arrives, or UpdateChartData_failure when it can't;
 * m_bIsFirstUpdate decides whether such a call changes the waiting label. Live quotes are queued
 * in a TQuoteUpdateManager, whose TQuoteElapsed callback appends matching quotes to the chart's
 * in-memory manager. Tab clicks and right-menu cycle items both go through
 * tabItemsCon_TabItemsClick, which switches the cycle locally when the new period is in the same
 * data group, or raises DataCycleChanged so the host can load other data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using GarriRel.tool;
namespace TorlaNia
{
    public partial class TorlaNia : UserControl
    {
        /// <summary>
        /// Display labels for the period tabs. This array runs parallel to TabItemTags, so index i
        /// of one matches index i of the other, and both must keep the same length of 11.
        /// </summary>
        private static string[] TabItemStrings = { "分时线", "1分钟", "5分钟", "15分钟", "30分钟", "1小时", "2小时", "4小时", "日", "周", "月" };
        /// <summary>
        /// Tab names and tags, each parsed by DataCycle.Parse when its tab is clicked. The empty
        /// entry at index 0 marks the time-chart tab, which is never parsed and takes the
        /// ShowTimeChartEvent path instead.
        /// </summary>
        private static string[] TabItemTags = { "", "MINUTE1", "MINUTE5", "MINUTE15", "MINUTE30", "HOUR1", "HOUR2", "HOUR4", "DAY1", "WEEK1", "MONTH1" };
        public delegate void ViewChangedEventHandler(object sender, StockChart.Finance.ViewChangedArgs e); 
        /// <summary>
        /// True from InitChart until the first UpdateChartData or UpdateChartData_failure call.
        /// Only while it is true do those calls touch l_wait.
        /// </summary>
        public bool m_bIsFirstUpdate = true;
        public delegate void DataCycleChangedEventHandler(object sender, enKQuoteDataType type, StockChart.Finance.DataCycle cycle);
        [Description("设置屏幕上展示的K线根数")]
        public int StockBarsCount
        {
            // Forwards straight to HSChart.StockBars; no value is stored in this control.
            get { return HSChart.StockBars; }
            set { HSChart.StockBars = value; }
        }
        [Browsable(true),Description("切换数据类型")]
        public event  DataCycleChangedEventHandler DataCycleChanged; 
        [Description("分时线事件"), Browsable(true)]
        public event EventHandler ShowTimeChartEvent;
        [Browsable(true), Description("k线点击事件")]
        public event EventHandler<DataCycleEventArgs> ShowKChartEvent;
        /// <summary>
        /// Set only by InitChart. The quote handler, the skin handler and every chart rebind read
        /// its fields, so InitChart must run before any of them.
        /// </summary>
        private SymbolInfo m_oSymbolInfo;
        public SymbolInfo CurSymbolInfo
        {
            get { return m_oSymbolInfo; }
        }
        public enKQuoteDataType CurDataCycle
        {
            get
            {
                enKQuoteDataType datacycle = enKQuoteDataType.None;
                // Groups the chart's cycle into the coarser data type the host loads. Minute with
                // Repeat 15 or 30 gives Minutes_15, and any other minute repeat gives Minutes.
                // Hour gives Hours, Day and Week both give Day, and Month and Year map to
                // themselves. Any other base gives None. GetDataTypeByCycleType applies the same
                // table to an arbitrary cycle, so the two must be changed together.
                if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
                {
                    //1,3,5,10,15,30
                    if (this.HSChart.CurrentDataCycle.Repeat == 15 || this.HSChart.CurrentDataCycle.Repeat == 30)
                    {
                        datacycle = enKQuoteDataType.Minutes_15;
                    }
                    else
                    {
                        datacycle = enKQuoteDataType.Minutes;
                    }
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Hour)
                {
                    //1,2,3,4
                    datacycle = enKQuoteDataType.Hours;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Day)
                {
                    datacycle = enKQuoteDataType.Day;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Week)
                {
                    datacycle = enKQuoteDataType.Day;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Month)
                {
                    datacycle = enKQuoteDataType.Month;
                }
                else if (this.HSChart.CurrentDataCycle.CycleBase == StockChart.Finance.DataCycleBase.Year)
                {
                    datacycle = enKQuoteDataType.Year;
                } 
                return datacycle;
            }
        }

        public TorlaNia()
        {
            InitializeComponent();
            //手动加载切换界面
            StockChart.Finance.PluginManager.Load(Application.StartupPath + "\\plugins\\");

            //加载立即生效按键消息过滤器
            StockChart.Finance.Win.KeyMessageFilter.AddMessageFilter(HSChart);
            //纪录对象

            m_obManager = new StockChart.Finance.Objects.ObjectManager(HSChart, new PropertyGrid(), HSTools, null);

            m_TQuoteUpdateManager = new TQuoteUpdateManager();
            // The handler is attached only to this instance. A manager later assigned through the
            // TQuoteUpdateManager setter is not subscribed by this code.
            m_TQuoteUpdateManager.TQuoteElapsed += new EventHandler<TQuoteArgs>(m_TQuoteUpdateManager_TQuoteElapsed);
            this.HSChart.EndTime = DateTime.MinValue;
            this.HSChart.MemoryCrossCursor = true;
            this.HSChart.ShowCrossCursor = false;
            this.HSChart.ShowIndicatorValues = false;
            this.HSChart.ShowHorizontalGrid = StockChart.Finance.Win.ShowLineMode.ShowAlways;
            this.HSChart.ShowVerticalGrid = StockChart.Finance.Win.ShowLineMode.ShowAlways;

            // The appends run on the designer value "MAIN", giving
            // "MAIN#MA(5)#MA(10)#MA(20);MACD".
            this.HSChart.DefaultFormulas += "#MA(5)";//MA=MA(C,5)
            this.HSChart.DefaultFormulas += "#MA(10)";
            this.HSChart.DefaultFormulas += "#MA(20)";
            this.HSChart.DefaultFormulas += ";MACD";
            StockChart.Finance.Win.KeyMessageFilter.AddMessageFilter(this.HSChart);

            this.HSChart.ViewChanged += new StockChart.Finance.ViewChangedHandler(HSChart_ViewChanged);
            this.HSChart.BeforeShowRightMenu += new EventHandler(HSChart_BeforeShowRightMenu);
            this.HSChart.DeleteCustomerDrawLine += new EventHandler(HSChart_DeleteCustomerDrawLine);
            //开启双缓存
            p_tool.GetType().GetProperty("DoubleBuffered",
                System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic)
                .SetValue(p_tool, true, null);

            OtherSetting();

            InitTabControl();
        }

        private void InitTabControl()
        {
            // Builds one tab per label. Widths start at 40, and the MINUTE30, MINUTE15 and
            // empty-tag tabs get 50. With 11 labels, Length - 3 is 8, so indexes 8 to 10 get 25 no
            // matter what set earlier. MINUTE30 starts selected.
            for (int i = 0; i < TabItemStrings.Length; i++)
            {
                TabItem item = new TabItem();
                item.TabStatus = TabStatus.Normal;
                item.TabLayoutLength = 40;
                if (TabItemTags[i] == "MINUTE30")
                {
                    item.TabStatus = TabStatus.Selected;
                }

                if (TabItemTags[i] == "MINUTE30" || TabItemTags[i] == "MINUTE15" || TabItemTags[i] == string.Empty)
                {
                    item.TabLayoutLength = 50;
                }
                if (i >= TabItemStrings.Length - 3)
                {
                    item.TabLayoutLength = 25;
                }
                item.Text = TabItemStrings[i];
                item.Name = TabItemTags[i];
                item.Tag = TabItemTags[i];
                item.ParentControl = this.tabItemsCon;
                this.tabItemsCon.TabItems.Add(item);
            }
        }
        /// <summary>
        /// Linear search by Name, which InitTabControl sets equal to the tag. It returns null for
        /// any name not in TabItemTags.
        /// </summary>
        private TabItem FindTabItem(string name)
        {
            foreach (TabItem item in this.tabItemsCon.TabItems)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }
        private void HSChart_DeleteCustomerDrawLine(object sender, EventArgs e)
        {
            // Raised by the chart's delete-line menu item, and removes the object the manager
            // currently has selected.
            m_obManager.Delete();
        }

        private void HSChart_BeforeShowRightMenu(object sender, EventArgs e)
        {
            // IndexOf gives -1 when nothing is selected or the selection is not in Objects, which
            // hides the delete item for that menu.
            int index = this.m_obManager.Objects.IndexOf(this.m_obManager.SelectedObject);
            if (index >= 0)
            {
                this.HSChart.MI_DeleteDrawLine.Visible = true;
            }
            else
            {
                this.HSChart.MI_DeleteDrawLine.Visible = false;
            }
        }
        StockChart.Finance.Objects.ObjectManager m_obManager;
        private TQuoteUpdateManager m_TQuoteUpdateManager;
        protected TQuoteUpdateManager TQuoteUpdateManager
        {
            get { return m_TQuoteUpdateManager; }
            set { m_TQuoteUpdateManager = value; }
        }
        void m_TQuoteUpdateManager_TQuoteElapsed(object sender, TQuoteArgs e)
        {
            TQuote tq = e.TQuote;
            // Quotes arrive through TQuoteElapsed rather than directly. An event without a quote
            // is dropped.
            if (tq == null)
            {
                return;
            }
            // Only an in-memory history manager can take packets. With any other manager the quote
            // is ignored.
            if (this.HSChart.HistoryDataManager is StockChart.Finance.DataProvider.MemoryDataManager)
            {
                StockChart.Finance.DataProvider.MemoryDataManager dm = this.HSChart.HistoryDataManager as StockChart.Finance.DataProvider.MemoryDataManager;
                // Quotes for other symbols are skipped. The packet uses the symbol name as code,
                // qt parsed as a DateTime, and n as the price, with Last set to n as well.
                // Convert.ToDateTime throws if qt can't be parsed.
                if (m_oSymbolInfo.m_szSymbolId == tq.id)
                {
                    StockChart.Finance.DataProvider.DataPacket dp = new StockChart.Finance.DataProvider.DataPacket(m_oSymbolInfo.m_szSymbolName, Convert.ToDateTime(tq.qt), tq.n, 0);
                    dp.Last = tq.n;
                    dp.TimeZone = 1;
                    dm.AddNewPacket(dp);
                    this.HSChart.NeedRebind();
                    // After the rebind for the new packet, a StartBar of 0 moves the chart by 5
                    // bars and rebinds a second time.
                    if (HSChart.StartBar == 0)
                    {
                        //自动滚屏
                        this.HSChart.MoveChartXBars(5);
                        this.HSChart.NeedRebind();
                    }
                }
            }
        }
        IxverenDataManagers m_IxverenDataManagers;
        private void OtherSetting()
        {
        }
        /// <summary>
        /// Assigned by InitChart. The local cycle switch in tabItemsCon_TabItemsClick writes its
        /// DataCycle, so it must be set before any tab with a tag is clicked.
        /// </summary>
        public IxverenDataManagers IxverenDataManagers
        {
            get { return m_IxverenDataManagers; }
            set { m_IxverenDataManagers = value; }
        }

        public System.Windows.Forms.Panel TopPanel
        {
            // Exposed to the host, which can place its own content here. It is hidden for candle
            // views and shown when the time-chart tab is clicked.
            get { return p_top; }
        }

        private ViewChangedEventHandler m_ViewChanged;
        /// <summary>
        /// Forwards the chart's ViewChanged event to subscribers of this control, with this control
        /// as sender instead of the chart.
        /// </summary>
        void HSChart_ViewChanged(object sender, StockChart.Finance.ViewChangedArgs e)
        {
            if (m_ViewChanged != null)
            {
                m_ViewChanged(this, e);
            }
        }
        public event ViewChangedEventHandler ViewChanged
        {
            add { m_ViewChanged += value; }
            remove { m_ViewChanged -= value; }
        } 
        public void InitChart(SymbolInfo info, IxverenDataManagers datamanagers)
        {
            // Removes the current symbol from the outgoing in-memory manager before a new manager
            // replaces it. Nothing is removed on the first call, when Symbol is still empty.
            if (!string.IsNullOrEmpty(HSChart.Symbol) && HSChart.Symbol.Length > 0 && this.HSChart.HistoryDataManager is StockChart.Finance.DataProvider.MemoryDataManager)
            {
                (this.HSChart.HistoryDataManager as StockChart.Finance.DataProvider.MemoryDataManager).RemoveSymbol(this.HSChart.Symbol);
            }

            m_IxverenDataManagers = datamanagers;
            m_oSymbolInfo = info;
            // The cycle comes from datamanagers, so the tabs' selection and the chart's cycle can
            // differ until a tab is clicked. The symbol is assigned only after the new manager is
            // in place.
            this.HSChart.CurrentDataCycle = datamanagers.DataCycle;
            StockChart.Finance.DataProvider.MemoryDataManager memDataManager = new StockChart.Finance.DataProvider.MemoryDataManager(datamanagers);
            this.HSChart.DataManager = memDataManager;
            this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;          
            this.HSChart.EndTime = DateTime.MinValue;
            this.l_wait.Text = "更新等待";
            this.l_wait.Height = this.Height;
            // The waiting label covers the whole control, and only while the current manager holds
            // no history quotes.
            this.l_wait.Visible = datamanagers.CurrentDataManager.ListHisQuote.Count < 1;
            // Re-arms first-update handling, so the next UpdateChartData or
            // UpdateChartData_failure acts on l_wait again.
            m_bIsFirstUpdate = true;
            //分时线
            this.TopPanel.Visible = false;
        }
        /// <summary>
        /// Rebuilds the in-memory manager from the given managers using the same
        /// remove-then-replace order as InitChart. EndTime is always reset to DateTime.MinValue. It
        /// reads m_oSymbolInfo, so InitChart must run first.
        /// </summary>
        public void UpdateChartData(IxverenDataManagers datamanager)
        {
            if (!string.IsNullOrEmpty(HSChart.Symbol) && HSChart.Symbol.Length > 0 && this.HSChart.HistoryDataManager is StockChart.Finance.DataProvider.MemoryDataManager)
            {
                (this.HSChart.HistoryDataManager as StockChart.Finance.DataProvider.MemoryDataManager).RemoveSymbol(this.HSChart.Symbol);
            }
            this.HSChart.CurrentDataCycle = datamanager.DataCycle;
            StockChart.Finance.DataProvider.MemoryDataManager memDataManager = new StockChart.Finance.DataProvider.MemoryDataManager(datamanager);
            this.HSChart.DataManager = memDataManager;
            this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            this.HSChart.EndTime = DateTime.MinValue;
            
            // Only the first successful update hides the label and forces a garbage collection.
            // Later updates skip both.
            if (m_bIsFirstUpdate)
            {
                l_wait.Visible = false;
                m_bIsFirstUpdate = false;
                GC.Collect();
            }
        }
        //重载 只有k线用到
        public void UpdateChartData(IxverenDataManagers datamanager, bool showEnd)
        {
            if (!string.IsNullOrEmpty(HSChart.Symbol) && HSChart.Symbol.Length > 0 && this.HSChart.HistoryDataManager is StockChart.Finance.DataProvider.MemoryDataManager)
            {
                (this.HSChart.HistoryDataManager as StockChart.Finance.DataProvider.MemoryDataManager).RemoveSymbol(this.HSChart.Symbol);
            }
            this.HSChart.CurrentDataCycle = datamanager.DataCycle;
            StockChart.Finance.DataProvider.MemoryDataManager memDataManager = new StockChart.Finance.DataProvider.MemoryDataManager(datamanager);
            this.HSChart.DataManager = memDataManager;
            this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            if (showEnd)
            {
                this.HSChart.EndTime = DateTime.MinValue;
            }
            if (m_bIsFirstUpdate)
            {
                l_wait.Visible = false;
                m_bIsFirstUpdate = false;
                GC.Collect();
            }
        }
        /// <summary>
        /// 更新等待label
        /// </summary>
        public void UpdateChartData_failure()
        {
            //四种情况：1成功，2失败，3等待，4等待后失败
            if (m_bIsFirstUpdate)
            {
                m_bIsFirstUpdate = !m_bIsFirstUpdate;
                l_wait.Height = this.Height - 22;
                l_wait.Text = "更新失败";
                l_wait.Visible = true;
            }
        }

        //更新实时报价
        public void UpdateChartByLiveQuote(TQuote tquote)
        {            
            // Queued without the check on the history manager that the list overload makes.
            // Filtering happens later, in m_TQuoteUpdateManager_TQuoteElapsed.
            m_TQuoteUpdateManager.AddLiveQuote(tquote);
        }
        /// <summary>
        /// 批量更新
        /// </summary>
        public void UpdateChartByLiveQuote(List<TQuote> tquotelist)
        {
            // With any manager other than the in-memory one, the whole list is dropped without
            // queuing anything.
            if (this.HSChart.HistoryDataManager is StockChart.Finance.DataProvider.MemoryDataManager)
            {
                foreach (TQuote tquote in tquotelist)
                {
                    m_TQuoteUpdateManager.AddLiveQuote(tquote);
                }
            }
        }

        private void HSChart_AfterApplySkin(object sender, EventArgs e)
        {
            //分时线无效
            HSChart.Chart.SetBondFormat(true, "f" + m_oSymbolInfo.m_iPriceDigits);
        }

        private void HSChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only the left button toggles the cross cursor. Other buttons leave it unchanged.
            if (e.Button == MouseButtons.Left)
            {
                HSChart.ShowCrossCursor = !this.HSChart.ShowCrossCursor;
            }
        }

        /// <summary>
        /// Same grouping table as CurDataCycle, applied to a requested cycle rather than the
        /// chart's current one. tabItemsCon_TabItemsClick uses the result to tell the host which
        /// data type to load.
        /// </summary>
        private enKQuoteDataType GetDataTypeByCycleType(StockChart.Finance.DataCycle cycle)
        {
            enKQuoteDataType datacycle = enKQuoteDataType.None;
            if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
            {
                //1,3,5,10,15,30
                if (cycle.Repeat == 15 || cycle.Repeat == 30)
                {
                    datacycle = enKQuoteDataType.Minutes_15;
                }
                else
                {
                    datacycle = enKQuoteDataType.Minutes;
                }
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Hour)
            {
                //1,2,3,4
                datacycle = enKQuoteDataType.Hours;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Day)
            {
                datacycle = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Week)
            {
                datacycle = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Month)
            {
                datacycle = enKQuoteDataType.Month;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Year)
            {
                datacycle = enKQuoteDataType.Year;
            }            
            return datacycle;
        }

        private void HSChart_CustomRightMenuClick(object sender, EventArgs e)
        {
            // The right-menu items carry string tags. Two of them toggle the tool panel and the
            // tab row, and each micycle tag is turned into a synthetic tab click.
            MenuItem item = sender as MenuItem;
            if (item != null && item.Tag != null)
            {
                string tag = item.Tag.ToString();
                if (tag.Equals("mi_showclose_drawline"))
                {
                    this.p_tool.Visible = !this.p_tool.Visible;
                }
                else if (tag.Equals("mi_showclose_cycle"))
                {
                    this.tabItemsCon.Visible = !this.tabItemsCon.Visible;
                }
                else if (tag.StartsWith("micycle"))
                {
                    // Each tag is sent to FindTabItem. Names with no tab, such as MINUTE3, HOUR3
                    // and YEAR1, come back as null, and tabItemsCon_TabItemsClick acts only when
                    // e.Item is not null.
                    if (tag.Equals("micycle_minute_1"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MINUTE1")));
                    }
                    else if (tag.Equals("micycle_minute_3"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MINUTE3")));
                    }
                    else if (tag.Equals("micycle_minute_5"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MINUTE5")));
                    }
                    else if (tag.Equals("micycle_minute_15"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MINUTE15")));
                    }
                    else if (tag.Equals("micycle_minute_30"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MINUTE30")));
                    }
                    else if (tag.Equals("micycle_hours_1"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("HOUR1")));
                    }
                    else if (tag.Equals("micycle_hours_2"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("HOUR2")));
                    }
                    else if (tag.Equals("micycle_hours_3"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("HOUR3")));
                    }
                    else if (tag.Equals("micycle_hours_4"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("HOUR4")));
                    }
                    else if (tag.Equals("micycle_day"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("DAY1")));
                    }
                    else if (tag.Equals("micycle_week"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("WEEK1")));
                    }
                    else if (tag.Equals("micycle_month"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("MONTH1")));
                    }
                    else if (tag.Equals("micycle_year"))
                    {
                        tabItemsCon_TabItemsClick(this, new TabItemsClickEventArgs(FindTabItem("YEAR1")));
                    }
                }
            }
        }
        public void SetChartLineColorBackImage(Icon icon)
        {
            // Passes the icon straight to the drawing-tool panel.
            this.HSTools.SetColorBackImage(icon);
        }
        public void EnterChangeChart()
        {
        }
        /// <summary>
        /// Shared by real tab clicks and right-menu cycle items. A non-empty tag is a candle cycle,
        /// while an empty tag switches to the time chart.
        /// </summary>
        private void tabItemsCon_TabItemsClick(object sender, TabItemsClickEventArgs e)
        {
            if (e.Item != null)
            {
                if (e.Item.Tag != null && !string.IsNullOrEmpty(e.Item.Tag.ToString()))
                {
                    bool bCanChangeContent = true;
                    // A tag such as MINUTE15 is parsed into a cycle. The checks below compare that
                    // cycle against the group of the current chart cycle.
                    StockChart.Finance.DataCycle datacycle = StockChart.Finance.DataCycle.Parse(e.Item.Tag.ToString());
                    // bCanChangeContent becomes false when the target is in the current data
                    // group, so the data already loaded can serve it. For example, a chart at
                    // MINUTE30 is in the Minutes_15 group, so clicking MINUTE15 (Repeat 15) stays
                    // local. Clicking HOUR1 is not in that group, so the host is asked to load new
                    // data. When the current group is Month, Year or None, every cycle goes to the
                    // host.
                    if (CurDataCycle == enKQuoteDataType.Minutes)
                    {
                        if (datacycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
                        {
                            if (datacycle.Repeat == 1 || datacycle.Repeat == 3 || datacycle.Repeat == 5)
                            {
                                bCanChangeContent = false;
                            }
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Minutes_15)
                    {
                        if (datacycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
                        {
                            if (datacycle.Repeat == 15 || datacycle.Repeat == 30)
                            {
                                bCanChangeContent = false;
                            }
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Hours)
                    {
                        if (datacycle.CycleBase == StockChart.Finance.DataCycleBase.Hour)
                        {
                            if (datacycle.Repeat == 1 || datacycle.Repeat == 2 || datacycle.Repeat == 3 || datacycle.Repeat == 4)
                            {
                                bCanChangeContent = false;
                            }
                        }
                    }
                    else if (CurDataCycle == enKQuoteDataType.Day)
                    {
                        if (datacycle.CycleBase == StockChart.Finance.DataCycleBase.Day || datacycle.CycleBase == StockChart.Finance.DataCycleBase.Week)
                        {
                            bCanChangeContent = false;
                        }
                    }
                    
                    // Local switch within the same data group. EndTime is reset and the symbol is
                    // assigned again with the new cycle; the managers keep the cycle too, so a later
                    // UpdateChartData doesn't undo it. No DataCycleChanged is raised.
                    if (!bCanChangeContent)
                    {
                        this.HSChart.EndTime = DateTime.MinValue;
                        this.HSChart.CurrentDataCycle = datacycle;
                        m_IxverenDataManagers.DataCycle = datacycle;
                        this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;

                        foreach (TabItem item2 in this.tabItemsCon.TabItems)
                        {
                            item2.TabStatus = TabStatus.Normal;
                        }
                        e.Item.TabStatus = TabStatus.Selected;
                        this.tabItemsCon.Render();
                    }
                    else if (DataCycleChanged != null)
                    {
                        enKQuoteDataType datacycletype = GetDataTypeByCycleType(datacycle);
                        // A cycle mapped to None is not passed on, and the tab selection is then
                        // left unchanged.
                        if (datacycletype != enKQuoteDataType.None)
                        {
                            DataCycleChanged(this, datacycletype, datacycle);

                            foreach (TabItem item2 in this.tabItemsCon.TabItems)
                            {
                                item2.TabStatus = TabStatus.Normal;
                            }
                            e.Item.TabStatus = TabStatus.Selected;
                            this.tabItemsCon.Render();
                        }                        
                    }

                    this.TopPanel.Visible = false;
                    // Raised for every tab click with a tag, whichever path ran above, with the
                    // chart as sender.
                    if (ShowKChartEvent != null)
                    {
                        ShowKChartEvent(this.HSChart, new DataCycleEventArgs(datacycle));
                    }
                }
                else
                {
                    // Time-chart tab: the tab is marked selected, TopPanel is shown over the
                    // chart, and the host is notified. Unlike the candle paths, no Render call is
                    // made here.
                    foreach (TabItem item2 in this.tabItemsCon.TabItems)
                    {
                        item2.TabStatus = TabStatus.Normal;
                    }
                    e.Item.TabStatus = TabStatus.Selected;

                    this.TopPanel.Visible = true;
                    if (ShowTimeChartEvent != null)
                    {
                        ShowTimeChartEvent(this.HSChart, new EventArgs());
                    }
                }
            }           
        }
    }
}
