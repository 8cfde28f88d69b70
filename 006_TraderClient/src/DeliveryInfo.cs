namespace TraderClient
{
    /// <summary>
    /// One delivery request row; -1 in an Fid field means not yet assigned.
    /// </summary>
    public class DeliveryInfo
    {
        /// <summary>
        /// DataTable m_table每一行对应的Fid 交割记录Fid
        /// </summary>
        public long m_lFid = -1;
        /// <summary>
        /// 修改前的交货单，它的交收商对应Fid
        /// </summary>
        public long m_lTradeRivalFid = -1;

        /// <summary>
        /// 持仓单Fid
        /// </summary>
        public long m_lHoldOrderId = -1;

        /// <summary>
        /// 交割商品合约Fid
        /// </summary>
        public long m_lContractId = -1;

        /// <summary>
        /// 交收数量
        /// </summary>
        public decimal m_dbQty;

        /// <summary>
        /// 1买2卖
        /// </summary>
        public int m_iBSType = 1;

        /// <summary>
        /// 1店铺交货2平台提货
        /// </summary>
        public int m_iDeliveryType = (int)enDeliveryType.DianPu;

        /// <summary>
        /// 城市
        /// </summary>
        public string m_szCity = string.Empty;

        /// <summary>
        /// 联系人
        /// </summary>
        public string m_szPepole = string.Empty;

        /// <summary>
        /// 电话
        /// </summary>
        public string m_szPhone = string.Empty;

        /// <summary>
        /// 描述
        /// </summary>
        public string m_szDescript = string.Empty;

    }
}
