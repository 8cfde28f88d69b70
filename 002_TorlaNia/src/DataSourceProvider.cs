/*
 * Collects quote packets into a synchronized Hashtable keyed by qt truncated to the minute.
 * Packets in the same minute merge: the stored packet takes the newest c and adds up v. Each added
 * packet also updates the running high and low of c and the largest volume. The panels read these
 * values to scale their axes. MaxUpOrDownValue gives a price range, padded by 10%, that is
 * symmetric around YesterdayClose, and MaxVolumn pads the largest volume by 10%. YesterdayClose
 * must be set before the range methods are read, because the percent is divided by it.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace TorlaNia
{
    public class DataSourceProvider
    {

        private decimal _YesterdayClose;
        /// <summary>
        /// 昨日收盘
        /// </summary>
        public decimal YesterdayClose
        {
            get { return _YesterdayClose; }
            set { _YesterdayClose = value; }
        }
       
        /// <summary>
        /// LowPrice starts at decimal.MaxValue and HighPrice at decimal.MinValue as markers for "no
        /// quote yet", and MaxUpOrDownValue tests for both.
        /// </summary>
        private decimal _LowPrice = decimal.MaxValue;
        /// <summary>
        /// 最低价
        /// </summary>
        public decimal LowPrice
        {
            get { return _LowPrice; }
            set { _LowPrice = value; }
        }
        private decimal _HighPrice = decimal.MinValue;
        /// <summary>
        /// 最高价
        /// </summary>
        public decimal HighPrice
        {
            get { return _HighPrice; }
            set { _HighPrice = value; }
        }
        /// <summary>
        /// A floor of 10 keeps the volume axis above zero while no packet has a larger volume.
        /// </summary>
        private decimal _MaxVolumn = 10;
        /// <summary>
        /// 最大成交量
        /// </summary>
        public decimal MaxVolumn
        {
            // Pads the largest volume by 10% so the tallest bar stays below the top of the pane;
            // for example 200 becomes 220. The value is computed in double precision.
            get { return (decimal)((double)_MaxVolumn*1.1); }
        }

        private Hashtable  _DataSouce;
        /// <summary>
        /// 数据源
        /// </summary>
        public Hashtable DataSouce
        {
            get { return _DataSouce; }
            set { _DataSouce = value; }
        }


        /// <summary>
        /// 最大涨跌值
        /// </summary>
        public decimal MaxUpOrDownValue()
        {
            decimal max = 0;
            // With no quote seen, the range falls back to 10% of the previous close; for example a
            // close of 10 gives 1.
            if (HighPrice == decimal.MinValue && LowPrice == decimal.MaxValue)
            {
                max = YesterdayClose * (decimal)0.1;      

            }
            else
            {
                // For example, close 10, high 10.5 and low 9.2 give max(0.5, 0.8) * 1.1 = 0.88.
                max = Math.Max(Math.Abs(HighPrice - YesterdayClose), Math.Abs(YesterdayClose - LowPrice)) * (decimal)1.1;                        

            }
            return max;
        }
        public decimal MaxUporDownPercent()
        {
            // Decimal division, so a YesterdayClose of zero throws DivideByZeroException.
            return MaxUpOrDownValue() / YesterdayClose; 
        }

        public DataSourceProvider()
        {
            _LowPrice = decimal.MaxValue;
            _HighPrice = decimal.MinValue;
            _MaxVolumn = 10;
            _DataSouce = Hashtable.Synchronized( new Hashtable());        
        }
        public void AddQuote( DataPakcet dp)
        {
            if (dp!=null)
            {
               // Formatting and re-parsing drops the seconds, so 09:31:45 and 09:31:10 share the
               // 09:31 key. The caller's packet has its qt rewritten.
               DateTime dt= DateTime.FromOADate(dp.qt);
                //精确到分钟
               dt = DateTime.Parse(dt.ToString("yyyy-MM-dd HH:mm"));
               dp.qt = dt.ToOADate();
               // High and low come from c only; the packet's h and l fields are not read here.
               if (dp.c > (double)HighPrice)
               {
                   HighPrice = (decimal)dp.c;
               }

               if (dp.c < (double)LowPrice)
               {
                   LowPrice = (decimal)dp.c;
               }

               if (dp.v > (double)_MaxVolumn)
               {
                   _MaxVolumn = (decimal)dp.v;
               }
               // On a repeated minute, the first stored packet keeps its other fields and takes
               // the new c and the summed v. The incoming packet itself is not stored. The volume
               // is checked again because the sum can exceed any single packet's volume.
               if (_DataSouce.Contains(dp.qt))
               {  
                   DataPakcet dpnew =
                       (DataPakcet)_DataSouce[dp.qt];
                   dpnew.c= dp.c;
                   dpnew.v+=dp.v;
                   if (dpnew.v > (double)_MaxVolumn)
                   {
                       _MaxVolumn = (decimal)dpnew.v;
                   }

                   
 
               }
               else
               {
                   _DataSouce.Add (dp.qt,dp);

               }
            }

        }

        public void AddQuotes(List<DataPakcet> dps)
        {
            if (dps!=null&&dps.Count>0)
            {
                foreach (DataPakcet item in dps)
                {
                    AddQuote(item);
                }
 
            }
        

        }
        /// <summary>
        /// 根据时间获取报价
        /// </summary>
        public DataPakcet GetDataPakcet(double qt)
        {
            // Returns a new empty packet rather than null when the key is absent. qt must match a
            // minute-truncated key exactly as a double.
            DataPakcet dp = new DataPakcet();
            if (_DataSouce.ContainsKey(qt))
            {
                dp=(DataPakcet)_DataSouce[qt];
            }
            return dp;
        }


        

     
    }


   
}
