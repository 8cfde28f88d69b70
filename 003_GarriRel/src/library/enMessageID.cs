namespace GarriRel.library
{
    /// <summary>
    /// 消息号（Sign 的第一段）：与服务端的接口号一致；s_pu_/p_t_ 为本地广播号，Receive* 为 WebSocket 推送号
    /// </summary>
    public enum enMessageID
    {
        //登录、会话
        Authentication_Req = 10001,
        CheckIdentityResponse = 10001,
        UnAuthentication_Req = 10002,
        GetGroupInfo_Req = 10004,
        GetGroupInfo_Res = 10004,

        //行情、合约
        Get_market_quote_Res = 10110,
        SendQuoteResponse = 10110,
        GetPriceList_Req = 10112,
        GetPriceList_Res = 10112,
        AllQuoInfo_Push = 10115,
        SendHistoryQuoteResponse = 10115,
        GetChartData_Res = 10120,
        ContractInfo_Push = 11001,
        SendTradingParaResponse = 11001,
        GetContractList_Res = 11029,
        SendContractParaResponse = 11029,
        Get_market_quote_simple_Res = 15261,
        ReceiveQuotePV = 15261,

        //资金、委托、持仓
        Get_fundinfo_Res = 11002,
        d_a_funds = 11002,
        Get_closeorder_Res = 11003,
        Get_LimitOrder_Res = 11004,
        SendLimitOrderResponse = 11004,
        Get_openorder_Res = 11005,
        Get_holdorder_Res = 11006,
        SendHoldOrderResponse = 11006,
        d_a_trader_holdorder = 11006,
        TradeStatus_Push = 11008,
        Get_flows_Res = 11009,
        FundsAllInfo_Push = 11015,
        CloseOrderAllInfo_Push = 11016,
        LimitOrderAllInfo_Push = 11017,
        OpenOrderAllInfo_Push = 11018,
        HoldOrderAllInfo_Push = 11019,
        MoneyInoutAllInfo_Push = 11020,
        Today_Push = 11021,
        GetMessage_Res = 11025,
        BulletinInfoPoint_Push = 11026,
        GetMyBankInfo_Res = 11028,
        SendMyBankResponse = 11028,
        Get_Dashboard_Res = 12201,
        ModifyOrder_Req = 12202,
        CustomerFundChange_Req = 12204,

        //仓单
        GetMyWarehouseReceiptTotal_Res = 13001,
        GetMyWarehouseReceiptCheck_Res = 13002,
        GetMyWarehouseReceiptFlow_Res = 13003,
        GetMyWarehouseReceiptDeliverTotal_Res = 13005,
        GetMyWarehouseReceiptDeliverCheck_Res = 13006,
        GetAllWarehouse_Res = 13009,
        SendMyWarehouseResponse = 13009,

        //转让、预约、交收
        UpKeepHold_Res = 19001,
        GetWaitIOBusiness_Res = 19002,
        GetScheduleList_Res = 19004,
        ScheduleCheck_Res = 19006,
        GetWillDeliveryList_Res = 19007,
        GetChangeList_Res = 19010,

        //WebSocket 推送
        ReceiveLimitOrderTrade = 3201,
        ReceiveZhanCangInfo = 3202,
        ReceiveNoticeInfo = 3203,
        ReceiveMarketStatusInfo = 3204,
        ReceivePayNotice = 3205,

        //本地广播
        s_pu_quote = 1,
        s_pu_trader_trade = 7,
        s_pu_fund_info = 11,
        s_pu_trader_order = 12,
        s_pu_deferred_input = 16,
        //合约变化（同 enBizMsg.ContractChanged）；须与 p_t_funds_mem 不同，否则资金窗体收到自己广播的资金后又重算、再广播
        s_pu_contractinfo = 21,
        s_pu_fund = 21,
        p_t_funds_mem = 20,
        s_pu_currency = 27,
        WarnManager = 40,
        WarnManagerAdd = 41,
        WarnManagerModify = 42
    }
}
