using System;

namespace TraderClient
{
    /// <summary>
    /// 转入转出信息
    /// </summary>
    public class MoneyInoutInfo
    {
        /// <summary>
        /// -1 marks an entry not yet assigned a server id.
        /// </summary>
        public long m_lDid = -1;
        public int m_iType = (int)enFlowTy.I;
        public string m_szDealTime = "";
        public decimal m_dbAmount = 0;

        /// <summary>
        /// 值比较
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(MoneyInoutInfo obj)
        {
            bool bEqual = false;
            if (this.m_lDid == obj.m_lDid
                && this.m_iType == obj.m_iType
                && this.m_dbAmount == obj.m_dbAmount
                && this.m_szDealTime == obj.m_szDealTime)
            {
                bEqual = true;
            }
            return bEqual;
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <returns></returns>
        public MoneyInoutInfo Copy()
        {
            MoneyInoutInfo info = new MoneyInoutInfo();
            info.m_lDid = this.m_lDid;
            info.m_iType = this.m_iType;
            info.m_dbAmount = this.m_dbAmount;
            info.m_szDealTime = this.m_szDealTime;
            return info;
        }
    }


    /// <summary>
    /// 订单信息
    /// </summary>
    public class OrderSubmitInfo
    {
        /// <summary>
        /// 交易合约号
        /// </summary>
        public long m_lContractId = -1;

        /// <summary>
        /// 买卖方向（)//1*买 2*卖
        /// </summary>
        public int m_iBuyOrSellType = (int)enBS.S;

        /// <summary>
        /// 下单类型
        /// </summary>
        public enEditOrderType m_enEditOrderType = enEditOrderType.Limit_Open;

        /// <summary>
        /// 下单价格
        /// </summary>
        public decimal m_dbSumitPrice = 0;

        /// <summary>
        /// 下单数量
        /// </summary>
        public decimal m_dbSumitQty = 0;

        /// <summary>
        /// 平仓价格
        /// </summary>
        public decimal m_dbSumitReversePrice = 0;

        /// <summary>
        /// 平仓数量
        /// </summary>
        public decimal m_dbSumitReverseQty = 0;

        /// <summary>
        /// 持仓单号
        /// </summary>
        public string m_strHoldOrderNumber = string.Empty;
        /// <summary>
        /// 挂单价位
        /// </summary>
        public int m_opeStalls = 0;
    }

    /// <summary>
    /// 每日持仓结构
    /// </summary>
    public class EveryDayHoldTotalInfo
    {
        /// <summary>
        /// 合约Id
        /// </summary>
        public Int64 m_lContractId = -1;
        /// <summary>
        /// 合约名全称
        /// </summary>
        public string m_ContractSecName;
        /// <summary>
        /// 买持仓数量
        /// </summary>
        public decimal m_dbBuyTotalQty = 0;
        /// <summary>
        /// 买冻结数量
        /// </summary>
        public decimal m_dbBuyTotalFrzQty = 0;
        /// <summary>
        /// 卖持仓数量
        /// </summary>
        public decimal m_dbSellTotalQty = 0;
        /// <summary>
        /// 卖冻结数量
        /// </summary>
        public decimal m_dbSellTotalFreQty = 0;
        /// <summary>
        /// 净持仓数量 = |m_dbBuyTotalQty - m_dbSellTotalQty|
        /// </summary>
        public decimal m_dbBuySellDiff 
        {
            get 
            {
                return Math.Abs(m_dbBuyTotalQty - m_dbSellTotalQty); 
            }
        }
        /// <summary>
        /// 冻结数量
        /// </summary>
        public decimal m_dbTotalFreQty 
        {
            get
            {
                return Math.Abs(m_dbBuyTotalFrzQty - m_dbSellTotalFreQty); 
            }
        }

        /// <summary>
        /// 买卖方向类型
        /// </summary>
        public int m_iBSType 
        {
            get
            {
                // When buy equals sell, including both zero, the direction reports buy.
                if (m_dbBuyTotalQty >= m_dbSellTotalQty)
                    return (int)enBS.B;
                else
                    return (int)enBS.S;
            }
        }
        /// <summary>
        /// 持仓时间
        /// </summary>
        public string m_HoldTime;


    }
}
