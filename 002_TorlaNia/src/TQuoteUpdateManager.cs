/*
 * Keeps the latest quote per instrument key in a synchronized Hashtable and replays the quotes to
 * subscribers from a background thread. AddLiveQuote merges each incoming TQuote into a CTQuote
 * entry keyed "{id}_{qt}", tracking the last, high and low values. The worker thread repeatedly
 * takes and removes the entry with the smallest key and expands it with GetTQuotes. It then raises
 * TQuoteElapsed once per resulting TQuote, sleeping _interval milliseconds between events.
 * Multi-step table access goes through the table's SyncRoot lock, and Dispose stops the loop and
 * drops the table.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Collections;

namespace TorlaNia
{
    public class TQuoteUpdateManager:IDisposable
    {
        private Thread _mainThread;
        /// <summary>
        /// Milliseconds the worker sleeps after each raised event or after an empty poll;
        /// SecondRunTimes keeps it at 1000 / _secondRunTimes.
        /// </summary>
        private int _interval = 100;
        private bool _serviceRunning = true;
        private Hashtable _tQuoteHt;
        private int _secondRunTimes = 10;

        public event EventHandler<TQuoteArgs> TQuoteElapsed;

        /// <summary>
        /// One entry exists per id and qt pair, and GetSingleTQuote orders entries by this
        /// formatted string.
        /// </summary>
        private static string keyFormat = "{0}_{1}";
        private int Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }

        /// <summary>
        /// 1秒钟刷新次数
        /// </summary>
        public int SecondRunTimes
        {
            get { return _secondRunTimes; }
            set
            {
                // Non-positive values are ignored and the previous rate stays. Integer division
                // applies: 10 gives 100 ms, 3 gives 333 ms, and any value above 1000 gives 0, so
                // the worker no longer pauses.
                if (value > 0)
                {
                    _secondRunTimes = value;
                    _interval = 1000 / value;
                }
            }
        }

        public Hashtable TQuoteHt
        {
            get { return _tQuoteHt; }
            set { _tQuoteHt = value; }
        }

        public TQuoteUpdateManager()
        {
            // Hashtable.Synchronized guards single calls only; the multi-step updates below still
            // lock SyncRoot.
            TQuoteHt = Hashtable.Synchronized(new Hashtable());

            _mainThread = new Thread(new ThreadStart(ExecuteThread));
            _mainThread.IsBackground = true;
            // The worker starts as soon as the object is built and polls an empty table until
            // quotes arrive; as a background thread it does not keep the process alive.
            _mainThread.Start();
        }

        public TQuoteUpdateManager(int secondRunTimes)
        {
            TQuoteHt = Hashtable.Synchronized(new Hashtable());
            // Assigned through the property, so a non-positive argument keeps the defaults of 10
            // runs and 100 ms.
            SecondRunTimes = secondRunTimes;

            _mainThread = new Thread(new ThreadStart(ExecuteThread));
            _mainThread.IsBackground = true;
            _mainThread.Start();
        }

        private void ExecuteThread()
        {
            // Exceptions anywhere in a cycle are swallowed and the loop continues. This includes
            // the ThreadInterruptedException Dispose uses to wake a sleeping worker; the flag
            // check then ends the loop.
            while (_serviceRunning)
            {
                try
                {
                    CTQuote ctquote = GetSingleTQuote();

                    if (ctquote != null)
                    {
                        List<TQuote> lstTQutoe =  ctquote.GetTQuotes();
                        foreach (TQuote  tquote  in lstTQutoe )
                        {
                            TQuoteArgs args = new TQuoteArgs(tquote);
                            RaiseTQuoteElapsed(args, args);
                            Thread.Sleep(_interval);
                        }
                    }
                    else
                    {
                        Thread.Sleep(_interval);
                    }
                }
                catch { }               
            }
        }

        protected virtual void RaiseTQuoteElapsed(object  sender,TQuoteArgs e)
        {
            if (TQuoteElapsed != null)
            {
                // BeginInvoke runs the handlers asynchronously, so the worker does not wait for
                // subscribers before sleeping.
                TQuoteElapsed.BeginInvoke(sender, e, null, null);
            }
        }

        /// <summary>
        /// The caller must hold SyncRoot. Example: an entry with h=10, l=8 receiving n=11 becomes
        /// h=11, l=8, n=11, while a new key starts with h=l=n. Because GetSingleTQuote removes
        /// entries, high and low only span quotes merged since the last take.
        /// </summary>
        private void CalTQuote(TQuote tquote)
        {
            string key = string.Format(keyFormat, tquote.id, tquote.qt);
            if (_tQuoteHt.ContainsKey(key))
            {
                 CTQuote ctquote = (CTQuote)_tQuoteHt[key];
                 if (tquote.n > ctquote.h)
                 {
                     ctquote.h = tquote.n;
                 }

                 if (tquote.n < ctquote.l)
                 {
                     ctquote.l = tquote.n;
                 }
                 ctquote.n = tquote.n;
               
            }
            else
            {
                try
                {
                    CTQuote ctquote = new CTQuote();
                    ctquote.id = tquote.id;
                    ctquote.n = tquote.n;
                    ctquote.qt = tquote.qt;
                    ctquote.h = tquote.n;
                    ctquote.l = tquote.n;

                    // Add throws on a duplicate key; that and any other failure is swallowed and
                    // the quote is dropped.
                    _tQuoteHt.Add(key, ctquote);

                }
                catch
                { }
            }
        }

        public void AddLiveQuote(TQuote tquote)
        {
            if (tquote == null)
                return;

            // Quotes with a null or empty qt are dropped before any key is built.
            if (string.IsNullOrEmpty(tquote.qt))
                return;

            lock (_tQuoteHt.SyncRoot)
            {
                CalTQuote(tquote);
            }
        }

        public void RemoveLiveQuote(string key)
        {
            // Monitor locks are reentrant, so GetSingleTQuote can call this while already holding
            // SyncRoot.
            lock (_tQuoteHt.SyncRoot)
            {
                if (_tQuoteHt.ContainsKey(key))
                {
                    _tQuoteHt.Remove(key);
                }
            }
        }

        public CTQuote  GetSingleTQuote()
        {
            lock (_tQuoteHt.SyncRoot)
            {
                CTQuote ctquote = null;

                // Keys are copied and sorted with the default comparer, and the first one is
                // taken. With "A_1" and "B_2" present, "A_1" is returned and removed, so entries
                // drain in key order; an empty table returns null.
                ArrayList sortlist = new ArrayList(_tQuoteHt.Keys);
                sortlist.Sort();
                if (sortlist != null && sortlist.Count > 0)
                {
                    string key = sortlist[0].ToString();
                    ctquote = (CTQuote)_tQuoteHt[key];
                    RemoveLiveQuote(key);
                }

                return ctquote;
            }
        }

        public void Dispose()
        {
            _tQuoteHt = null;
            if (_mainThread != null)
            {
                try
                {
                    // The worker sees the flag at the top of its next cycle. Join allows 1 s, then
                    // Interrupt wakes it from Sleep, a further 200 ms is allowed, and Abort is the
                    // last step. Exceptions are ignored, and the reference is cleared either way.
                    _serviceRunning = false;

                    if (_mainThread.Join(1000) == false)
                    {
                        _mainThread.Interrupt();

                        if (_mainThread.Join(200) == false)
                        {
                            _mainThread.Abort();
                        }
                    }
                }
                catch { }
                finally
                {
                    _mainThread = null;
                }
            }
        }
    }

    public class TQuoteArgs : EventArgs
    {
        private TQuote _tQuote;

        public TQuote TQuote
        {
            get { return _tQuote; }
            set { _tQuote = value; }
        }

        public TQuoteArgs()
        { }

        public TQuoteArgs(TQuote tQuote)
        {
            _tQuote = tQuote;
        }
    }
}
