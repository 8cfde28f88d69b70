using System;
using System.Windows.Forms;

namespace TraderClient
{
    #region 枚举定义

    /// <summary>
    /// 商品单位
    /// </summary>
    public enum enPriceUnitType
    {
        /// <summary>
        /// Numeric values are the unit codes the client shares with its messages, starting at 1, so
        /// zero is not a valid unit.
        /// </summary>
        G = 1,
        KG = 2,
        T = 3,
        Ounce = 4,
        Coin = 5,
        Paper = 6,
        Suit = 7,
        Ver = 8
    }

    /// <summary>
    /// （报价单位/重量单位）
    /// </summary>
    public enum enQTUnitType
    {
        /// <summary>
        /// Quote-unit codes start at 49 and must not be renumbered, since other parts of the client
        /// agree on these exact values.
        /// </summary>
        Yuan_Grams = 49, //元／克
        Yuan_Kg = 50,//元／千克
        Yuan_Ton = 51,//元／吨
        Dollars_Ounce = 52//美元／盎司
    }

    ///<summary>
    ///合约买卖方向
    ///</summary>
    public enum enBuyOrSellType
    {
        Buy = 1,
        Sell = 2
    }

    /// <summary>
    /// 交易账户账户类型
    /// </summary>
    public enum enAccountType
    {
        /// <summary>
        /// 交易会员
        /// </summary>
        Trader = 2,
    }

    ///<summary>
    ///到期类型
    ///</summary>
    public enum enDirectionType
    {
        /// <summary>
        /// Values are character codes, so Front is stored as 78 and After as 80, and the wire value
        /// is the letter itself.
        /// </summary>
        Front = (int)'N',
        After = (int)'P'
    }

    /// <summary>
    /// 手续费类型
    /// </summary>
    public enum enChargeType
    {
        /// <summary>
        /// Fixed means an absolute amount and Percent a rate; the same 1/2 pairing is repeated for
        /// deferred fee, margin and quote point.
        /// </summary>
        Fixed = 1,
        Percent = 2,
        Concat = 1, Mysxfbl = 2
    }

    /// <summary>
    /// 递延费类型
    /// </summary>
    public enum enDeferredType
    {
        Fixed = 1,
        Percent = 2,
        Mytqf = 1, Mytqfbl = 2
    }

    /// <summary>
    /// 保证金类型
    /// </summary>
    public enum enMarginType
    {
        Fixed = 1,
        Percent = 2,
        Mybzj = 1, Mybzjbl = 2
    }

    /// <summary>
    /// 报价点类型
    /// </summary>
    public enum enQuotePointType
    {
        Fixed = 1,
        Percent = 2
    }

    /// <summary>
    /// 账户状态
    /// </summary>
    public enum enAccountStatus
    {
        /// <summary>
        /// Zero is reserved for an unknown state, so a default-initialised value reads as UnKown
        /// rather than any real status.
        /// </summary>
        UnKown = 0,
        Signed = 1,
        Terminated = 2,
        Freezed = 3,
        Member = 4,//市场会员
        Normal = 5,//普通客户
        Initialize = 0, Sign = 1, Cancellation = 2, Freeze = 3, Opened = 4
    }

    /// <summary>
    /// 币种
    /// </summary>
    public enum enCurrency
    {
        /// <summary>
        /// Codes are not consecutive: RMB is 15, not 2, so do not assume a dense range when
        /// validating.
        /// </summary>
        USD = 1,//美元
        RMB = 15//人民币
    }

    ///<summary>
    ///行情类型
    ///</summary>
    public enum enQuoteType
    {
        /// <summary>
        /// The Red and Green prefixes group the codes 1-5 and 6-10; ShuangKai and ShuangPing appear
        /// in both groups with different values.
        /// </summary>
        Red_DuoKai = 1,
        Red_KongPing = 2,
        Red_ShuangKai = 3,
        Red_ShuangPing = 4,
        Red_DuoHuan = 5,
        Green_KongKai = 6,
        Green_DuoPing = 7,
        Green_ShuangKai = 8,
        Green_ShuangPing = 9,
        Green_KongHuan = 10,
    }
    ///<summary>
    ///订单操作类型
    ///</summary>
    public enum enOrderOperateType
    {
        User = 1,//用户
        Agent = 2, //代为操作
        System = 3,//平台操作
        Fix = 4,//修系统错误
        SystemForceClose = 5,//系统强平
        PeopleForceClose = 6,
        UserCommit = 1, ProxyCommit = 2, SystemCommit = 3, LimitOrderCommit = 4, SystemForceOffset = 5, ManualForceOffset = 6
    }
    ///<summary>
    ///开平方向
    ///</summary>
    public enum enOpenCloseType
    {
        Open = 1,
        CLose = 2
    }

