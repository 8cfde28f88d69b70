namespace TraderClient
{
    /// <summary>
    /// DeliveryInfo stores these values as int; DianPu = 1 is its default.
    /// </summary>
    public enum enDeliveryType
    {
        /// <summary>
        /// 店铺交货
        /// </summary>
        DianPu = 1,
        /// <summary>
        /// 平台提货
        /// </summary>
        PingTai = 2
    }

    /// <summary>
    /// Starts at 0 and orders its members differently from enDeliveryType, so PingTai_TiHuo (0) is
    /// not PingTai (2).
    /// </summary>
    public enum enEditDeliveryType
    {
        /// <summary>
        /// 平台提货
        /// </summary>
        PingTai_TiHuo = 0,
        /// <summary>
        /// 店铺提货
        /// </summary>
        DianPu_TiHuo,
        /// <summary>
        /// 店铺交货
        /// </summary>
        DianPu_JiaoHuo,
        CangKu_TiHuo = 3
    }

    /// <summary>
    /// One delivery counterparty; m_lFid is the key used by TradeRivalArrayList.
    /// </summary>
    public class TradeRivalInfo
    {
        /// <summary>
        /// 交收商 市场商Fid
        /// </summary>
        public long m_lFid = -1;
        /// <summary>
        /// 交收商 市场商公司名称
        /// </summary>
        public string m_szMemberName = string.Empty;

        /// <summary>
        /// 交收商 市场商账号
        /// </summary>
        public string m_szMemberNum = string.Empty;

        /// <summary>
        /// 交收商 市场商显示顺序
        /// </summary>
        public int m_iShowOrder = -1;

        public TradeRivalInfo Copy()
        {
            return new TradeRivalInfo()
            {
                m_lFid = m_lFid,
                m_szMemberName = m_szMemberName,
                m_szMemberNum = m_szMemberNum,
                m_iShowOrder = m_iShowOrder
            };
        }
    }
}
