/*
 * A list of historical Quote records. It is guarded by the ArrayList's SyncRoot, searched by the
 * qt time text, and paired with a comparer that orders quotes by that text. Every public method
 * takes SyncRoot with Monitor, so the locking only holds when all users of the list go through
 * these methods. Because TransQuote writes qt as "yyyy-MM-dd HH:mm:ss", text order matches time
 * order.
 */
using System;
using System.Collections;
using System.Threading;

namespace TraderClient
{
    public class HisQuoteArrayList : ArrayList
    {
        /// <summary>
        /// Stops at the first element whose qt equals time exactly; an empty list gives false.
        /// </summary>
        public bool ContainLock(string time)
        {
            bool bContain = false;

            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote ck = this[i] as Quote;
                    if (ck.qt.Equals(time))
                    {
                        bContain = true;
                        break;
                    }

                }
            }
            finally
            {
                Monitor.Exit(objlock);
            }

            return bContain;

        }
        /// <summary>
        /// 判断合同信息是否存在
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        private bool ContainNoLock(string time)
        {
            // Same search without taking the lock, for code that already holds SyncRoot.
            bool bContain = false;

            for (int i = 0; i < this.Count; i++)
            {
                Quote ck = this[i] as Quote;
                if (ck.qt.Equals(time))
                {
                    bContain = true;
                    break;
                }

            }

            return bContain;
        }
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="obj"></param>
        public void AddLock(Quote obj)
        {
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {

                // Appends without checking for an existing qt, so several entries can share a
                // time.
                this.Add(obj);


            }
            finally
            {
                Monitor.Exit(objlock);
            }
        }
        /// <summary>
        /// 清除所有
        /// </summary>
        public void ClearLock()
        {
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                //清除合同信息
                this.Clear();
            }
            finally
            {
                Monitor.Exit(objlock);
            }
        }
        /// <summary>
        /// 复制
        /// </summary>
        public HisQuoteArrayList CopyLock()
        {
            HisQuoteArrayList newArr = new HisQuoteArrayList();

            try
            {
                //复制合同信息
                object objlock = this.SyncRoot;

                Monitor.Enter(objlock);
                try
                {
                    // The elements are taken into an array under the lock, then each non-null
                    // Quote is cloned, so the result shares no Quote objects with this list.
                    Quote[] objs = new Quote[this.Count];
                    this.CopyTo(objs);
                    foreach (Quote item in objs)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        newArr.Add(item.Copy());
                    }
                }
                finally
                {
                    Monitor.Exit(objlock);
                }
            }
            catch (Exception e)
            {
                // An exception is logged, and whatever was cloned before it is returned.
                Program.g_HSLog.Write(e);
            }
            return newArr;
        }
    }

    public class HisQuoteCompare : IComparer
    {
        #region IComparer 成员

        public int Compare(object x, object y)
        {
            // String.Compare on qt gives ascending time order when this comparer is passed to
            // Sort.
            return (String.Compare(((Quote)x).qt, ((Quote)y).qt));
        }
        #endregion

    }
}
