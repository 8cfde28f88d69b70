/*
 * Shows a candlestick chart for one symbol, with a cycle toolbar, a drawing-tools panel and a
 * waiting label layered over the chart. InitChart stores the symbol info and the data managers,
 * wraps the managers in a MemoryDataManager and binds the chart to it. UpdateChartData rebinds for
 * a new cycle, and UpdateChartData_failure shows the failure text; both use m_bIsFirstUpdate,
 * which InitChart sets. Live quotes go through TQuoteUpdateManager, whose TQuoteElapsed event adds
 * packets for the current symbol to the chart's memory manager. Toolbar and right-menu cycle
 * choices are grouped by enKQuoteDataType: a choice in the current group switches the chart
 * locally, and any other choice raises DataCycleChanged so the host can load data. Several
 * handlers read m_oSymbolInfo, which InitChart sets.
 */
namespace PririNor
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Reflection;
    using StockChart.Finance;
    using StockChart.Finance.DataProvider;
    using StockChart.Finance.Win;

    public partial class TorlaNia : UserControl
    {
        /// <summary>
        /// Builds the designer controls first, then loads chart plugins, creates the object and
        /// quote managers, adjusts the chart's defaults and wires the chart events.
        /// </summary>
        public TorlaNia()
        {
            InitializeComponent();

            // Plugins are looked up under the executable folder.
            StockChart.Finance.PluginManager.Load(Application.StartupPath + "\\plugins\\");

            KeyMessageFilter.AddMessageFilter(HSChart);

            // The ObjectManager links the chart, a PropertyGrid that is never added to the
            // control, and the HSTools panel; the delete and right-menu handlers below use its
            // Objects and SelectedObject.
            m_obManager = new StockChart.Finance.Objects.ObjectManager(this.HSChart, new PropertyGrid(), this.HSTools, null);

            // Quotes passed to AddLiveQuote come back through TQuoteElapsed, which is subscribed
            // on this instance only.
            m_TQuoteUpdateManager = new TQuoteUpdateManager();
            m_TQuoteUpdateManager.TQuoteElapsed += new EventHandler<TQuoteArgs>(m_TQuoteUpdateManager_TQuoteElapsed);

            // EndTime is reset to DateTime.MinValue here and on every rebind or cycle switch
            // below.
            this.HSChart.EndTime = DateTime.MinValue;
            this.HSChart.MemoryCrossCursor = true;
            this.HSChart.ShowCrossCursor = false;
            this.HSChart.ShowIndicatorValues = false;
            this.HSChart.ShowHorizontalGrid = ShowLineMode.MainChart | ShowLineMode.Top1 | ShowLineMode.Top2 | ShowLineMode.All;
            this.HSChart.ShowVerticalGrid = ShowLineMode.MainChart | ShowLineMode.Top1 | ShowLineMode.Top2 | ShowLineMode.All;
            // Appended to the designer value "MAIN", the four lines give
            // "MAIN#MA(5)#MA(10)#MA(20);MACD".
            this.HSChart.DefaultFormulas += "#MA(5)";
            this.HSChart.DefaultFormulas += "#MA(10)";
            this.HSChart.DefaultFormulas += "#MA(20)";
            this.HSChart.DefaultFormulas += ";MACD";

            StockChart.Finance.Win.KeyMessageFilter.AddMessageFilter(this.HSChart);

            HSChart.ViewChanged += new ViewChangedHandler(HSChart_ViewChanged);
            this.HSChart.BeforeShowRightMenu += new EventHandler(HSChart_BeforeShowRightMenu);
            this.HSChart.DeleteCustomerDrawLine += new EventHandler(HSChart_DeleteCustomerDrawLine);

            // DoubleBuffered is a protected Control property, so it is set by reflection with
            // NonPublic | Instance, here and for the toolbar, to reduce flicker.
            PropertyInfo tempAttr = this.p_tool.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            tempAttr.SetValue(this.p_tool, true, null);

            PropertyInfo tempAttr1 = this.ts_cycle.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            tempAttr1.SetValue(this.ts_cycle, true, null);

            // Runs after InitializeComponent because it iterates the toolbar items created there.
            OtherSetting();
        }

        /// <summary>
        /// Raised by the chart's delete-line command; removes the object currently selected in the
        /// ObjectManager.
        /// </summary>
        void HSChart_DeleteCustomerDrawLine(object sender, EventArgs e)
        {
            m_obManager.Delete();
        }

        void HSChart_BeforeShowRightMenu(object sender, EventArgs e)
        {
            // IndexOf returns -1 when nothing is selected or the selection is not in the managed
            // list, and the delete item is then hidden.
            int index = m_obManager.Objects.IndexOf(m_obManager.SelectedObject);
            if (index >= 0)
            {
                this.HSChart.MI_DeleteDrawLine.Visible = true;
            }
            else
            {
                this.HSChart.MI_DeleteDrawLine.Visible = false;
            }
        }

        /// <summary>
        /// 获取或设置当前报价商品数据
        /// </summary>
        void m_TQuoteUpdateManager_TQuoteElapsed(object sender, TQuoteArgs e)
        {
            // Delivered by TQuoteUpdateManager; a null quote is ignored.
            TQuote tq = e.TQuote;
            if (tq == null)
            {
                return;
            }

            //只处理当前的商品数据
            if (this.HSChart.HistoryDataManager is MemoryDataManager)
            {
                // Quotes for any symbol other than m_oSymbolInfo.m_szSymbolId are dropped, so
                // InitChart must have set the symbol info first.
                MemoryDataManager mMemoryDataManager = this.HSChart.HistoryDataManager as MemoryDataManager;
                if (m_oSymbolInfo.m_szSymbolId == tq.id)
                {
                    // The packet carries the symbol name, the time converted from tq.qt, and tq.n
                    // as the price and as Last; if qt cannot be converted, Convert.ToDateTime
                    // throws out of this handler.
                    DataPacket packet = new DataPacket(m_oSymbolInfo.m_szSymbolName, Convert.ToDateTime(tq.qt), tq.n, 0);
                    packet.Last = tq.n;
                    packet.TimeZone = 1;
                    mMemoryDataManager.AddNewPacket(packet);
                    HSChart.NeedRebind();
                    // When the view starts at bar 0, the chart is moved by 5 bars and rebound a
                    // second time.
                    if (this.HSChart.StartBar == 0)
                    {
                        this.HSChart.MoveChartXBars(5);
                        HSChart.NeedRebind();
                    }
                }
            }

        }

        /// <summary>
        /// Sets every ToolStripButton on the cycle bar to a 9-point bold font in its own family,
        /// skipping separators; any exception is swallowed so the constructor still completes.
        /// </summary>
        void OtherSetting()
        {
            try
            {
                foreach (ToolStripItem item in this.ts_cycle.Items)
                {
                    if (item is ToolStripButton)
                    {
                        item.Font = new Font(item.Font.Name, 9, FontStyle.Bold);
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 将新的K线视图边界信息通报给父窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void HSChart_ViewChanged(object sender, StockChart.Finance.ViewChangedArgs e)
        {
            // Re-raises the chart's view change with this control as the sender.
            if (ViewChanged != null)
            {
                ViewChanged(this, e);
            }
        }

        /// <summary>
        /// 初始化图表历史数据及商品信息
        /// </summary>
        /// <param name="info">商品信息</param>
        /// <param name="datamanagers">商品数据管理</param>
        public void InitChart(SymbolInfo info, IxverenDataManagers datamanagers)
        {
            // Before binding new data, the symbol currently shown is removed from the chart's
            // history manager when that manager is a MemoryDataManager.
            if (!string.IsNullOrEmpty(this.HSChart.Symbol) && this.HSChart.Symbol.Length > 0)
            {
                if (this.HSChart.HistoryDataManager is MemoryDataManager)
                {
                    (this.HSChart.HistoryDataManager as MemoryDataManager).RemoveSymbol(this.HSChart.Symbol);
                }
            }

            //更新当前商品的商品数据信息
            m_IxverenDataManagers = datamanagers;

            // The symbol info must be set before Symbol is assigned from its name below; the later
            // rebinds and the quote handler also read it.
            m_oSymbolInfo = info;
            // The as-cast assigns null when DataCycle is not a StockChart DataCycle.
            this.HSChart.CurrentDataCycle = datamanagers.DataCycle as StockChart.Finance.DataCycle;
            // A new MemoryDataManager wraps the given managers on each call, and the chart is then
            // pointed at it.
            MemoryDataManager mManager = new MemoryDataManager(datamanagers);
            this.HSChart.DataManager = mManager;
            this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            this.HSChart.EndTime = DateTime.MinValue;

            // The label covers the full control height and is shown only while the current manager
            // holds no history: with a Count of 0 it reads "更新等待".
            this.l_wait.Text = "更新等待";
            this.l_wait.Height = this.Height;
            this.l_wait.Visible = datamanagers.CurrentDataManager.ListHisQuote.Count < 1;

            // Arms the one-time handling in UpdateChartData and UpdateChartData_failure.
            m_bIsFirstUpdate = true;
        }

        /// <summary>
        /// 更新指定时间周期的数据
        /// </summary>
        /// <param name="datamanager"></param>
        public void UpdateChartData(IxverenDataManagers datamanager)
        {
            // Same removal of the shown symbol as in InitChart.
            if (!string.IsNullOrEmpty(this.HSChart.Symbol) && this.HSChart.Symbol.Length > 0)
            {
                if (this.HSChart.HistoryDataManager is MemoryDataManager)
                {
                    (this.HSChart.HistoryDataManager as MemoryDataManager).RemoveSymbol(this.HSChart.Symbol);
                }
            }

            // Rebinds the chart exactly as InitChart does but keeps the stored symbol info, so
            // InitChart must be called first.
            this.HSChart.CurrentDataCycle = datamanager.DataCycle as StockChart.Finance.DataCycle;
            MemoryDataManager mManager = new MemoryDataManager(datamanager);
            this.HSChart.DataManager = mManager;
            this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
            this.HSChart.EndTime = DateTime.MinValue;

            // Only the first update after InitChart hides the waiting label, clears the flag and
            // forces a garbage collection; later updates skip this.
            if (m_bIsFirstUpdate)
            {
                l_wait.Visible = false;
                m_bIsFirstUpdate = !m_bIsFirstUpdate;
                GC.Collect();
            }
        }

        public void UpdateChartData_failure()
        {
            // Acts only while the first update is still pending. Clearing the flag here means a
            // later UpdateChartData no longer hides the label until InitChart sets the flag again.
            if (m_bIsFirstUpdate)
            {
                m_bIsFirstUpdate = !m_bIsFirstUpdate;
                // Leaves the bottom 22 pixels uncovered, the height of the cycle toolbar.
                this.l_wait.Height = this.Height-22;
                l_wait.Text = "更新失败";
                this.l_wait.Visible = true;
            }
        }

        /// <summary>
        /// 更新图表的实时报价数据，用于分钟与分时图
        /// </summary>
        /// <param name="tquote"></param>
        public void UpdateChartByLiveQuote(TQuote tquote)
        {
            // The chart is updated only when TQuoteUpdateManager raises TQuoteElapsed for this
            // quote.
            m_TQuoteUpdateManager.AddLiveQuote(tquote);
        }

        /// <summary>
        /// 更新图表的实时报价数据，用于分钟与分时图
        /// </summary>
        /// <param name="tquotelist"></param>
        public void UpdateChartByLiveQuote(List<TQuote> tquotelist)
        {
            // Unlike the single-quote overload, the list is forwarded only when the chart's
            // history manager is a MemoryDataManager; a null list throws in the foreach.
            if (this.HSChart.HistoryDataManager is MemoryDataManager)
            {
                foreach (TQuote tquote in tquotelist)
                {
                    m_TQuoteUpdateManager.AddLiveQuote(tquote);
                }
            } 
        }

        private void HSChart_AfterApplySkin(object sender, EventArgs e)
        {
            // Uses the symbol's price digits as a numeric format, e.g. 5 digits gives "f5".
            HSChart.Chart.SetBondFormat(true, "f" + m_oSymbolInfo.m_iPriceDigits);
        }

        private void HSChart_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A left double-click toggles the cross cursor on or off.
            if (e.Button == MouseButtons.Left)
            {
                this.HSChart.ShowCrossCursor = !this.HSChart.ShowCrossCursor;
            }
        }

        /// <summary>
        /// 商品周期按钮的点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ts_cycle_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Handles toolbar clicks and the right-menu cycle items; only buttons with a Tag are
            // processed, and the Tag, such as "MINUTE30", is parsed into a DataCycle.
            if (e.ClickedItem is ToolStripButton && e.ClickedItem.Tag != null)
            {
                bool bModify = true;
                StockChart.Finance.DataCycle cycle = StockChart.Finance.DataCycle.Parse(e.ClickedItem.Tag.ToString());

                #region 点击的是本周期，不进行周期更换操作
                // Cycles fall into groups that share one data type: minutes 1/3/5, minutes 15/30,
                // hours 1–4, and day/daily-special. E.g. when the chart shows 5 minutes, "MINUTE1"
                // stays in the group and bModify becomes false, while "MINUTE15" keeps it true.
                // Month and year never clear bModify.
                if (CurDataCycle == enKQuoteDataType.Minutes)
                {
                    if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Minute && (cycle.Repeat == 1 || cycle.Repeat == 3 || cycle.Repeat == 5))
                    {
                        bModify = false;
                    }
                }
                else if (CurDataCycle == enKQuoteDataType.Minutes_15)
                {
                    if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Minute && (cycle.Repeat == 15 || cycle.Repeat == 30))
                    {
                        bModify = false;
                    }
                }
                else if (CurDataCycle == enKQuoteDataType.Hours)
                {
                    if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Hour && (cycle.Repeat == 1 || cycle.Repeat == 2 || cycle.Repeat == 3 || cycle.Repeat == 4))
                    {
                        bModify = false;
                    }
                }
                else if (CurDataCycle == enKQuoteDataType.Day)
                {
                    if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Day || cycle.CycleBase == StockChart.Finance.DataCycleBase.DailySpecial)
                    {
                        bModify = false;
                    }
                }
                #endregion

                //商品更新
                if (bModify)
                {
                    // Without a subscriber, or when the cycle maps to None, nothing is raised and
                    // the highlight does not move.
                    if (DataCycleChanged != null)
                    {
                        enKQuoteDataType type = GetDataTypeByCycleType(cycle);
                        if (type != enKQuoteDataType.None)
                        {
                            DataCycleChanged(this, type, cycle);
                            //本地商品图表更新，商品周期更新按钮背景色
                            foreach(ToolStripItem item in this.ts_cycle.Items)
                            {
                                // Every item is reset to the strip's background before the clicked
                                // button is highlighted orange, so only one button stays
                                // highlighted.
                                item.BackColor = this.ts_cycle.BackColor;
                            }
                            e.ClickedItem.BackColor = Color.Orange;
                        }
                    }
                }
                else
                {
                    // Within the same group the chart switches cycle by itself, setting EndTime,
                    // cycle and Symbol in the same order as InitChart.
                    this.HSChart.EndTime = DateTime.MinValue;
                    this.HSChart.CurrentDataCycle = StockChart.Finance.DataCycle.Parse(e.ClickedItem.Tag.ToString());
                    this.HSChart.Symbol = m_oSymbolInfo.m_szSymbolName;
                    //本地商品图表更新，商品周期更新按钮背景色
                    foreach (ToolStripItem item in this.ts_cycle.Items)
                    {
                        item.BackColor = this.ts_cycle.BackColor;
                    }
                    e.ClickedItem.BackColor = Color.Orange;
                }
            }
        }

        /// <summary>
        /// 将图表数据周期转换为枚举描述信息
        /// </summary>
        /// <param name="cycle"></param>
        /// <returns></returns>
        private enKQuoteDataType GetDataTypeByCycleType(StockChart.Finance.DataCycle cycle)
        {
            // Same mapping as CurDataCycle: Minute with Repeat 15 or 30 gives Minutes_15 (e.g.
            // "MINUTE30"), any other minute repeat gives Minutes, and a base with no branch gives
            // None.
            enKQuoteDataType type = enKQuoteDataType.None;
            if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Minute)
            {
                if (cycle.Repeat == 15 || cycle.Repeat == 30)
                {
                    type = enKQuoteDataType.Minutes_15;
                }
                else
                {
                    type = enKQuoteDataType.Minutes;
                }
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Hour)
            {
                type = enKQuoteDataType.Hours;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Day)
            {
                type = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.DailySpecial)
            {
                type = enKQuoteDataType.Day;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Month)
            {
                type = enKQuoteDataType.Month;
            }
            else if (cycle.CycleBase == StockChart.Finance.DataCycleBase.Year)
            {
                type = enKQuoteDataType.Year;
            }
            return type;
        }

        /// <summary>
        /// 响应右键菜单的自定义菜单事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HSChart_CustomRightMenuClick(object sender, EventArgs e)
        {
            // Only MenuItem senders with a Tag are handled.
            MenuItem mi = sender as MenuItem;

            if (mi != null && mi.Tag != null)
            {
                #region 显示隐藏画图按钮
                string strTag = mi.Tag.ToString();
                if (strTag.Equals("mi_showclose_drawline"))
                {
                    // The drawing panel and the cycle toolbar each toggle their visibility on
                    // every click.
                    this.p_tool.Visible = !this.p_tool.Visible;
                }
                else if (strTag.Equals("mi_showclose_cycle"))
                {
                    this.ts_cycle.Visible = !this.ts_cycle.Visible;
                }
                #endregion

                #region 商品周期改变
                if (strTag.StartsWith("micycle"))
                {
                    if (strTag.Equals("micycle_minute_1"))
                    {
                        // Cycle menu items are routed through the toolbar handler with the
                        // matching button, so the same grouping rules and highlighting apply,
                        // including buttons the designer hides.
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_minutes_1));
                    }
                    else if (strTag.Equals("micycle_minute_3"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_minutes_3));
                    }
                    else if (strTag.Equals("micycle_minute_5"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_minutes_5));
                    }
                    else if (strTag.Equals("micycle_minute_15"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_minutes_15));
                    }
                    else if (strTag.Equals("micycle_minute_30"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_minutes_30));
                    }
                    else if (strTag.Equals("micycle_hours_1"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_hours_1));
                    }
                    else if (strTag.Equals("micycle_hours_2"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_hours_2));
                    }
                    else if (strTag.Equals("micycle_hours_3"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_hours_3));
                    }
                    else if (strTag.Equals("micycle_hours_4"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_hours_4));
                    }
                    else if (strTag.Equals("micycle_day"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_day));
                    }
                    else if (strTag.Equals("micycle_week"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_week));
                    }
                    else if (strTag.Equals("micycle_month"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_month));
                    }
                    else if (strTag.Equals("micycle_year"))
                    {
                        this.ts_cycle_ItemClicked(this, new ToolStripItemClickedEventArgs(this.tsb_year));
                    }
                }
                #endregion
            }
        }

        #region 设置线条颜色背景图标
        public void SetChartLineColorBackImage(Icon icon)
        {
            // Forwards the icon to the drawing-tools panel.
            this.HSTools.SetColorBackImage(icon);
        }
        #endregion
    }
}