    ///<summary>
    ///登录账号类型
    ///</summary>
    public enum enPassWordType
    {
        Trade=2,//交易
        Money=3,//资金
        Phone=5//手机
    }

    ///<summary>
    ///结算状态
    ///</summary>
    public enum enMarketStatusType
    {
        /// <summary>
        /// Values run in session order from 1 to 10, so a comparison by number follows the trading
        /// day's sequence.
        /// </summary>
        Opening=1,
        Opening_complete=2,
        BiddingPrice= 3,
        BiddingPrice_complete= 4,
        Trading=5,
        Internode_rest=6,
        Trade_Stop=7,
        Trade_Close=8,
        Reckoning=9,
        Reckon_complete=10
    }

    /// <summary>
    /// 报价类型
    /// </summary>
    public enum enCuoHeQuoteType
    {
        //0=现价
        XianJia = 0,
    }

    ///<summary>
    ///交易结果
    ///</summary>
    public enum enResultType
    {
        Success=1,//成功
        Failure=2//失败
    }

    /// <summary>
    ///  挂单状态
    /// </summary>
    public enum enLimitOrderStatus
    {
        /// <summary>
        /// OrderPartAndCancle is a separate code from OrderPart and Cancle, so a partly filled then
        /// cancelled order matches neither.
        /// </summary>
        Limit = 1,//挂单
        OrderAll = 2,//全部成交
        Cancle = 3,//已撤销
        OrderPart = 4,//部分成交
        OrderPartAndCancle = 5,//部分撤单

    }

    /// <summary>
    ///  挂单撤消类型
    /// </summary>
    public enum enLimitOrderCancleType
    {
        CancleManual = 1,//手动撤单
        CancleAuto = 2,//自动撤单
        CancleMarketClosed = 3,//因场次清理导致的自动撤单
        CancleHoldOrderClosed = 4//因持仓单实物库存不足导致的自动撤单
    }

    /// <summary>
    ///  挂单平仓类型
    /// </summary>
    public enum enLimitOrderCloseType
    {
        ByOrder = 1,//按订单持仓
        BytQty = 2//按标准仓
    }

    /// <summary>
    ///  挂单订单类型
    /// </summary>
    public enum enEditOrderType
    {
        Limit_Open = 0,
        Limit_Close = 1,
        XJ_Open = 0, XJ_Close = 1, SJ_Open = 2, SJ_Close = 3
    }

    /// <summary>
    /// 资金流水类型
    /// </summary>
    public enum enFundsFlowType
    {
        /// <summary>
        /// Each adjustment or reversal kind has its own code next to the flow it corrects.
        /// </summary>
        MoneyIn = 1,//入金
        MoneyIn_Adjust = 2,//入金调整（贷方）
        MoneyOut = 3,//出金
        MoneyOut_Adjust = 4,//出金调整（借方）
        Charge = 5,//手续费
        ClosePL = 6,//平仓盈亏
        ReckonPL = 7,//结算盈亏
        Deferred = 8,//递延费
        CustomerCharge = 9,//客户手续费
        BrokerMemberCharge = 10,//介绍会员手续费
        CustomerDeferred = 11,//客户递延费
        BrokerMemberDeferred = 12,//介绍会员递延费
        MoneyIn_ChongZheng = 13,//入金（冲正）
        MoneyOut_ChongZheng = 14,//出金（冲正）
        /// <summary>
        /// These six members have no explicit value and take 15 to 20 by counting on from 14, so
        /// inserting a member above them shifts their codes.
        /// </summary>
        MoneyOut_Interest,//利息支出
        MoneyOut_Sptax,//单边税收入
        MoneyOut_ChuanCangBuZheng,//穿仓补正
        Credit_Adjust,//信用额度调整
        Instorage_Fee,//入库服务费
        Outstorage_Fee,//出库服务费
        /// <summary>
        /// Explicit numbering resumes at 21, continuing straight after the implicit run that ends
        /// at 20.
        /// </summary>
        Switch_Fee = 21,//转库服务费
        Delivery_Charge_Fee = 22,//交收手续费
        Delivery_First_Fee = 23,//交收首日费
        Delivery_Last_Fee = 24,//最后交收日费
        Break_Fee = 25,//违约金

