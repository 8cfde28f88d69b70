/*
 * Holds trade-rival records keyed by Fid in a non-generic ArrayList. The public methods take the
 * list's SyncRoot lock while they find, add or replace, remove, clear and snapshot entries.
 * Lookups and snapshots return TradeRivalInfo copies, so callers can change them without changing
 * the list. Inherited ArrayList members such as Add and the indexer do not take this lock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using GarriRel;

namespace TraderClient
{
    public class TradeRivalArrayList : ArrayList
    {
        /// <summary>
        /// This is a linear scan under the lock. It expects every element to be a non-null
        /// TradeRivalInfo, because the as-cast result is dereferenced directly.
        /// </summary>
        public bool ContainLock(long fid)
        {
            bool bRet = false;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TradeRivalInfo tmp = this[i] as TradeRivalInfo;
                    if (tmp.m_lFid == fid)
                    {
                        bRet = true;
                        break;
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// This is the same scan without locking, so callers must already hold SyncRoot, as AddLock
        /// does.
        /// </summary>
        private bool ContainNoLock(long fid)
        {
            bool bRet = false;
            for (int i = 0; i < this.Count; i++)
            {
                TradeRivalInfo tmp = this[i] as TradeRivalInfo;
                if (tmp.m_lFid == fid)
                {
                    bRet = true;
                    break;
                }
            }
            return bRet;
        }

        /// <summary>
        /// 取出fid对应的TradeRivalInfo返回，没有就返回null
        /// </summary>
        /// <param name="fid"></param>
        /// <returns></returns>
        public TradeRivalInfo GetLock(long fid)
        {
            TradeRivalInfo ret = null;
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TradeRivalInfo tmp = this[i] as TradeRivalInfo;
                    if (tmp.m_lFid == fid)
                    {
                        // The first match wins and is returned as a copy.
                        ret = tmp.Copy();
                        break;
                    }
                }
            }
            return ret;
        }

        public void RemoveLock(long fid)
        {
            lock (this.SyncRoot)
            {
                for (int i = 0; i < this.Count; i++)
                {
                    TradeRivalInfo tmp = this[i] as TradeRivalInfo;
                    if (tmp.m_lFid == fid)
                    {
                        // Breaking right after RemoveAt removes only the first entry with this
                        // Fid.
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="obj"></param>
        public void AddLock(TradeRivalInfo obj)
        {
            lock (this.SyncRoot)
            {
                // A new Fid appends obj itself, so the caller still shares that instance. An
                // existing Fid is replaced in place by a copy: with Fids [3, 7], adding 7
                // overwrites index 1 and keeps the order.
                if (ContainNoLock(obj.m_lFid) == false)
                {
                    this.Add(obj);
                }
                else
                {
                    //找出替换
                    for (int i = 0; i < this.Count; i++)
                    {
                        TradeRivalInfo tmp = this[i] as TradeRivalInfo;
                        if (tmp != null && tmp.m_lFid == obj.m_lFid)
                        {
                            this[i] = obj.Copy();
                            break;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// 清空
        /// </summary>
        public void ClearLock()
        {
            lock (this.SyncRoot)
            {
                this.Clear();
            }
        }

        /// <summary>
        /// 拷贝
        /// </summary>
        /// <returns></returns>
        public TradeRivalArrayList CopyLock()
        {
            TradeRivalArrayList ret = new TradeRivalArrayList();
            try
            {
                lock (this.SyncRoot)
                {
                    // The snapshot array is filled under the lock, then each non-null entry is
                    // copied, so the result stays independent of this list.
                    TradeRivalInfo[] arr = new TradeRivalInfo[this.Count];
                    this.CopyTo(arr);

                    for (int i = 0; i < arr.Length; i++)
                    {
                        TradeRivalInfo tmp = arr[i];
                        if (tmp != null)
                        {
                            ret.Add(tmp.Copy());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as an element that cannot be stored in a TradeRivalInfo array,
                // is logged, and the list built so far is returned, which may be empty.
                Program.g_HSLog.Write(ex);
            }
            return ret;
        }

    }
}
