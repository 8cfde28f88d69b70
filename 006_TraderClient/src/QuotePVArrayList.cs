/*
 * A lock-guarded list of QuotePV snapshots keyed by ctid, holding one per contract when filled
 * through AddLock. Public methods take SyncRoot with Monitor and search linearly. The snapshots
 * handed out or stored as replacements come from QuotePV.Copy, which keeps the same s and b lists.
 * Editing the levels of a returned snapshot therefore edits the stored one too.
 */
using System.Collections;
using System.Threading;

namespace TraderClient
{
    public class QuotePVArrayList : ArrayList
    {
        /// <summary>
        /// 判断是否存在某个报价数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainLock(long id)
        {
            // Matches on ctid; an empty list gives false.
            bool bContain = false;

            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV ck = this[i] as QuotePV;
                    if (ck.ctid == id)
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
        /// <param name="id"></param>
        /// <returns></returns>
        private bool ContainNoLock(long id)
        {
            // Unlocked search, called by AddLock while it already holds SyncRoot.
            bool bContain = false;


            for (int i = 0; i < this.Count; i++)
            {
                QuotePV ck = this[i] as QuotePV;
                if (ck.ctid == id)
                {
                    bContain = true;
                    break;
                }

            }

            return bContain;
        }
        /// <summary>
        /// 获取某个合同信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public QuotePV GetLock(long id)
        {
            // Null when no entry has this ctid; otherwise a new QuotePV object whose level lists
            // are the stored ones.
            QuotePV obj = null;
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV ck = this[i] as QuotePV;
                    if (ck.ctid == id)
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
        /// <param name="id"></param>
        public void RemoveLock(long id)
        {
            object objlock = this.SyncRoot;
            Monitor.Enter(objlock);


            //找到要更新的合同
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    QuotePV ck = this[i] as QuotePV;
                    if (ck.ctid == id)
                    {
                        // Only the first matching entry is removed.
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
        public void AddLock(QuotePV obj)
        {
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                // A new ctid stores obj itself; an existing ctid is replaced at the same position
                // by obj.Copy(), which still shares obj's level lists.
                if (ContainNoLock(obj.ctid) == false)
                {
                    this.Add(obj);
                }
                else
                {
                    //找到要更新的合同
                    for (int i = 0; i < this.Count; i++)
                    {
                        QuotePV ck = this[i] as QuotePV;
                        if (ck != null && ck.ctid == obj.ctid)
                        {
                            this[i] = obj.Copy();
                            break;
                        }
                    }
                }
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
        public QuotePVArrayList CopyLock()
        {
            QuotePVArrayList newArr = new QuotePVArrayList();

            try
            {
                //复制合同信息
                object objlock = this.SyncRoot;

                Monitor.Enter(objlock);
                try
                {
                    // The elements are taken into an array under the lock before cloning; any
                    // exception is swallowed by the empty catch, and the list built so far is
                    // returned.
                    QuotePV[] objs = new QuotePV[this.Count];
                    this.CopyTo(objs);
                    foreach (QuotePV item in objs)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        // Each clone is a new QuotePV object that shares its original's s and b
                        // lists.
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
