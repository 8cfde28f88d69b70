namespace TraderClient
{
    /// <summary>
    /// 当个报价数据类
    /// </summary>
    public class Quote
    {
        /// <summary>
        /// 合同id
        /// </summary>
        public long id { get; set; }
        /// <summary>
        /// 最高价
        /// </summary>
        public decimal h { get; set; }
        /// <summary>
        /// 最低价
        /// </summary>
        public decimal l { get; set; }
        /// <summary>
        /// 交易价
        /// </summary>
        public decimal n { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public decimal v { get; set; }
        /// <summary>
        /// current volume
        /// </summary>
        public decimal cv { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public decimal tr { get; set; }
        /// <summary>
        /// 持仓量
        /// </summary>
        public decimal hv { get; set; }
        /// <summary>
        /// Quote time as text; TransQuote writes it as "yyyy-MM-dd HH:mm:ss", so ordinal string
        /// order matches time order.
        /// </summary>
        public string qt { get; set; }
        public decimal o { get; set; }
        public decimal ycp { get; set; }
        public decimal yrp { get; set; }
        /// <summary>
        /// 0现价 1买卖盘报价 2 历史成交
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// Field-by-field copy; every member is a value type or an immutable string, so the clone
        /// shares no mutable state with the source.
        /// </summary>
        public Quote Copy()
        {
            Quote obj = new Quote();
            obj.id = id;
            obj.h = h;
            obj.l = l;
            obj.n = n;
            obj.v = v;
            obj.cv = cv;
            obj.hv = hv;
            obj.tr = tr;
            obj.o = o;
            obj.ycp = ycp;
            obj.yrp = yrp;
            obj.type = type;
            obj.qt = qt;
            return obj;
        }
    }
}