        Break_ToMarket_Fee = 26,//扣市场扣罚金
        Delivery_MarketCharge_Fee = 27,//扣交收市场交易费

        To_Broker_Charge_Fee = 28,//分配介绍会员交收手续费
        To_Broker_Switch_Fee = 29,//分配介绍会员转库费

        /// <summary>
        /// Code 30 is never assigned; the numbering jumps from 29 to 31.
        /// </summary>
        To_Organization_Charge_Fee = 31,//分配手续费收益
        To_Organization_Switch_Fee = 32,//分配转库费到机构


        MoneyInRectify = 2, MoneyOutRectify = 4, Handlingcharge = 5, DefferedProfit = 6, SettleProfit = 7, Defferedfee = 8, ManCharge = 9, Manrtncharge = 10, Mandeferred = 11, Manrtndeferred = 12,
        MoneyInAdverse = 13, MoneyOutAdverse = 14, Interest = 15, Stamptax = 16, againstSentence = 17, CreditRecharge = 18, Income = 19, Expense = 20, Schedulingfee = 21,
        Deliveryfee = 22, SecFirstpayment = 23, SecLastpayment = 24, SecFineToTrader = 25, SecFineToMarket = 26, SecDeliveryfeeToMarket = 27, BrokerRebateFee = 28, BrokerRebateDeferredFee = 29
    }

    /// <summary>
    /// 交易权限
    /// </summary>
    public enum enTradeRightsType
    {
        No = 0,
        Yes = 1
    }

    /// <summary>
    /// 是否开通传票权限
    /// </summary>
    public enum enIspostinvoice : byte
    {
        /// <summary>
        /// Stored as a byte, so only values 0 to 255 fit.
        /// </summary>
        No = 0,
        Yes = 1
    }

    public enum enEncryptionType
    {
        /// <summary>
        /// Only NoEncryption is fixed at 0; AES becomes 1 and DES 2 by position.
        /// </summary>
        NoEncryption=0,
        AES,
        DES,
        unEncrypt = 0
    }

    /// <summary>
    /// 是否更新
    /// </summary>
    public enum enUpdateFlag
    {
        Update = 1,
        UnUpdate = 2
    }

    /// <summary>
    /// 处理结果类型
    /// </summary>
    public enum enCheckUpdateResult
    {
        /// <summary>
        /// 更新
        /// </summary>
        Update = 1,
        /// <summary>
        /// 不更新
        /// </summary>
        UnUpdate = 2,
        /// <summary>
        /// 异常
        /// </summary>
        Exception =3
    }

    /// <summary>
    /// 账户类型
    /// </summary>
    public enum enDealerType
    {
        /// <summary>
        /// Codes 1 to 5 follow the order in which these account levels are listed.
        /// </summary>
        Exchange = 1,
        ReckonMember = 2,
        TradeMember = 3,
        BrokerMember = 4,
        Customer = 5
    }

    /// <summary>
    /// 预约类型
    /// </summary>
    public enum enScheuleApplyType
    {
        /// <summary>
        /// 市场预约
        /// </summary>
        MarketScheule = 2,
        /// <summary>
        /// 面对面预约
        /// </summary>
        FaceToFaceScheule = 1,
    }

    /// <summary>
    /// 预约状态
    /// </summary>
    public enum enScheduleStatus
    {
        /// <summary>
        /// 已申请
        /// </summary>
        Applyed = 0,
        /// <summary>
        /// 已完成
        /// </summary>
        Finished = 1,
        /// <summary>
        /// 已取消
        /// </summary>
        Cancled = 2,
    }

    /// <summary>
    /// 预约类型
    /// </summary>
    public enum enScheuleType
    {
        /// <summary>
        /// 个人
        /// </summary>
        Persion=1,
        /// <summary>
        /// 机构
        /// </summary>
        Other=2,
    }

