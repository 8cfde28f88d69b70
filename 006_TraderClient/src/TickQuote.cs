namespace TraderClient
{
    /// <summary>
    /// Tick级别的报价数据内容
    /// </summary>
    public class TickQuote
    {
        /// <summary>
        /// 合同ID
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 买价
        /// </summary>
        public decimal m_dbBuy { get; set; }
        /// <summary>
        /// 卖价
        /// </summary>
        public decimal m_dbSell { get; set; }
        /// <summary>
        /// 最新价
        /// </summary>
        public decimal m_dbNew { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string m_szDateTime { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public decimal m_dbVolume { get; set; }
        /// <summary>
        /// TickQuote类型
        /// 0表示现价，1表示买卖盘报价，2表示历史成交
        /// </summary>
        public int m_iType { get; set; }
        /// <summary>
        /// Value copy; every member is a value type or string.
        /// </summary>
        public TickQuote Copy()
        {
            TickQuote obj = new TickQuote();

            obj.id = id;
            obj.m_dbBuy = m_dbBuy;
            obj.m_dbSell = m_dbSell;
            obj.m_dbNew = m_dbNew;
            obj.m_szDateTime = m_szDateTime;
            obj.m_dbVolume = m_dbVolume;
            obj.m_iType = m_iType;

            return obj;
        }

    }

}
