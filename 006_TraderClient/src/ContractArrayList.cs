/*
 * Keeps ContractInfo records in a non-generic ArrayList and offers id-based lookup,
 * add-or-replace, removal, clearing, snapshot and next-item queries. Each of these methods holds
 * the list's SyncRoot lock for its whole scan, so concurrent callers do not see the list change
 * mid-loop. Lookups hand out the result of Copy() instead of the stored element. Every search
 * stops at the first match on m_lId, so with duplicate ids only the earliest entry is found,
 * replaced or removed.
 */
using System;
using System.Collections.Generic;
// 所以类都使用统一的命名空间
namespace TraderClient
{  
    public class ContractArrayList : System.Collections.ArrayList
    {
        //判断是否包含元素id
        public bool ContainLock(long id)
        {
            bool rtn=false;
            lock(this.SyncRoot)//加锁
            {
                for(int i = 0; i < this.Count; i++)
                {
                    // The direct cast throws InvalidCastException if a stored element is not a
                    // ContractInfo.
                    ContractInfo obj = (ContractInfo)this[i];
                    if(obj.m_lId == id)
                    {
                        rtn = true;
                        break;
                    }
                }
            }
            return rtn;
        }

        //判断是否包含元素id，不加锁的判断
        private bool ContainNoLock(long id)
        {
            // This is the same scan as ContainLock, but without taking SyncRoot. Its one caller,
            // AddLock, already holds that lock.
            bool rtn=false;
            for(int i = 0; i < this.Count; i++)
            {
                ContractInfo obj = (ContractInfo)this[i];
                if(obj.m_lId == id)
                {
                    rtn = true;
                    break;
                }
            }
            return rtn;
        }

        //根据id获取元素
        public ContractInfo GetLock(long id)
        {
            ContractInfo obj = null;
            lock(this.SyncRoot)//加锁
            {
                for(int i = 0; i < this.Count; i++)
                {
                    ContractInfo tmp = (ContractInfo)this[i];
                    if(tmp.m_lId == id)
                    {
                        // When no element has this id, obj stays null and null is returned.
                        obj = (ContractInfo)tmp.Copy();
                        break;
                    }
                }
            }
            return obj;
        }

        //根据id和交易对手id获取元素(副本)，没有就返回null
        public ContractInfo GetLock(long id, long tradeRivalFid)
        {
            // Both the id and m_lTradeRivalFid must match. Returning from inside the foreach
            // leaves the lock block, which releases SyncRoot.
            lock(this.SyncRoot)//加锁
            {
                foreach (ContractInfo tmp in this)
                    if (tmp.m_lId == id && tmp.m_lTradeRivalFid == tradeRivalFid)
                        return tmp.Copy();
            }
            return null;
        }

        //根据id移除元素
        public void RemoveLock(long id)
        {
            lock(this.SyncRoot)//加锁
            {
                for(int i = 0; i < this.Count; i++)
                {
                    ContractInfo obj = (ContractInfo)this[i];
                    if(obj.m_lId == id)
                    {
                        this.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        //添加
        public void AddLock(ContractInfo obj)
        {
            lock(this.SyncRoot)//加锁
            {
                // A new id stores the passed object itself. An existing id has its first matching
                // slot replaced by obj.Copy(). A null obj throws at obj.m_lId.
                if(!ContainNoLock(obj.m_lId))
                {
                    this.Add(obj);
                }
                else
                {
                    for(int i = 0; i < this.Count; i++)
                    {
                        // The as cast and null check skip entries that are null or not
                        // ContractInfo instead of throwing.
                        ContractInfo temp = this[i] as ContractInfo;
                        if(temp != null)
                        {
                            if(temp.m_lId == obj.m_lId)
                            {
                                this[i] = obj.Copy();
                                break;
                            }
                        }
                    }
                }
            }//end lock
        }

        //清空
        public void ClearLock()
        {
            lock(this.SyncRoot)//加锁
            {
                this.Clear();
            }
        }

        //拷贝方法
        public ContractArrayList CopyLock()
        {
            ContractArrayList objArrayList = new ContractArrayList();
            try
            {
                lock(this.SyncRoot)//加锁
                {
                     // If any element is another type, CopyTo into a ContractInfo[] throws
                     // InvalidCastException. The catch logs it and still returns the new list, so
                     // the result is never null.
                     ContractInfo[] arrTemp = new ContractInfo[this.Count];
                    
                    // 拷贝操作
                    this.CopyTo(arrTemp);
                    for(int i = 0; i < arrTemp.Length; i++)
                    {
                        ContractInfo objItemTemp  = arrTemp[i];
                        // Null entries are skipped, so the snapshot can hold fewer items than
                        // Count.
                        if(objItemTemp == null)
                        {
                            continue;
                        }
                        objArrayList.Add(objItemTemp.Copy());
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);                
            }
            return  objArrayList;
        }
  
        //获取当前Id的后一个合约
        public ContractInfo GetNextLock(long id)
        {
            ContractInfo obj = null;
            lock(this.SyncRoot)//加锁
            {
                // A match sets isNext, and the next element that is not itself a match is copied.
                // Example: ids 5, 7, 7, 9 with id 7 give a copy of 9. Ids 5, 7 with id 7, or an id
                // not present, give null.
                bool isNext = false;
                for(int i = 0; i < this.Count; i++)
                {
                    ContractInfo tmp = (ContractInfo)this[i];
                    if(tmp.m_lId == id)
                    {
                        isNext = true;
                        continue;
                    }
                    if(isNext)
                    {
                        obj = (ContractInfo)tmp.Copy();
                        break;
                    }
                }
            }
            return obj;
        }
    }
}
