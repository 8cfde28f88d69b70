/*
 * Shows an intraday price chart for a single contract in a dockable window. On load it connects a
 * message client, subscribes to quote-change messages, sets up the chart and starts two background
 * threads. A one-shot timer then sends a history request. The answer supplies the trading time
 * sections and the past bars. Live quotes for this contract are queued from the UI-thread handler.
 * A polling thread drains that queue once history has loaded and passes the converted bars to
 * UpdateQuote_UI, which fills minute gaps and appends points to the chart. The other thread waits
 * until the server-adjusted clock falls inside a section, then re-runs chart setup once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorlaNia;
using GarriRel.message;
using GarriRel.library;
using WeifenLuo.WinFormsUI.Docking;
using System.Threading;

namespace TraderClient
{
    /// <summary>
    /// 分时图
    /// </summary>
    public class TimeChartForm : DockContent, IFormSetting, IMessageDeal
    {
        #region TimeChartForm

        #region property

        /// <summary>
        /// Backing field for the shown contract. InitChart reads its fields without a null check,
        /// so it must be set through the constructor or the property before OnLoad runs.
        /// </summary>
        private ContractInfo m_ContractInfo = null;
        /// <summary>
        /// 合约信息
        /// EN:Contract information
        /// </summary>
        public ContractInfo ContractInfo
        {
            get
            {
                return this.m_ContractInfo;
            }
            set
            {
                this.m_ContractInfo = value;
            }
        }

        /// <summary>
        /// 报价队列
        /// EN:Quote queue
        /// </summary>
        private Queue<Quote> m_QuoteQueue = new Queue<Quote>();

        /// <summary>
        /// 是否已加载当天时间轴
        /// EN:Whether loaded the time axis of the current day
        /// </summary>
        private bool m_LoadTimeInterval = false;

        /// <summary>
        /// 消息通讯客户端
        /// EN:Message communications client
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// 标识
        /// EN:identification
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Absolute trading time ranges. CalTimeSections replaces them when a history answer
        /// arrives. UpdateQuote_UI uses them to drop out-of-session quotes, and ValidateTimeSection
        /// polls them.
        /// </summary>
        private TimeSections m_TimeSections = new TimeSections();
        public TimeSections TimeSections
        {
            get { return this.m_TimeSections; }
            set { this.m_TimeSections = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// 构造函数
        /// EN:Construction function
        /// </summary>
        public TimeChartForm()
        {
            // The parameterless path leaves m_ContractInfo null, so the ContractInfo property must
            // be assigned before the form loads.
            InitializeComponent();
            this.SetFormStyle();

            this.SetLanguage();
        }

        public TimeChartForm(ContractInfo contractInfo)
        {
            InitializeComponent();
            this.m_ContractInfo = contractInfo;
            this.SetFormStyle();
            this.SetLanguage();
        }

        /// <summary>
        /// Runs on the UI thread through Invoke from ValidateTimeSection. It repeats chart setup,
        /// which also restarts the history request.
        /// </summary>
        private void TimeSectionHandler(object sender, EventArgs e)
        {
            InitChart();
        }

        /// <summary>
        /// Background loop on m_ValidateTimeSection. Every 500 ms, once sections exist (that is,
        /// after a history answer), it checks the server-adjusted time. On the first hit it
        /// reinitializes the chart and clears its own flag, so the loop ends.
        /// </summary>
        private void ValidateTimeSection()
        {
            while (this.m_bValidateTimeSection)
            {
                try
                {
                    if (this.TimeSections != null && this.TimeSections.Count > 0)
                    {
                        double timeLicePosion = 0;
                        bool flag = false;
                        // g_dbServerTimeDelay is a seconds offset added to the local clock. The
                        // second check moves the same moment back one day, so a session that began
                        // on the previous calendar date can still match.
                        if (this.TimeSections.ValidateTimeInTimeSection(DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay), out timeLicePosion))
                        {
                            flag = true;
                        }
                        else if (this.TimeSections.ValidateTimeInTimeSection(DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay).AddDays(-1), out timeLicePosion))
                        {
                            flag = true;
                        }

                        if (flag)
                        {
                            // Invoke blocks this thread until InitChart has finished on the UI
                            // thread. Only after that is the flag cleared, so setup runs once per
                            // load from here.
                            this.Invoke(new EventHandler(TimeSectionHandler));
                            this.m_bValidateTimeSection = false;
                        }
                    }
                    Thread.Sleep(500);
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
            }
        }

        #endregion

        #region Event

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Type name plus window handle gives each open chart its own message identity. Reading
            // Handle here is possible because the handle exists by the time OnLoad runs.
            m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
            m_oMessageClient.Identity = m_szIdentity;
            m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
            m_oMessageClient.Connect(HSMessageServer.ServerSite);

            // Subscribes to quote-change broadcasts. Each delivery reaches Message_MessageReceived
            // and then the HQ_About_QUO case of MsgResponse.
            string subscibeName = string.Format(GlobalInfo.g_MsgFormat_Post, enMessageTable.HQ_About_QUO, (int)enHSMessageAction.Change);
            this.m_oMessageClient.Subscibe(subscibeName);

            InitChart();

            // The threads are created once and started here. Starting an already started Thread
            // throws ThreadStateException, so this must run only once per form instance.
            if (m_DealQuoteThread == null)
            {
                m_DealQuoteThread = new Thread(new ThreadStart(DealQuoteMenthd));
            }
            m_DealQuoteThread.IsBackground = true;
            m_DealQuoteThread.Start();

            if (this.m_ValidateTimeSection == null)
            {
                this.m_ValidateTimeSection = new Thread(new ThreadStart(this.ValidateTimeSection));
            }
            this.m_ValidateTimeSection.IsBackground = true;
            this.m_ValidateTimeSection.Start();
        }

        #endregion

        #region Init

        /// <summary>
        /// 初始化视图图表
        /// EN:Initialization view chart
        /// </summary>
        private void InitChart()
        {
            #region base param

            // Maps the contract's id, symbol, name and price scale into the chart's symbol
            // description.
            SymbolInfo symbolInfo = new SymbolInfo();
            symbolInfo.m_szSymbolId = this.m_ContractInfo.m_lId.ToString();
            symbolInfo.m_szSymbolCode = m_ContractInfo.m_szSymbol;
            symbolInfo.m_szSymbolName = m_ContractInfo.m_szName;
            symbolInfo.m_iPriceDigits = m_ContractInfo.m_iScale;

            this.timeChart.TimeControlBaseParams.ShowBottomLine = true;
            this.timeChart.TimeControlBaseParams.ShowRightLine = true;

            // Clears previously loaded points, so a re-init after login or after the time-section
            // trigger starts from an empty chart before history is requested again.
            this.timeChart.DataSourceProvider.DataSouce.Clear();

            // Padding is 55 px left and right and 20 px top and bottom. The base price is the
            // guide price for category 2 or 3, and m_dbYesReckonPrice for any other category.
            this.timeChart.InitParam(symbolInfo, new Padding(55, 20, 55, 20), ((m_ContractInfo.m_iCategory == 3 || m_ContractInfo.m_iCategory == 2) ? m_ContractInfo.m_dbGuidePrice : m_ContractInfo.m_dbYesReckonPrice));

            this.timeChart.TimeControlBaseParams.RowMinHeight = 25;
            #endregion

            // Attaches the shared quote entry for this contract id from the global quote list.
            m_ContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_ContractInfo.m_lId);

            // The first tick stops the timer and sends one history request. No Interval is set, so
            // the Windows Forms default applies.
            timer_getdata.Start();
        }

        #endregion

        #region Request Data

        /// <summary>
        /// 获取分时图报价
        /// EN:Get the time plan quote
        /// </summary>
        private void GetTimeLineQuote()
        {
            // Builds a His_PCT request addressed to the business service. Its content maps the
            // timeline id key to a one-element list holding this contract's id. The answer returns
            // through MsgResponse.
            HSMessageStruct HSMS = new HSMessageStruct();
            HSMS.Sign = string.Format(GlobalInfo.g_MsgFormat, enMessageTable.His_PCT, (int)enHSMessageType.Request, GlobalInfo.g_iMsgQuantity);
            HSMS.Sender = m_szIdentity;
            HSMS.Receiver = Program.g_BizComm.ServiceIdentity;
            List<long> ids = new List<long>();
            Dictionary<string, object> messageContent = new Dictionary<string, object>();
            ids.Add(m_ContractInfo.m_lId);
            messageContent.Add(MyKeys.Chart_TimeLine_id, ids);
            HSMS.Content = messageContent;
            m_oMessageClient.Notify(HSMS.Receiver, HSMS.oMessageDocument);
        }

        #endregion

        #region Set Form Style

        /// <summary>
        /// Set form language.
        /// EN:Set the form language
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式
        /// EN:Set the form style
        /// </summary>
        public void SetFormStyle()
        {
            // Double-buffered user painting reduces flicker while the chart redraws.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }

        #endregion

        #region local data

        #region Message

        /// <summary>
        /// 消息通讯代理
        /// EN:Message communications agent
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">消息</param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            // Called on the message client's thread. BeginInvoke posts MsgResponse to the UI
            // thread without waiting. Messages that arrive before the window handle exists are
            // dropped.
            try
            {
                HSMessageStruct HSMS = (HSMessageStruct)e.Message.Annex;

                GlobalInfo.Del_MessageResponse delMessageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(delMessageResponse, new object[] { HSMS });
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Turns time-of-day strings (bntime/edtime) into dated ranges. The anchor day is today, or
        /// yesterday if the first start has not yet been reached in server-adjusted time. Any time
        /// whose hour is below the first start's hour moves to the next day. For example, with
        /// sections 21:00-02:30 and 09:00-10:15 at 10:00, the anchor is yesterday, giving 21:00
        /// yesterday to 02:30 today and then 09:00 to 10:15 today. A parse failure is logged and
        /// the partly filled result is returned.
        /// </summary>
        private TimeSections CalTimeSections(List<TimeChart> tcs)
        {
            TimeSections timeSections = new TimeSections();
            try
            {
                if (tcs != null && tcs.Count > 0)
                {
                    DateTime dtFirst = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd ") + tcs[0].bntime);// 第一个时间段开始时间
                    if ((DateTime.Now.AddSeconds(GlobalInfo.g_dbServerTimeDelay) - dtFirst).TotalMilliseconds < 0)
                    {
                        dtFirst = dtFirst.AddDays(-1);                        
                    }
                    foreach (var tc in tcs)
                    {
                        DateTime dt = DateTime.Parse(dtFirst.ToString("yyyy-MM-dd ") + tc.bntime);
                        // Only hours are compared, so a time in the same hour as the first start
                        // stays on the anchor day.
                        if (dt.Hour < dtFirst.Hour)
                            dt = dt.AddDays(1);

                        DateTime dt2 = DateTime.Parse(dtFirst.ToString("yyyy-MM-dd ") + tc.edtime);
                        if (dt2.Hour < dtFirst.Hour)
                            dt2 = dt2.AddDays(1);

                        TimeSection ts = new TimeSection();
                        ts.StartTime = dt;
                        ts.EndTime = dt2;

                        timeSections.Add(ts);
                    }
                }
            }
            catch(Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            return timeSections;
        }

        /// <summary>
        /// Runs on the UI thread and dispatches by message id. Any exception, including a missing
        /// content key in the indexer, is logged and the message is ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case enMessageTable.His_PCT:
                        if (msg.MsgType == enHSMessageType.Answer)
                        {
                            Dictionary<string, object> content = msg.Content as Dictionary<string, object>;
                            List<KQuote> klist = content[MyKeys.DataPacket_body_kqn] as List<KQuote>;
                            List<TimeChart> ctt = content[MyKeys.DataPacket_body_ctt] as List<TimeChart>;
                            if (ctt != null && ctt.Count > 0)
                            {
                                m_TimeSections = CalTimeSections(ctt);
                                // Divides the default slice count of 8 among sections with integer
                                // division: 1 section gives 8, 3 give 2, and more than 8 give 0.
                                if (m_TimeSections.Count > 0)
                                this.timeChart.TimeControlBaseParams.TimesLiceCount= 8 / m_TimeSections.Count;
                            }
                            if (klist != null)
                            {
                                // History is processed through delegate BeginInvoke on a pool
                                // thread, so the UI thread is not held while bars are converted.
                                Del_UpdateHisData_Begin delUpdateHisData = new Del_UpdateHisData_Begin(UpdateHisData_Begin);
                                //用异步
                                delUpdateHisData.BeginInvoke(klist, null, null);
                            }
                        }
                        break;

                    case enMessageTable.HQ_About_QUO:

                        // Keeps only quotes for this contract. A copy goes into the queue under
                        // the same lock that the drain thread takes.
                        Quote qtt = msg.Content as Quote;

                        lock (m_QuoteQueue)
                        {
                            if (qtt != null && m_ContractInfo != null)
                                if (qtt.id == m_ContractInfo.m_lId)
                                {
                                    m_QuoteQueue.Enqueue(qtt.Copy());
                                }
                        }
                        break;

                    // After a login the chart is rebuilt, which clears its points and requests
                    // history again.
                    case enMessageAction.Login:
                        InitChart();
                        break;

                    case enMessageAction.Logout:
                        break;
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #endregion       

        /// <summary>
        /// 定时器
        /// EN:Timer
        /// </summary>
        private void timer_getdata_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick one-shot per InitChart.
            timer_getdata.Stop();
            GetTimeLineQuote();
        }

        /// <summary>
        /// 需要对队列数据处理委托
        /// EN:Need to the queue data processing entrustment
        /// </summary>
        private bool m_bStopDealQuoteThread = true;
        /// <summary>
        /// Drain thread for m_QuoteQueue. It runs while m_bStopDealQuoteThread is true, despite
        /// that name, and Dispose sets the flag to false.
        /// </summary>
        private Thread m_DealQuoteThread = null;
        /// <summary>
        /// Polls every 50 ms. Until UpdateHisData_Begin sets m_LoadTimeInterval, quotes stay queued
        /// and are appended after history. The queue is emptied under the lock and converted
        /// outside it. A drained batch is discarded if the handle is not created.
        /// </summary>
        private void DealQuoteMenthd()
        {
             while (m_bStopDealQuoteThread)
             {
                 try
                 {
                     if (m_LoadTimeInterval)
                     {
                         List<Quote> quotelist = new List<Quote>();
                         lock (m_QuoteQueue)
                         {
                             while (m_QuoteQueue.Count > 0)
                             {
                                 quotelist.Add(m_QuoteQueue.Dequeue());
                             }
                         }

                         if (this.IsHandleCreated)
                         {
                             if (quotelist != null && quotelist.Count > 0)
                             { 
                                 List<KQuote> list = new List<KQuote>();

                                 foreach (var qt in quotelist)
                                 {
                                     KQuote kk = new KQuote();
                                     kk.id =  qt.id.ToString() ;
                                     // n becomes the close, h and l pass through, qt is the time
                                     // string, and cv becomes the volume.
                                     kk.c = Convert.ToDouble(qt.n);
                                     kk.h = Convert.ToDouble(qt.h);
                                     kk.l = Convert.ToDouble(qt.l);
                                     kk.qt = qt.qt ;
                                     kk.v = Convert.ToDouble(qt.cv);
                                     list.Add(kk);
                                 }
                                 UpdateQuote_UI(list);
                             }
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
        /// 报价处理
        /// EN:Quotation handling
        /// </summary>
        /// <param name="quotelist"></param>
        private void UpdateQuote_UI(List<KQuote> quotelist)
        {
            // Called from worker threads. It builds chart points for matching quotes, then updates
            // the chart through BeginInvoke. An empty result returns without touching the chart.
            try
            {
                List<DataPakcet> dplist = new List<DataPakcet>();
                // Midnight today, the reference for normalizing quote dates.
                DateTime dt = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));
                if (quotelist != null && quotelist.Count > 0)
                {
                    foreach (var q in quotelist)
                    {
                        if (q.id != this.m_ContractInfo.m_lId.ToString())
                        {

                        }
                        else
                        {
                            DataPakcet dp = new DataPakcet();
                            dp.c = q.c;
                            DateTime time = Convert.ToDateTime(q.qt);
                            // The span is measured from the quote back to today's midnight. More
                            // than 48 h moves the quote to yesterday at the same time of day, and
                            // 24 to 48 h moves it to today. For example, 09:30 three days ago
                            // becomes 09:30 yesterday, 09:30 two days ago becomes 09:30 today, and
                            // 09:30 yesterday stays unchanged. q.qt is rewritten so gap filling
                            // and m_PreKQuote see the new date.
                            TimeSpan span = dt - time;
                            if (span.TotalSeconds > 3600 * 48)
                            {
                                time = Convert.ToDateTime(dt.AddDays(-1).ToString("yyyy-MM-dd") + " " + time.ToString("HH:mm:ss"));
                                q.qt = dt.AddDays(-1).ToString("yyyy-MM-dd") + " " + time.ToString("HH:mm:ss");
                            }
                            else if (span.TotalSeconds >= 3600 * 24)
                            {
                                time = Convert.ToDateTime(dt.ToString("yyyy-MM-dd") + " " + time.ToString("HH:mm:ss"));
                                q.qt = dt.ToString("yyyy-MM-dd") + " " + time.ToString("HH:mm:ss");
                            }

                            dp.qt = time.ToOADate();
                            dp.v = q.v;
                            double tlPos=0;
                            
                            // A quote outside every section is skipped before it can become the
                            // gap-fill reference.
                            if (!TimeSections.ValidateTimeInTimeSection(time.AddSeconds(0), out tlPos))
                                continue;
                            
                            // Gap fill adds flat points at the previous close with zero volume for
                            // each whole minute from one minute after the previous quote up to,
                            // but not including, the current quote. For example, previous 10:00:00
                            // and current 10:03:00 add 10:01 and 10:02. Quotes less than a minute
                            // apart add nothing.
                            if (m_PreKQuote != null)
                            {
                                DateTime dt1 = Convert.ToDateTime(m_PreKQuote.qt).AddMinutes(1);
                                DateTime dt2 = Convert.ToDateTime(q.qt);
                                TimeSpan sp = dt2 - dt1;
                                double total = sp.TotalMinutes;
                                if (total > 0)
                                {
                                    for (; dt1.ToOADate() < dt2.ToOADate(); dt1 = dt1.AddMinutes(1))
                                    {
                                        DataPakcet dp1 = new DataPakcet();
                                        dp1.c = m_PreKQuote.c;
                                        dp1.qt = dt1.ToOADate();
                                        dp1.v = 0;
                                        dplist.Add(dp1);
                                    }
                                }
                            }
                            
                            dplist.Add(dp);
                                                  
                            // Kept in a field, so gaps are filled across batches and across the
                            // boundary between history and live data.
                            m_PreKQuote = q.Copy();
                        }
                    }
                }
                if (dplist.Count == 0)
                    return;
                // The sections are pushed into the chart parameters before the points are added,
                // so the chart places them with the latest ranges.
                if (this.timeChart.InvokeRequired)
                {
                    this.BeginInvoke(new EventHandler((sender, e) =>
                    {
                        this.timeChart.TimeControlBaseParams.TimeSections = TimeSections;
                        this.timeChart.AddQuotes(dplist);
                    }));
                }
                else
                {
                    this.timeChart.TimeControlBaseParams.TimeSections = TimeSections;
                    this.timeChart.AddQuotes(dplist);
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        #region Primary data

        /// <summary>
        /// Lets UpdateHisData_Begin be started asynchronously from MsgResponse.
        /// </summary>
        private delegate void Del_UpdateHisData_Begin(List<KQuote> list);

        /// <summary>
        /// 更新历史数据
        /// EN:Update the history data
        /// </summary>
        /// <param name="list"></param>
        private void UpdateHisData_Begin(List<KQuote> list)
        {
            try
            {
                this.m_LoadTimeInterval = true;

                if (list != null && list.Count > 0)
                {                   
                    UpdateQuote_UI(list);
                }
                else
                {
                    this.BeginInvoke(new EventHandler((sender, e) =>
                    {
                        this.timeChart.TimeControlBaseParams.TimeSections = TimeSections;
                        this.timeChart.Render();
                    }));
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }
        #endregion
        #endregion

        #endregion
        #region InitializeComponent

        private System.Windows.Forms.Timer timer_getdata;
        private TorlaNia.TimeChartControl timeChart;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
        protected override void Dispose(bool disposing)
        {
            // Clearing both flags ends the polling loops at their next check. Disposing the
            // message client stops further deliveries.
            if (disposing)
            {
                this.m_bStopDealQuoteThread = false;
                this.m_bValidateTimeSection = false;
                this.m_oMessageClient.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeChartForm));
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
            this.timeChart.BackColor = System.Drawing.Color.Black;
            TorlaNia.DataSourceProvider dataSourceProvider1 = new TorlaNia.DataSourceProvider();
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
            this.timeChart.IsShowWaitInfo = false;
            this.timeChart.Location = new System.Drawing.Point(0, 0);
            this.timeChart.Name = "timeChart";
            this.timeChart.Size = new System.Drawing.Size(699, 388);
            this.timeChart.SymbolInfo = symbolInfo1;
            this.timeChart.TabIndex = 0;
            // 
            // timeControlBaseParam1
            // 
            timeControlBaseParam1.ChartPadding = new System.Windows.Forms.Padding(0);
            timeControlBaseParam1.IsShowTipAndCross = false;
            timeControlBaseParam1.IsShowVolumnChart = true;
            timeControlBaseParam1.RowMinHeight = 18;
            timeControlBaseParam1.ShowBottomLine = false;
            timeControlBaseParam1.ShowLeftLine = false;
            timeControlBaseParam1.ShowRightLine = false;
            timeControlBaseParam1.ShowTopLine = false;
            timeControlBaseParam1.TimeControlColorTable = timeControlColorTable1;
            timeControlBaseParam1.TimesLiceCount = 8;
            // 
            // timeControlColorTable1
            // 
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
            this.timeChart.TimeControlBaseParams = timeControlBaseParam1;
            // 
            // TimeChartForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(699, 388);
            this.Controls.Add(this.timeChart);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)(((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom) 
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TimeChartForm";
            this.ShowInTaskbar = false;
            this.TabText = "分时图";
            this.Text = "分时图";
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        /// <summary>
        /// Loop flag for ValidateTimeSection. It is cleared after the first matching check or by
        /// Dispose.
        /// </summary>
        private bool m_bValidateTimeSection = true;
        private Thread m_ValidateTimeSection = null;
        /// <summary>
        /// Last accepted quote, used as the start point for minute gap filling. It stays null until
        /// the first in-session quote arrives.
        /// </summary>
        private KQuote m_PreKQuote = null;
    }
}
