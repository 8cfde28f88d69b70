/*
 * Order-book snapshot for one contract: s holds sell levels and b holds buy levels, each a price p
 * and quantity q, and ContractInfo reads index 0 as the first level.
 */
using System.Collections.Generic;

namespace TraderClient
{
    public class PV
    {
        public decimal p { get; set; }
        public decimal q { get; set; }
    }

    /// <summary>
    /// 当个买卖报价数据类
    /// </summary>
    public class QuotePV
    {
        public long ctid { get; set; }
        /// <summary>
        /// 卖
        /// </summary>
        public List<PV> s { get; set; }
        /// <summary>
        /// 买
        /// </summary>
        public List<PV> b { get; set; }

        public QuotePV()
        {
            s = new List<PV>();
            b = new List<PV>();
        }

        public QuotePV Copy()
        {
            QuotePV obj = new QuotePV();
            obj.ctid = ctid;
            // The copy reuses the same s and b lists, so level changes show in both objects.
            obj.b = b;
            obj.s = s;
            return obj;
        }

    }
}
