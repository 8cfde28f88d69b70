/*
 * Defines codes for how a limit order was dealt or cancelled, and a record of one limit-order deal
 * that can be compared field by field and copied.
 */
using System;

namespace TraderClient
{
    /// <summary>
    /// These codes differ from enLimitOrderCancle: a stop-loss close is 2 here but 1 there, so a
    /// number from one enum does not mean the same case in the other.
    /// </summary>
    public enum enOrderDealType
    {
        /// <summary>
        /// 限价开仓
        /// </summary>
        XianOpen = 1,
        /// <summary>
        /// 限价平仓止损
        /// </summary>
        XianClose_ZhiSun = 2,
        /// <summary>
        /// 限价平仓止盈
        /// </summary>
        XianClose_ZhiYing = 3,
        /// <summary>
        /// 限价开仓到期撤销
        /// </summary>
        XianOpen_Cancle = 4
    }

    public enum enLimitOrderCancle
    {
        /// <summary>
        /// 平仓止损
        /// </summary>
        Close_ZhiSun = 1,
        /// <summary>
        /// 平仓止盈
        /// </summary>
        Close_ZhiYing = 2,
        /// <summary>
        /// 开仓限价撤消
        /// </summary>
        Open_LimitPrice = 3
    }

    public class LimitOrderDealInfo
    {
        /// <summary>
        /// //用户Fuserid
        /// </summary>
        public long m_lUid = -1;
        /// <summary>
        /// 交易商Fid
        /// </summary>
        public long m_lFid = -1;

        /// <summary>
        /// 限价单Fid
        /// </summary>
        public long m_lLimitOrderId = -1;

        /// <summary>
        /// 成交价格
        /// </summary>
        public decimal m_dbDealPrice;

        /// <summary>
        /// 成交时间
        /// </summary>
        public string m_szDealTime = "";

        /// <summary>
        /// 成交类型
        /// </summary>
        public int m_iOrderDealType = -1;

        /// <summary>
        /// obj must not be null, since its fields are read directly. The price compares by decimal
        /// value, so 5.0 and 5.00 match, while the deal time must be the same exact, case-sensitive
        /// string. This overload does not override object.Equals.
        /// </summary>
        public bool Equals(LimitOrderDealInfo obj)
        {
            bool bRet = false;
            if (m_lUid == obj.m_lUid && m_lFid == obj.m_lFid && m_lLimitOrderId == obj.m_lLimitOrderId
                    && m_dbDealPrice.Equals(obj.m_dbDealPrice) && m_szDealTime.Equals(obj.m_szDealTime)
                    && m_iOrderDealType == obj.m_iOrderDealType)
            {
                bRet = true;
            }
            return bRet;
        }

        public LimitOrderDealInfo Copy()
        {
            // Every field is a value type or a string, so the new record shares no mutable state
            // with this one.
            return new LimitOrderDealInfo()
            {
                m_lUid = m_lUid,
                m_lFid = m_lFid,
                m_lLimitOrderId = m_lLimitOrderId,
                m_dbDealPrice = m_dbDealPrice,
                m_szDealTime = m_szDealTime,
                m_iOrderDealType = m_iOrderDealType
            };
        }

    }
}
