namespace TraderClient
{
    /// <summary>
    /// 订单汇款状态
    /// </summary>
    public enum enMallMoneyInStatus : byte
    {
        /// <summary>
        /// 未处理的订单
        /// </summary>
        UnHandler = 1,
        /// <summary>
        /// 处理过的订单
        /// </summary>
        Handler = 2
    }
}
