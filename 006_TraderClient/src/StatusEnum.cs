namespace TraderClient
{
    //市场状态（同 enMarketStatusType）
    public enum enMarketStatus { Preparing = 1, PreparingFinish = 2, Callauction = 3, CallauctionFinish = 4, Normal = 5, Break = 6, Pause = 6, Suspend = 7, Suspension = 7, Closing = 8, Closed = 8, Settleing = 9, SettleFinish = 10 }
    public enum enHSMarketState { MS_STARTUP = 1, MS_PRESETTLEMENT = 9, MS_BALANCEQUICK = 10 }
    //买卖方向（同 enBuyOrSellType）
    public enum enBSType { Buy = 1, Sell = 2 }
    public enum enHSBuyOrSellType { Buy = 1, Sell = 2 }
    public enum enumBSType { Buy = 1 }
    public enum enHSBSType { enHSBSTypeBuy = 1 }
    public enum enHSSimpleTradeDir { Buy = 1 }
    public enum E_BuySell { BS_Buy = 1, BS_Sell = 2 }
    public enum enBS { B = 1, S = 2 }
    //开平（同 enOpenCloseType）
    public enum OpenCloseType { Open = 1, Close = 2 }
    public enum enumOpenCloseType { Close = 2 }
    public enum enotType { off = 2 }
    public enum enDealOpenCloseFlagType { CloseOut = 2 }
    public enum enDealOrderType { MarketOrder = MsgIdDefine.MarketOrder }
    //委托方式（同 enOrderOperateType）
    public enum enumOrderEntruteType { Platform = 3 }
    //挂单状态（同 enLimitOrderStatus）
    public enum LimitOrderStatus { Commit = 1, Succ = 2, Withdrawn = 3, Part = 4, PartWithdrawn = 5 }
    public enum enstate { succe = 2, revok = 3 }
    public enum LimitOrderCloseType { CloseOrder = 1, CloseVolumn = 2 }
    //挂牌类型（同 enQuoteType）
    public enum enQuoteLimitOrderType { BuyOpen = 1, SellClose = 2, BuySellOpen = 3, BuySellClose = 4, CTBuy = 5, SellOpen = 6, BuyClose = 7, SellBuyOpen = 8, SellBuyClose = 9, CTSell = 10 }
    //仓单流水（同 enWarehouseReceiptFlowType），提货单、交收、排期状态；-1 为全部
    public enum ReceiptFlow { All = -1, In = 1, Out = 2, Cancel = 3, Split = 4, Merge = 5, ProtocolBuy = 6, ProtocolSell = 7 }
    public enum DeliveryStatus { All = -1, Applying = 1, ApplyPass = 2, ApplyCancel = 3, DeliveryApplying = 4, DeliveryPass = 5, DeliveryCancel = 6, DelieveryReady = 7 }
    public enum DeliverySecStatus { ALL = -1, ApplyCommit = 1, ApplyBeginSec = 2, ApplyEndSec = 3, BuyBreachCon = 4, SellBreachCon = 5, BothBreachCon = 6, SellBreachConNoFPInvoice = 7 }
    public enum Ispostinvoice { NO = 0, YES = 1 }
    public enum Pipeschedule { APPLY = 0, FINISHED = 1, REVOKED = 2 }
    public enum enScheduleParticipantStatus { Apply = 0 }
    //交收单状态（同 enOutStorageStatus）
    public enum enHSOutstorageStatus { Exch_Apply = 1, Exch_back = 2, Exch_Cancel = 4, Exch = 5, Exch_Confirm = 6, Complete = 7 }
    public enum enDELBType { COLLECT = 1 }
    public enum enFlowTy { I = 1 }
    public enum ContractInfo_category { Normal = 0 }
    public enum enBoolType { True = 1 }
    //预警（同 Global.cs 的 WarnType 等）
    public enum enWarnType { Quote = 1, Funds = 2 }
    public enum enWarnStatus { Open = 1, Close = 2 }
    public enum enWarnWay { Window = 1, Sound = 2 }
    public enum WarnMode { Form = 1, Sound = 2 }
    public enum enWarnQuoteType { Big = 1, Equal = 2, Small = 3 }
    public enum enWarnFundsCondition { Big = 1, Small = 3 }
    public enum enWarnFundsItem { Capital = 1, Balance = 2, Free = 3, Floating = 4 }
    public enum EditFormOperatorType { Add = 1, Modify = 2 }
    public static class ValueConstant
    {
        public enum WarnType { Quote = 1, Funds = 2 }
        public enum QuoteWarnCondition { Greater = 1, Equal = 2, Less = 3 }
        public enum FundsWarnCondition { Greater = 1, Equal = 2, Less = 3 }
        public enum FundsWarnItem { LimitRatio = 1, Balance = 2, Unallocation = 3, FloatingProfit = 4 }
        public enum WarnTimeLimit { Ten = 10, Thirty = 30, Sixty = 60, TenM = 600, ThirtyM = 1800, SixtyM = 3600 }
        public enum WarnWay { Dialog = 1, Sound = 2 }
        public enum WarnStatus { Open = 1, Close = 2 }
    }
}
