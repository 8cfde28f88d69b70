namespace GarriRel.library
{
    /// <summary>
    /// 消息类型（Sign 的第二段）。1 = 请求（业务中心只处理此类型）；7 = 应答成功与广播推送，
    /// 订阅键 "消息号|7" 与应答使用同一值，故各窗体对应答/推送所用的名称都取 7。
    /// </summary>
    public enum enHSMessageType
    {
        UnKnow = 0,

        //请求
        ClientQuery = 1,
        CMD = ClientQuery,
        Function = ClientQuery,
        REQ = ClientQuery,
        Request = ClientQuery,
        TYPE_REQUEST = ClientQuery,

        //取消等待中的请求
        ClientUserUpdate = 2,

        //应答成功 / 广播推送
        ClientResponse = 7,
        hsMSG_Broadcast = ClientResponse,
        hsResponse = ClientResponse,
        Msg_Response = ClientResponse,
        Response = ClientResponse,
        RESPONSE = ClientResponse,
        response = ClientResponse,
        Responce = ClientResponse,
        Resp = ClientResponse,
        RES = ClientResponse,
        res = ClientResponse,
        Response_Success = ClientResponse,
        ResponsePush = ClientResponse,
        ResponseFixed = ClientResponse,
        Delivery_Submit_Response = ClientResponse,
        BIZ_MSG_TYPES_RESPONSE_SUCCEED = ClientResponse,
        BIZ_MSG_TYPES_SERVERPUSH = ClientResponse,
        HSMsgType_Complete = ClientResponse,
        HSMsgType_Rollback = ClientResponse,
        TYPE_NOTIFY_MODIFY = ClientResponse,
        TYPE_REPLY_RESULT = ClientResponse,
        MT_VARITEMQUOTESTATUS = ClientResponse,
        MT_DATATABLE = ClientResponse,
        MSG_CONTENT = ClientResponse,
        Price_markertrade_new = ClientResponse,
        STORAGE_NOTCIE = ClientResponse,
        CounterRequest = ClientResponse,
        Accept = ClientResponse,
        Ackn = ClientResponse,
        Alert = ClientResponse,
        Answer = ClientResponse,
        AnyCast = ClientResponse,
        Binary = ClientResponse,
        BizData = ClientResponse,
        CHART3 = ClientResponse,
        Confirm = ClientResponse,
        Data = ClientResponse,
        error = ClientResponse,
        News = ClientResponse,
        Normal = ClientResponse,
        NOTICE = ClientResponse,
        Notice7 = ClientResponse,
        NOTIFY = ClientResponse,
        Notify = ClientResponse,
        OK = ClientResponse,
        Oper_Succeed = ClientResponse,
        Post = ClientResponse,
        PUBLISH = ClientResponse,
        Push = ClientResponse,
        PUSH = ClientResponse,
        PushData = ClientResponse,
        QUOTE = ClientResponse,
        REPLY = ClientResponse,
        Result = ClientResponse,
        RetMsgEnd = ClientResponse,
        Success = ClientResponse,
        System_Exit = ClientResponse,
        Trader = ClientResponse,

        //持仓查询的消息号（HoldOrderTotalForm 以此作消息号）
        HoldOrder = 11006
    }
}
