/*
 * Hosts a ChartContractCard in a dockable window and keeps it supplied with data from the message
 * server. On load it connects, subscribes to several notification keys and selects a first
 * contract. Incoming messages are marshalled to the UI thread and dispatched by MsgResponse. Quote
 * notifications pass through a queue drained by a thread pool worker that posts at most one quote
 * to the card every 400 ms, while other updates reach the card directly. Switching contract either
 * reuses cached tick history or requests it, and order requests from the card open an edit dialog.
 */
using GarriRel.library;
using GarriRel.message;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace TraderClient
{
    public class ChartContractForm : WeifenLuo.WinFormsUI.Docking.DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// One client per form. Its Identity is set in Load and is also the Sender of history
        /// requests, so the replies come back to this form.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();

        private String m_szIdentity = string.Empty;

        private ChartContractCard ccc_contractinfo;

        private ContractInfo m_oContractInfo = null;

        /// <summary>
        /// Keeps the worker loop running; it is cleared in FormClosing.
        /// </summary>
        private bool m_handleQuote = true;

        /// <summary>
        /// Filled on the UI thread by MsgResponse and drained by HandleQuoteMethod on a pool
        /// thread, so it is used only through its locking methods.
        /// </summary>
        private SafetyQueue<Quote> m_QuoteQueue = new SafetyQueue<Quote>();

        public ChartContractForm()
        {
            InitializeComponent();

            SetFormStyle();

            SetLanguage();

            // The worker starts in the constructor, before the window handle exists; until then
            // the IsHandleCreated check drops any dequeued quote.
            WaitCallback handle = new WaitCallback(HandleQuoteMethod);
            ThreadPool.QueueUserWorkItem(handle, null);
        }

        /// <summary>
        /// Loops until m_handleQuote is cleared, taking one quote per pass and then sleeping 400
        /// ms, so at most about 2.5 quotes per second reach the card. The card is touched only
        /// inside BeginInvoke, on the UI thread.
        /// </summary>
        private void HandleQuoteMethod(Object obj)
        {
            while (m_handleQuote)
            {
                Quote oQuote = m_QuoteQueue.DequeueLock();
                if (oQuote != null && this.IsHandleCreated)
                {
                    this.BeginInvoke(new EventHandler(delegate(object p, EventArgs d)
                        {
                            // Checked again on the UI thread because the contract may have been
                            // switched between enqueueing and this delegate running.
                            if (oQuote != null && m_oContractInfo != null && oQuote.id == m_oContractInfo.m_lId)
                            {
                                ccc_contractinfo.UpdateQuotePrice(oQuote.Copy());
                            }
                        }));
                }
                Thread.Sleep(400);
            }
        }

        /// <summary>
        /// The identity joins the form's ToString with its window handle, so each open form gets
        /// its own. A failure disposes the client and is only logged, leaving the form without live
        /// data.
        /// </summary>
        private void ChartContractForm_Load(object sender, EventArgs e)
        {
            try
            {
                m_szIdentity = this.ToString() + "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(Message_MessageReceived);
                m_oMessageClient.Connect(HSMessageServer.ServerSite);

                //报价
                string key = string.Format(GlobalInfo.g_MsgFormat_Post, 1, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);
                // Each key joins a message id with the notify type through
                // GlobalInfo.g_MsgFormat_Post; MsgResponse switches on the same ids.
                m_oMessageClient.Subscibe(new object[] { key });
                //报价更新
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 15261, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);
                m_oMessageClient.Subscibe(new object[] { key });
                //报价订阅状态
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 2, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);
                m_oMessageClient.Subscibe(new object[] { key });
                //品种变换
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 21, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);  
                m_oMessageClient.Subscibe(new object[] { key }); 
                //每日走势
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 10110, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);
                m_oMessageClient.Subscibe(new object[] { key });
                key = string.Format(GlobalInfo.g_MsgFormat_Post, 30, (Int32)enHSMessageType.TYPE_NOTIFY_MODIFY);
                m_oMessageClient.Subscibe(new object[] { key });

                // Picks a first contract once the client is connected and subscribed.
                InitFirstContract();
            }
            catch (Exception oException)
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(oException);
            }
        }

        private void ChartContractForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }

                // The worker sees the cleared flag on its next pass, at most about 400 ms later.
                m_handleQuote = false;
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// Binds a new contract: loads its current quote and QuotePV from the global caches,
        /// rebuilds the card, then fills the tick chart. A cache entry holding at least one quote
        /// is used at once. Otherwise history is requested, and the card is filled when the reply
        /// reaches MsgResponse.
        /// </summary>
        public void SwitchChartContractInfo(ContractInfo obj)
        {
            m_oContractInfo = obj;
            m_oContractInfo.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(m_oContractInfo.m_lId);
            m_oContractInfo.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_oContractInfo.m_lId);

            ccc_contractinfo.InitContractInfo(m_oContractInfo);

            Boolean isGetTickGraph = true;

            if (GlobalInfo.m_dirHisQuote.ContainsKey(m_oContractInfo.m_lId))
            {
                if (GlobalInfo.m_dirHisQuote[m_oContractInfo.m_lId].Count > 0)
                {
                    // An entry that exists but is still empty, such as one created by an earlier
                    // request, leads to a new request.
                    isGetTickGraph = false;
                }
            }

            if (isGetTickGraph)
            {
                GetHisTickQuoteData(m_oContractInfo.m_lId);
            }
            else
            {
                ccc_contractinfo.InitTickQuotes();
            }
        }

        /// <summary>
        /// Does nothing once a contract is shown. Otherwise it takes the first contract, in global
        /// list order, that is not in the account's hidden list and whose show right equals 1; if
        /// none qualifies, the card stays empty.
        /// </summary>
        public void InitFirstContract()
        {
            try
            {
                if (m_oContractInfo == null)
                {
                    ContractArrayList oList = GlobalInfo.g_oContractList.CopyLock();
                    if (oList.Count > 0)
                    {
                        foreach (ContractInfo obj in oList)
                        {
                            if (!GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(obj.GetIdentity()) && obj.m_cCParameterRights.m_iRights_Show == 1)
                            {
                                SwitchChartContractInfo(obj.Copy());
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        #region IFormSetting 成员

        /// <summary>
        /// 语言设置　根据界面
        /// </summary>
        public void SetLanguage()
        {

        }

        /// <summary>
        /// 设置窗体风格
        /// </summary>
        public void SetFormStyle()
        {
            //双缓冲
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote");
        }

        #endregion

        /// <summary>
        /// The payload is posted to MsgResponse with BeginInvoke so it is handled on the UI thread;
        /// messages that arrive before the window handle exists are dropped.
        /// </summary>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                HSMessageStruct oContent = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse del_MessageResponse = new GlobalInfo.Del_MessageResponse(MsgResponse);

                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(del_MessageResponse, oContent);
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// Runs on the UI thread and dispatches on MsgId. Most cases also require an expected
        /// message type, so the same id arriving with another type is ignored.
        /// </summary>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 1://报价
                        {
                            if (msg.MsgType == enHSMessageType.TYPE_NOTIFY_MODIFY)
                            {
                                Quote obj = msg.Content as Quote;
                                // Quotes are queued rather than drawn here so the worker can
                                // throttle them. Message 1 carries every contract's quotes, so only
                                // this card's contract is queued, or the queue outgrows the worker.
                                if (obj != null && m_oContractInfo != null && obj.id == m_oContractInfo.m_lId)
                                {
                                    m_QuoteQueue.EnqueueLock(obj.Copy());
                                }
                            }
                        }
                        break;
                    case 2://报价订阅状态
                        {
                            if (msg.MsgType == enHSMessageType.TYPE_NOTIFY_MODIFY)
                            {
                                QuotePV quotePV = msg.Content as QuotePV;
                                if (quotePV != null && m_oContractInfo != null && quotePV.ctid == m_oContractInfo.m_lId)
                                {
                                    ccc_contractinfo.UpdateQuotePVPrice(quotePV.Copy());
                                }
                            }
                        }
                        break;
                    case 15261://报价更新
                        {
                            if (msg.MsgType == enHSMessageType.TYPE_NOTIFY_MODIFY)
                            {
                                // Reloads QuotePV from the global cache and rebuilds the card's
                                // drawing helper for the same contract.
                                m_oContractInfo.QuotePVInfo = GlobalInfo.g_oQuotePVList.GetLock(m_oContractInfo.m_lId);
                                ccc_contractinfo.InitContractInfo(m_oContractInfo);
                            }
                        }
                        break;
                    // Reply to the request sent by GetHisTickQuoteData; InitTickQuotes then reads
                    // the global history cache.
                    case 10115://回复走势图数据结果
                        if (msg.MsgType == enHSMessageType.TYPE_REPLY_RESULT)
                        {
                            this.ccc_contractinfo.InitTickQuotes();
                        }
                        break;
                    case 21://合约变换消息
                        if (msg.MsgType == enHSMessageType.TYPE_NOTIFY_MODIFY)
                        {
                            ContractInfo obj = msg.Content as ContractInfo;
                            if (obj != null)
                            {
                                // Only a different contract causes a switch; before a first
                                // contract is chosen, this message is ignored.
                                if (m_oContractInfo != null && obj.m_lId != m_oContractInfo.m_lId)
                                {
                                    SwitchChartContractInfo(obj);
                                }
                            }
                        }
                        break;
                    case 10110://每日走势
                        break;
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// Limit_Open requests open Order_EditForm, and every other type opens CloseOrder_EditForm.
        /// Both are modal and owned by this form, so the call blocks until the dialog closes.
        /// </summary>
        private void ccc_contractinfo_SubmitOrderEvent(OrderSubmitInfo e)
        {
            if (e.m_enEditOrderType == enEditOrderType.Limit_Open)
            {
                Order_EditForm frmOpenOrderEditForm = new Order_EditForm();
                frmOpenOrderEditForm.m_oOrderSubmitInfo = e;
                frmOpenOrderEditForm.ShowDialog(this);
            }
            else
            {
                CloseOrder_EditForm closeOrderEditForm = new CloseOrder_EditForm();
                closeOrderEditForm.m_oOrderSubmitInfo = e;
                closeOrderEditForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sends the business service a request for 50 ticks of the given contract. It then makes
        /// sure a cache entry exists for the id, so a later switch finds the entry even before the
        /// reply arrives.
        /// </summary>
        private void GetHisTickQuoteData(long cid)
        {
            try
            {
                HSMessageStruct request = new HSMessageStruct();
                request.Sign = string.Format(GlobalInfo.g_MsgFormat, 10115, (Int32)enHSMessageType.TYPE_REQUEST, GlobalInfo.g_iMsgQuantity);
                request.Sender = m_szIdentity;
                request.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> oparam = new Dictionary<string, object>();
                oparam.Add(MyKeys.TickChart_symbolid, cid);
                oparam.Add(MyKeys.TickChart_count, 50);
                request.Content = oparam;
                m_oMessageClient.Notify(request.Receiver, request.oMessageDocument);

                if (!GlobalInfo.m_dirHisQuote.ContainsKey(cid))
                {
                    GlobalInfo.m_dirHisQuote.Add(cid, new HisQuoteArrayList());
                }
            }
            catch (Exception oException)
            {
                Program.g_HSLog.Write(oException);
            }
        }

        /// <summary>
        /// Disposed together with the form through Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the card with its colors and display flags and docks it to fill the form. It also
        /// wires the card's SubmitOrderEvent and the form's Load and FormClosing handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ChartContractCardColorTable chartContractCardColorTable1 = new ChartContractCardColorTable();
            this.ccc_contractinfo = new ChartContractCard();
            this.SuspendLayout();
            // 
            // ccc_contractinfo
            // 
            this.ccc_contractinfo.BackColor = System.Drawing.Color.Black;
            chartContractCardColorTable1.BorderColor = System.Drawing.Color.FromArgb(176, 0, 0);
            chartContractCardColorTable1.BorderWidth = 1F;
            chartContractCardColorTable1.CommonColor = System.Drawing.Color.FromArgb(192, 192, 192);
            chartContractCardColorTable1.CommonFontSize = 10F;
            chartContractCardColorTable1.DownColor = System.Drawing.Color.FromArgb(0, 230, 0);
            chartContractCardColorTable1.QquantityColor = System.Drawing.Color.FromArgb(240, 248, 138);
            chartContractCardColorTable1.RowHeight = 22;
            chartContractCardColorTable1.Title_FontSize = 11F;
            chartContractCardColorTable1.TitleColor = System.Drawing.Color.FromArgb(240, 248, 136);
            chartContractCardColorTable1.UpColor = System.Drawing.Color.FromArgb(255, 50, 50);
            this.ccc_contractinfo.ColorTable = chartContractCardColorTable1;
            this.ccc_contractinfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ccc_contractinfo.IsShowContractName = true;
            this.ccc_contractinfo.IsShowContractPrice = true;
            this.ccc_contractinfo.IsShowOrderPrice = true;
            this.ccc_contractinfo.IsShowPriceDetatil = true;
            this.ccc_contractinfo.IsShowRightMenu = true;
            this.ccc_contractinfo.Location = new System.Drawing.Point(0, 0);
            this.ccc_contractinfo.Margin = new System.Windows.Forms.Padding(0);
            this.ccc_contractinfo.Name = "ccc_contractinfo";
            this.ccc_contractinfo.Size = new System.Drawing.Size(200, 347);
            this.ccc_contractinfo.TabIndex = 2;
            this.ccc_contractinfo.SubmitOrderEvent += new ChartContractCard.Del_SubmitOrder(this.ccc_contractinfo_SubmitOrderEvent);
            // 
            // ChartContractForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(200, 347);
            this.CloseButton = false;
            this.Controls.Add(this.ccc_contractinfo);
            this.DockAreas = ((WeifenLuo.WinFormsUI.Docking.DockAreas)((((WeifenLuo.WinFormsUI.Docking.DockAreas.DockLeft | WeifenLuo.WinFormsUI.Docking.DockAreas.DockRight)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.DockBottom)
            | WeifenLuo.WinFormsUI.Docking.DockAreas.Document));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "ChartContractForm";
            this.TabText = "图表";
            this.Text = "图表";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ChartContractForm_FormClosing);
            this.Load += new System.EventHandler(this.ChartContractForm_Load);
            this.ResumeLayout(false);

        }
    }
}
