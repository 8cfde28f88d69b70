using GarriRel.library;

namespace TraderClient
{
    //消息标识的处理步骤（Sign 第二段，同 enHSMessageType）：1 请求，7 应答成功与广播，3、4 失败
    public enum enFunctionDealStep { WaitConnectServer = 1, RequestToServer = 7, DealServerReturn = 3, DealServerUnConnect = 4, BroadPostPackage = 7 }
    //回复后转发的业务号
    public enum enTradeInfo { CommitOrder = MsgIdDefine.CommitOrder, QueryQuote = 10110, QueryAccountInfo = 11006, QueryPushOrder = (int)enMessageID.Get_LimitOrder_Res }

    //WebSocket 推送号
    public enum enWebSiteServices { Quote = MsgIdDefine.WS_Quote, QuotePV = MsgIdDefine.WS_QuotePV, Notice_ContractLockStatus = MsgIdDefine.WS_Notice_ContractLockStatus, Notice_TradeBoard = MsgIdDefine.WS_Notice_TradeBoard, Notice_MultiLogin = MsgIdDefine.WS_Notice_MultiLogin, Notice_TradeSetting = MsgIdDefine.WS_Notice_TradeSetting, Heart = MsgIdDefine.WS_Heart }
    /// <summary>
    /// Contract_Request_Todayopenprice has the same value, 10110, as enTradeInfo.QueryQuote.
    /// </summary>
    public enum enWebSiteMethod { Notice_Trade = (int)enMessageID.ReceiveLimitOrderTrade, Notice_Deal = (int)enMessageID.ReceiveZhanCangInfo, Notice_BoardMsg = (int)enMessageID.ReceiveNoticeInfo, Notice_Publish = (int)enMessageID.ReceiveMarketStatusInfo, Notice_MoneyInout = (int)enMessageID.ReceivePayNotice, Contract_Request_Todayopenprice = 10110 }
    //本地广播号（负数为本地命令与状态）
    public enum emMessageType { UI_Quote = 1, UI_QuotePV = 2, Notice_Trade = 7, Notice_Deal = 8, Notice_BoardMsg = 9, Notice_MarketStatus = 10, Notice_ContractLockStatus = MsgIdDefine.WS_Notice_ContractLockStatus, Notice_MoneyInout = 27, SYS_WebState = -7, CMD_NoTradePermission = -8, CMD_WebInterruption = -9, CMD_NoSeePermission = -10, CMD_Logout = 10002 }
    public enum enLocalServices { LocalClient = 7 }
    public enum emLocalTimer { MsgRequest = 1, MsgDeal = 2 }

