namespace TraderClient
{
    /// <summary>
    /// 消息号定义：代码只以名称引用、未给出数值的消息号与取值。
    /// 模拟服务端链接本文件，两端共用同一数值。
    /// </summary>
    public static class MsgIdDefine
    {
        //HTTP 请求（10000 < id < 20000）
        public const int ModifyPassWord = 10007;
        public const int RegisterAccountCheck = 10005;
        public const int RegisterAccount = 10006;
        public const int HoldOrderHis = 11019;
        public const int BulletinCurrent = 11025;
        public const int BulletinByDate = 11026;
        public const int CommitOrder = 12203;
        public const int ReceiptFlow = 13003;
        public const int OutStorageQuery = 13010;
        public const int OutStorageChange = 13011;
        public const int OutStorageApply = 13012;
        public const int MallMoneyIn = 18002;
        public const int MallMoneyInCheck = 18003;
        public const int ScheduleList = 19004;
        public const int ScheduleDetail = 19006;
        public const int DeliveryList = 19007;
        public const int DeliveryConfirmInvoice = 19009;
        //平仓委托的 ortype（市价）
        public const int MarketOrder = 1;

        //WebSocket 推送的 pi（成交、强平、公告、市场状态、出入金推送见 enMessageID.Receive*）
        public const int WS_Quote = 1;
        public const int WS_QuotePV = 3206;
        public const int WS_Notice_ContractLockStatus = 3207;
        public const int WS_Notice_TradeBoard = 3208;
        public const int WS_Notice_MultiLogin = 3209;
        public const int WS_Notice_TradeSetting = 3210;
        public const int WS_Heart = 3101;

        //本地广播
        public const int QuoteNsCloseInfo = 31;
        public const int DataService = 32;
        public const int HoldOrderDataAlert = 33;
    }
}
