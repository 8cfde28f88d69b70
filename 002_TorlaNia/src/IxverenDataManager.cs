/*
 * Keeps one symbol's K-line bars for one bar type in memory and mirrors them to a UTF-8 text file
 * under the application folder. The constructor loads that file. UpdateHisQuote merges batches of
 * history and UpdateTickQuote folds single ticks into time-bucketed bars; both re-sort by qt text
 * and rewrite the file when bars are added. GetData turns the list into parallel arrays for a
 * CommonDataProvider. IsNeedGetHisKQuote and IsNeedGetHisKQuote_Max report the bar to request
 * older history before, using the shared start bar and completeness flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using StockChart.Finance.DataProvider;
using System.IO;
using System.Globalization;
using System.Windows.Forms;

namespace TorlaNia
{
    /// <summary>
    /// DataCycle 改变事件参数类
    /// </summary>
    public class DataCycleEventArgs : EventArgs
    {
        private StockChart.Finance.DataCycle _DataCycle;
        /// <summary>
        /// 获取或改变DataCycle时所触发的事件类型对象
        /// </summary>
        public StockChart.Finance.DataCycle DataCycle
        {
            get
            {
                return _DataCycle;
            }
            set
            {
                _DataCycle = value;
            }
        }

        public DataCycleEventArgs(StockChart.Finance.DataCycle cycle)
        {
            _DataCycle = cycle;
        }
    }

    /// <summary>
    /// All public methods swallow exceptions and report failure through return values or null.
    /// </summary>
    public class IxverenDataManager : DataManagerBase
    {
        /// <summary>
        /// Caps how many of the newest bars SaveDataToFile writes. It also sets the count
        /// thresholds of both IsNeedGetHisKQuote methods.
        /// </summary>
        private int m_iMaxLineCount = 2000;
        /// <summary>
        /// Only UpdateHisQuote assigns this, and only to true. Once set, both history-request
        /// methods return null.
        /// </summary>
        private bool m_bIsHisLineComplete = false;
        /// <summary>
        /// Anchor bar for the next history request; it is held as a copy so later in-place edits of
        /// the list do not move it.
        /// </summary>
        private KQuote m_oHisKQuoteStart;
        private string m_szPath = "quote\\kline";
        /// <summary>
        /// Cast to a char, this also forms the kt tag that every stored bar carries and that
        /// incoming bars must match.
        /// </summary>
        private enKQuoteDataType m_enKQuoteDataType = enKQuoteDataType.Minutes;
        public enKQuoteDataType EnKQuoteDataType
        {
            get { return m_enKQuoteDataType; }
            set { m_enKQuoteDataType = value; }
        }
        private string m_szSymbolID = string.Empty;
        private string m_szSymbolCode = string.Empty;

        /// <summary>
        /// 最大纪录数 设置范围：1-50000
        /// </summary>
        public int MaxLineCount
        {
            // There is no getter, and values outside 1 to 50000 are silently ignored; for example,
            // 0 or 60000 leaves the current cap.
            set
            {
                if (value <= 50000 && value > 0)
                {
                    m_iMaxLineCount = value;
                }
            }
        }

        public bool IsHisLineComplete
        {
            get { return m_bIsHisLineComplete; }
        }


        private List<KQuote> m_listHisQuote = new List<KQuote>();
        /// <summary>
        /// Returns the live list, so callers can change stored bars; GetAllQuote gives copies.
        /// </summary>
        public List<KQuote> ListHisQuote
        {
            get { return m_listHisQuote; }
        }

        public IxverenDataManager(enKQuoteDataType type,string symbolid,string symbolcode)
        {
            m_enKQuoteDataType = type;
            m_szSymbolID = symbolid;
            m_szSymbolCode = symbolcode;
            // The file is read synchronously, so construction blocks until loading finishes.
            LoadQuoteData();
        }

        /// <summary>
        /// Any earlier contents are cleared first. A missing file leaves the list empty, and an
        /// outer failure keeps whatever was read before it.
        /// </summary>
        private void LoadQuoteData()
        {
            try
            {
                m_listHisQuote.Clear();
                string szFileName = string.Format(@"{0}{1}\{2}\{3}.dat", AppDomain.CurrentDomain.BaseDirectory, m_szPath.ToString(), m_enKQuoteDataType.ToString(), m_szSymbolCode);
                if (File.Exists(szFileName))
                {
                    string szType = ((char)(int)m_enKQuoteDataType).ToString();
                    using (StreamReader streamRead = new StreamReader(szFileName, Encoding.UTF8))
                    {
                        string szLine = streamRead.ReadLine();
                        while (szLine != null)
                        {
                            string[] str = szLine.Split(',');
                            // Lines with fewer than six comma-separated fields are skipped, and
                            // extra fields are ignored. Lines that fail number parsing are dropped
                            // by the inner catch.
                            if (str != null && str.Length >= 6)
                            {
                                try
                                {
                                    KQuote quote = new KQuote();
                                    quote.id = m_szSymbolID;
                                    // The time stays as raw text; ordering and duplicate checks
                                    // later compare this text.
                                    quote.qt = str[0];
                                    quote.o = Convert.ToDouble(str[1], CultureInfo.InvariantCulture);
                                    quote.h = Convert.ToDouble(str[2], CultureInfo.InvariantCulture);
                                    quote.l = Convert.ToDouble(str[3], CultureInfo.InvariantCulture);
                                    quote.c = Convert.ToDouble(str[4], CultureInfo.InvariantCulture);
                                    quote.v = Convert.ToDouble(str[5], CultureInfo.InvariantCulture);
                                    quote.kt = szType;
                                    m_listHisQuote.Add(quote);
                                }
                                catch
                                { }
                            }
                            szLine = streamRead.ReadLine();
                        }
                        streamRead.Close();
                    }
                }
                // Sorting is done on the qt text, so the file's line order does not matter.
                m_listHisQuote.Sort(KQuote.CompareByTime);
                m_oHisKQuoteStart = null;
                if (m_listHisQuote != null && m_listHisQuote.Count > 0)
                {
                    // The earliest bar after sorting becomes the history anchor.
                    m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// With no stored bars it falls back to the base implementation. Times are parsed with the
        /// current culture, and a qt that does not parse throws out of this method.
        /// </summary>
        public override IDataProvider GetData(string Code, int Count)
        {
            StockChart.Finance.DataProvider.CommonDataProvider provider = new StockChart.Finance.DataProvider.CommonDataProvider(this);
            provider.SetStringData("Code", Code);

            if (m_listHisQuote != null && m_listHisQuote.Count > 0)
            {
                // Works on a snapshot array, so the loop reads a fixed set of bars.
                KQuote[] quotes = new KQuote[m_listHisQuote.Count];
                m_listHisQuote.CopyTo(quotes);
                if (quotes != null && quotes.Length > 0)
                {
                    int iLen = quotes.Length;
                    double[] arrDate = new double[iLen];
                    double[] arrOpen = new double[iLen];
                    double[] arrHigh = new double[iLen];
                    double[] arrLow = new double[iLen];
                    double[] arrClose = new double[iLen];
                    double[] arrAmount = new double[iLen];
                    double[] arrAdj = new double[iLen];
                    for (int i = 0; i < iLen; i++)
                    {
                        arrDate[i] = DateTime.Parse(quotes[i].qt.ToString()).ToOADate();
                        arrOpen[i] = quotes[i].o;
                        arrHigh[i] = quotes[i].h;
                        arrLow[i] = quotes[i].l;
                        arrClose[i] = quotes[i].c;
                        arrAmount[i] = quotes[i].v;
                        arrAdj[i] = quotes[i].c;
                    }
                    // LoadBinary receives the arrays in the order open, high, low, close, amount,
                    // date, adjusted; the adjusted column repeats close.
                    provider.LoadBinary(new double[][] { arrOpen, arrHigh, arrLow, arrClose, arrAmount, arrDate, arrAdj });
                }
                return provider;
            }
            else
            {
                return base.GetData(Code, Count);
            }
        }

        /// <summary>
        /// Write failures are swallowed, and the in-memory list is never trimmed here.
        /// </summary>
        private void SaveDataToFile()
        {
            try
            {
                string szPath = string.Format(@"{0}{1}\{2}", AppDomain.CurrentDomain.BaseDirectory, m_szPath.ToString(), m_enKQuoteDataType.ToString());
                if (!Directory.Exists(szPath))
                {
                    Directory.CreateDirectory(szPath);
                }
                string fileName = string.Format(@"{0}\{1}.dat", szPath, m_szSymbolCode);
                using (FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
                {
                    // Truncating first keeps a shorter rewrite from leaving old bytes at the end
                    // of the file.
                    fs.SetLength(0);
                    using (StreamWriter sw = new StreamWriter(fs, Encoding.UTF8))
                    {
                        int iStart = 0;
                        int iEnd = m_listHisQuote.Count;
                        if (m_listHisQuote.Count > m_iMaxLineCount)
                        {
                            // Example: 2500 bars with a cap of 2000 give iStart 500, so indices
                            // 500 to 2499 are written.
                            iStart = m_listHisQuote.Count - m_iMaxLineCount;
                        }
                        for (int i = iStart; i < iEnd; i++)
                        {
                            KQuote q = m_listHisQuote[i];
                            //qt,o,h,l,c,v
                            string b = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5}", q.qt, q.o, q.h, q.l, q.c, q.v);
                            sw.WriteLine(b);
                        }
                        sw.Flush();
                        sw.Close();
                        sw.Dispose();
                    }
                    fs.Close();
                }

            }
            catch
            { }
        }

        /// <summary>
        /// An empty list returns true with no change, and a null list ends in the catch with false.
        /// Each item must carry this symbol's id and kt tag. The first one that does not stops the
        /// loop with false; items merged before it stay in memory but are not re-sorted or saved.
        /// </summary>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            bool bSucc = true;
            try
            {
                if (list.Count > 0)
                {
                    // This check runs before merging. If the batch's first bar has the same time
                    // as the earliest stored bar, no older history exists, so history is marked
                    // complete.
                    if (m_listHisQuote.Count > 0 && list[0].id.Equals(m_szSymbolID))
                    {
                        if (list[0].kt.Equals(((char)(int)m_enKQuoteDataType).ToString()))
                        {
                            if (list[0].qt.Equals(m_listHisQuote[0].qt))
                            {
                                m_bIsHisLineComplete = true;
                            }
                        }
                    }
                    bool IsChGetStartTime = true;
                    foreach (KQuote q in list)
                    {
                        if (q.kt.Equals(((char)(int)m_enKQuoteDataType).ToString()) && q.id.Equals(m_szSymbolID))
                        {
                            // The time text is the merge key: a new time is added as a copy, and
                            // an existing one is overwritten in place.
                            KQuote exist = m_listHisQuote.Find(x => x.qt == q.qt);
                            if (exist == null)
                            {
                                m_listHisQuote.Add(q.Copy());
                                if (IsChGetStartTime)
                                {
                                    IsChGetStartTime = false;
                                    // The first matching item of the batch becomes the anchor for
                                    // the next history request.
                                    m_oHisKQuoteStart = q.Copy();
                                }
                            }
                            else
                            {
                                if (exist.kt == q.kt)
                                {
                                    exist.c = q.c;
                                    exist.h = q.h;
                                    exist.l = q.l;
                                    exist.o = q.o;
                                    exist.qt = q.qt;
                                    exist.v = q.v;
                                }
                                if (IsChGetStartTime)
                                {
                                    IsChGetStartTime = false;
                                    // The list is still sorted from the last update here, so index
                                    // 0 is the earliest stored bar.
                                    m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                                }
                            }
                        }
                        else
                        {
                            bSucc = false;
                            break;
                        }
                    }
                    if (bSucc)
                    {
                        // Sorting and saving happen only when every item matched.
                        m_listHisQuote.Sort(KQuote.CompareByTime);
                        SaveDataToFile();
                    }
                }
            }
            catch
            {
                bSucc = false;
            }
            return bSucc;
        }

        /// <summary>
        /// 更新实时K线 出错时返回 false
        /// </summary>
        /// <param name="quote">最新快照</param>
        public bool UpdateTickQuote(TQuote quote)
        {
            // A null tick, or one for another symbol, returns true without any change.
            bool bSucc = true;
            try
            {
                if (quote != null && quote.id == m_szSymbolID)
                {
                    KQuote basequote = new KQuote();
                    basequote.id = quote.id;
                    // A tick starts as a flat bar at the current price; volume is left at its
                    // default.
                    basequote.o = quote.n;
                    basequote.c = quote.n;
                    basequote.h = quote.n;
                    basequote.l = quote.n;
                    basequote.kt = ((char)(int)m_enKQuoteDataType).ToString();
                    // FormatTime returns an empty string if the time cannot be parsed, so such
                    // ticks are rejected.
                    basequote.qt = FormatTime(quote.qt);
                    if (string.IsNullOrEmpty(basequote.qt))
                    {
                        return false;
                    }
                    bool bIsNeedSave = false;
                    KQuote oldquote = m_listHisQuote.Find(x => x.qt == basequote.qt);
                    // A new time bucket is added and saved. An existing bucket only widens its
                    // high and low and moves its close, keeping its open, and that change stays in
                    // memory until a later save.
                    if (oldquote == null)
                    {
                        m_listHisQuote.Add(basequote.Copy());
                        bIsNeedSave = true;
                    }
                    else
                    {
                        if (basequote.h > oldquote.h)
                        {
                            oldquote.h = basequote.h;
                        }
                        if (basequote.l < oldquote.l)
                        {
                            oldquote.l = basequote.l;
                        }
                        oldquote.c = basequote.c;
                    }
                    if (bIsNeedSave)
                    {
                        m_listHisQuote.Sort(KQuote.CompareByTime);
                        SaveDataToFile();
                    }
                }
            }
            catch
            {
                bSucc = false;
            }
            return bSucc;
        }

        /// <summary>
        /// Each bar is copied, so changes to the result do not reach the stored list.
        /// </summary>
        public List<KQuote> GetAllQuote()
        {
            List<KQuote> listAllQuote = new List<KQuote>();
            try
            {
                foreach (KQuote q in ListHisQuote)
                {
                    listAllQuote.Add(q.Copy());
                }
            }
            catch
            { }
            return listAllQuote;
        }

        /// <summary>
        /// The index is one-based: 0 or less gives null, and anything at or past Count gives the
        /// last bar. Example: with 5 bars, index 1 gives the first and index 9 the fifth. An empty
        /// list ends in the catch and gives null. The bar returned is the stored object, not a
        /// copy.
        /// </summary>
        public KQuote GetKQuoteByIndex(int index)
        {
            KQuote kquote = null;
            try
            {
                if (index > 0)
                {
                    if (index >= ListHisQuote.Count)
                    {
                        kquote = ListHisQuote[ListHisQuote.Count - 1];
                    }
                    else
                    {
                        kquote = ListHisQuote[index - 1];
                    }
                }
            }
            catch
            { }
            return kquote;
        }

        /// <summary>
        /// 是否需要获取历史记录  如果返回null则不需要 否则需要获取指定时间之前的历史记录
        /// </summary>
        public KQuote IsNeedGetHisKQuote()
        {
            KQuote kquote = null;
            try
            {
                // Asks for more history while no more than the cap is stored and history is not
                // complete; the anchor is filled lazily from the earliest bar.
                if (ListHisQuote.Count <= m_iMaxLineCount && !m_bIsHisLineComplete)//小于等于最大记录数
                {
                    if (m_oHisKQuoteStart == null && m_listHisQuote != null && m_listHisQuote.Count > 0)
                    {
                        m_oHisKQuoteStart = m_listHisQuote[0].Copy();
                    }
                    kquote = m_oHisKQuoteStart;
                }
            }
            catch
            { }
            return kquote;
        }
        /// <summary>
        /// 是够需要继续获取历史记录记录  最大纪录的区间[m_iMaxLineCount,2倍最大记录 ] 如果返回null则不需要 否则需要获取指定时间之前的历史记录
        /// </summary>
        public KQuote IsNeedGetHisKQuote_Max()
        {
            KQuote kquote = null;
            try
            {
                // Example: with a cap of 2000, this answers only for counts from 2000 to 4000. The
                // fallback returns the stored first bar itself rather than a copy.
                if (ListHisQuote.Count <= m_iMaxLineCount * 2 && ListHisQuote.Count >= m_iMaxLineCount && !m_bIsHisLineComplete)
                {
                    if (m_oHisKQuoteStart != null)
                    {
                        kquote = m_oHisKQuoteStart;
                    }
                    else
                    {
                        if (ListHisQuote.Count > 0)
                        {
                            kquote = ListHisQuote[0];
                        }
                    }
                }
            }
            catch
            { }
            return kquote;
        }

        /// <summary>
        /// The time is parsed with the current culture. Failure, or a bar type not listed here,
        /// leaves an empty string, which UpdateTickQuote rejects.
        /// </summary>
        private string FormatTime(string strTime)
        {
            string qt = string.Empty;
            try
            {
                DateTime dt = Convert.ToDateTime(strTime);
                if (m_enKQuoteDataType == enKQuoteDataType.Minutes)
                {
                    qt = dt.ToString("yyyy-MM-dd HH:mm:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Minutes_15)
                {
                    // Floors the minute to a multiple of 15; for example, 10:37:12 becomes
                    // 10:30:00.
                    dt = dt.AddMinutes(-(dt.Minute % 15));
                    qt = dt.ToString("yyyy-MM-dd HH:mm:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Hours)
                {
                    // Example: 10:37:12 becomes 10:00:00.
                    qt = dt.ToString("yyyy-MM-dd HH:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Day)
                {
                    qt = dt.ToString("yyyy-MM-dd 00:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Month)
                {
                    qt = dt.ToString("yyyy-MM-01 00:00:00");
                }
                else if (m_enKQuoteDataType == enKQuoteDataType.Year)
                {
                    qt = dt.ToString("yyyy-01-01 00:00:00");
                }
            }
            catch
            { }
            return qt;
        }

    }
}