    //各窗体使用的业务号
    public enum enBizMsg { QuoteToTrader = 1, TradeDataAlert = 7, CouponsManage_OpenNewCoupon = 8, MarketStatusToTrader = 16, HoldOrderDataAlert = MsgIdDefine.HoldOrderDataAlert, ContractChanged = 21 }
    /// <summary>
    /// Same value, 11006, as enTradeInfo.QueryAccountInfo.
    /// </summary>
    public enum enTraderFunctionTypes { RequestHoldOrderFData = 11006 }
    public enum enTradeUserMessage { TraderQuote = 1, NoticeAdd = 19, TraderFundsInfo = 20, Order_WarnAdd = (int)enMessageID.WarnManagerAdd, Order_WarnReset = (int)enMessageID.WarnManagerModify }
    public enum enHsMsgId { CheckCodeRequest = 10003, RegisterAccountCheckRequest = MsgIdDefine.RegisterAccountCheck, RegisterAccountRequest = MsgIdDefine.RegisterAccount, RegisterGroupListRequest = (int)enMessageID.GetGroupInfo_Req }
    /// <summary>
    /// Login (-8) shares its number with EnumMessageType.login_server, Msg_Post_Kind.AccountLogin
    /// and emMessageType.CMD_NoTradePermission. Cast ints compare equal across these enums.
    /// </summary>
    public enum enMsgSignType { Login = -8, ReqTradeState = 9, Req_BulletinInfo_A = MsgIdDefine.BulletinCurrent, Req_BulletinInfo_B = MsgIdDefine.BulletinByDate }
    /// <summary>
    /// REQ and SUB match the step values 1 and 7 of enFunctionDealStep, and so does BIZ_MSG_TYPES.
    /// </summary>
    public enum enMsgSignAction { REQ = 1, SUB = 7 }
    public enum enHSBCMessageID { BC_QRY_HISTORYHOLDMARKET = MsgIdDefine.HoldOrderHis }
    public enum enHSMessageId { Schedule_Detail_Normal = MsgIdDefine.ScheduleDetail }
    public enum enHSMsgID { Msg_19003 = 19003 }
    public enum enHSMsgType { Request = 1 }
    public enum enHSStatus { Request = 1 }
    public enum enHSMessageCode { HSMsgCode_Request = 1 }
    public enum enHSMessageAction { Change = 7 }
    public enum enMessageType { RequestScheduleTotal = MsgIdDefine.ScheduleList }
    public enum enQueryTag { NonRealTime = 1 }
    public enum enumMsgID { FundsFlow_trans_11009 = 11009 }
    public enum IFM { I1_QUOTE_CHANGE = 1, I22_ORDER_QUEUE_CHANGE = 22, I25_FUND_CHANGE = 25, I20004_DELIVERYAPPLY_COMMIT = 20004 }
    /// <summary>
    /// OrderInfo_Cancel is 12, not the 12201 used by MsgSubject.OrderCommitOK.
    /// </summary>
    public enum HSBizCommMsgType { OrderItem = 7, HoldOrderInfo = 8, OrderInfo_Cancel = 12, SwitchHoldInfo = 19001 }
    public enum HSBizCommMsgSubType { Req = 1, OrderItem = 7 }
    public enum HSMessageVersion { Version_1 = 1 }
    public static class MessageComm
    {
        /// <summary>
        /// Nested, so callers must write MessageComm.enBizMsgId.
        /// </summary>
        public enum enBizMsgId { Get_Delivery_List = MsgIdDefine.DeliveryList, Delivery_Post_Invoice = 19008, Confirm_Post_Invoice = MsgIdDefine.DeliveryConfirmInvoice }
    }
    public enum enMsgFuncCode { _OutStorageChange = 28, QueryOutstorageOrder = MsgIdDefine.OutStorageQuery, ChangeDeliveryOrder = MsgIdDefine.OutStorageChange }
    public enum MessageType { OutStorage_his_query = MsgIdDefine.OutStorageQuery }
    public enum enSendMsgType { CHANGE = 1 }
    public enum enPostChangedInform { OutStorageQuantity = 7 }
    public enum enBIZ_MSG_TYPES { BIZ_MSG_TYPES_REQUEST = 1, BIZ_MSG_TYPES_SERVERPUSH = 7 }
    public enum enBIZ_MSG_SUBTYPES { Customer_MallMoneyIn = MsgIdDefine.MallMoneyIn, Customer_MallMoneyInCheck = MsgIdDefine.MallMoneyInCheck }
    public enum enBIZ_MSG_IDS { AssetRisk = 11, Risk_MgSetting = 22, ValueChanged = 25 }
    public enum EnumMessageType { login_server = -8, ortherMsg = 19 }
    public enum QuoteMessageType { QUOTEMESSAGETYPE_PUSHLIST = 26, QUOTEMESSAGETYPE_PUSHNSCLOSE_INFO = MsgIdDefine.QuoteNsCloseInfo }
    public enum ApiType { API_QUOTE = 7 }

    //以下在 switch(int) 的 case 中或直接格式化，故为常量
    public static class enMessageTable { public const int HQ_About_QUO = 1, His_PCT = 10120; }
    public static class enMessageAction { public const int Login = 10001, Logout = 10002; }
    public static class IMessage { public const int OPERATE_1_NORMAL = 1, BIZCODE_11017_LIMIT_ORDER_GETHIS = 11017; }
    /// <summary>
    /// OrderCommitOK and OrderCommitOK_Ret are both 12201, as is GlobalInfo.enMsgType.closeorder.
    /// Two of them cannot appear as case labels in the same switch.
    /// </summary>
    public static class MsgSubject { public const int Quote = 1, Contract = 21, RalativeTickData = 30, GetHisTickQuoteData = 10115, GetHisTickQuoteData_Compress = 10119, OrderCommitOK = 12201, OrderCommitOK_Ret = 12201; }
    /// <summary>
    /// TopicReq and TopicSet are both 1, so a switch can use only one of them.
    /// </summary>
    public static class MsgTopic { public const int TopicReq = 1, TopicSet = 1, TopicRet = 7; }

    internal partial class GlobalInfo
    {
        public enum enMsgType { quote = 1, quotePV = 2, systemstatus = 10, closeorder = 12201 }
        public enum enMsgMainID { dt_WarehouseReceiptFlow = MsgIdDefine.ReceiptFlow }
        public enum Msg_Request_Kind { ModifyPassWord = MsgIdDefine.ModifyPassWord }
        public enum Msg_Post_Kind { AccountLogin = -8 }
        public enum OthenMsgType { NoticeMsgHis = 7 }
        public enum EnBizMsgType { BizMsg_Req = 1 }
        /// <summary>
        /// DataService_AccountInfo_REQ always equals EnServiceId.DataService, since both take
        /// MsgIdDefine.DataService.
        /// </summary>
        public static class EnMsgId { public const int OutStorage_WareHouse_INFO_REQ = 20001, OutStorage_APPLY_REQ = MsgIdDefine.OutStorageApply, DataService_AccountInfo_REQ = MsgIdDefine.DataService; }
        public static class EnServiceId { public const int DataService = MsgIdDefine.DataService; }
        public static class EnChildMessageId { public const int AccountInfo = 7; }
    }
}
