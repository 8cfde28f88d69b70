/*
 * Keeps one history-data manager for each quote data type and sends requests to the manager that
 * matches the current cycle. Init builds the managers from the enum names, skipping "None", and
 * picks the current one from _dataCycle, so the constructors set the symbol, line limit and cycle
 * before calling it. Changing DataCycle later moves CurrentDataManager to the matching manager.
 * History lists go to the single manager whose type code matches the list's first quote. Tick
 * quotes go to every manager.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using StockChart.Finance.DataProvider;
using StockChart.Finance;

namespace TorlaNia
{
    /// <summary>
    /// Holds one IxverenDataManager per enKQuoteDataType (except None) and routes queries to the one
    /// matching the current DataCycle.
    /// </summary>
    public class IxverenDataManagers : DataManagerBase
    {
        /// <summary>
        /// 最大行数
        /// </summary>
        private int m_iMaxLineCount = 10000;
        /// <summary>
        /// 品种ID
        /// </summary>
        private string m_szSymbolID = string.Empty;
        /// <summary>
        /// 品种代码
        /// </summary>
        private string m_szSymbolCode = string.Empty;
        /// <summary>
        /// 设置最大行数
        /// </summary>
        public int MaxLineCount
        {
            // Values outside 1 to 50000 are silently ignored.
            set
            {
                // Only values from 1 to 50000 are accepted; 0 or 60000 change nothing. An accepted
                // value is pushed to every existing manager so they all keep the same limit.
                if (value <= 50000 && value > 0)
                {
                    m_iMaxLineCount = value;
                    foreach (IxverenDataManager hdm in _dataManagers.Values)
                    {
                        hdm.MaxLineCount = value;
                    }
                }
            }
        }
        /// <summary>
        /// 品种ID
        /// </summary>
        public string SymbolID
        {
            // Managers get the ID and code once, in Init; setting this afterwards changes only
            // this object's field.
            get { return m_szSymbolID; }
            set { m_szSymbolID = value; }
        }
        /// <summary>
        /// 品种代码
        /// </summary>
        public string SymbolCode
        {
            get { return m_szSymbolCode; }
            set { m_szSymbolCode = value; }
        }

        /// <summary>
        /// Keys are enKQuoteDataType values and values are IxverenDataManager, filled once by Init.
        /// </summary>
        private Hashtable _dataManagers = null;
        /// <summary>
        /// 管理各种DataManager
        /// </summary>
        public Hashtable DataManagers
        {
            get { return _dataManagers; }
            set { _dataManagers = value; }
        }
        /// <summary>
        /// 当前的DataManager的类型
        /// </summary>
        public enKQuoteDataType KQuoteDataType
        {
            // Worked out from the cycle on each read, so it never goes stale against _dataCycle.
            get { return GetKQuoteDataType(_dataCycle); }
        }

        private DataCycle _dataCycle;
        /// <summary>
        /// 设置DataCycle属性,注意,该属性改变会连动改变CurrentDataManager属性
        /// </summary>
        public DataCycle DataCycle
        {
            get { return _dataCycle; }
            set
            {
                //set CurrentDataManager correspondingly

                if (!this._dataCycle.Equals(value))
                {
                    this._dataCycle = value;
                    // A cycle that maps to None has no manager, so CurrentDataManager keeps its
                    // previous value.
                    if (_dataManagers.ContainsKey(KQuoteDataType))
                    {
                        CurrentDataManager = (IxverenDataManager)_dataManagers[KQuoteDataType];
                    }
                }
            }
        }
        private IxverenDataManager _currentDataManager = null;
        /// <summary>
        /// 当前DataManager
        /// </summary>
        public IxverenDataManager CurrentDataManager
        {
            get { return _currentDataManager; }
            set { _currentDataManager = value; }
        }

        /// <summary>
        /// 索引器,通过传入enKQuoteDataType类型获得对应的IxverenDataManager
        /// </summary>
        /// <param name="datatype"></param>
        /// <returns></returns>
        public IxverenDataManager this[enKQuoteDataType datatype]
        {
            get
            {
                if (_dataManagers.ContainsKey(datatype))
                    return (IxverenDataManager)_dataManagers[datatype];
                else
                {
                    // Returns null for any type that has no manager, such as None, which Init
                    // never adds.
                    IxverenDataManager hdm = null;
                    return hdm;
                }
            }
        }

        public IxverenDataManagers()
        {
            _dataManagers = new Hashtable();
            Init();
        }

        public IxverenDataManagers(int maxLineCount, string symbolID, string symbolCode, DataCycle dataCycle)
        {
            _dataManagers = new Hashtable();
            // These fields are set before Init because Init reads all of them to build and select
            // the managers.
            m_iMaxLineCount = maxLineCount;
            m_szSymbolCode = symbolCode;
            m_szSymbolID = symbolID;
            _dataCycle = dataCycle;
            Init();
        }

        private void Init()
        {
            string[] dataTypeNames = Enum.GetNames(typeof(enKQuoteDataType));
            if (dataTypeNames != null)
            {
                enKQuoteDataType datatype;
                IxverenDataManager hdm;

                foreach (string s in dataTypeNames)
                {
                    // "None" is skipped, so the table holds every other member of the enum.
                    if (!s.Equals("None"))
                    {
                        datatype = (enKQuoteDataType)Enum.Parse(typeof(enKQuoteDataType), s);
                        // The manager receives the symbol ID and code as they are at this moment.
                        hdm = new IxverenDataManager(datatype, SymbolID, SymbolCode);
                        hdm.MaxLineCount = m_iMaxLineCount;
                        _dataManagers.Add(datatype, hdm);
                        // With a cycle that maps to None, no manager matches and
                        // CurrentDataManager stays null.
                        if (KQuoteDataType == datatype)
                        {
                            CurrentDataManager = hdm;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="Count"></param>
        /// <returns></returns>
        public override IDataProvider GetData(string Code, int Count)
        {
            // Falls back to the base class when no current manager was selected.
            if (CurrentDataManager != null)
                return CurrentDataManager.GetData(Code, Count);
            else
                return base.GetData(Code, Count);
        }

        /// <summary>
        /// 获得KQuote的类型
        /// </summary>
        /// <param name="datacycle"></param>
        /// <returns></returns>
        public static enKQuoteDataType GetKQuoteDataType(DataCycle datacycle)
        {
            // Cycle bases other than the six checked below stay None.
            enKQuoteDataType KQDT = enKQuoteDataType.None;
            if (datacycle.CycleBase == DataCycleBase.Minute)
            {
                // Repeats of 15 and 30 both use the Minutes_15 store; any other repeat, such as 5,
                // uses Minutes.
                if (datacycle.Repeat == 15 || datacycle.Repeat == 30)
                    KQDT = enKQuoteDataType.Minutes_15;
                else
                    KQDT = enKQuoteDataType.Minutes;
            }
            else if (datacycle.CycleBase == DataCycleBase.Hour)
            {
                KQDT = enKQuoteDataType.Hours;
            }
            else if (datacycle.CycleBase == DataCycleBase.Day)
            {
                KQDT = enKQuoteDataType.Day;
            }
            else if (datacycle.CycleBase == DataCycleBase.Week)
            {
                // Weekly cycles read from the Day store.
                KQDT = enKQuoteDataType.Day;
            }
            else if (datacycle.CycleBase == DataCycleBase.Month)
            {
                KQDT = enKQuoteDataType.Month;
            }
            else if (datacycle.CycleBase == DataCycleBase.Year)
            {
                KQDT = enKQuoteDataType.Year;
            }
            return KQDT;
        }

        /// <summary>
        /// 更新历史数据
        /// </summary>
        /// <param name="list"></param>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            bool flag = false;

            if (list != null && list.Count > 0)
            {
                // Loops over a copy of the keys rather than over the live Hashtable key
                // collection.
                ArrayList alKeys = new ArrayList(_dataManagers.Keys);
                foreach (object eType in alKeys)
                {
                    // The enum's underlying value is cast to a char and compared as a
                    // one-character string with the first quote's kt; for example, a value of 65
                    // gives "A". Only the first quote is checked, so a list is taken to be all one
                    // type.
                    if (list[0].kt == ((char)(int)(enKQuoteDataType)eType).ToString())
                    {
                        flag = ((IxverenDataManager)_dataManagers[eType]).UpdateHisQuote(list);
                        break;
                    }
                }
            }
            // False for a null or empty list, for a list with no matching type, or when the
            // matching manager reports failure.
            return flag;
        }

        public bool UpdateTickQuote(TQuote quote)
        {
            ArrayList alKeys = new ArrayList(_dataManagers.Keys);
            // &= does not short-circuit, so every manager gets the tick. The result is true only
            // if all of them return true, and it is true when the table is empty.
            bool flag = true;
            foreach (object eType in alKeys)
            {
                flag &= ((IxverenDataManager)_dataManagers[eType]).UpdateTickQuote(quote);
            }
            return flag;
        }
    }
}
