/*
 * A lock-guarded list of TickQuote entries keyed by their m_szDateTime text; it backs
 * ContractInfo.TickPriceList. Each public method locks SyncRoot with Monitor. AddLock appends
 * without a duplicate check, so several ticks can share a time. GetLock and RemoveLock then act
 * only on the first of them in list order.
 */
using System.Collections;
using System.Threading;

namespace TraderClient
{
    public class TickQuoteArrayList : ArrayList
    {
        /// <summary>
        /// 获取某个合同信息
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public TickQuote GetLock(string time)
        {
            // Returns a copy of the first tick whose time text equals time exactly, or null when
            // there is none.
            TickQuote obj = null;
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TickQuote ck = this[i] as TickQuote;
                    if (ck.m_szDateTime.Equals(time))
                    {
                        obj = ck.Copy();
                        break;
                    }

                }
            }
            finally
            {
                Monitor.Exit(objlock);
            }

            return obj;
        }
        /// <summary>
        /// 删除某合同信息
        /// </summary>
        /// <param name="time"></param>
        public void RemoveLock(string time)
        {
            object objlock = this.SyncRoot;
            Monitor.Enter(objlock);


            //找到要更新的合同
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TickQuote ck = this[i] as TickQuote;
                    if (ck.m_szDateTime.Equals(time))
                    {
                        // Removes just the first matching tick, even when later ones share the
                        // same time.
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(objlock);
            }

        }
        /// <summary>
        /// 增加数据
        /// </summary>
        /// <param name="obj"></param>
        public void AddLock(TickQuote obj)
        {
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {

                // Plain append, so list order is the order of calls.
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
        public TickQuoteArrayList CopyLock()
        {
            TickQuoteArrayList newArr = new TickQuoteArrayList();

            try
            {
                //复制合同信息
                object objlock = this.SyncRoot;

                Monitor.Enter(objlock);
                try
                {
                    // Non-null ticks are cloned into the new list; exceptions are swallowed and
                    // the partial list is returned.
                    TickQuote[] objs = new TickQuote[this.Count];
                    this.CopyTo(objs);
                    foreach (TickQuote item in objs)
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
            catch
            {
            }
            return newArr;
        }

    }
}
