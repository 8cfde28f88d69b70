/*
 * Collects live ticks and hands them out one at a time on a background thread. AddLiveQuote merges
 * ticks into a Hashtable under a lock, with one entry per symbol and minute that keeps the first
 * tick's open and widens its high and low. The thread started by each constructor removes one
 * entry per pass, raises TQuoteElapsed for it without waiting for the handlers, then sleeps for
 * the interval. Dispose stops the loop and waits briefly for the thread to end.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace PririNor
{    
    /// <summary>
    /// 管理实时报价
    /// </summary>
    public class TQuoteUpdateManager:IDisposable
    {
        /// <summary>
        /// 线程对象
        /// </summary>
        private Thread _mainThread = null;
        /// <summary>
        /// 线程sleep时间
        /// </summary>
        private int _interval = 67;
        /// <summary>
        /// 控制线程
        /// </summary>
        private bool _serviceRunning = true;
        /// <summary>
        /// 秒事件频率
        /// </summary>
        private int _secondRunTimes = 15;
        /// <summary>
        /// 存放tquote报价表
        /// </summary>
        private Hashtable _tQuoteHt = null;
        /// <summary>
        /// 报价表同步对象
        /// </summary>
        private readonly object _tQuoteLock = new object();
        /// <summary>
        /// 报价时间格式
        /// </summary>
        private static string timeFormat = "yyyy-MM-dd HH:mm";
        /// <summary>
        /// 字典键值
        /// </summary>
        private static string keyFormat = "{0}_{1}";
        /// <summary>
        /// 时间间隔监控,单位时毫秒
        /// </summary>
        private int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        /// <summary>
        /// 每秒运行次数
        /// </summary>
        public int SecondRunTimes
        {
            get { return _secondRunTimes; }
            // Example: 15 gives 1000 / 15 = 66 ms by integer division and 20 gives 50 ms; values
            // above 1000 give 0, so the loop only yields between passes. Zero and negative values
            // are ignored. The default of 67 is set directly, not computed.
            set { if (value > 0)
                { _secondRunTimes = value;
                  _interval = 1000 / value;
                }
            }
        }
        /// <summary>
        /// 实时报价表
        /// </summary>
        public Hashtable TQuoteHt
        {
            get { return _tQuoteHt; }
            set { _tQuoteHt = value; }
        }
        /// <summary>
        /// 事件
        /// </summary>
        public event EventHandler<TQuoteArgs> TQuoteElapsed = null;
        /// <summary>
        /// 构造方法
        /// </summary>
        public TQuoteUpdateManager()
        {
            this._tQuoteHt = new Hashtable();
            _mainThread = new Thread(new ThreadStart(ExecuteThread));
            _mainThread.IsBackground = true;
            // The loop starts inside the constructor, before any handler can subscribe; as a
            // background thread it does not keep the process alive.
            _mainThread.Start();
        }
        /// <summary>
        /// 自定义每秒事件运行次数
        /// </summary>
        /// <param name="secondRunTimes"></param>
        public TQuoteUpdateManager(int secondRunTimes)
        {
            this._tQuoteHt = new Hashtable();
            // The rate is set before the thread starts, so even the first sleep uses the custom
            // interval.
            SecondRunTimes = secondRunTimes;
            _mainThread = new Thread(new ThreadStart(ExecuteThread));
            _mainThread.IsBackground = true;
            _mainThread.Start();
        }
        /// <summary>
        /// 线程执行方法
        /// </summary>
        private void ExecuteThread()
        {
            while (_serviceRunning)
            {
                try
                {
                    // Only one entry is taken per pass, so at most about SecondRunTimes entries
                    // are delivered per second and any others wait in the table.
                    TQuote tquote = this.GetSingleTQuote();
                    if (tquote != null)
                    {
                        TQuoteArgs e = new TQuoteArgs(tquote);
                        // The same args object is passed as both the sender and the event data.
                        this.RaiseTQuoteElapsed(e, e);
                    }
                    // The thread sleeps on every pass, including passes that found no quote.
                    Thread.Sleep(_interval);
                }
                catch { }
            }
        }
        /// <summary>
        /// 触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected virtual void RaiseTQuoteElapsed(object sender, TQuoteArgs e)
        {
            if (TQuoteElapsed != null)
            {
                // BeginInvoke runs the handlers asynchronously on a thread-pool thread, so the
                // polling loop does not wait for them.
                TQuoteElapsed.BeginInvoke(sender, e, null, null);
            }
        }
        /// <summary>
        /// 格式化时间
        /// </summary>
        /// <param name="datetimeStr"></param>
        /// <returns></returns>
        private string GetDateTimeString(string datetimeStr)
        {
            DateTime dt;
            if (DateTime.TryParse(datetimeStr, out dt))
            {
                // Seconds are dropped, so a tick at 10:37:45 yields "… 10:37", which places every
                // tick of that minute under one key.
                return dt.ToString(timeFormat);
            }
            return null;
        }
        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="tquote"></param>
        /// <param name="key"></param>
        private void CalTQuote(TQuote tquote,string key)
        {
            // Called only from AddLiveQuote while _tQuoteLock is held.
            if (_tQuoteHt.ContainsKey(key))
            {
                TQuote t = (TQuote)_tQuoteHt[key];
                if (t != null)
                {
                    if (tquote.h > t.h)
                    {
                        t.h = tquote.h;
                    }
                    if (tquote.l < t.l)
                    {
                        t.l = tquote.l;
                    }
                    // Close and last price are overwritten; open, bid, ask and ID stay as they
                    // were in the first tick of the minute.
                    t.c = tquote.c;
                    t.n = tquote.n;
                }
            }
        }
        /// <summary>
        /// 添加实时报价
        /// </summary>
        /// <param name="tquote"></param>
        public void AddLiveQuote(TQuote tquote)
        {
            if (tquote == null)
            {
                return;
            }
            // A tick whose time does not parse is dropped without notice.
            string qt = GetDateTimeString(tquote.qt);
            if (string.IsNullOrEmpty(qt))
            {
                return;
            }
            // The key is "<id>_<minute>", so ticks of the same symbol in the same minute merge,
            // while different minutes or symbols get separate entries.
            string key = string.Format(keyFormat, tquote.id, qt);
            lock (_tQuoteLock)
            {
                //Hash值存在
                if (_tQuoteHt.ContainsKey(key))
                {
                    CalTQuote(tquote, key);
                    return;
                }
                // A copy is stored, so later changes to the caller's object do not affect the
                // entry.
                _tQuoteHt.Add(key, tquote.Copy());
            }
        }
        /// <summary>
        /// 移除实时报价
        /// </summary>
        /// <param name="key"></param>
        public void RemoveLiveQuote(string key)
        {
            lock (_tQuoteLock)
            {
                //Hash值存在
                if (_tQuoteHt.ContainsKey(key))
                {
                    _tQuoteHt.Remove(key);
                }
            }
        }
        /// <summary>
        /// 用于获取当前更新报价表的其中一个实时报价
        /// </summary>
        /// <returns></returns>
        public TQuote GetSingleTQuote()
        {
            TQuote t = null;
            lock (_tQuoteLock)
            {
                // The key taken is the first in the Hashtable's enumeration, which is not
                // insertion order, so entries are not delivered in arrival order.
                ArrayList al = new ArrayList(_tQuoteHt.Keys);
                if (al!=null && al.Count > 0)
                {
                    string key = al[0].ToString();//第一个报价
                    // C# lock is reentrant on the same thread, so the nested lock taken inside
                    // RemoveLiveQuote does not block.
                    t = (TQuote)_tQuoteHt[key];
                    // The entry is read and removed under the same lock as additions.
                    RemoveLiveQuote(key);
                }
            }
            // The returned entry is no longer in the table; a later tick for the same symbol and
            // minute starts a fresh entry holding only the ticks that follow.
            return t;
        }
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            _tQuoteHt = null;
            if (_mainThread != null)
            {
                try
                {
                    // Clearing the flag ends the loop once its current pass finishes.
                    _serviceRunning = false;
                    if (!_mainThread.Join(1000))  // give the thread 1 seconds to stop
                    {
                        // Interrupt wakes the thread from Sleep; the resulting exception is caught
                        // inside the loop, which then sees the cleared flag and exits.
                        _mainThread.Interrupt();
                        if (!_mainThread.Join(200))   // give the thread 0.2 seconds to stop
                        {
                            _mainThread.Abort();
                        }
                    }
                }
                catch { }
                finally
                {
                    // The reference is dropped whether or not stopping succeeded, so a second
                    // Dispose skips the shutdown steps.
                    _mainThread = null;
                }
            }
        }
    }
    /// <summary>
    /// 定义实时报价更新的事件参数
    /// </summary>
    public class TQuoteArgs : EventArgs
    {
        private TQuote _tQuote = null;
        /// <summary>
        /// 实时报价
        /// </summary>
        public TQuote TQuote
        {
            get { return _tQuote; }
            set { _tQuote = value; }
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public TQuoteArgs()
        {
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="tQuote"></param>
        public TQuoteArgs(TQuote tQuote)
        {
            this._tQuote = tQuote;
        }
    }
}
