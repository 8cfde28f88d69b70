namespace PririNor
{
    /// <summary>
    /// Live tick for one instrument; n is the latest price that drives bar updates.
    /// </summary>
    public class TQuote
    {        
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
        /// 最新价
        /// </summary>
        public double n { get; set; }
        /// <summary>
        /// 买价
        /// </summary>
        public double b { get; set; }
        /// <summary>
        /// 卖价
        /// </summary>
        public double s { get; set; }
        /// <summary>
        /// 报价时间
        /// </summary>
        public string qt { get; set; }

        /// <summary>
        /// Field-by-field copy so queued ticks do not share state with the caller's object.
        /// </summary>
        public TQuote Copy()
        {
            TQuote tq = new TQuote();
            tq.id = this.id;
            tq.o = this.o;
            tq.c = this.c;
            tq.h = this.h;
            tq.l = this.l;
            tq.n = this.n;
            tq.b = this.b;
            tq.s = this.s;
            tq.qt = this.qt;
            return tq;
        }

    }
}
