/*
 * Defines three quote shapes: a snapshot with high, low and current price; a tick; and a K-line
 * bar. Each has a Copy method that builds a new object field by field. GetTQuotes expands a
 * snapshot into ticks, and CompareByTime orders bars by their time text, as IxverenDataManager
 * does when sorting.
 */
using System.Collections.Generic;

namespace TorlaNia
{
    //实时快照行情
    public class CTQuote
    {
        public string id { get; set; }//商品编码
        public double h { get; set; }//最高价
        public double l { get; set; }//最低价
        public double n { get; set; }//现价
        public string qt { get; set; }//行情时间
        public CTQuote Copy()
        {
            CTQuote quote = new CTQuote();
            quote.id = id;
            quote.h = h;
            quote.l = l;
            quote.n = n;
            quote.qt = qt;
            return quote;
        }

        /// <summary>
        /// Returns low, then high, then current, leaving out low or high when it equals current.
        /// The current price is always last, so feeding these in order to UpdateTickQuote stretches
        /// the bar and ends with close at n. Example: l 9, h 11, n 10 gives 9, 11, 10; equal prices
        /// give one tick. Only id, n and qt are set.
        /// </summary>
        public List<TQuote> GetTQuotes()
        {
            List<TQuote> list = new List<TQuote>();
            if (n!=l)
            {
                TQuote TQuote1 = new TQuote();
                TQuote1.id = id;
                TQuote1.n = l;
                TQuote1.qt = qt;
                list.Add(TQuote1);
            }
            if (n != h)
            {
                TQuote TQuote1 = new TQuote();
                TQuote1.id = id;
                TQuote1.n = h;
                TQuote1.qt = qt;
                list.Add(TQuote1);
            }
            TQuote TQuote2 = new TQuote();
            TQuote2.id = id;
            TQuote2.n = n;
            TQuote2.qt = qt;
            list.Add(TQuote2);
            return list;
        }
    }

    public class TQuote
    {
        public string id { get; set; }//商品编码
        public double o { get; set; }//开盘价
        public double c { get; set; }//昨收价
        public double h { get; set; }//最高价
        public double l { get; set; }//最低价
        public double n { get; set; }//现价
        public double b { get; set; }//买价 （卖盘）
        public double s { get; set; }//卖价（买盘）
        public string qt { get; set; }//行情时间
        public TQuote Copy()
        {
            TQuote quote = new TQuote();
            quote.id = id;
            quote.o = o;
            quote.c = c;
            quote.h = h;
            quote.l = l;
            quote.n = n;
            quote.b = b;
            quote.s = s;
            quote.qt = qt;
            return quote;
        }
    }

    public class KQuote
    {
        public string id { get; set; }//商品编码
        public double o { get; set; }//开盘价
        public double c { get; set; }//收盘价
        public double h { get; set; }//最高价
        public double l { get; set; }//最低价
        public string qt { get; set; }//行情时间
        public double v { get; set; }//成交额
        public string kt { get; set; }//K线类型
        public KQuote Copy()
        {
            KQuote quote = new KQuote();
            quote.id = id;
            quote.o = o;
            quote.c = c;
            quote.h = h;
            quote.l = l;
            quote.v = v;
            quote.kt = kt;
            quote.qt = qt;
            return quote;
        }

        public static int CompareByTime(KQuote x,KQuote y)
        {
            // This is a culture-aware text comparison, so the order is chronological only when
            // every qt uses the same zero-padded, year-first layout.
            return string.Compare(x.qt, y.qt);
        }
    }
}
