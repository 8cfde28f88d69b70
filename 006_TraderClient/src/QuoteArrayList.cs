/*
 * A lock-guarded list of the latest Quote snapshot per contract id, holding at most one entry per
 * id when it is filled through AddLock. Each public method locks SyncRoot with Monitor and
 * searches linearly by id. GetLock hands out a copy, AddLock stores a copy when replacing an
 * existing entry, and CopyLock clones the whole list, so callers rarely hold references into it.
 */
using System.Collections;
using System.Threading;

namespace TraderClient
{
    public class QuoteArrayList : ArrayList
    {
        /// <summary>
        /// 判断是否存在某个报价数据
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool ContainLock(long id)
        {
            // True for the first Quote whose id matches; an empty list gives false.
            bool bContain = false;

            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote ck = this[i] as Quote;
                    if (ck.id == id)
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
            // Unlocked variant, called by AddLock while it already holds SyncRoot.
            bool bContain = false;


            for (int i = 0; i < this.Count; i++)
            {
                Quote ck = this[i] as Quote;
                if (ck.id == id)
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
        public Quote GetLock(long id)
        {
            Quote obj = null;
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                for (int i = 0; i < this.Count; i++)
                {
                    Quote ck = this[i] as Quote;
                    if (ck.id == id)
                    {
                        // A copy is returned, so the caller can read or change it without the
                        // lock; null means no quote for that id.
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
                    Quote ck = this[i] as Quote;
                    if (ck.id == id)
                    {
                        // Only the first match is removed, and the break stops the loop before it
                        // walks the indexes shifted by RemoveAt.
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
        public void AddLock(Quote obj)
        {
            object objlock = this.SyncRoot;

            Monitor.Enter(objlock);
            try
            {
                // A new id stores obj itself, while an existing id is overwritten in place with
                // obj.Copy(). Later changes to obj therefore reach the list only in the first
                // case.
                if (ContainNoLock(obj.id) == false)
                {
                    this.Add(obj);
                }
                else
                {
                    //找到要更新的合同
                    for (int i = 0; i < this.Count; i++)
                    {
                        Quote ck = this[i] as Quote;
                        if (ck != null && ck.id == obj.id)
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
        public QuoteArrayList CopyLock()
        {
            QuoteArrayList newArr = new QuoteArrayList();

            try
            {
                //复制合同信息
                object objlock = this.SyncRoot;

                Monitor.Enter(objlock);
                try
                {
                    // The elements are taken into a Quote array under the lock; the empty catch
                    // below returns the list as built so far and logs nothing, unlike
                    // HisQuoteArrayList.CopyLock.
                    Quote[] objs = new Quote[this.Count];
                    this.CopyTo(objs);
                    foreach (Quote item in objs)
                    {
                        if (item == null)
                        {
                            continue;
                        }
                        // Each Quote is cloned, so the result shares no Quote objects with this
                        // list.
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
