/*
 * Fans incoming quotes out to per-contract buffers and re-raises them one at a time through a
 * single process-wide event. HandleQuote finds or creates the buffer for a quote's id, starts its
 * timer and enqueues the quote. On each tick a buffer takes out its oldest entry, logs it and
 * raises its own event, which the manager forwards to ReceivedQuoteEvent under the singleton lock.
 * Quotes that arrive for a pending entry with the same qt and id are merged into it rather than
 * queued again. Dispose stops every buffer's timer and releases the table.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace TraderClient
{
    /// <summary>
    /// 管理行情
    /// </summary>
    public class QuoteManager : IDisposable
    {

        #region 单实例
        private static readonly object lockObj = new object();
        private static QuoteManager m_instance = null;
        public static QuoteManager Instance
        {
            get
            {
                // The same lock object also guards RaiseReceivedQuoteEvent, so creating the
                // instance and delivering quotes never run at the same time.
                lock (lockObj)
                {
                    if (m_instance == null)
                        m_instance = new QuoteManager();
                    return m_instance;
                }
            }
        }
        #endregion


        /// <summary>
        /// Copied into each buffer when it is created, so changing Interval later does not affect
        /// buffers that already exist.
        /// </summary>
        private int m_interval = 500;
        
        /// <summary>
        /// Maps a contract id to its ContractThreadInfo; at most one buffer exists per id because
        /// every insert is preceded by a ContainsKey check.
        /// </summary>
        private Hashtable m_syncedTable = Hashtable.Synchronized(new Hashtable());

        private QuoteManager()
        { }

        public void RaiseReceivedQuoteEvent(Quote quote)
        {
            // Buffer timers fire on thread-pool threads, so this lock makes deliveries from all
            // contracts reach subscribers one at a time.
            lock (lockObj)
            {
                if (ReceivedQuoteEvent != null && quote != null)
                {
                    ReceivedQuoteEvent(quote);
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init(IList contracts)
        {
            #region 
            // A null or empty list does nothing; ids already present are skipped, so calling this
            // twice creates no second buffer.
            if (contracts != null && contracts.Count > 0)
            {
                foreach (ContractInfo contract in contracts)
                {
                    if (!m_syncedTable.ContainsKey(contract.m_lId))
                    {
                        ContractThreadInfo contractThreadInfo = new ContractThreadInfo(Interval, contract.m_lId);
                        m_syncedTable.Add(contract.m_lId, contractThreadInfo);
                        contractThreadInfo.ReceivedQuoteEvent += ctinfo_ReceivedQuoteEvent;
                        contractThreadInfo.Start();
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// 处理行情
        /// </summary>
        public void HandleQuote(Quote quote)
        {
            #region 
            ContractThreadInfo info = null;
            // The first quote for an unseen id creates and starts that id's buffer before being
            // enqueued into it.
            if (!m_syncedTable.ContainsKey(quote.id))
            {
                info = new ContractThreadInfo(Interval, quote.id);
                m_syncedTable.Add(quote.id, info);
                info.ReceivedQuoteEvent += ctinfo_ReceivedQuoteEvent;
                info.Start();
            }
            else
            {
                info = (ContractThreadInfo)m_syncedTable[quote.id];
            }
            if (info != null) info.Enqueue(quote);
            #endregion
        }

        void ctinfo_ReceivedQuoteEvent(Quote quote)
        {
            RaiseReceivedQuoteEvent(quote);
        }

        public int Interval
        {
            get { return m_interval; }
            set { m_interval = value; }
        }

        public event ReceivedQuoteHandler ReceivedQuoteEvent;

        #region 资源请求

        public void Dispose()
        {
            try
            {
                if (m_syncedTable != null)
                {
                    //遍历线程停止
                    ArrayList tempKeyList = new ArrayList(m_syncedTable.Keys);
                    // Iterates over a copy of the keys rather than over the live table.
                    foreach (object contractid in tempKeyList)
                    {
                        ContractThreadInfo ctinfo = (ContractThreadInfo)m_syncedTable[contractid];
                        ctinfo.Stop();
                    }
                    // Any failure while stopping is swallowed by the empty catch.
                    m_syncedTable = null;
                }
            }
            catch { }
        }
        #endregion
    }

    /// <summary>
    /// Buffers quotes for one contract and releases at most one per timer tick, so a 500 ms
    /// interval delivers no more than two quotes per second for that contract.
    /// </summary>
    public class ContractThreadInfo
    {
        private int m_interval = 500;
        private long m_contractid;
        private List<Quote> m_quotes;

        /// <summary>
        /// 时间间隔
        /// </summary>
        public int Interval
        {
            get { return m_interval; }
            set 
            { 
                m_interval = value;
                // Passes the new value to the running timer; System.Timers.Timer rejects values
                // that are zero or less.
                if (m_timer != null) m_timer.Interval = value;
            }
        }
        /// <summary>
        /// 合约编号
        /// </summary>
        public long Contractid
        {
            get { return m_contractid; }
            set { m_contractid = value; }
        }
        /// <summary>
        /// 行情接收事件
        /// </summary>
        public event ReceivedQuoteHandler ReceivedQuoteEvent;

        private System.Timers.Timer m_timer;

        public ContractThreadInfo(int interval, long contractid)
        {
            m_quotes = new List<Quote>();
            m_timer = new System.Timers.Timer();
            m_timer.Elapsed += m_timer_Elapsed;

            m_interval = interval;
            m_timer.Interval = interval;
            m_contractid = contractid;
        }

        void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopping first keeps the next tick from overlapping this one; the finally block
            // restarts the timer even if logging or a subscriber throws.
            Stop();
            try
            {
                Quote quote = Dequeue();
                if (quote != null)
                {
                    Program.g_HSLog.Write(new Exception(string.Format("合约:{0};接受行情{1}",Contractid,quote.n)));
                    RaiseReceivedQuoteEvent(quote);
                }
            }
            finally
            {
                Start();
            }
        }

        public void RaiseReceivedQuoteEvent(Quote quote)
        {
            if (ReceivedQuoteEvent != null && quote != null)
            {
                ReceivedQuoteEvent(quote);
            }
        }

        #region 处理行情队列
        /// <summary>
        /// 行情进队列
        /// </summary>
        public void Enqueue(Quote quote)
        {
            try
            {
                // Takes the same SyncRoot lock as Dequeue, so a merge never interleaves with a
                // removal by the timer.
                lock (((ICollection)m_quotes).SyncRoot)
                {
                    // A pending quote matches on both qt and id. For example, a stored cv of 10
                    // plus an incoming cv of 5 becomes 15, while h, l, n, o, v, ycp and yrp take
                    // the incoming values.
                    Quote saveQuote = m_quotes.Find(p => p.qt == quote.qt && p.id == quote.id);
                    if (saveQuote != null)
                    {
                        saveQuote.cv += quote.cv;
                        saveQuote.h = quote.h;
                        saveQuote.hv += quote.hv;
                        saveQuote.l = quote.l;
                        saveQuote.n = quote.n;
                        saveQuote.o = quote.o;
                        saveQuote.tr += quote.tr;
                        saveQuote.v = quote.v;
                        saveQuote.ycp = quote.ycp;
                        saveQuote.yrp = quote.yrp;
                    }
                    else
                    {
                        m_quotes.Add(quote);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// 行情出队列
        /// </summary>
        public Quote Dequeue()
        {
            try
            {
                lock (((ICollection)m_quotes).SyncRoot)
                {
                    if (m_quotes.Count > 0)
                    {
                        // Index 0 is the oldest entry still pending, so entries leave in the order
                        // they were first added, whatever merges happened since.
                        Quote quote = m_quotes[0];
                        m_quotes.Remove(quote);
                        return quote;
                    }
                    else
                    {
                        // An empty buffer returns null, and the tick handler then raises nothing.
                        return null;
                    }
                }
            }
            catch{}
            return null;
        }

        #endregion
        public void Start()
        {
            m_timer.Start();
        }
        public void Stop()
        {
            m_timer.Stop();
        }
    }
}
