namespace PririNor
{
    /// <summary>
    /// K线时间类型
    /// </summary>
    public enum enKQuoteType
    {        
        MINUTE1 = 1,
        MINUTE3 = 2,
        MINUTE5 = 3,
        MINUTE15 = 4,
        MINUTE30 = 5,
        HOUR1 = 6,
        HOUR2 = 7,
        HOUR3 = 8,
        HOUR4 = 9,
        DAY1 = 10, 
        WEEK1 = 11,
        MONTH1 = 12,
        YEAR1 = 13
    }
    /// <summary>
    /// 数据类型
    /// </summary>
    public enum enKQuoteDataType
    {
        None = 0,
        /// <summary>
        /// Each value is a character code; cast to char it gives the kt tag of stored bars, so
        /// values must stay unique.
        /// </summary>
        Minutes = 77,
        Minutes_15 = 81,
        Hours = 72, 
        Day = 100,
        Month = 109,
        Year = 121
    }
    /// <summary>
    /// Kquote的价格
    /// </summary>
    public class KQuote
    {
        /// <summary>
        /// Copy keeps stored bars separate from caller-supplied and returned objects.
        /// </summary>
        public KQuote Copy()
        {
            KQuote kq = new KQuote();
            kq.id = this.id;
            kq.o = this.o;
            kq.c = this.c;
            kq.h = this.h;
            kq.l = this.l;
            kq.v = this.v;
            kq.kt = this.kt;
            kq.qt = this.qt;
            return kq;
        }
        /// <summary>
        /// 根据kq中的时间大小排序
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int CompareByTime(KQuote x, KQuote y)
        {
            // Ordinal-like text comparison; correct only while qt uses a zero-padded year-first
            // format.
            return string.Compare(x.qt, y.qt);
        }
        /// <summary>
        /// 品种ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// 开盘价
        /// </summary>
        public double o { get; set; }
        /// <summary>
        /// 收盘价
        /// </summary>
        public double c { get; set; }
        /// <summary>
        /// 最高价
        /// </summary>
        public double h { get; set; }
        /// <summary>
        /// 最低价
        /// </summary>
        public double l { get; set; }
        /// <summary>
        /// 时间
        /// </summary>
        public string qt { get; set; }
        /// <summary>
        /// 成交量
        /// </summary>
        public double v { get; set; }
        /// <summary>
        /// 时间类型
        /// </summary>
        public string kt { get; set; }

    }
}
