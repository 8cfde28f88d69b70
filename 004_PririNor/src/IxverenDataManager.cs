/*
 * Keeps one bar period's series for one symbol in memory and mirrors it to a text file under the
 * application folder. The constructor loads that file, sorts the bars by their time text and
 * remembers the earliest bar as the point from which older history should be requested.
 * UpdateHisQuote merges batches of history bars, then re-sorts and rewrites the file after each
 * fully accepted batch. UpdateTickQuote folds single ticks into the bar for their time bucket and
 * rewrites the file only when a tick opens a new bar. The two IsNeedGetHisKQuote methods tell a
 * caller whether to request more history and from which bar, and GetData turns the list into
 * column arrays for the chart library.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;
using StockChart.Finance.DataProvider;

namespace PririNor
{
    public class IxverenDataManager : StockChart.Finance.DataProvider.DataManagerBase
    {
        #region 属性
        /// <summary>
        /// 最大国内存储K线数量
        /// </summary>
        private int m_iMaxLineCount = 2000;
        /// <summary>
        /// Write-only; accepts 1 to 50000 and silently ignores other values, keeping the previous
        /// one (2000 by default). It limits how many of the newest bars SaveDataToFile writes and
        /// sets the thresholds in the IsNeedGetHisKQuote methods; the in-memory list is never
        /// trimmed.
        /// </summary>
        public int MaxLineCount
        {
            set
            {
                if (value <= 50000 && value > 0)
                { m_iMaxLineCount = value; }
            }
        }
        /// <summary>
        /// Relative folder under the application base directory; load and save append the period's
        /// enum name and the symbol code, giving for example ...\quote\kline\Day\&lt;code&gt;.dat.
        /// </summary>
        private string m_szPath = @"quote\kline";        
        /// <summary>
        /// 历史K线是否已经获取
        /// </summary>
        private bool m_bIsHisLineComplete;
        public bool IsHisLineComplete
        {
            get { return m_bIsHisLineComplete; }
        }
        /// <summary>
        /// 存储在程序中的K线数据类型
        /// </summary>
        private enKQuoteDataType m_enKQuoteDataType = enKQuoteDataType.Minutes;
        /// <summary>
        /// Changing the period after construction does not reload the list, but it changes the save
        /// path, the tick bucketing in FormatTime and the kt value that incoming bars are checked
        /// against.
        /// </summary>
        public enKQuoteDataType EnKQuoteDataType
        {
            get { return m_enKQuoteDataType; }
            set { m_enKQuoteDataType = value; }
        }
        /// <summary>
        /// 品种ID
        /// </summary>
        private string m_szSymbolID = string.Empty;
        /// <summary>
        /// 品种代码
        /// </summary>
        private string m_szSymbolCode = string.Empty;
        /// <summary>
        /// 国内K线报价表
        /// </summary>
        private List<KQuote> m_listHisQuote = new List<KQuote>();
        /// <summary>
        /// Returns the live list itself, so callers see and can change stored bars; GetAllQuote
        /// hands out copies instead.
        /// </summary>
        public List<KQuote> ListHisQuote
        {
            get { return m_listHisQuote; }
        }
        /// <summary>
        /// 获取一个单K线，获取需要获取历史K线的起点
        /// </summary>
        private KQuote m_oHisKQuoteStart = null;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="type"></param>
        /// <param name="symbolid"></param>
        public IxverenDataManager(enKQuoteDataType type, string symbolid, string symbolcode)
        {
            this.m_enKQuoteDataType = type;
            this.m_szSymbolID = symbolid;
            this.m_szSymbolCode = symbolcode;
            // Loading runs inside the constructor, so the list is filled before any update
            // arrives; MaxLineCount is set afterwards by the owner and plays no part in loading.
            LoadQuoteData();
        }
        #endregion

        #region 从文件中加载K线数据
        /// <summary>
        /// 从文件中加载K线数据
        /// </summary>
        private void LoadQuoteData()
        {
            try
            {
                // Clearing first makes a repeated load replace the list rather than append to it.
                m_listHisQuote.Clear();
                //文件路径
                string szfilename = string.Format(@"{0}{1}\{2}\{3}.dat", AppDomain.CurrentDomain.BaseDirectory,m_szPath.ToString(), m_enKQuoteDataType.ToString(), m_szSymbolCode);
                //判断文件是否存在
                if (File.Exists(szfilename))
                {
                    //获取K线数据类型
                    string kt = ((char)m_enKQuoteDataType).ToString();

                    // Each line is expected as time,open,high,low,close,volume, the same order
                    // SaveDataToFile writes.
                    using (StreamReader sr = new StreamReader(szfilename, Encoding.UTF8))
                    {
                        string s = sr.ReadLine();
                        while (s != null)
                        {
                            string[] ss = s.Split(',');
                            // Lines with fewer than six comma-separated fields are skipped; extra
                            // fields are ignored.
                            if (ss != null && ss.Length >= 6)
                            {
                                // A field that fails to convert drops only that line, not the rest
                                // of the file.
                                try
                                {
                                    KQuote kq = new KQuote();
                                    kq.id = m_szSymbolID;
                                    // The time text is kept exactly as read; sorting and duplicate
                                    // detection both compare this text.
                                    kq.qt = ss[0];
                                    kq.o = Convert.ToDouble(ss[1], CultureInfo.InvariantCulture);
                                    kq.h = Convert.ToDouble(ss[2], CultureInfo.InvariantCulture);
                                    kq.l = Convert.ToDouble(ss[3], CultureInfo.InvariantCulture);
                                    kq.c = Convert.ToDouble(ss[4], CultureInfo.InvariantCulture);
                                    kq.v = Convert.ToDouble(ss[5], CultureInfo.InvariantCulture);
                                    // kt is the period's enum value cast to a char and turned into
                                    // a one-character string, the same form that UpdateHisQuote
                                    // checks incoming bars against.
                                    kq.kt = kt;                                   
                                    m_listHisQuote.Add(kq);                                    
                                }
                                catch { }
                            }
                            s = sr.ReadLine();
                        }
                        sr.Close();
                    }

                }
                // Sorting compares the qt strings; for times in the fixed-width, year-first form
                // FormatTime produces, text order matches time order. This also runs when no file
                // exists, on an empty list.
                m_listHisQuote.Sort(KQuote.CompareByTime);
                m_oHisKQuoteStart = null;
                if (m_listHisQuote != null && m_listHisQuote.Count > 0)
                {
                    // A copy of the earliest bar becomes the start point for history requests; it
                    // stays null when nothing was loaded.
                    m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                }
            }
            catch { }
        }
        #endregion

        #region 将K线数据写入文件
        /// <summary>
        /// 将K线数据写入文件
        /// </summary>
        private void SaveDataToFile()
        {
            try
            {
                string szpath = string.Format(@"{0}{1}\{2}",AppDomain.CurrentDomain.BaseDirectory, m_szPath.ToString(), m_enKQuoteDataType.ToString());
                if (!Directory.Exists(szpath))
                {
                    Directory.CreateDirectory(szpath);
                }
                string szfilename = string.Format(@"{0}\{1}.dat", szpath, m_szSymbolCode);
                // OpenOrCreate keeps the old bytes, so the SetLength(0) below truncates the file;
                // without it a shorter rewrite would leave the tail of a longer earlier file
                // behind.
                using (FileStream fs = new FileStream(szfilename, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    fs.SetLength(0);
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {                        
                        int istart = 0;
                        int iend = m_listHisQuote.Count;
                        //只保存最大国内K线数量的数据
                        if (m_listHisQuote.Count > m_iMaxLineCount)
                        {
                            // Example: with 2500 bars and a maximum of 2000, istart is 500 and
                            // bars 500 to 2499 are written; the in-memory list still holds all
                            // 2500.
                            istart = m_listHisQuote.Count - m_iMaxLineCount;
                        }
                        for (int i = istart; i < iend; i++)
                        {
                            KQuote quote = m_listHisQuote[i];
                            // Invariant culture keeps the decimal point readable by LoadQuoteData
                            // regardless of the machine's locale.
                            string s = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", quote.qt, quote.o, quote.h, quote.l, quote.c, quote.v);
                            sw.WriteLine(s);
                        }
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                    fs.Close();
                }
            }
            catch { }
        }
        #endregion

        #region 添加历史报价
        /// <summary>
        /// 添加历史行情报价
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            // Returns true for an empty list or a fully accepted batch; returns false when a bar
            // of another period or symbol is met or an exception occurs, which includes a null
            // list.
            bool flag = true;
            try
            {
                if (list.Count > 0)
                {
                    //判断完成标志
                    if (m_listHisQuote.Count>0 && list[0].id.Equals(m_szSymbolID))
                    {
                        if (list[0].kt.Equals(((char)m_enKQuoteDataType).ToString()) && 
                            list[0].qt.Equals(m_listHisQuote[0].qt))
                        { m_bIsHisLineComplete = true; }
                    }
                    // Ensures that only the first matching bar of the batch decides the new start
                    // point.
                    bool flagEnd = true;
                    foreach (KQuote kq in list)
                    {
                        if (kq.kt.Equals(((char)m_enKQuoteDataType).ToString()) && kq.id.Equals(m_szSymbolID))
                        {
                            // Bars are matched by exact time text with a linear search, once per
                            // incoming bar.
                            KQuote hkq = m_listHisQuote.Find(x => x.qt == kq.qt);
                            if (hkq == null)
                            {
                                // Stored bars are copies, so the caller's objects are never shared
                                // with the list.
                                m_listHisQuote.Add(kq.Copy());                               
                                if (flagEnd)
                                {
                                    flagEnd = false;
                                    // If the batch's first bar is new, it becomes the start point
                                    // for the next history request.
                                    m_oHisKQuoteStart = kq.Copy();
                                }
                            }
                            else
                            {
                                //更新
                                if (hkq.kt == kq.kt)
                                {
                                    hkq.c = kq.c;
                                    hkq.h = kq.h;
                                    hkq.l = kq.l;
                                    hkq.o = kq.o;
                                    hkq.qt = kq.qt;
                                    hkq.v = kq.v;
                                }
                                if (flagEnd)
                                {
                                    flagEnd = false;
                                    // If the batch's first bar already exists, the start point is
                                    // reset to the stored bar at index 0, which at this moment is
                                    // still the earliest bar from before this call because new
                                    // bars are only appended.
                                    m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                                } 

                            }
                            
                        }
                        else
                        {                            
                            // Processing stops at the first bar of another period or symbol; bars
                            // merged before it stay in the list, but the list is not re-sorted or
                            // saved in this call.
                            flag = false;
                            break;
                        }
                    }
                    if (flag)
                    {
                        // New bars were appended at the end, so the list is sorted again before
                        // the newest bars are written.
                        m_listHisQuote.Sort(KQuote.CompareByTime);
                        SaveDataToFile();
                    }
                }
            }
            catch { flag = false; }
            return flag;
        }
        #endregion

        #region 添加实时K线
        /// <summary>
        /// 添加实时K线实时报价
        /// </summary>
        /// <param name="quote"></param>
        public bool UpdateTickQuote(TQuote quote)
        {
            // Returns false only for an unparsable tick time or an exception; a tick for another
            // symbol is ignored and still returns true.
            bool flag = true;
            try
            {                
                if (quote != null && quote.id == m_szSymbolID)
                {
                    KQuote kq = new KQuote();
                    kq.id = quote.id;
                    // A fresh bar takes the last price n as its open, close, high and low; its
                    // volume stays 0.
                    kq.o = quote.n;
                    kq.c = quote.n;
                    kq.h = quote.n;
                    kq.l = quote.n;
                    kq.kt = ((char)m_enKQuoteDataType).ToString();
                    // Buckets the tick by period. Example with Minutes_15: 10:37:20 gives "…
                    // 10:30:00", so every tick from 10:30 to 10:44 lands in the same bar.
                    kq.qt = FormatTime(quote.qt);
                    if (kq.qt.Length == 0)
                    {
                        return false;
                    }
                    bool flagadd = false;
                    KQuote hkq = m_listHisQuote.Find(x => x.qt == kq.qt);
                    if (hkq == null)
                    {
                        m_listHisQuote.Add(kq.Copy());
                        flagadd = true;
                    }
                    else
                    {
                        //更新                           
                        if (kq.h > hkq.h)
                        {
                            hkq.h = kq.h;
                        }
                        if (kq.l < hkq.l)
                        {
                            hkq.l = kq.l;
                        }
                        hkq.c = kq.c;
                    }
                    // Only a newly opened bar triggers sorting and saving; changes to an existing
                    // bar reach the file at the next save.
                    if (flagadd)
                    {
                        m_listHisQuote.Sort(KQuote.CompareByTime);
                        SaveDataToFile();
                    }
                }
            }
            catch { flag = false; }
            return flag;
        }
        #endregion

        #region 获取当前报价中所有K线数据
        /// <summary>
        /// 获取当前K线报价中的所有K线
        /// </summary>
        /// <returns></returns>
        public List<KQuote> GetAllQuote()
        {
            // Each bar is copied, so callers cannot change the stored list; an exception part-way
            // returns the copies made so far.
            List<KQuote> list = new List<KQuote>();
            try
            {
                foreach (KQuote kq in ListHisQuote)
                {
                    list.Add(kq.Copy());
                }
            }
            catch { }
            return list;
        }
        #endregion
        
        #region 获取指定index的KQuote
        /// <summary>
        /// 获取指定index的KQuote
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public KQuote GetKQuoteByIndex(int index)
        {
            KQuote kq = null;
            try
            {
                // The index is 1-based. Example with 3 bars: 1 gives element 0 and 3 gives element
                // 2; 7 is clamped to the last bar, 0 or a negative value gives null, and an empty
                // list fails on index -1, which is caught and gives null. The returned bar is the
                // stored object, not a copy.
                if (index > 0)
                {
                    if (index >= ListHisQuote.Count)
                    {
                        kq = ListHisQuote[ListHisQuote.Count - 1];
                    }
                    else
                    { kq = ListHisQuote[index-1]; }
                }
            }
            catch { }
            return kq;
        }
        #endregion

        #region 判断历史线条是否需要补充
        /// <summary>
        /// 判断历史线条是否获取数量是否够用，如果不够用就获取更早的数据
        /// </summary>
        /// <returns></returns>
        public KQuote IsNeedGetHisKQuote()
        {
            KQuote kq = null;
            try
            {
                //判断是否已有历史线条数是否小于要求线，小于要求线，且没有完成补充历史线条
                if (ListHisQuote.Count <= m_iMaxLineCount && !m_bIsHisLineComplete)
                {
                    if (m_oHisKQuoteStart == null && m_listHisQuote!=null && m_listHisQuote.Count>0)
                    {
                        // The start point is filled lazily from the earliest stored bar when
                        // neither loading nor UpdateHisQuote has set it.
                        m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                    }
                    // The stored start object itself is returned, so a caller that changes it
                    // changes the start point.
                    kq = m_oHisKQuoteStart;
                }
            }
            catch { }
            return kq;
        }
        /// <summary>
        /// 判断历史线条是否获取数量是否够用，如果不够用就获取更早的数据
        /// </summary>
        /// <returns></returns>
        public KQuote IsNeedGetHisKQuote_Max()
        {
            KQuote kq = null;
            try
            {
                //判断是否已有历史线条数是否小于要求线，小于要求线，且没有完成补充历史线条
                if (ListHisQuote.Count <= m_iMaxLineCount*2 && ListHisQuote.Count >= m_iMaxLineCount  && !m_bIsHisLineComplete)
                {
                    if (m_oHisKQuoteStart != null)
                    {
                        kq = m_oHisKQuoteStart;
                    }
                    else if(ListHisQuote.Count > 0)
                    {
                        // Without a start point, the live first bar of the list is returned.
                        kq = ListHisQuote[0];
                    }
                }
            }
            catch { }
            return kq;
        }
        #endregion

        #region 格式化时间
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        private string FormatTime(string strTime)
        {
            string szReturn=string.Empty;
            try
            {
                //原来时间
                DateTime dt = Convert.ToDateTime(strTime);
                //分钟
                if (m_enKQuoteDataType == enKQuoteDataType.Minutes)
                {                    
                    // Seconds are dropped, so 10:37:45 becomes "… 10:37:00".
                    szReturn = dt.ToString("yyyy-MM-dd HH:mm:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Minutes_15)
                {
                    
                    // Example: at minute 37, 37 % 15 is 7, so 7 minutes are subtracted and the
                    // time becomes 10:30; seconds are then dropped by the format string.
                    dt = dt.AddMinutes(-(dt.Minute % 15));
                    //分钟
                    szReturn = dt.ToString("yyyy-MM-dd HH:mm:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Hours)
                {
                    szReturn = dt.ToString("yyyy-MM-dd HH:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Day)
                {
                    szReturn = dt.ToString("yyyy-MM-dd 00:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Month)
                {
                    // The 01 in the pattern is copied as literal text, so every time in a month
                    // maps to its first day at midnight; for Year the same applies to month and
                    // day. Any other period, such as None, returns an empty string.
                    szReturn = dt.ToString("yyyy-MM-01 00:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Year)
                {
                    szReturn = dt.ToString("yyyy-01-01 00:00:00");
                }
            }
            catch { }
            // An unparsable time returns an empty string, which is not used as a bar key.
            return szReturn;
        }
        #endregion

        #region 获取数据
        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public override StockChart.Finance.DataProvider.IDataProvider GetData(string Code, int Count)
        {
            // The provider is bound to this manager, and the requested code is stored under
            // "Code".
            CommonDataProvider cdp = new CommonDataProvider(this);
            cdp.SetStringData("Code", Code);
            if (m_listHisQuote != null && m_listHisQuote.Count>0)
            {
                //创建副本
                KQuote[] quotes = new KQuote[m_listHisQuote.Count];
                // Conversion works on a snapshot array, so bars added to the list during the loop
                // do not change its length.
                m_listHisQuote.CopyTo(quotes);

                if (quotes != null && quotes.Length > 0)
                {
                    int i = quotes.Length;
                    double[] Time = new double[i];
                    double[] Open = new double[i];
                    double[] High = new double[i];
                    double[] Low = new double[i];
                    double[] Close = new double[i];
                    double[] Volume = new double[i];
                    double[] AdjClose = new double[i];

                    for (int j = 0; j < i; j++)
                    {
                        // The time text is parsed back into a DateTime and stored as an OLE
                        // Automation date, the double form the chart arrays use.
                        Time[j] = DateTime.Parse(quotes[j].qt.ToString()).ToOADate(); 
                        Open[j] = quotes[j].o;
                        High[j] = quotes[j].h;
                        Low[j] = quotes[j].l;
                        Close[j] = quotes[j].c;
                        Volume[j] = quotes[j].v;
                        AdjClose[j] = quotes[j].c;
                    }
                    // The arrays are passed in the order Open, High, Low, Close, Volume, Time,
                    // AdjClose, and AdjClose repeats Close.
                    cdp.LoadBinary(new double[][] { Open, High, Low, Close, Volume, Time, AdjClose });   
                }

                return cdp;
            }
            // With no bars, the base class supplies the data; Count is used only on this path.
            return base.GetData(Code, Count);
        }
        #endregion


    }
}