    /// <summary>
    /// 操作方式
    /// </summary>
    public enum enSourceType
    {
        PC=4,
    }

    /// <summary>
    /// 交易员限制
    /// </summary>
    public enum enTraderLimiteType
    {
        /// <summary>
        /// Starts at 0, unlike most enums here, so the default value is CrossListed.
        /// </summary>
        CrossListed = 0,
        MaintainValue90Day = 1,
    }

    /// <summary>
    /// 证件类型
    /// </summary>
    public enum enCerttype
    {
        /// <summary>
        /// 机构代码证
        /// </summary>
        InstitutionCode = 1,
        /// <summary>
        /// 营业执照
        /// </summary>
        BusinessLicense = 2,
        /// <summary>
        /// 身份证
        /// </summary>
        IDcard = 3,
        /// <summary>
        /// 护照
        /// </summary>
        Passport = 4,
        /// <summary>
        /// 其它
        /// </summary>
        Other = 5
    }

    /// <summary>
    /// 证件类型
    /// </summary>
    public enum enPapersType
    {
        /// <summary>
        /// 机构代码
        /// </summary>
        Institutions = 1,
        /// <summary>
        /// 营业执照
        /// </summary>
        BusLicense = 2,
        /// <summary>
        /// 身份证
        /// </summary>
        Idcard = 3,
        /// <summary>
        /// 护照
        /// </summary>
        Passport = 4,
        /// <summary>
        /// 其他
        /// </summary>
        Other = 5
    }

    /// <summary>
    /// 仓单流水类型
    /// </summary>
    public enum enWarehouseReceiptFlowType
    {
        Instorage = 1,//入库
        Outstorage = 2,//出库
        Logout = 3,//注销
        Split = 4, //拆分
        Merge = 5,//合并
        ProtocolTradeBuy = 6,//协议交易买入
        ProtocolTradeSell = 7//协议交易卖出
    }

    public enum enFunctionType
    {
        /// <summary>
        /// Unknow is set to -1 so it never collides with a real function code.
        /// </summary>
        Unknow=-1,
        TradeInfo=1,
        DealErrMsg = -8, CommitLimitOrderResult = 12, LimitOrderPushOrder = 14, LimitOrderResult = 15, DealBalance = 20
    }

    /// <summary>
    /// 挂单方向
    /// </summary>
    public enum enSwitchOrderType
    {
        Detail = 1,
        Total = 2
    }

    public enum enZanCangType
    {
        Limit = 1,
        PreClose = 2,
        Colse = 3,
    }

    /// <summary>
    /// 出库状态
    /// </summary>
    public enum enDeliveryStatus
    {
        /// <summary>
        /// Codes 1-3 cover the delivery application and 4-6 the outbound-storage application, each
        /// with a wait, pass and cancel step.
        /// </summary>
        DeliveryWaitAudit = 1,
        DeliveryAuditPass = 2,
        DeliveryCancel = 3,
        OutStorageWaitAudit = 4,
        OutStorageAuditPass = 5,
        OutStorageCancle = 6
    }

    /// <summary>
    /// 交收状态
    /// </summary>
    public enum enDeliverySecStatus
    {
        /// <summary>
        /// The three default codes record which side defaulted; code 7 also marks the case without
        /// an invoice.
        /// </summary>
        WaitDelivery=1,
        Deliverying=2,
        Deliveryed=3,
        BuyerDefault=4,
        SallerDefault=5,
        AllDefault=6,
        AllDefaultNoInvoice=7
    }

    /// <summary>
    /// 服务费账单类型
    /// </summary>
    public enum enServiceBillType
    {
        Open=1,
        Close=2
    }

    /// <summary>
    /// 服务费支付订单类型
    /// </summary>
    public enum enServiceOrderType
    {
        Limit_Order=2,
        Limit_Order_Cancle=3
    }

    /// <summary>
    /// 服务器运行方式
    /// </summary>
    public enum enServiceRunMode
    {
        /// <summary>
        /// Zero is Http, so a default value selects the unencrypted mode.
        /// </summary>
        Http=0,
        Https=1
    }

    public enum enCategory
    {
        GuaPaiPaiQi = 1,
        JiCha = 2,
        ShengTieShui = 3,
        GuaPaiJiQi = 4
    }
    #endregion
}
