/*
 * Shows a live intraday chart for one contract in a docking window by merging a one-time history
 * reply with streamed quotes. On load the form registers with the message server, subscribes to
 * quotes, sets up the chart and starts a timer whose first tick sends the history request. Replies
 * arrive on the client's thread and are posted to the UI thread into MsgResponse, which queues
 * this contract's quotes in m_QuoteQueue. A background thread drains that queue under a lock every
 * 50 ms, but only after m_LoadTimeInterval is set once the history has been handed to
 * UpdateQuote_UI, and it loops until Dispose clears m_bStopDealQuoteThread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TorlaNia;
using GarriRel;
using System.Threading;
using GarriRel.message;
using GarriRel.library;

namespace TraderClient
{
    /// <summary>
    ///分时图窗口 20140221
    /// </summary>
    public partial class TimeChartForm_Sec : DockContent, IFormSetting, IMessageDeal
    {
        //合约信息
        private ContractInfo m_ContractInfo;
        //分钟数据
        private bool m_LoadTimeInterval = false;
        /// <summary>
        /// Session start and end, read from the first TimeChart entry of the history reply; they
        /// keep the default DateTime until that reply arrives, and are reapplied to the chart with
        /// every batch.
        /// </summary>
        private DateTime m_beginTime, m_endTime;
        /// <summary>
        /// Shared by the UI thread, which enqueues in MsgResponse, and the quote thread, which
        /// dequeues; every access locks the queue object itself.
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();
        private Thread m_DealQuoteThread;

        //消息客户端
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Filled in OnLoad and used both as the message client's identity and as the sender of
        /// history requests.
        /// </summary>
        private string m_szIdentity = string.Empty;

        //线程控制
        private bool m_bStopDealQuoteThread = true;

        #region 属性

        public ContractInfo ContractInfo
        {
            get { return m_ContractInfo; }
            set { this.m_ContractInfo = value; }
        }
        public DateTime BeginTime { get { return m_beginTime; } }
        public DateTime EndTime { get { return m_endTime; } }
        #endregion

        #region 构造函数

        /// <summary>
        /// Leaves m_ContractInfo null, so ContractInfo must be assigned before the form loads,
        /// because InitChart and the quote filters read its fields.
        /// </summary>
        public TimeChartForm_Sec()
        {
            InitializeComponent();
            this.SetFormStyle();

            this.SetLanguage();
        }

        public TimeChartForm_Sec(ContractInfo contractInfo)
        {
            InitializeComponent();
            m_ContractInfo = contractInfo;
            this.SetFormStyle();
            this.SetLanguage();
        }

        #endregion

        #region 重载及系统函数

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            //标示符
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();

            //消息客户端
            m_oMessageClient.Identity = m_szIdentity;

            //注册接收消息
            m_oMessageClient.MessageReceived += Message_MessageReceived;

            //连接服务器
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Quotes from this subscription can arrive before the history reply; MsgResponse keeps
            // them queued until the drain thread is released.
            string body = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
            m_oMessageClient.Subscibe(body);

            //初始化图形
            this.InitChart();

            //开线程处理收到的行情
            if (m_DealQuoteThread == null)
            {
                m_DealQuoteThread = new Thread(DealQuoteMenthd);
            }
            // As a background thread it does not keep the process alive; its loop ends when
            // Dispose sets m_bStopDealQuoteThread to false.
            m_DealQuoteThread.IsBackground = true;
            m_DealQuoteThread.Start();
        }

        /// <summary>
        ///初始化分时图
        /// </summary>
        private void InitChart()
        {
            //SymbolInfo用于获取SymbolCode用于请求历史数据，获取合约PriceDigits用于y轴刻度显示
            SymbolInfo sInfo = new SymbolInfo();
            sInfo.m_szSymbolId = m_ContractInfo.m_lId.ToString();
            sInfo.m_szSymbolCode = m_ContractInfo.m_szSymbol;
            sInfo.m_szSymbolName = m_ContractInfo.m_szName;
            sInfo.m_iPriceDigits = m_ContractInfo.m_iScale;

            timeChart.TimeControlBaseParams.ShowBottomLine = true;
            timeChart.TimeControlBaseParams.ShowRightLine = true;

            // Padding(55, 20, 55, 20) gives left, top, right and bottom in pixels; yesterday's
            // reckon price is passed with the symbol.
            timeChart.InitParam(sInfo, new Padding(55, 20, 55, 20), m_ContractInfo.m_dbYesReckonPrice);   //初始化分时图
            m_ContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_ContractInfo.m_lId);

            // The designer sets no Interval, so the WinForms default of 100 ms applies and the
            // request goes out from the UI thread shortly after loading.
            timer_getdata.Start();                                              //请求上一交易日起止时间
        }

        private void GetTimeLineQuote()
        {
            //请求数据
            HSMessageStruct msg = new HSMessageStruct();
            // 10120 is the same id MsgResponse switches on for the reply; the other two format
            // arguments are passed as they stand.
            msg.Sign = string.Format(GlobalInfo.g_MsgFormat, 10120, 1, GlobalInfo.g_iMsgQuantity);
            msg.Sender = m_szIdentity;
            msg.Receiver = Program.g_BizComm.ServiceIdentity;

            List<Int64> IdList = new List<long>();
            Dictionary<string, object> dicdata = new Dictionary<string, object>();
            // The request carries a list of ids, here holding only this contract.
            IdList.Add(m_ContractInfo.m_lId);
            dicdata.Add(MyKeys.Chart_TimeLine_id, IdList);
            msg.Content = dicdata;

            // Sent directly to the business service's identity; the reply comes back through
            // Message_MessageReceived.
            m_oMessageClient.Notify(msg.Receiver, msg.oMessageDocument);
        }
        #endregion

        #region IFormSetting 成员

        public void SetLanguage()
        {

        }

        public void SetFormStyle()
        {
            // Double buffering with all painting done in WM_PAINT keeps the form from flickering
            // while the chart redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }

        #endregion

        #region 消息处理

        /// <summary>
        /// 接收消息
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The annex is cast directly; any other type throws and is logged below.
                HSMessageStruct msg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse delResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);
                // Messages that arrive while no window handle exists are dropped; BeginInvoke
                // needs a handle and does not wait, so the client thread is not blocked.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delResponse, new object[] { msg });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 消息响应
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 1:
                        if (msg.MsgType == enHSMessageType.QUOTE)
                        {
                            List<Quote> listQuotes = msg.Content as List<Quote>;
                            if (listQuotes != null && listQuotes.Count > 0)
                            {
                                //缓存行情
                                lock (m_QuoteQueue)
                                {
                                    foreach (Quote OneQuoteInfo in listQuotes)
                                    {
                                        // Only this form's contract is queued, so the drain thread
                                        // never sees other contracts' quotes.
                                        if (OneQuoteInfo != null && m_ContractInfo != null && OneQuoteInfo.id == m_ContractInfo.m_lId)
                                        {
                                            m_QuoteQueue.Enqueue(OneQuoteInfo.Copy());
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case 10120:               //1分钟取值
                        if (msg.MsgType == enHSMessageType.CHART3)
                        {
                            Dictionary<string, object> dic = msg.Content as Dictionary<string, object>;
                            // Indexing throws if either key is missing; the exception is logged,
                            // no times are set and the drain stays gated.
                            List<KQuote> kqlist = dic[MyKeys.DataPacket_body_kqn] as List<KQuote>;
                            List<TimeChart> datalist = dic[MyKeys.DataPacket_body_ctt] as List<TimeChart>;
                            //htst时段信息
                            if (datalist != null && datalist.Count > 0)
                            {
                                // Only the first entry is read; any later entries are ignored.
                                m_beginTime = datalist[0].GetBeginTime();
                                m_endTime = datalist[0].GetEndTime();
                            }
                            //历史数据
                            if (kqlist != null)
                            {
                                Del_UpdateHisData_Begin DelUpdateHisData = new Del_UpdateHisData_Begin(UpdateHisData_Begin);
                                // Delegate BeginInvoke runs UpdateHisData_Begin on a thread-pool
                                // thread so the UI thread returns at once; UpdateQuote_UI posts
                                // the drawing back.
                                DelUpdateHisData.BeginInvoke(kqlist, null, null);
                            }
                        }
                        break;
                    // Recognised but ignored; any id not listed also falls through with no action.
                    case -7:                   //当日起止时间
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion

        #region 请求历史分时行情

        /// <summary>
        /// 请求历史分时行情
        /// </summary>
        private void timer_getdata_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer one-shot, so history is requested once per load.
            timer_getdata.Stop();
            GetTimeLineQuote();
        }

        #endregion

        #region 更新行情

        /// <summary>
        /// 取行情线程
        /// </summary>
        private void DealQuoteMenthd()
        {
            // Keeps looping while the flag is true; once Dispose sets it false the thread exits
            // after its current 50 ms sleep.
            while (m_bStopDealQuoteThread)
            {
                try
                {
                    // Queued quotes are drained only after UpdateHisData_Begin sets this flag,
                    // which happens once a history reply has been drawn. Until then, live quotes
                    // keep piling up in m_QuoteQueue, so they land on the chart after the history.
                    if (m_LoadTimeInterval)
                    {
                        //从队列取出行情
                        List<Quote> listQuote = new List<Quote>();
                        // The whole queue is emptied under one lock, so enqueuing is held off only
                        // briefly and the batch keeps arrival order.
                        lock (m_QuoteQueue)
                        {
                            while (m_QuoteQueue.Count > 0)
                            {
                                listQuote.Add(m_QuoteQueue.Dequeue());
                            }
                        }
                        //更新行情
                        if (this.IsHandleCreated && listQuote != null && listQuote.Count > 0)
                        {
                            List<KQuote> klist = new List<KQuote>();
                            foreach (Quote oneQuote in listQuote)
                            {
                                KQuote kQuote = new KQuote();
                                kQuote.id = oneQuote.id.ToString();
                                // c takes the quote's n field and v its cv field; h and l are
                                // copied, but UpdateQuote_UI keeps only c, qt and v.
                                kQuote.c = Convert.ToDouble(oneQuote.n);
                                kQuote.h = Convert.ToDouble(oneQuote.h);
                                kQuote.l = Convert.ToDouble(oneQuote.l);
                                kQuote.qt = oneQuote.qt;
                                kQuote.v = Convert.ToDouble(oneQuote.cv);
                                klist.Add(kQuote);
                            }
                            // Called from this worker thread, so UpdateQuote_UI takes its
                            // BeginInvoke branch.
                            UpdateQuote_UI(klist);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 更新行情
        /// </summary>
        private void UpdateQuote_UI(List<KQuote> quotelist)
        {
            try
            {
                List<DataPakcet> dplist = new List<DataPakcet>();
                if (quotelist != null && quotelist.Count > 0)
                {
                    foreach (var oneQuote in quotelist)
                    {
                        // Ids are compared as strings because KQuote.id is a string; history
                        // points from the server pass through the same filter.
                        if (oneQuote.id == m_ContractInfo.m_lId.ToString())
                        {
                            DataPakcet d = new DataPakcet();
                            d.c = oneQuote.c;
                            // Stored as an OLE Automation date, a day count whose fraction is the
                            // time of day; for example 06:00 adds 0.25.
                            d.qt = Convert.ToDateTime(oneQuote.qt).ToOADate();
                            d.v = oneQuote.v;
                            dplist.Add(d);
                        }
                    }
                }
                // A batch with no matching points leaves the chart and its start and end times
                // untouched.
                if (dplist.Count == 0)
                {
                    return;
                }
                // Both shown callers run off the UI thread, so the update is posted; posts run in
                // order, and history is posted before the flag releases live quotes, so it reaches
                // AddQuotes first.
                if (timeChart.InvokeRequired)
                {
                    EventHandler eh = (sender, e) =>
                    {
                        // Start and end are reset on each batch so the time axis follows the
                        // session from the latest history reply.
                        timeChart.TimeControlBaseParams.StartTime = this.BeginTime;
                        timeChart.TimeControlBaseParams.EndTime = this.EndTime;
                        timeChart.AddQuotes(dplist);
                    };
                    BeginInvoke(eh);
                }
                else
                {
                    timeChart.TimeControlBaseParams.StartTime = this.BeginTime;
                    timeChart.TimeControlBaseParams.EndTime = this.EndTime;
                    timeChart.AddQuotes(dplist);
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        /// <summary>
        /// Lets the history update be started asynchronously through the delegate's BeginInvoke.
        /// </summary>
        private delegate void Del_UpdateHisData_Begin(List<KQuote> list);
        private void UpdateHisData_Begin(List<KQuote> list)
        {
            try
            {
                if (list != null && list.Count > 0)
                {
                    UpdateQuote_UI(list);
                }
                // An empty history raises the flag too, or queued quotes would never be drawn.
                //开启数据处理线程
                m_LoadTimeInterval = true;
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);
            }
        }

        #endregion
    }
}
