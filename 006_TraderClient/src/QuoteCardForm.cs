/*
 * Shows one quote card per visible contract in a scrolling panel, arranged in a wrapping grid, and
 * keeps the cards current from a message bus. On load the form connects its message client,
 * subscribes to the quote, contract and watchlist topics, and builds the cards from the global
 * contract and quote lists. Incoming messages are passed to the UI thread with BeginInvoke and
 * handled by message id in MsgResponse, which rebuilds the cards or pushes prices into them.
 * m_bIsAcceptQuote is cleared while cards are rebuilt or a refresh is pending; while it is
 * cleared, quote updates and the panel's right-click menu are suppressed. Clicks on a card are
 * rebroadcast as chart-opening messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GarriRel;
using GarriRel.library;
using GarriRel.tool;
using GarriRel.message;

using WeifenLuo.WinFormsUI.Docking;

using Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;


namespace TraderClient
{
    public partial class QuoteCardForm : DockContent, IFormSetting, IMessageDeal
    {
        /// <summary>
        /// The one bus connection used here to subscribe, notify the business service and broadcast
        /// chart requests; it is disposed when the form closes or when loading fails.
        /// </summary>
        private HSMessageClient m_oMessageClient = new HSMessageClient();
        /// <summary>
        /// Filled in during Load and used as this form's bus identity and as the sender of the
        /// refresh request.
        /// </summary>
        private string m_szIdentity = string.Empty;
        /// <summary>
        /// Gate for quote updates and the context menu; false during a card rebuild and from a
        /// refresh request until an 11001 message is handled.
        /// </summary>
        private bool m_bIsAcceptQuote = false;

        public QuoteCardForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that the style flags and the icon apply to the
            // controls already created.
            this.SetFormStyle();
            this.SetLanguage();
        }

        private void QuoteCardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Releases the bus connection opened in Load.
            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        private void QuoteCardForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Reading Handle forces the window handle to be created; combining it with
                // ToString gives each open instance of the form a different identity.
                m_szIdentity = this.ToString()+ "_" + this.Handle.ToString();
                m_oMessageClient.Identity = m_szIdentity;
                m_oMessageClient.MessageReceived += new EventHandler<MessageEventArgs>(this.Message_MessageReceived);
                // The connection must exist before the subscriptions below are sent.
                m_oMessageClient.Connect(HSMessageServer.ServerSite);
                // Each topic uses message id and type 7 in the shared post format; MsgResponse
                // handles ids 1, 10110 and 26 from these subscriptions.
                string txMsg = string.Format(GlobalInfo.g_MsgFormat_Post, 1, 7);
                m_oMessageClient.Subscibe(txMsg);//行情
                txMsg = string.Format(GlobalInfo.g_MsgFormat_Post, 10110, 7);
                m_oMessageClient.Subscibe(txMsg);//品种
                txMsg = string.Format(GlobalInfo.g_MsgFormat_Post, 26, 7);
                m_oMessageClient.Subscibe(txMsg);//自选品种列表
                // The first cards come from the global lists already in memory, without waiting
                // for any reply.
                InitContractControl();
            }
            catch (Exception Err)
            {
                // After a failure the client is disposed, so the form keeps whatever cards were
                // built and receives no further updates.
                if (m_oMessageClient != null)
                {
                    m_oMessageClient.Dispose();
                }
                Program.g_HSLog.Write(Err);
            }
        }

        /// <summary>
        /// 刷新交易品种数据
        /// </summary>
        private void RefreshContractData()
        {
            try
            {
                HSMessageStruct txMsg = new HSMessageStruct();
                // Request 11001 goes directly to the business service with the trader's did, and
                // its reply is handled by case 11001 in MsgResponse.
                txMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, 11001, 1, GlobalInfo.g_iMsgQuantity);
                txMsg.Sender = m_szIdentity;
                txMsg.Receiver = Program.g_BizComm.ServiceIdentity;
                Dictionary<string, object> oContent = new Dictionary<string, object>();
                oContent.Add(MyKeys.Contract_req_did, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                txMsg.Content = oContent;
                m_oMessageClient.Notify(txMsg.Receiver, txMsg.oMessageDocument);
                // Quotes and the menu stay blocked and the spinner keeps running until an 11001
                // message arrives; if none ever comes, they stay that way.
                m_bIsAcceptQuote = false;
                ntLoadingCircle.Visible = true;
                ntLoadingCircle.Active = true;
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        /// <summary>
        /// 初始化交易品种控件
        /// </summary>
        private void InitContractControl()
        {
            try
            {
                // Quote updates are blocked so that none reach cards while the panel is being
                // rebuilt.
                m_bIsAcceptQuote = false;
                // Every existing card is removed, so each call rebuilds the full set from scratch.
                this.panel.Controls.Clear();
                if (GlobalInfo.g_oContractList != null)
                {
                    foreach (ContractInfo oItemContract in GlobalInfo.g_oContractList)
                    {
                        // Contracts whose identity is in the local hide list get no card.
                        if (GlobalInfo.g_oAccountLocalSystemInfo.m_listHideContract.Contains(oItemContract.GetIdentity()))
                        {
                            continue;
                        }
                        // The live quote from the global quote list is attached to the contract
                        // before it is copied into the card.
                        oItemContract.QuoteInfo = GlobalInfo.g_oQuoteList.GetLock(oItemContract.m_lId);
                        QuoteCardControl oCardControl = new QuoteCardControl();
                        oCardControl.BackgroundImage = Program.g_Picture.GetPNG("quotecard_bg");
                        // This is only a placeholder position; MoveTradeCtrl sets the real
                        // position after all cards are added.
                        oCardControl.Location = new System.Drawing.Point(10, 10);
                        oCardControl.Margin = new System.Windows.Forms.Padding(0);
                        // UpdateContractPrice looks up a card by this "contract_{id}" name, so the
                        // two formats must stay the same.
                        oCardControl.Name = string.Format("contract_{0}", oItemContract.m_lId);
                        oCardControl.OpenChart += new QuoteCardControl.del_OpenChart(this.CardControl_OpenChart);
                        oCardControl.OpenTickChart += new QuoteCardControl.del_OpenTickChart(this.CardControl_OpenTickChart);
                        // The card gets a copy, not the shared global contract object.
                        oCardControl.ContractInfo = oItemContract.Copy();
                        this.panel.Controls.Add(oCardControl);
                    }
                }
                MoveTradeCtrl(this.panel);
            }
             catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
            finally
            {
                // The gate reopens even if the rebuild threw.
                m_bIsAcceptQuote = true;
            }
        }

        /// <summary>
        /// 分时图事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        private void CardControl_OpenTickChart(object sender, ContractInfo info)
        {
            // A null contract is ignored; otherwise message 21 is broadcast with the contract as
            // its content for any subscriber to open a tick chart.
            if (info != null)
            {
                HSMessageStruct txMsg = new HSMessageStruct();
                txMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 21, 7);
                txMsg.Content = info;
                m_oMessageClient.Broadcast(txMsg.oMessageDocument);
            }
        }

        /// <summary>
        /// K线图事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="info"></param>
        private void CardControl_OpenChart(object sender, ContractInfo info)
        {
            // Same pattern as the tick chart handler, but broadcasts message 28 for the K-line
            // chart.
            if (info != null)
            {
                HSMessageStruct txMsg = new HSMessageStruct();
                txMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 28, 7);
                txMsg.Content = info;
                m_oMessageClient.Broadcast(txMsg.oMessageDocument);
            }
        }

        /// <summary>
        /// 更新交易品种报价
        /// </summary>
        /// <param name="quote"></param>
        private void UpdateContractPrice(Quote quote)
        {
            try
            {
                // Searches nested controls too; a quote for a hidden contract matches no card and
                // is dropped.
                Control[] controls = panel.Controls.Find(string.Format("contract_{0}", quote.id), true);
                if (controls != null && controls.Length > 0)
                {
                    // Every card that matches the name gets the update, not only the first.
                    foreach (Control c in controls)
                    {
                        QuoteCardControl qc = c as QuoteCardControl;
                        if (qc != null)
                        {
                            qc.UpdateQuote(quote);
                        }
                    }
                }
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        /// <summary>
        /// 菜单点击处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menu_view_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                // Menu items are matched by Name, so renaming them in the designer would break
                // this dispatch.
                if (e.ClickedItem.Name.Equals("menuitem_refresh"))
                {
                    this.RefreshContractData();
                }
                else if (e.ClickedItem.Name.Equals("tsmi_showhide_contract"))
                {
                    // The settings dialog opens modally with the contract-settings section
                    // enabled.
                    SystemSettingForm sf = new SystemSettingForm();
                    sf.m_bIsShowContractSetting = true;
                    sf.ShowDialog(this);
                }
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        /// <summary>
        /// Cards are placed left to right with 10-pixel gaps (2 * iSpace) and wrap to a new row
        /// when a card would cross the panel width. For example, with 180-wide cards in a 415-wide
        /// panel, the cards start at x = 10 and x = 200, and the third card would end at 570, so it
        /// wraps to x = 10, y = 20 + height.
        /// </summary>
        private void MoveTradeCtrl(Panel panel)
        {
            //两边间隔
            int iSpace = 5;

            int iCol = 0;
            int iRow = 0;
            int iOccurCount = 0;

            // Scrolling is reset to the origin first so the computed positions are not shifted by
            // the current scroll offset.
            panel.VerticalScroll.Value = 0;
            panel.HorizontalScroll.Value = 0;

            foreach (Control control in panel.Controls)
            {
                if (control is QuoteCardControl)
                {
                    Rectangle rct_item = new Rectangle(2 * iSpace * (iCol + 1) + control.Width * iCol, 2 * iSpace * (iRow + 1) + iRow * control.Height, control.Width, control.Height);
                    //x+width 一定要小于等于 panel.Right 才能出现在同一行

                    if (rct_item.Right <= panel.Bounds.Width)
                    {
                        iCol++;
                        control.SetBounds(rct_item.X, rct_item.Y, rct_item.Width, rct_item.Height);
                    }
                    else
                    {
                        // Only the very first card skips the row increment, so a card wider than
                        // the panel still sits at row 0 instead of leaving an empty row.
                        if (iOccurCount != 0 && iCol != 0)
                            iRow++;
                        iCol = 0;

                        // After the wrap iCol is 0, so x is 10 and y is the start of the new row.
                        control.SetBounds(2 * iSpace * (iCol + 1) + control.Width * iCol, 2 * iSpace * (iRow + 1) + iRow * control.Height, rct_item.Width, rct_item.Height);
                        iCol++;

                    }
                    iOccurCount++;
                }
            }
        }

        private void NTQuotePrcieTradingForm_SizeChanged(object sender, EventArgs e)
        {
            // The grid is laid out again whenever the form is resized, so the number of columns
            // follows the width.
            MoveTradeCtrl(this.panel);
        }

        private void panel_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // The menu is attached on each right-button press only while the gate is open,
                    // so Refresh and settings cannot be chosen during a rebuild or while a refresh
                    // is pending.
                    if (!this.m_bIsAcceptQuote)
                    {
                        this.panel.ContextMenuStrip = null;
                    }
                    else
                    {
                        this.panel.ContextMenuStrip = this.menu_view;
                    }
                }
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        #region 接口实现

        /// <summary>
        /// 设置窗体语言
        /// </summary>
        public void SetLanguage()
        {
        }

        /// <summary>
        /// 设置窗体样式
        /// </summary>
        public void SetFormStyle()
        {
            // Double-buffered user painting reduces flicker when the form repaints.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.Icon = Program.g_Picture.GetIcon("fico_quote_card");
        }

        /// <summary>
        /// 消息到达事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The message annex is assumed to be an HSMessageStruct; any other type throws
                // here and is logged.
                HSMessageStruct txMsg = (HSMessageStruct)e.Message.Annex;
                GlobalInfo.Del_MessageResponse oDmr = new GlobalInfo.Del_MessageResponse(this.MsgResponse);
                // BeginInvoke needs a window handle, so messages that arrive before the handle
                // exists are dropped.
                if (this.IsHandleCreated)
                {
                    // Queues MsgResponse on the UI thread without blocking the bus thread.
                    BeginInvoke(oDmr, new object[] { txMsg });
                }
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        /// <summary>
        /// 消息响应处理
        /// </summary>
        /// <param name="msg"></param>
        public void MsgResponse(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    case 1: //行情
                        // Quotes are applied only when they are responses and the gate is open;
                        // the update works on a copy of the quote.
                        if (msg.MsgType == enHSMessageType.Response && m_bIsAcceptQuote)
                        {
                            Quote oQuote = msg.Content as Quote;
                            if (oQuote != null)
                            {
                                UpdateContractPrice(oQuote.Copy());
                            }
                        }
                        break;
                    case 10110: //品种
                        if (msg.MsgType == enHSMessageType.Response)
                        {
                            InitContractControl();
                        }
                        break;
                    case 11001://交易品种
                        // Only an AnyCast reply rebuilds the cards, but any 11001 message reopens
                        // the gate and stops the spinner that RefreshContractData started.
                        if (msg.MsgType == enHSMessageType.AnyCast)
                        {
                            InitContractControl();
                        }
                        m_bIsAcceptQuote = true;
                        ntLoadingCircle.Visible = false;
                        ntLoadingCircle.Active = false;
                        break;
                    // A watchlist response rebuilds the cards in the same way as a contract-list
                    // response.
                    case 26://自选品种列表
                        if (msg.MsgType == enHSMessageType.Response)
                        { 
                             InitContractControl();
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception Err)
            {
                Program.g_HSLog.Write(Err);
            }
        }

        #endregion 接口实现
    }
}
