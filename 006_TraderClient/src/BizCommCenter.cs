/*
 * Bridges query messages from the in-process message bus to the trade server over HTTP and routes
 * the answers back. A ClientQuery with an id from 10001 to 19999 is checked for a configured link,
 * recorded as pending in m_oQueryList, posted as JSON, and turned into either the raw reply or an
 * ErrMsg; that result is queued in m_oResponseList only if the request is still pending, so a
 * ClientUserUpdate can cancel it first. A thread-pool loop drains the queue, converts and caches
 * good replies, broadcasts follow-up signals and notifies the original sender. A second loop posts
 * a heartbeat after 30 seconds without a request, and the constructor fills the shared GlobalInfo
 * lookup tables and loads settings, proxy and font before either loop starts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using GarriRel.library;
using GarriRel.message;
using Newtonsoft.Json;

namespace TraderClient
{
    /// <summary>
    /// Owns one HSMessageClient and two worker loops that share the pending-query list, the
    /// response queue and the last-activity time.
    /// </summary>
    public class BizCommCenter : IDisposable
    {
        #region Member Variables

        /// <summary>
        /// Used as the Sender of every broadcast this class makes and as the message client's
        /// Identity, so listeners can tell where a broadcast came from.
        /// </summary>
        public string ServiceIdentity { get; set; }

        /// <summary>
        /// Created in the constructor and never replaced; both worker loops and the MessageReceived
        /// handler use it, and Dispose releases it.
        /// </summary>
        HSMessageClient m_oMessageClient = null;

        /// <summary>
        /// Requests waiting for a server answer, keyed by Sign. MsgRequest adds them, and a
        /// ClientUserUpdate or a finished request removes them. A response is forwarded only while
        /// its entry is still here.
        /// </summary>
        MessageArrayList m_oQueryList = new MessageArrayList();
        /// <summary>
        /// Finished responses, success or ErrMsg, waiting for DealBizQuery_Response to deliver them
        /// in insertion order.
        /// </summary>
        MessageArrayList m_oResponseList = new MessageArrayList();

        /// <summary>
        /// Keeps the response loop running; no shown code clears it.
        /// </summary>
        bool m_bDealBizQueryRespFlag = true;


        /// <summary>
        /// Time of the last HTTP request to the trade server. MsgRequest stamps it on each
        /// TradeInfo post and the heartbeat loop reads and resets it, so the heartbeat only fires
        /// after 30 idle seconds.
        /// </summary>
        DateTime m_dtActiveRequestTime = DateTime.Now;

        /// <summary>
        /// Keeps the heartbeat loop running until Dispose clears it.
        /// </summary>
        bool m_bReqHeartFlag = true;

        #endregion

        public BizCommCenter()
        {
            // Object.ToString is not overridden in this class, so the identity is the full type
            // name.
            ServiceIdentity = this.ToString();
            // The message client is wired to its identity, site and handler before InitData runs,
            // so everything is in place before any work is queued.
            m_oMessageClient = new HSMessageClient();
            m_oMessageClient.Identity = ServiceIdentity;
            m_oMessageClient.ServiceSite = HSMessageServer.ServerSite;
            m_oMessageClient.MessageReceived += Message_MessageReceived;

            // Runs before the two loops are queued, so the lookup tables, proxy and font are set
            // before either loop can use them.
            InitData();

            // Starts the response dispatcher on a pool thread; it polls the response queue until
            // m_bDealBizQueryRespFlag is cleared.
            WaitCallback cb_DealBizQuery_Response = new WaitCallback(DealBizQuery_Response);
            ThreadPool.QueueUserWorkItem(cb_DealBizQuery_Response);

            // Starts the heartbeat on a pool thread. Each pass sleeps at least a second, and 30
            // more after a post.
            WaitCallback cb_ReqHeartMethd = new WaitCallback(ReqHeartMethd);
            ThreadPool.QueueUserWorkItem(cb_ReqHeartMethd);
        }

        /// <summary>
        /// Stopping the heartbeat takes effect at its next loop check, which can be up to about 31
        /// seconds later if it is in its long sleep.
        /// </summary>
        public void Dispose()
        {
            // Cleared before the client is disposed so the heartbeat loop stops at its next check.
            m_bReqHeartFlag = false;

            if (m_oMessageClient != null)
            {
                m_oMessageClient.Dispose();
            }
        }

        /// <summary>
        /// Fills the global code-to-text tables the UI uses to show enum and numeric codes. It then
        /// loads system settings, picks an HTTP proxy, loads custom settings and picks the UI font.
        /// Each table gets its entries by Add, so it is filled once per construction.
        /// </summary>
        private void InitData()
        {
            GlobalInfo.g_iconGridViewLayOut = Program.g_Picture.GetIcon("fico_gridlayout");

            // Raises the per-host limit on simultaneous HTTP connections for the process's
            // ServicePoints, so parallel posts to the trade server do not queue behind each other.
            System.Net.ServicePointManager.DefaultConnectionLimit = 512;
            // Sets a process-wide TLS check: a server certificate is accepted only when the
            // platform reports no SSL policy errors.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);

            // Keys are the int values of the enums; labels are display text only, and some labels
            // repeat under different keys, so these tables map from code to text and not back.
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.UserCommit, "用户下单");
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.ProxyCommit, "代客下单");
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.SystemCommit, "系统下单");
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.LimitOrderCommit, "挂牌成交");
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.SystemForceOffset, "系统强平");
            GlobalInfo.dir_OrderOperateType.Add((int)enOrderOperateType.ManualForceOffset, "手工强平");

            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Preparing, "开市准备中");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.PreparingFinish, "开市准备完成");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Callauction, "集合竞价中");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.CallauctionFinish, "集合竞价完成");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Normal, "交易中");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Break, "节间休息");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Suspend, "暂停交易");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Closing, "闭市中");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.Settleing, "结算中");
            GlobalInfo.dir_MarketStatusType.Add((int)enMarketStatus.SettleFinish, "结算完成");

            GlobalInfo.dir_MarginType.Add((int)enMarginType.Mybzj, "按固定值");
            GlobalInfo.dir_MarginType.Add((int)enMarginType.Mybzjbl, "按比例值");

            GlobalInfo.dir_ChargeType.Add((int)enChargeType.Concat, "按固定值");
            GlobalInfo.dir_ChargeType.Add((int)enChargeType.Mysxfbl, "按比例值");

            GlobalInfo.dir_DeferredType.Add((int)enDeferredType.Mytqf, "按固定值");
            GlobalInfo.dir_DeferredType.Add((int)enDeferredType.Mytqfbl, "按比例值");

            GlobalInfo.dir_BSType.Add((int)enBSType.Buy, "买入");
            GlobalInfo.dir_BSType.Add((int)enBSType.Sell, "卖出");

            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Initialize, "未知状态");
            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Sign, "已签约");
            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Cancellation, "已销户");
            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Freeze, "已冻结");
            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Opened, "已开户");
            GlobalInfo.dir_AccountStatus.Add((int)enAccountStatus.Normal, "正常");

            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyIn, "入金");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyInRectify, "入金调整");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyOut, "出金");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyOutRectify, "出金调整");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Handlingcharge, "手续费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.DefferedProfit, "调期盈亏");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SettleProfit, "结算盈亏");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Defferedfee, "调期费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.ManCharge, "收客户手续费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Manrtncharge, "返经纪会员手续费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Mandeferred, "收取客户调期费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Manrtndeferred, "返经纪会员调期费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyInAdverse, "入金冲正");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.MoneyOutAdverse, "出金冲正");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Interest, "利息");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Stamptax, "印花税");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.againstSentence, "穿仓补正");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.CreditRecharge, "授信金调整");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Income, "入库费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Expense, "出库费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Schedulingfee, "排期费");

            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.Deliveryfee, "交收手续费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SecFirstpayment, "交收首款");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SecLastpayment, "交收尾款");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SecFineToTrader, "违约金");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SecFineToMarket, "违约金（给市场）");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.SecDeliveryfeeToMarket, "交收手续费市场");
            // Shares its label with the Manrtncharge entry above; the two keys are distinct.
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.BrokerRebateFee, "返经纪会员手续费");
            GlobalInfo.dir_FundsFlowType.Add((int)enFundsFlowType.BrokerRebateDeferredFee, "返经纪会员调期费");


            // Keys 31 and 32 are added as plain numbers rather than through the enum.
            GlobalInfo.dir_FundsFlowType.Add(31, "返机构手续费");
            GlobalInfo.dir_FundsFlowType.Add(32, "返机构调期费");

            // These keys are strings built from single characters, unlike the int keys of the
            // other tables.
            GlobalInfo.dir_QTunit.Add('1'.ToString(), "人民币/克");
            GlobalInfo.dir_QTunit.Add('2'.ToString(), "人民币/千克");
            GlobalInfo.dir_QTunit.Add('3'.ToString(), "人民币/吨");
            GlobalInfo.dir_QTunit.Add('4'.ToString(), "美元/盎司");

            GlobalInfo.dir_LimitOrderStatus.Add((int)LimitOrderStatus.Commit, "已委托");
            GlobalInfo.dir_LimitOrderStatus.Add((int)LimitOrderStatus.Succ, "全部成交");
            GlobalInfo.dir_LimitOrderStatus.Add((int)LimitOrderStatus.Withdrawn, "已撤单");
            GlobalInfo.dir_LimitOrderStatus.Add((int)LimitOrderStatus.Part, "部分成交");
            GlobalInfo.dir_LimitOrderStatus.Add((int)LimitOrderStatus.PartWithdrawn, "部成部撤");

            GlobalInfo.dir_LimitOrderCloseType.Add((int)LimitOrderCloseType.CloseOrder, "按单据调期");
            GlobalInfo.dir_LimitOrderCloseType.Add((int)LimitOrderCloseType.CloseVolumn, "按数量调期");

            GlobalInfo.dir_OpenCloseType.Add((int)OpenCloseType.Open, "订立");
            GlobalInfo.dir_OpenCloseType.Add((int)OpenCloseType.Close, "调期");

            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.BuyOpen, "多开");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.SellClose, "空平");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.BuySellOpen, "双开");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.BuySellClose, "双平");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.CTBuy, "多换");

            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.SellOpen, "空开");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.BuyClose, "多平");
            // Same label as BuySellOpen under a different key; SellBuyClose below likewise repeats
            // BuySellClose.
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.SellBuyOpen, "双开");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.SellBuyClose, "双平");
            GlobalInfo.dir_QuoteType.Add((int)enQuoteLimitOrderType.CTSell, "空换");

            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.All, "全部");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.In, "入库");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.Out, "出库");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.Cancel, "注销");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.Split, "拆分");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.Merge, "合并");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.ProtocolBuy, "协议买入");
            GlobalInfo.dir_WarehouseReceiptFlow.Add((int)ReceiptFlow.ProtocolSell, "协议卖出");

            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.All, "全部");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.Applying, "提货待审核");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.ApplyPass, "提货审核通过");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.ApplyCancel, "提货单作废");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.DeliveryApplying, "出库待审核");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.DeliveryPass, "已提货");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.DeliveryCancel, "出库单作废");
            GlobalInfo.dir_DeliveryStatus.Add((int)DeliveryStatus.DelieveryReady, "待提货");

            GlobalInfo.dir_Certtype.Add(1, "机构代码");
            GlobalInfo.dir_Certtype.Add(3, "身份证");
            GlobalInfo.dir_Certtype.Add(4, "护照");
            GlobalInfo.dir_Certtype.Add(2, "营业执照");
            GlobalInfo.dir_Certtype.Add(5, "其他");

            GlobalInfo.dir_TraderLimiteType.Add(0, "挂牌交易");

            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.ALL, "全部");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.ApplyCommit, "等待交收");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.ApplyBeginSec, "交收中");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.ApplyEndSec, "已交收");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.BuyBreachCon, "买方违约");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.SellBreachCon, "卖方违约");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.BothBreachCon, "双方违约");
            GlobalInfo.dir_DeliverySecStatus.Add((int)DeliverySecStatus.SellBreachConNoFPInvoice, "卖方违约(未开票)");

            GlobalInfo.dir_Ispostinvoice.Add((int)Ispostinvoice.YES, "是");
            GlobalInfo.dir_Ispostinvoice.Add((int)Ispostinvoice.NO, "否");

            GlobalInfo.dir_ScheuleType.Add(1, "本人");
            GlobalInfo.dir_ScheuleType.Add(2, "其他");

            // -1 acts as an extra "all" choice added beside the enum values; dir_OutstorageStatus
            // uses the same convention.
            GlobalInfo.dir_ScheduleStatus.Add(-1, "全部");
            GlobalInfo.dir_ScheduleStatus.Add((int)Pipeschedule.APPLY, "已申请");
            GlobalInfo.dir_ScheduleStatus.Add((int)Pipeschedule.REVOKED, "已撤销");
            GlobalInfo.dir_ScheduleStatus.Add((int)Pipeschedule.FINISHED, "已完成");

            GlobalInfo.dir_ScheuleApplyType.Add(2, "市场排期");
            GlobalInfo.dir_ScheuleApplyType.Add(1, "定向排期");

            GlobalInfo.dir_PriceUnitType.Add(1, "克");
            GlobalInfo.dir_PriceUnitType.Add(2, "公斤");
            GlobalInfo.dir_PriceUnitType.Add(3, "吨");
            GlobalInfo.dir_PriceUnitType.Add(4, "盎司");
            GlobalInfo.dir_PriceUnitType.Add(5, "枚");
            GlobalInfo.dir_PriceUnitType.Add(6, "张");
            GlobalInfo.dir_PriceUnitType.Add(7, "套");
            GlobalInfo.dir_PriceUnitType.Add(8, "版");

            GlobalInfo.dir_ZanCanType.Add(1, "受限提示");
            GlobalInfo.dir_ZanCanType.Add(2, "将强制调期提示");
            GlobalInfo.dir_ZanCanType.Add(3, "强制调期提示");

            GlobalInfo.dir_OrderType_order.Add((int)enEditOrderType.SJ_Close, "市价平仓");
            GlobalInfo.dir_OrderType_order.Add((int)enEditOrderType.XJ_Close, "指价平仓");
            GlobalInfo.dir_OrderType_unorder.Add((int)enEditOrderType.SJ_Open, "市价建仓");
            GlobalInfo.dir_OrderType_unorder.Add((int)enEditOrderType.XJ_Open, "指价建仓");

            GlobalInfo.dir_MallMoneyInStatus.Add((int)enMallMoneyInStatus.UnHandler, "未处理");
            GlobalInfo.dir_MallMoneyInStatus.Add((int)enMallMoneyInStatus.Handler, "已处理");

            GlobalInfo.dir_OutstorageStatus.Add(-1, "全部");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Exch_Apply, "交收申请");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Exch, "交收中");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Exch_Confirm, "交收确认");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Exch_back, "交收退回");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Complete, "已完成");
            GlobalInfo.dir_OutstorageStatus.Add((int)enHSOutstorageStatus.Exch_Cancel, "已撤销");

            GlobalInfo.dir_LadingBillInvoiceBit.Add(1, "普通发票");
            GlobalInfo.dir_LadingBillInvoiceBit.Add(2, "增值税专用发票");

            GlobalInfo.dir_ShipWay.Add((int)enDeliveryType.DianPu, "店铺交货");
            GlobalInfo.dir_ShipWay.Add((int)enDeliveryType.PingTai, "平台提货");

            // The warning tables use string keys built from the enum's int value, so lookups must
            // pass the number as text, for example "0" rather than 0.
            GlobalInfo.g_dirWarnType.Add(((int)ValueConstant.WarnType.Quote).ToString(), "行情预警");
            GlobalInfo.g_dirWarnType.Add(((int)ValueConstant.WarnType.Funds).ToString(), "资金预警");

            GlobalInfo.g_dirQuoteWarnCondition.Add(((int)ValueConstant.QuoteWarnCondition.Greater).ToString(), "最新价 >");
            GlobalInfo.g_dirQuoteWarnCondition.Add(((int)ValueConstant.QuoteWarnCondition.Equal).ToString(), "最新价 =");
            GlobalInfo.g_dirQuoteWarnCondition.Add(((int)ValueConstant.QuoteWarnCondition.Less).ToString(), "最新价 <");

            GlobalInfo.g_dirFundsWarnCondition.Add(((int)ValueConstant.FundsWarnCondition.Greater).ToString(), ">");
            GlobalInfo.g_dirFundsWarnCondition.Add(((int)ValueConstant.FundsWarnCondition.Equal).ToString(), "=");
            GlobalInfo.g_dirFundsWarnCondition.Add(((int)ValueConstant.FundsWarnCondition.Less).ToString(), "<");

            GlobalInfo.g_dirFundsWarnItem.Add(((int)ValueConstant.FundsWarnItem.LimitRatio).ToString(), "风险覆盖率%值");
            GlobalInfo.g_dirFundsWarnItem.Add(((int)ValueConstant.FundsWarnItem.Balance).ToString(), "当前资产");
            GlobalInfo.g_dirFundsWarnItem.Add(((int)ValueConstant.FundsWarnItem.Unallocation).ToString(), "可用履约资金");
            GlobalInfo.g_dirFundsWarnItem.Add(((int)ValueConstant.FundsWarnItem.FloatingProfit).ToString(), "浮动盈亏");

            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.Ten).ToString(), "10秒");
            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.Thirty).ToString(), "30秒");
            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.Sixty).ToString(), "60秒");
            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.TenM).ToString(), "10分钟");
            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.ThirtyM).ToString(), "30分钟");
            GlobalInfo.g_dirWarnLimitTime.Add(((int)ValueConstant.WarnTimeLimit.SixtyM).ToString(), "60分钟");

            GlobalInfo.g_dirWarnWay.Add(((int)ValueConstant.WarnWay.Dialog).ToString(), "窗口提示");
            GlobalInfo.g_dirWarnWay.Add(((int)ValueConstant.WarnWay.Sound).ToString(), "声音提示");


            GlobalInfo.g_dirWarnStatus.Add(((int)ValueConstant.WarnStatus.Open).ToString(), "启用");
            GlobalInfo.g_dirWarnStatus.Add(((int)ValueConstant.WarnStatus.Close).ToString(), "关闭");

            GlobalInfo.dir_PapersType.Add(3, "身份证");
            GlobalInfo.dir_PapersType.Add(1, "机构代码");
            GlobalInfo.dir_PapersType.Add(2, "营业执照");
            GlobalInfo.dir_PapersType.Add(4, "护照");
            GlobalInfo.dir_PapersType.Add(5, "其他");

            // System settings are loaded before the proxy decision below reads g_bIsOpenAgent.
            MySystemXml.Instance().LoadSystem();

            try
            {
                // Null means no proxy; it stays null unless the proxy flag is set and the lookup
                // succeeds.
                GlobalInfo.g_oWebProxy = null;
                if (GlobalInfo.g_bIsOpenAgent)
                {
                    // Uses the operating system's proxy with the logged-on user's default
                    // credentials; any exception here falls back to no proxy.
                    GlobalInfo.g_oWebProxy = WebRequest.GetSystemWebProxy();
                    GlobalInfo.g_oWebProxy.Credentials = CredentialCache.DefaultNetworkCredentials;
                }
            }
            catch
            {
                GlobalInfo.g_oWebProxy = null;
            }

            // Custom settings are loaded after system settings, before the font is chosen.
            MyCustomXml.Instance().LoadCustom();
            try
            {
                // The font is asked for at 9 points, regular style, point units.
                GlobalInfo.g_fSystemCustomFont = new System.Drawing.Font("微软雅黑", 9, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                // When the requested family is not installed, System.Drawing substitutes another
                // family and the Name differs, so the system default font is used instead. A
                // constructor exception leads to the same fallback.
                if (!GlobalInfo.g_fSystemCustomFont.Name.Equals("微软雅黑"))
                {
                    GlobalInfo.g_fSystemCustomFont = System.Drawing.SystemFonts.DefaultFont;
                }
            }
            catch
            {
                GlobalInfo.g_fSystemCustomFont = System.Drawing.SystemFonts.DefaultFont;
            }
        }

        /// <summary>
        /// Installed as ServicePointManager's validation callback; returning false rejects the TLS
        /// handshake, so any name mismatch, chain error or missing certificate fails the request.
        /// </summary>
        private bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Runs on whatever thread the message client raises MessageReceived on. It handles only
        /// two message types, and any exception is logged and swallowed so the client's event
        /// source is not disturbed.
        /// </summary>
        private void Message_MessageReceived(object sender, MessageEventArgs e)
        {
            try
            {
                // The payload travels in Annex; a null Annex is ignored.
                HSMessageStruct oReceiveMsg = (HSMessageStruct)e.Message.Annex;
                if (oReceiveMsg != null)
                {
                    // Cancels a pending request: the sign is rebuilt with the WaitConnectServer
                    // step and the same id and quantity. If it matches a pending entry, MsgRequest
                    // later finds the entry gone and drops its response.
                    if (oReceiveMsg.MsgType == enHSMessageType.ClientUserUpdate)
                    {
                        string strSignOld = string.Format(GlobalInfo.g_MsgFormat, oReceiveMsg.MsgId, (int)enFunctionDealStep.WaitConnectServer, oReceiveMsg.MsgQuantity);
                        m_oQueryList.RemoveLock(strSignOld);
                        return;
                    }
                    if (oReceiveMsg.MsgType == enHSMessageType.ClientQuery)
                    {
                        // While the session is marked failed, queries are ignored without any
                        // reply.
                        if (!GlobalInfo.m_bIsSessionFailure)
                        {
                            // Only ids 10001 to 19999 map to TradeInfo; any other id gives Unknow,
                            // which IsLinkConnectNormal lets through and MsgRequest answers
                            // without server content.
                            enFunctionType enType = GetFunTypeByMsgID(oReceiveMsg.MsgId);
                            if (IsLinkConnectNormal(enType, oReceiveMsg))
                            {
                                // MsgRequest runs synchronously on this handler's thread, so the
                                // handler does not return until the HTTP post finishes or fails.
                                MsgRequest(enType, oReceiveMsg);
                            }
                        }
                    }
                }//if (oReceiveMsg != null)
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Posts one query to the trade server and builds the reply. The request is registered in
        /// m_oQueryList first. The reply is addressed back to the sender, holds the server's raw
        /// return or an ErrMsg, and is queued for DealBizQuery_Response only if the request is
        /// still pending afterwards.
        /// </summary>
        private void MsgRequest(enFunctionType funtype, HSMessageStruct msg)
        {
            try
            {
                if (msg != null)
                {
                    // Registered before the slow HTTP call so a ClientUserUpdate arriving during
                    // the call can remove it and suppress the reply.
                    m_oQueryList.AddLock(msg);

                    HSMessageStruct oResponseMsg = new HSMessageStruct();
                    // Default sign for success uses the RequestToServer step. The error paths
                    // below overwrite it with DealServerUnConnect or DealServerReturn.
                    oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.RequestToServer, msg.MsgQuantity);
                    // Sender and receiver are swapped so the reply goes back to the component that
                    // asked.
                    oResponseMsg.Sender = msg.Receiver;
                    oResponseMsg.Receiver = msg.Sender;
                    // Keeps the original request content with the reply; BroadMsg reads it from
                    // Content_Ex to check the open/close flag of a committed order.
                    oResponseMsg.Content_Ex = msg.Content;

                    HSMessageStruct oResponseMsg_Timeout;
                    // Only TradeInfo has a case. For any other type the reply keeps its
                    // RequestToServer sign and has no Content, but it is still queued below.
                    switch (funtype)
                    {
                        case enFunctionType.TradeInfo:
                            {
                                // Converts the bus message into the JSON request body; an empty
                                // result leads to error -4 without any network call.
                                string sPostContent = MyJsonConvert.Instance().TransUiToJson(msg);
                                if (!string.IsNullOrEmpty(sPostContent) && sPostContent.Length > 0)
                                {
                                    // Stamped before the post so the heartbeat loop sees activity
                                    // even while this request is still in flight.
                                    m_dtActiveRequestTime = DateTime.Now;
                                    string strError = string.Empty;
                                    object objRtn = null;

                                    // Returns false on a transport failure, which gives error -3;
                                    // on success objRtn holds the response text.
                                    if (HttpConnect.Instance().HttpWebResponse_Post_Object(GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_TradeHttp, sPostContent, GlobalInfo.g_oCurSelService.m_oEncoding, out objRtn, out strError))
                                    {
                                        bool bParseFlag = false;
                                        MyJson oRtnMyJson = new MyJson(objRtn.ToString());
                                        // Only the head object of the reply is parsed here to read
                                        // rid and rmsg; the full body is converted later by
                                        // TransJsonToUi in the dispatch loop.
                                        Head_resp sHead_Resp = JsonConvert.DeserializeObject<Head_resp>(oRtnMyJson.GetDirValueByKey(oRtnMyJson.Content, MyKeys.DataPacket_head));
                                        if (sHead_Resp != null)
                                        {
                                            // rid 0 or above counts as success and the raw reply
                                            // is kept as Content. A negative rid is passed on to
                                            // the caller as ErrCode with the server's rmsg.
                                            if (sHead_Resp.rid >= 0)
                                            {
                                                oResponseMsg.Content = objRtn;
                                            }
                                            else
                                            {
                                                oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.DealServerUnConnect, msg.MsgQuantity);
                                                ErrMsg oErr = new ErrMsg();
                                                oErr.ErrCode = sHead_Resp.rid;
                                                oErr.ErrMessage = sHead_Resp.rmsg;
                                                oResponseMsg.Content = oErr;
                                            }

                                            bParseFlag = true;
                                        }

                                        // A head that is missing or fails to parse becomes error
                                        // -2 with the request id in the text, such as
                                        // "12201号请求返回数据异常!" for id 12201.
                                        if (!bParseFlag)
                                        {
                                            oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.DealServerUnConnect, msg.MsgQuantity);
                                            ErrMsg oErr = new ErrMsg();
                                            oErr.ErrCode = -2;
                                            oErr.ErrMessage = string.Format("{0}号请求返回数据异常!", msg.MsgId);
                                            oResponseMsg.Content = oErr;
                                        }
                                    }
                                    else
                                    {
                                        // Post failure: error -3 with the DealServerReturn step,
                                        // unlike the parse errors above, which use
                                        // DealServerUnConnect.
                                        oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.DealServerReturn, msg.MsgQuantity);
                                        ErrMsg oErr = new ErrMsg();
                                        oErr.ErrCode = -3;
                                        oErr.ErrMessage = "网络超时!";
                                        oResponseMsg.Content = oErr;
                                    }
                                    objRtn = null;
                                }
                                else
                                {
                                    // Error -4 for a request that could not be turned into JSON.
                                    oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.DealServerReturn, msg.MsgQuantity);
                                    ErrMsg oErr = new ErrMsg();
                                    oErr.ErrCode = -4;
                                    oErr.ErrMessage = "请求数据错误!";
                                    oResponseMsg.Content = oErr;
                                }
                            }
                            break;
                    }

                    //给主线程通讯数据包赋值

                    oResponseMsg_Timeout = m_oQueryList.GetLock(msg.Sign);
                    // Checks the sign still pending after the call. If a ClientUserUpdate removed
                    // it in the meantime, the reply is dropped; otherwise the entry is cleared and
                    // the reply queued, so each request is answered at most once.
                    if (oResponseMsg_Timeout != null)
                    {
                        m_oQueryList.RemoveLock(msg.Sign);
                        m_oResponseList.AddLock(oResponseMsg);
                    }
                }//if (msg != null) 
            }//try
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Guards TradeInfo requests: with no selected service, or a link id below 0, it sends the
        /// sender an ErrMsg -1 at once and returns false, so nothing is registered or posted. Every
        /// other function type passes.
        /// </summary>
        private bool IsLinkConnectNormal(enFunctionType funtype, HSMessageStruct msg)
        {
            bool bRtn = true;
            switch (funtype)
            {
                case enFunctionType.TradeInfo:
                    {
                        if ((GlobalInfo.g_oCurSelService == null) || (GlobalInfo.g_oCurSelService.CurSelLinkId < 0))
                        {
                            HSMessageStruct oResponseMsg;
                            oResponseMsg = new HSMessageStruct();
                            oResponseMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, msg.MsgId, (int)enFunctionDealStep.DealServerReturn, msg.MsgQuantity);
                            oResponseMsg.Sender = msg.Receiver;
                            oResponseMsg.Receiver = msg.Sender;
                            ErrMsg oErr = new ErrMsg();
                            oErr.ErrCode = -1;
                            oErr.ErrMessage = "连接服务配置错误!";
                            oResponseMsg.Content = oErr;
                            // Sent straight through the message client, not through
                            // m_oResponseList, so this error skips conversion, caching and the
                            // follow-up broadcasts.
                            m_oMessageClient.Notify(oResponseMsg.Receiver, oResponseMsg.oMessageDocument);
                            bRtn = false;
                        }
                    }
                    break;
                default:
                    break;
            }

            return bRtn;
        }

        /// <summary>
        /// Single consumer of m_oResponseList. About every millisecond it takes the first queued
        /// reply, removes it by sign, processes it and forwards it. Exceptions are logged per item
        /// and the loop goes on.
        /// </summary>
        private void DealBizQuery_Response(object state)
        {
            while (m_bDealBizQueryRespFlag)
            {
                try
                {
                    if ((m_oResponseList != null) && (m_oResponseList.Count > 0))
                    {
                        // Read by index and then removed by sign, so replies are handled oldest
                        // first.
                        HSMessageStruct oSendMsg = (HSMessageStruct)m_oResponseList[0];
                        if (oSendMsg != null)
                        {
                            m_oResponseList.RemoveLock(oSendMsg.Sign);
                            // Replies marked ClientResponse get their JSON converted for the UI.
                            // Other types, such as the ErrMsg replies, skip conversion and go to
                            // RefreshDataByDealErrMsg after delivery.
                            if (oSendMsg.MsgType == enHSMessageType.ClientResponse)
                            {
                                // On failed conversion the reply becomes error -2 with the
                                // DealServerReturn step, and it is neither cached nor broadcast.
                                if (!MyJsonConvert.Instance().TransJsonToUi(oSendMsg))
                                {
                                    oSendMsg.Sign = string.Format(GlobalInfo.g_MsgFormat, oSendMsg.MsgId, (int)enFunctionDealStep.DealServerReturn, oSendMsg.MsgQuantity);
                                    ErrMsg oErr = new ErrMsg();
                                    oErr.ErrCode = -2;
                                    oErr.ErrMessage = string.Format("{0}号请求返回数据异常!", oSendMsg.MsgId);
                                    oSendMsg.Content = oErr;
                                }
                                else
                                {
                                    // Caching and broadcast happen before the original sender is
                                    // notified, so broadcast listeners may see the data before the
                                    // requester does.
                                    MyCache.Instance().SaveToCache(oSendMsg);     //缓存数据
                                    BroadMsg(oSendMsg);
                                }
                            }

                            // When the client is not connected the reply is not delivered, but its
                            // entry was already removed from the queue.
                            if (m_oMessageClient.IsConnected)
                            {
                                m_oMessageClient.Notify(oSendMsg.Receiver, oSendMsg.oMessageDocument);
                            }

                            // Error-driven refresh broadcasts run after delivery and only for
                            // replies not marked ClientResponse.
                            if (!(oSendMsg.MsgType == enHSMessageType.ClientResponse))
                            {
                                this.RefreshDataByDealErrMsg(oSendMsg);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                // Keeps the polling loop from spinning a core while the queue is empty.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// After a good reply, tells other listeners about related data. Each broadcast uses the
        /// Post sign format, with an id and the BroadPostPackage step only, and carries this
        /// class's identity as Sender. Ids without a case broadcast nothing.
        /// </summary>
        private void BroadMsg(HSMessageStruct msg)
        {
            try
            {
                switch (msg.MsgId)
                {
                    // Rebroadcasts the converted commit-order result unchanged under the same
                    // message id.
                    case (int)enTradeInfo.CommitOrder: //下单
                        {
                            HSMessageStruct oMsg_CommitOrder = new HSMessageStruct();
                            oMsg_CommitOrder.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, msg.MsgId, (int)enFunctionDealStep.BroadPostPackage);
                            oMsg_CommitOrder.Sender = this.ServiceIdentity;
                            oMsg_CommitOrder.Content = msg.Content;
                            m_oMessageClient.Broadcast(oMsg_CommitOrder.oMessageDocument);
                        }
                        break;
                    // Rebroadcasts the converted quote data unchanged under the same message id.
                    case (int)enTradeInfo.QueryQuote: //查询行情
                        {
                            HSMessageStruct oMsg_QueryQuote = new HSMessageStruct();
                            oMsg_QueryQuote.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, msg.MsgId, (int)enFunctionDealStep.BroadPostPackage);
                            oMsg_QueryQuote.Sender = this.ServiceIdentity;
                            oMsg_QueryQuote.Content = msg.Content;
                            m_oMessageClient.Broadcast(oMsg_QueryQuote.oMessageDocument);
                        }
                        break;
                    // Reply with id 12201 may carry funds and limit-order tables and triggers up
                    // to three broadcasts: a funds snapshot, a limit-order signal and a
                    // close-order signal.
                    case 12201:
                        {
                            DataSet oRtn = msg.Content as DataSet;
                            if (oRtn != null)
                            {
                                // Only the first row of the funds table is read; extra rows are
                                // ignored.
                                if (oRtn.Tables.Contains(MyKeys.DataPacket_body_funds))
                                {
                                    DataTable dtFunds = oRtn.Tables[MyKeys.DataPacket_body_funds];
                                    if (dtFunds != null && dtFunds.Rows.Count > 0)
                                    {
                                        TraderFundInfo oBroast = new TraderFundInfo();
                                        // The user id comes from the login info, not from the
                                        // reply.
                                        oBroast.m_lUid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid;

                                        // Each field uses TryParse, so a missing or unparsable
                                        // value leaves that field at 0 instead of failing the
                                        // broadcast; for example, an empty fmg cell gives a free
                                        // margin of 0.
                                        long.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_did].ToString(), out oBroast.m_lDid);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_fmg].ToString(), out oBroast.m_dbFreeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_umg].ToString(), out oBroast.m_dbUsedMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_fzmg].ToString(), out oBroast.m_dbFreezeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_charge].ToString(), out oBroast.m_dbCharge);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_freezecharge].ToString(), out oBroast.m_dbFreezeCharge);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_closepl].ToString(), out oBroast.m_dbClosePL);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_yesbalance].ToString(), out oBroast.m_dbYesBalance);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_amountin].ToString(), out oBroast.m_dbMoneyInTotal);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_amountout].ToString(), out oBroast.m_dbMoneyOutTotal);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_yestodayfreemargin].ToString(), out oBroast.m_dbYestodayFreeMargin);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_deferred].ToString(), out oBroast.m_dbDeferred);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_credit].ToString(), out oBroast.m_dbCredit);
                                        decimal.TryParse(dtFunds.Rows[0][MyKeys.TraderFunds_mnrnfd].ToString(), out oBroast.m_dbMnrnfd);

                                        HSMessageStruct oMsg_Funds = new HSMessageStruct();
                                        oMsg_Funds.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enFunctionType.DealBalance, (int)enFunctionDealStep.BroadPostPackage);
                                        oMsg_Funds.Sender = this.ServiceIdentity;
                                        oMsg_Funds.Content = oBroast;
                                        m_oMessageClient.Broadcast(oMsg_Funds.oMessageDocument);
                                    }
                                }//body_funds

                                // A non-empty limit-order table only triggers a LimitOrderResult
                                // signal with no content; listeners must query the data
                                // themselves.
                                if (oRtn.Tables.Contains(MyKeys.DataPacket_body_limitorder))
                                {
                                    DataTable dtLimitOrder = oRtn.Tables[MyKeys.DataPacket_body_limitorder];
                                    if (dtLimitOrder != null && dtLimitOrder.Rows.Count > 0)
                                    {
                                        HSMessageStruct oMsg_LimitOrder = new HSMessageStruct();
                                        oMsg_LimitOrder.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enFunctionType.LimitOrderResult, (int)enFunctionDealStep.BroadPostPackage);
                                        oMsg_LimitOrder.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(oMsg_LimitOrder.oMessageDocument);
                                    }
                                }//body_limitorder

                                // Content_Ex holds the original request content copied in
                                // MsgRequest. If it is not a Dictionary<string, object>, this step
                                // is skipped.
                                Dictionary<string, object> dicCommit = msg.Content_Ex as Dictionary<string, object>;
                                if (dicCommit != null)
                                {
                                    if (dicCommit.ContainsKey(MyKeys.CommitOrder_opencloseflag))
                                    {
                                        int CommitOpenCloseflag = -1;
                                        // A flag that does not parse as an int skips the signal;
                                        // only the Close value triggers CommitLimitOrderResult.
                                        if (int.TryParse(dicCommit[MyKeys.CommitOrder_opencloseflag].ToString(), out CommitOpenCloseflag))
                                        {
                                            if (CommitOpenCloseflag == (int)OpenCloseType.Close)
                                            {
                                                HSMessageStruct oMsg_QueryClose = new HSMessageStruct();
                                                oMsg_QueryClose.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enFunctionType.CommitLimitOrderResult, (int)enFunctionDealStep.BroadPostPackage);
                                                oMsg_QueryClose.Sender = this.ServiceIdentity;
                                                m_oMessageClient.Broadcast(oMsg_QueryClose.oMessageDocument);
                                            }
                                        }//try parse
                                    }
                                }//Dictionary<string, object> dicCommit…
                            }//if (oRtn != null) 
                        }
                        break;
                    // Sends a signal with message id 16 and no content.
                    case (int)enTradeInfo.QueryAccountInfo: //查询帐户
                        {
                            HSMessageStruct oMsg_Account = new HSMessageStruct();
                            oMsg_Account.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 16, (int)enFunctionDealStep.BroadPostPackage);
                            oMsg_Account.Sender = this.ServiceIdentity;
                            m_oMessageClient.Broadcast(oMsg_Account.oMessageDocument);
                        }
                        break;
                    // Rebroadcasts the push-order data under the LimitOrderPushOrder function id
                    // instead of the original message id.
                    case (int)enTradeInfo.QueryPushOrder: //查询推送单
                        {
                            HSMessageStruct oMsg_HoldOrder = new HSMessageStruct();
                            oMsg_HoldOrder.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enFunctionType.LimitOrderPushOrder, (int)enFunctionDealStep.BroadPostPackage);
                            oMsg_HoldOrder.Sender = this.ServiceIdentity;
                            oMsg_HoldOrder.Content = msg.Content;
                            m_oMessageClient.Broadcast(oMsg_HoldOrder.oMessageDocument);
                        }
                        break;
                }//switch (msg.MsgId)
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }//private void BroadMsg(HSMessageStruct msg)

        /// <summary>
        /// Reacts to replies whose Content is an ErrMsg: three error codes are forwarded as a
        /// DealErrMsg broadcast, and other errors on id 12201 may start a refresh of related data.
        /// Anything else is ignored.
        /// </summary>
        private void RefreshDataByDealErrMsg(HSMessageStruct msg)
        {
            try
            {
                ErrMsg oTmp = msg.Content as ErrMsg;
                if (oTmp != null)
                {
                    // These three codes are broadcast with the ErrMsg attached, whatever the
                    // message id, and the refresh path below is not taken.
                    if (((oTmp.ErrCode == -260001) || (oTmp.ErrCode == -260006)) || (oTmp.ErrCode == -260007))
                    {
                        HSMessageStruct oMsg = new HSMessageStruct();
                        oMsg.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, (int)enFunctionType.DealErrMsg, (int)enFunctionDealStep.BroadPostPackage);
                        oMsg.Content = oTmp;
                        m_oMessageClient.Broadcast(oMsg.oMessageDocument);
                    }
                    else
                    {
                        switch (msg.MsgId)
                        {
                            case 12201:
                                {
                                    // && binds tighter than ||, so this reads (not ClientResponse
                                    // and not X) or code == -430024, where X is "below -100 and
                                    // not one of -260005, -400003, -400005, -400006, -400007". A
                                    // local -3 (network timeout) refreshes, and so does -400005;
                                    // -500000 does not, while -430024 always does.
                                    if ((msg.MsgType != enHSMessageType.ClientResponse) && (!((oTmp.ErrCode < -100) && (oTmp.ErrCode != -260005) && (oTmp.ErrCode != -400003) && (oTmp.ErrCode != -400005) && (oTmp.ErrCode != -400006) && (oTmp.ErrCode != -400007)) || (oTmp.ErrCode == -430024)))
                                    {
                                        // Five content-free signals follow, with ids 11, 15, 13,
                                        // 12 and 14 in that order; each listener is expected to
                                        // run its own query.
                                        HSMessageStruct msg_QueryFunds = new HSMessageStruct();
                                        msg_QueryFunds.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 11, (int)enFunctionDealStep.BroadPostPackage);
                                        msg_QueryFunds.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(msg_QueryFunds.oMessageDocument);

                                        HSMessageStruct msg_QueryLimitOrder = new HSMessageStruct();
                                        msg_QueryLimitOrder.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 15, (int)enFunctionDealStep.BroadPostPackage);
                                        msg_QueryLimitOrder.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(msg_QueryLimitOrder.oMessageDocument);

                                        HSMessageStruct msg_QueryQuote = new HSMessageStruct();
                                        msg_QueryQuote.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 13, (int)enFunctionDealStep.BroadPostPackage);
                                        msg_QueryQuote.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(msg_QueryQuote.oMessageDocument);

                                        HSMessageStruct msg_PushOrder = new HSMessageStruct();
                                        msg_PushOrder.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 12, (int)enFunctionDealStep.BroadPostPackage);
                                        msg_PushOrder.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(msg_PushOrder.oMessageDocument);

                                        HSMessageStruct msg_QueryLimitOrder_2 = new HSMessageStruct();
                                        msg_QueryLimitOrder_2.Sign = string.Format(GlobalInfo.g_MsgFormat_Post, 14, (int)enFunctionDealStep.BroadPostPackage);
                                        msg_QueryLimitOrder_2.Sender = this.ServiceIdentity;
                                        m_oMessageClient.Broadcast(msg_QueryLimitOrder_2.oMessageDocument);
                                    }
                                }
                                break;
                        }//switch (msg.MsgId)
                    }
                }//if (oTmp != null) 
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Maps a message id to a function type by range alone: both bounds are exclusive, so 10001
        /// to 19999 give TradeInfo, while 10000 and 20000 give Unknow.
        /// </summary>
        private enFunctionType GetFunTypeByMsgID(int msgid)
        {
            enFunctionType Rtn = enFunctionType.Unknow;
            if ((msgid > 10000) && (msgid < 20000))
            {
                Rtn = enFunctionType.TradeInfo;
            }
            return Rtn;
        }

        #region 心跳请求

        /// <summary>
        /// Posts a heartbeat when the user is logged in and no request has gone out in the last 30
        /// seconds. It checks once a second, sleeps 30 seconds after each post, and logs and
        /// swallows exceptions so the loop keeps running.
        /// </summary>
        private void ReqHeartMethd(object state)
        {
            while (m_bReqHeartFlag)
            {
                try
                {
                    // Before login no heartbeat is sent, however long the client is idle.
                    if (GlobalInfo.g_oLoginInfo.m_bIsLogin)
                    {
                        // Example: last activity at 10:00:00 means the check passes from 10:00:30
                        // onward, at the first one-second tick after that.
                        if (m_dtActiveRequestTime.AddSeconds(30) < DateTime.Now)
                        {
                            //活跃时间更新
                            m_dtActiveRequestTime = DateTime.Now;

                            HSMessageStruct msgSend = new HSMessageStruct();
                            // The heartbeat uses message id 3101 and the current global message
                            // quantity.
                            msgSend.Sign = string.Format(GlobalInfo.g_MsgFormat, 3101, (int)enFunctionDealStep.WaitConnectServer, GlobalInfo.g_iMsgQuantity);

                            string sPostContent = MyJsonConvert.Instance().TransUiToJson(msgSend);

                            string strError = string.Empty;
                            object oJsonRtn = null;

                            // The result and error are ignored; failures are neither retried nor
                            // reported.
                            HttpConnect.Instance().HttpWebResponse_Post_Object(GlobalInfo.g_oCurSelService.CurSelLink_FullUrl_TradeHttp, sPostContent, GlobalInfo.g_oCurSelService.m_oEncoding, out oJsonRtn, out strError);

                            // Another heartbeat cannot come sooner anyway, since the activity time
                            // was just reset.
                            Thread.Sleep(30000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }

                // Sets the polling rate of the idle check and how fast a cleared m_bReqHeartFlag
                // is noticed outside the long sleep.
                Thread.Sleep(1000);
            }
        }

        #endregion

    }
}
