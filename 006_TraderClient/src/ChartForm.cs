/*
 * Shows a candlestick chart for one contract and keeps it fed from a message service. On load the
 * form connects a message client, subscribes to live quote pushes and connection-state changes,
 * builds the chart and data managers, and starts a timer. That timer waits for the contract's
 * latest quote, then requests history for the current cycle and every other cycle the data
 * managers hold. History replies are merged on a thread-pool thread and drawn back on the UI
 * thread, and the visible cycle keeps asking for more bars while it still needs them. Live quotes
 * pass through a locked queue that a background loop drains every 50 ms into the data managers and
 * the chart.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarriRel.library;
using System.Threading;
using WebSocket4Net;
using TorlaNia;
using StockChart.Finance;

namespace TraderClient
{
    /// <summary>
    /// K线窗体类。
    /// </summary>
    public class ChartForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// 委托类型-更新K线历史数据。
        /// </summary>
        private delegate Dictionary<string, object> Del_UpdateHisData_Begin(List<KQuote> list);
        /// <summary>
        /// Runs on the UI thread with the dictionary that UpdateHisData_Begin produced, because
        /// UpdateHisData_CallBack marshals it there through BeginInvoke.
        /// </summary>
        private delegate void Del_UpdateHisData_End(Dictionary<string, object> result);
        /// <summary>
        /// Key in that dictionary for whether the merge succeeded; it is always present and starts
        /// as false.
        /// </summary>
        private const string m_resultflag = "result";
        /// <summary>
        /// Key for the cycle type of the merged batch; it is added only when the batch was
        /// non-empty, which is also the only case where the result can be true, so
        /// UpdateHisData_End reads it only after checking the result.
        /// </summary>
        private const string m_kdatatypeflag = "kdatatype";

        /// <summary>
        /// 委托类型-设置报价数据。
        /// </summary>
        /// <param name="quote">报价对象。</param>        
        public delegate void Del_UpdateQuote(TQuote quote);

        //K线图控件
        private TorlaNia.TorlaNia HSChart;

        /// <summary>
        /// 分时按钮点击事件。
        /// </summary>
        [Description("分时线按钮点击事件"), Browsable(true)]
        public event EventHandler<TimeLineEventArgs> TimeLineBtnClicked;

        /// <summary>
        /// K线按钮点击事件。
        /// </summary>
        [Description("线线按钮点击事件"), Browsable(true)]
        public event EventHandler<DataCycleEventArgs> KLineBtnClicked;

        //消息服务对象
        private GarriRel.message.HSMessageClient m_oMessageClient = new GarriRel.message.HSMessageClient();
        //本窗体标识
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// 合约信息。
        /// </summary>
        public ContractInfo m_oContractInfo = null;//左边合约
        /// <summary>
        /// Polls for the contract's latest quote; InitChart starts it and the first tick that finds
        /// a quote stops it.
        /// </summary>
        private System.Windows.Forms.Timer timer_getdata;

        /// <summary>
        /// Holds bar data per cycle type; created in InitChart and used by the UI thread, by the
        /// history merge on the thread pool and by the quote loop.
        /// </summary>
        private TorlaNia.IxverenDataManagers m_oHolyskyDataManagers = null;
        /// <summary>
        /// Set true once a history reply needs no more fetching, and false again when a full reload
        /// is requested; HSChart_ViewChanged fetches older bars only while it is true.
        /// </summary>
        private bool m_bIsUpdateDataComplete = false;
        /// <summary>
        /// Message quantity of the request flagged first, so an empty or failed reply to that
        /// particular request is shown as a chart failure while failures of later requests are
        /// ignored.
        /// </summary>
        private int m_iFirstTypeDataFlag = 0;

        /// <summary>
        /// 套接字原始状态。
        /// </summary>
        public WebSocketState OldSocketState
        {
            get { return _OldSocketState; }
            set { _OldSocketState = value; }
        }

        /// <summary>
        /// 套接字当前状态。
        /// </summary>
        public WebSocketState CurrentSocketState
        {
            get { return _CurrentSocketState; }
            set { _CurrentSocketState = value; }
        }

        /// <summary>
        /// Live quotes for this contract waiting to be drawn; MsgResponse fills it and
        /// DealQuoteMenthd drains it, both under a lock on this queue.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        /// <summary>
        /// Last older-bars request per kt key, so scrolling again over the same left edge doesn't
        /// resend the same request.
        /// </summary>
        private Hashtable quoteht = new Hashtable();
        private Thread m_DealQuoteThread = null;
        /// <summary>
        /// The quote loop runs while this is true; ChartForm_FormClosing sets it to false.
        /// </summary>
        private bool m_bStopDealQuoteThread = true;

        /// <summary>
        /// Last state seen that was Closed or Open; other states don't overwrite it, so a
        /// Closed-to-Open change is caught even across Connecting.
        /// </summary>
        private WebSocketState _OldSocketState = WebSocketState.None;
        private WebSocketState _CurrentSocketState = WebSocketState.None;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 构造函数。
        /// </summary>        
        public ChartForm()
        {
            InitializeComponent();

            SetFormStyle();

            SetLanguage();
        }

        protected override void OnDockChanged(EventArgs e)
        {
            base.OnDockChanged(e);
        }

        /// <summary>
        /// K图点击事件。
        /// </summary>
        /// <param name="sender">图表控件。</param>
        /// <param name="e">事件参数。</param>
        protected virtual void RaiseTimeLineBtnClicked(object sender, TimeLineEventArgs e)
        {
            if (TimeLineBtnClicked != null)
                TimeLineBtnClicked(sender, e);
        }

        /// <summary>
        /// K图点击事件。
        /// </summary>
        /// <param name="sender">图表控件。</param>
        /// <param name="e">事件参数。</param>
        protected virtual void RaiseKLineBtnClicked(object sender, DataCycleEventArgs e)
        {
            if (KLineBtnClicked != null)
                KLineBtnClicked(sender, e);
        }

        protected override void OnDockStateChanged(EventArgs e)
        {
            base.OnDockStateChanged(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
        }

        private void ChartForm_Load(object sender, EventArgs e)
        {
            try
            {
                // m_oContractInfo must be set before the form loads; its name becomes the tab
                // caption and its id and symbol identify the chart and its quotes.
                base.TabText = m_oContractInfo.m_szName;

                // Reading Handle forces the window handle to exist; together with the type text it
                // gives each open chart its own identity, used for the message client and as the
                // Sender of every request this form sends.
                m_szIdentity = this.ToString() + "_" + base.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<GarriRel.message.MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(GarriRel.message.HSMessageServer.ServerSite);

                // Subscribes to two push signs built with 1 and -7, the same ids MsgResponse
                // switches on for live quotes and connection-state changes.
                string szPriceSub = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                m_oMessageClient.Subscibe(new object[] { szPriceSub });
                szPriceSub = string.Format(GlobalInfo.g_MsgFormat_Post, -7, 7);
                m_oMessageClient.Subscibe(new object[] { szPriceSub });

                // The chart and data managers must exist before the quote thread starts, because
                // the thread feeds quotes into m_oHolyskyDataManagers.
                InitChart();

                if (this.m_DealQuoteThread == null)
                {
                    this.m_DealQuoteThread = new Thread(new ThreadStart(DealQuoteMenthd));
                }
                // A background thread doesn't keep the process running once the foreground threads
                // end.
                this.m_DealQuoteThread.IsBackground = true;
                this.m_DealQuoteThread.Start();

            }
            catch (Exception ex)
            {
                // On any failure the message client is disposed so the form stops receiving
                // service messages; the error is only logged.
                if (this.m_oMessageClient != null)
                    this.m_oMessageClient.Dispose();

                Program.g_HSLog.Write(ex);
            }
        }

        //分时按钮点击事件
        private void HSChart_TimeLineBtnClicked(object sender, TimeLineEventArgs e)
        {
            RaiseTimeLineBtnClicked(sender, e);
        }

        private void ChartForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Clearing the flag ends the quote loop at its next check; Abort stops it while it
                // sleeps or is mid-batch.
                m_bStopDealQuoteThread = false;
                m_DealQuoteThread.Abort();

                if (this.m_oMessageClient != null)
                    this.m_oMessageClient.Dispose();
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region 初始化数据
        private void InitChart()
        {
            //设置当前图表信息
            SymbolInfo oSymbolInfo = new TorlaNia.SymbolInfo();
            // Chart symbol details come from the contract: its numeric id as text, symbol code,
            // name and number of price digits.
            oSymbolInfo.m_szSymbolId = m_oContractInfo.m_lId.ToString();
            oSymbolInfo.m_szSymbolCode = m_oContractInfo.m_szSymbol;
            oSymbolInfo.m_szSymbolName = m_oContractInfo.m_szName;
            oSymbolInfo.m_iPriceDigits = m_oContractInfo.m_iScale;

            // The data managers start on the MINUTE30 cycle, capped at the global chart max line
            // count.
            m_oHolyskyDataManagers = new IxverenDataManagers(GlobalInfo.g_iChartMaxLineCount, oSymbolInfo.m_szSymbolId, oSymbolInfo.m_szSymbolCode, DataCycle.Parse("MINUTE30"));
            m_oHolyskyDataManagers.MaxLineCount = GlobalInfo.g_iChartMaxLineCount;

            HSChart.InitChart(oSymbolInfo, m_oHolyskyDataManagers);
            //配置背景图片
            HSChart.SetChartLineColorBackImage(Program.g_Picture.GetIcon("fico_chartlinecolor"));

            //获取合约最新报价数据
            m_oContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_oContractInfo.m_lId);
            this.timer_getdata.Start();
        }
        #endregion

        #region K线数据
        private void GetKQuoteByTimeCount(string time, int count, enDirectionType type, enKQuoteDataType kdataType,bool first)
        {
            //申请K线历史数据
            HSMessageStruct msg = new HSMessageStruct();
            // History requests use id 10112, the id MsgResponse matches when the reply comes back.
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10112, 1, GlobalInfo.g_iMsgQuantity);
            msg.Sender = m_szIdentity;
            msg.Receiver = Program.g_BizComm.ServiceIdentity;
            // Only a request flagged first records its quantity, so later calls never move the
            // failure marker.
            if (first)
            {
                m_iFirstTypeDataFlag = msg.MsgQuantity;
            }

            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Enum values are sent cast to char, so the request carries single-character codes for
            // the cycle type and direction.
            dic.Add(MyKeys.Chart_symbolid, HSChart.CurSymbolInfo.m_szSymbolId);
            dic.Add(MyKeys.Chart_quotetype, (char)kdataType);
            dic.Add(MyKeys.Chart_time, time);
            dic.Add(MyKeys.Chart_count, count);
            dic.Add(MyKeys.Chart_directiontype, (char)type);
            list.Add(dic);
            msg.Content = list;

            // Nothing waits for the reply; it arrives later through Message_MessageReceived as a
            // 10112 response.
            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
        }

        //获取所有K线数据
        private void GetAllKQuoteByTimeCount(string time, int count, enDirectionType type, bool first)
        {
            // Requests the visible cycle first and flags it as first, so only its failure is
            // reported on the chart.
            GetKQuoteByTimeCount(time, count, type, HSChart.CurDataCycle, first);

            // Cleared here so scrolling won't fetch older bars until a reply reports that no more
            // history is needed.
            m_bIsUpdateDataComplete = false;
            if (m_oHolyskyDataManagers.DataManagers != null && m_oHolyskyDataManagers.DataManagers.Count > 0)
            {
                // Keys are sorted so the other cycles are requested in a fixed order; the visible
                // cycle is skipped because it was already requested above.
                ArrayList list = new ArrayList(m_oHolyskyDataManagers.DataManagers.Keys);
                list.Sort();
                foreach (object item in list)
                {
                    IxverenDataManager manager = (IxverenDataManager)m_oHolyskyDataManagers.DataManagers[item];
                    if (manager.EnKQuoteDataType == HSChart.CurDataCycle)
                    {
                        continue;
                    }
                    GetKQuoteByTimeCount(time, count, type, (enKQuoteDataType)item, false);
                }
            }

        }

        #endregion

        #region 接口实现

        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式。
        /// </summary>
        public void SetFormStyle()
        {
            // Double-buffered user painting keeps the chart from flickering while it redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            base.Icon = Program.g_Picture.GetIcon("fico_quote");
        }
        #endregion

        #region 接收服务消息
        public void Message_MessageReceived(object sender, GarriRel.message.MessageEventArgs e)
        {
            try
            {
                // Arrives on the message client's thread; the annex carries the parsed message,
                // which is handed to MsgResponse on the UI thread.
                GarriRel.library.HSMessageStruct AnnexMsg = (GarriRel.library.HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse d = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // If the window handle doesn't exist, the message is dropped instead of invoked.
                if (base.IsHandleCreated) base.BeginInvoke(d, AnnexMsg);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //处理消息
        public void MsgResponse(GarriRel.library.HSMessageStruct msg)
        {
            try
            {
                // Dispatches on message id: 1 is a live quote push, 10112 a history reply, 10110 a
                // notice to refetch, and -7 a push connection state change.
                switch (msg.MsgId)
                {
                    case 1://推送
                        if (msg.MsgType == enHSMessageType.Post)
                        {
                            Quote quote = msg.Content as Quote;
                            lock (m_QuoteQueue)
                            {
                                // Non-Quote content and quotes for other contracts are discarded;
                                // the check and the enqueue both run inside the lock.
                                if (quote != null && m_oContractInfo != null && quote.id == m_oContractInfo.m_lId)
                                {
                                    m_QuoteQueue.Enqueue(quote.Copy());
                                }
                            }
                        }
                        break;
                    case 10112:
                        bool bResult = false;
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            List<KQuote> list = msg.Content as List<KQuote>;
                            if (list != null)
                            {
                                bResult = true;
                                // The merge runs on a thread-pool thread through the delegate's
                                // BeginInvoke, keeping the UI thread free; the delegate is passed
                                // as state so the callback can call EndInvoke.
                                Del_UpdateHisData_Begin d = new Del_UpdateHisData_Begin(UpdateHisData_Begin);
                                d.BeginInvoke(list, new AsyncCallback(UpdateHisData_CallBack), d);
                            }
                        }
                        // A wrong message type or non-list content counts as failure, but the
                        // chart shows it only for the first request.
                        if (!bResult)
                        {
                            if (m_iFirstTypeDataFlag == msg.MsgQuantity) { this.HSChart.UpdateChartData_failure(); }
                        }
                        break;
                    case 10110://收到该推送可以去拿报价
                        Quote quote_his = GlobalInfo.g_oQuoteList.GetLock(m_oContractInfo.m_lId);
                        if (quote_his != null)
                            GetKQuoteByTimeCount(quote_his.qt, HSChart.StockBarsCount * 3, enDirectionType.Front, HSChart.CurDataCycle, false);
                        break;
                    case -7://接收推送服务变化的消息
                        CurrentSocketState = ((ConnectStateChangeEventArgs)msg.Content).State;

                        // A reconnect, seen as Closed then Open, sends a 10110 message to the
                        // service; a 10110 message arriving here then triggers the refetch above.
                        if (OldSocketState == WebSocketState.Closed && CurrentSocketState == WebSocketState.Open)
                        {
                            HSMessageStruct msg_send = new HSMessageStruct();
                            msg_send.Sign = string.Format(GlobalInfo.g_MsgFormat, 10110, 1, GlobalInfo.g_iMsgQuantity);
                            msg_send.Sender = m_szIdentity;
                            msg_send.Receiver = Program.g_BizComm.ServiceIdentity;
                            m_oMessageClient.Notify(msg_send.Receiver, msg_send.oMessageDocument);
                        }

                        // Example: Open, Closing, Closed, Connecting, Open keeps Old at Closed
                        // until the last Open, which sends the request and then sets Old to Open.
                        if (CurrentSocketState == WebSocketState.Closed || CurrentSocketState == WebSocketState.Open)//当前状态
                            OldSocketState = CurrentSocketState;

                        break;

                    default:
                        break;
                }

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region K线数据设置
        //图表点击切换切换K线类型
        private void HSChart_DataCycleChanged(object sender, enKQuoteDataType type, DataCycle cycle)
        {
            // Switching cycle only redraws from bars already held; no request is sent here.
            m_oHolyskyDataManagers.DataCycle = cycle;

            HSChart.UpdateChartData(m_oHolyskyDataManagers);
        }

        //更新k线历史数据
        private Dictionary<string, object> UpdateHisData_Begin(List<KQuote> list)
        {
            Dictionary<string, object> d = new Dictionary<string, object>();
            d.Add(m_resultflag, false);
            try
            {
                // Runs off the UI thread; an empty list or an exception leaves the result false,
                // so UpdateHisData_End does nothing with it.
                if (list != null && list.Count > 0)
                {
                    bool bResult = m_oHolyskyDataManagers.UpdateHisQuote(list);
                    d[m_resultflag] = bResult;
                    // The batch's cycle type comes from the first bar's kt, so each reply is
                    // treated as belonging to one cycle.
                    d.Add(m_kdatatypeflag, (enKQuoteDataType)list[0].kt[0]);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }

            return d;
        }

        private void UpdateHisData_CallBack(IAsyncResult async)
        {
            try
            {
                // If the form's handle no longer exists, the result is not marshalled back.
                if (base.IsHandleCreated)
                {
                    Del_UpdateHisData_Begin d = (Del_UpdateHisData_Begin)async.AsyncState;
                    // EndInvoke returns the dictionary from UpdateHisData_Begin, which is passed
                    // to UpdateHisData_End on the UI thread.
                    object result = d.EndInvoke(async);
                    base.BeginInvoke(new Del_UpdateHisData_End(this.UpdateHisData_End), result);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void UpdateHisData_End(Dictionary<string, object> result)
        {
            try
            {
                if ((bool)result[m_resultflag])
                {
                    // IsNeedGetHisKQuote gives the bar to fetch back from, or null once that cycle
                    // needs no more history.
                    KQuote quote = m_oHolyskyDataManagers[(enKQuoteDataType)result[m_kdatatypeflag]].IsNeedGetHisKQuote();
                    if (quote == null)
                    {
                        // Null ends loading: scrolling may fetch again, and the chart redraws if
                        // this reply was for the visible cycle.
                        m_bIsUpdateDataComplete = true;
                        if (((enKQuoteDataType)result[m_kdatatypeflag]).Equals(HSChart.CurDataCycle)) HSChart.UpdateChartData(m_oHolyskyDataManagers);
                    }
                    else
                    {
                        // While HSChart.m_bIsFirstUpdate is set, the visible cycle is drawn from
                        // partial data so bars appear before loading ends.
                        if (HSChart.m_bIsFirstUpdate && ((enKQuoteDataType)result[m_kdatatypeflag]).Equals(HSChart.CurDataCycle))
                        {
                            HSChart.UpdateChartData(m_oHolyskyDataManagers);
                        }
                        // Only the visible cycle keeps paging, requesting 1000 more bars before
                        // quote.qt and coming back here until IsNeedGetHisKQuote returns null;
                        // other cycles stop after one batch.
                        if ((enKQuoteDataType)result[m_kdatatypeflag] == HSChart.CurDataCycle) GetKQuoteByTimeCount(quote.qt, 1000, enDirectionType.Front, (enKQuoteDataType)result[m_kdatatypeflag], false); 
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        //鼠标滑动
        private void HSChart_ViewChanged(object sender, StockChart.Finance.ViewChangedArgs e)
        {
            if (m_bIsUpdateDataComplete)//初始化K线数据完成后
            {
                // With StockBarsCount at 100, a view whose first bar index is below 100 fetches
                // 200 older bars of the current cycle.
                if (e.StartBar < HSChart.StockBarsCount)
                {
                    KQuote quote = m_oHolyskyDataManagers.CurrentDataManager.IsNeedGetHisKQuote();
                    // Falls back to IsNeedGetHisKQuote_Max when the first check finds nothing to
                    // fetch.
                    if (quote == null) quote = m_oHolyskyDataManagers.CurrentDataManager.IsNeedGetHisKQuote_Max();
                    if (quote != null)
                    {
                        ArrayList list = new ArrayList(quoteht.Keys);
                        // A request goes out only when this kt is new or its last requested time
                        // differs; a second scroll that stops at the same oldest bar time sends
                        // nothing.
                        if (list.Contains(quote.kt))
                        {
                            KQuote q = (KQuote)quoteht[quote.kt];
                            if (q.qt != quote.qt)
                            {
                                quoteht[quote.kt] = quote;
                                GetKQuoteByTimeCount(quote.qt, HSChart.StockBarsCount * 2, enDirectionType.Front, m_oHolyskyDataManagers.CurrentDataManager.EnKQuoteDataType, false);
                            }
                        }
                        else
                        {
                            quoteht.Add(quote.kt, quote);
                            GetKQuoteByTimeCount(quote.qt, HSChart.StockBarsCount * 2, enDirectionType.Front, m_oHolyskyDataManagers.CurrentDataManager.EnKQuoteDataType, false);
                        }
                    }
                }
            }
        }
        #endregion

        private void timer_getdata_Tick(object sender, EventArgs e)
        {
            Quote quote = GlobalInfo.g_oQuoteList.GetLock(m_oContractInfo.m_lId);
            if (quote != null)
            {
                // Stopping first means the initial load is sent once; until a quote exists the
                // timer keeps ticking.
                this.timer_getdata.Stop();

                // Loads 300 bars (StockBarsCount 100 times 3) before the latest quote time for
                // every held cycle, with the visible one flagged first.
                GetAllKQuoteByTimeCount(quote.qt, HSChart.StockBarsCount * 3, enDirectionType.Front, true);
            }
        }

        //处理行情队列ThreadMethod
        private void DealQuoteMenthd()
        {
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    List<Quote> index = new List<Quote>();
                    // Drains the whole queue under the lock and then works on the local list, so
                    // MsgResponse can keep enqueueing meanwhile.
                    lock (m_QuoteQueue)
                    {
                        while (m_QuoteQueue.Count > 0)
                        {
                            index.Add(m_QuoteQueue.Dequeue());
                        }
                    }

                    // Quotes drained before the handle exists are dropped.
                    if (base.IsHandleCreated)
                    {
                        if (index != null && index.Count > 0)
                        {
                            List<TQuote> ll = new List<TQuote>();
                            foreach (Quote item in index)
                            { 
                                // Each quote becomes a TQuote with id as text, n, h and l as
                                // doubles, and qt; it updates the bars and is also collected for
                                // drawing.
                                TQuote v = new TQuote();
                                v.id = item.id.ToString();
                                v.n = Convert.ToDouble(item.n);
                                v.h = Convert.ToDouble(item.h);
                                v.l = Convert.ToDouble(item.l);
                                v.qt = item.qt;
                                ll.Add(v);

                                m_oHolyskyDataManagers.UpdateTickQuote(v);
                            }

                            // The whole batch goes to the chart in one call rather than one call
                            // per quote.
                            UpdateQuote_UI(ll);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                // The 50 ms pause means quotes are drawn in batches, at most about twenty passes a
                // second.
                Thread.Sleep(50);
            }
        }

        //更新报价数据
        private void UpdateQuote_UI(List<TQuote> quotelist)
        {
            try
            {
                HSChart.UpdateChartByLiveQuote(quotelist);

            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        private void HSChart_ShowKChartEvent(object sender, DataCycleEventArgs e)
        {
            // Passes the chart's K-line button click on to this form's KLineBtnClicked
            // subscribers.
            RaiseKLineBtnClicked(sender, e);
        }

        private void HSChart_ShowTimeChartEvent(object sender, EventArgs e)
        {
            // The time chart form is built only once; later clicks reuse the one already in
            // TopPanel.
            if (HSChart.TopPanel.Controls.Count == 0)
            {
                //生成分时图Form并显示出来
                TimeChartForm timechart = new TimeChartForm(m_oContractInfo);
                timechart.TopLevel = false;
                timechart.FormBorderStyle = FormBorderStyle.None;
                timechart.Dock = DockStyle.Fill;
                HSChart.TopPanel.Controls.Add(timechart);
                timechart.Show();
            }

            // Subscribers get TimeLineEventArgs built with null.
            RaiseTimeLineBtnClicked(sender, new TimeLineEventArgs(null));
        }

        #region 资源管理

        /// <summary>
        /// 释放资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container owns timer_getdata, so disposing it also disposes the timer.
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
            this.components = new System.ComponentModel.Container();
            this.HSChart = new TorlaNia.TorlaNia();
            this.timer_getdata = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // HSChart
            // 
            this.HSChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HSChart.IxverenDataManagers = null;
            this.HSChart.Location = new System.Drawing.Point(0, 0);
            this.HSChart.Name = "HSChart";
            this.HSChart.Size = new System.Drawing.Size(668, 347);
            this.HSChart.StockBarsCount = 100;
            this.HSChart.TabIndex = 1;
            this.HSChart.DataCycleChanged += new TorlaNia.TorlaNia.DataCycleChangedEventHandler(this.HSChart_DataCycleChanged);
            this.HSChart.ShowTimeChartEvent += new System.EventHandler(this.HSChart_ShowTimeChartEvent);
            this.HSChart.ShowKChartEvent += new System.EventHandler<TorlaNia.DataCycleEventArgs>(this.HSChart_ShowKChartEvent);
            this.HSChart.ViewChanged += new TorlaNia.TorlaNia.ViewChangedEventHandler(this.HSChart_ViewChanged);
            // 
            // timer_getdata
            // 
            this.timer_getdata.Tick += new System.EventHandler(this.timer_getdata_Tick);
            // 
            // ChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(668, 347);
            this.Controls.Add(this.HSChart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ChartForm";
            this.TabText = "图表";
            this.Text = "图表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartForm_FormClosing);
            this.Load += new System.EventHandler(this.ChartForm_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
