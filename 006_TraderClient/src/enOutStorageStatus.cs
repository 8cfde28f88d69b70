namespace TraderClient
{
    /// <summary>
    /// 出库指令状态
    /// </summary>
    public enum enOutStorageStatus
    {
        /// <summary>
        /// 未初始化的
        /// </summary>
        None = 0,
        /// <summary>
        /// 出库等待审核
        /// </summary>
        WaiteAduit = 1,
        /// <summary>
        /// 已驳回的
        /// </summary>
        Reject = 2,
        /// <summary>
        /// 会员违约
        /// </summary>
        MemberBreach = 3,
        /// <summary>
        /// 已撤单的
        /// </summary>
        Rescind = 4,
        /// <summary>
        /// 已挂单的
        /// </summary>
        Register = 5,
        /// <summary>
        /// 已处理待出库的
        /// </summary>
        HanldWaitDeliver = 6,
        /// <summary>
        /// 已出库的
        /// </summary>
        Deliver = 7,
        /// <summary>
        /// 协议注销的
        /// </summary>
        ProtocolCancle = 8,
        Apply = 1, Pledge = 6
    }
}
