/*
 * Groups one IxverenDataManager per bar period for a single symbol and chooses which one the chart
 * reads. Init builds a manager for every enKQuoteDataType value except None, keys each by its enum
 * value in a Hashtable, and marks the one matching the current DataCycle as current. Setting
 * DataCycle maps the chart cycle to a period through GetKQuoteDataType and switches the current
 * manager, and GetData delegates to that manager. History batches are routed to the single manager
 * whose period matches the batch, while each tick is passed to every manager. The symbol ID and
 * code reach the managers only when Init runs.
 */
using System;
using System.Collections.Generic;
using StockChart.Finance;
using System.Collections;
using System.Data;

namespace PririNor
{
    public class IxverenDataManagers : StockChart.Finance.DataProvider.DataManagerBase
    {
        #region 属性
        /// <summary>
        /// 最大国内存储K线数量
        /// </summary>
        private int m_iMaxLineCount = 10000;
        /// <summary>
        /// Uses the same 1 to 50000 range as the per-period managers and forwards an accepted value
        /// to every existing manager.
        /// </summary>
        public int MaxLineCount
        {
            set
            {
                if (value <= 50000 && value > 0)
                {
                    m_iMaxLineCount = value;
                    foreach (IxverenDataManager hdm in _dataManagers.Values)
                    { hdm.MaxLineCount = value; }
                }
            }
        }
        /// <summary>
        /// 品种ID
        /// </summary>
        private string m_szSymbolID = string.Empty;
        /// <summary>
        /// Changing this after construction does not reach the managers built in Init, which keep
        /// the ID they were created with.
        /// </summary>
        public string SymbolID
        {
            get { return m_szSymbolID; }
            set { m_szSymbolID = value; }
        }
        /// <summary>
        /// 品种代码
        /// </summary>
        private string m_szSymbolCode = string.Empty;
        public string SymbolCode
        {
            get { return m_szSymbolCode; }
            set { m_szSymbolCode = value; }
        }
        /// <summary>
        /// 6种数据管理器的HashTable<enKQuoteDataType, IxverenDataManager>
        /// </summary>
        private Hashtable _dataManagers = null;
        public Hashtable DataManagers
        {
            get { return _dataManagers; }
            set { _dataManagers = value; }
        }
        public enKQuoteDataType KQuoteDataType
        {
            get { return GetKQuoteDataType(_dataCycle); }
        }
        /// <summary>
        /// 周期数据管理
        /// </summary>
        private DataCycle _dataCycle;
        public DataCycle DataCycle
        {
            get { return _dataCycle; }
            set
            {
                // The switch happens only when the cycle actually changes; if the mapped period
                // has no manager, as with None, the previous current manager stays in place.
                if (!_dataCycle.Equals(value))
                {
                    _dataCycle = value;
                    if (_dataManagers.ContainsKey(KQuoteDataType))
                    {
                        CurrentDataManager = (IxverenDataManager)_dataManagers[KQuoteDataType];
                    }
                }
            }
        }
        /// <summary>
        /// 当前数据管理器
        /// </summary>
        private IxverenDataManager _currentDataManager;
        public IxverenDataManager CurrentDataManager
        {
            get { return _currentDataManager; }
            set { _currentDataManager = value; }
        }
        /// <summary>
        /// 根据K线周期数据类型，获取划线数据管理器
        /// </summary>
        /// <param name="datatype"></param>
        /// <returns></returns>
        public IxverenDataManager this[enKQuoteDataType datatype]
        {
            // Returns null for None or for any period that has no manager.
            get
            {
                if (_dataManagers.ContainsKey(datatype))
                {
                    return (IxverenDataManager)_dataManagers[datatype];
                }
                return null;
            }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        public IxverenDataManagers()
        {
            // Builds managers with an empty ID and code, the default cycle and a maximum of 10000.
            _dataManagers = new Hashtable();
            Init();
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="maxLineCount">最大国内线条数</param>
        /// <param name="symbolID">品种ID</param>
        /// <param name="symbolCode">品种代码</param>
        ///<param name="dataCycle">周期数据类型</param>
        public IxverenDataManagers(int maxLineCount, string symbolID, string symbolCode, DataCycle dataCycle)
        {
            _dataManagers = new Hashtable();
            // The maximum is stored here without a range check; each manager's own setter then
            // ignores values outside 1 to 50000, leaving those managers at their default of 2000.
            this.m_iMaxLineCount = maxLineCount;
            this.m_szSymbolCode = symbolCode;
            this.m_szSymbolID = symbolID;
            this._dataCycle = dataCycle;                       
            Init();
        }
        #endregion

        #region 初始化数据管理器
        /// <summary>
        /// 初始化数据管理器
        /// </summary>
        private void Init()
        {
            string[] types = Enum.GetNames(typeof(enKQuoteDataType));
            if (types != null)
            {
                foreach (string type in types)
                {
                    // None is skipped by its name, so every other enum value gets its own manager.
                    if (!type.Equals("None"))
                    {
                        enKQuoteDataType eKQuoteDataType  = (enKQuoteDataType)Enum.Parse(typeof(enKQuoteDataType), type);
                        // Each manager's constructor loads its own file immediately.
                        IxverenDataManager hdm = new IxverenDataManager(eKQuoteDataType, SymbolID, SymbolCode);
                        hdm.MaxLineCount = m_iMaxLineCount;
                        _dataManagers.Add(eKQuoteDataType, hdm);
                        // The current manager is chosen while the table is being built, using the
                        // period mapped from the cycle.
                        if (KQuoteDataType == eKQuoteDataType)
                        {CurrentDataManager = hdm; }
                    }
                }
            }
        }
        #endregion

        #region 获取国内和国外处理后的数据
        /// <summary>
        /// 获取当前数据管理器的K线数据
        /// </summary>
        /// <param name="Code"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        public override StockChart.Finance.DataProvider.IDataProvider GetData(string Code, int Count)
        {
            // Without a current manager, the base class supplies the data.
            if (this.CurrentDataManager != null)
            {
                return this.CurrentDataManager.GetData(Code, Count);
            }
            return base.GetData(Code, Count);
        }
        /// <summary>
        /// 根据周期时间获取数据类型
        /// </summary>
        /// <param name="datacycle"></param>
        /// <returns></returns>
        public static enKQuoteDataType GetKQuoteDataType(DataCycle datacycle)
        {
            // Example mappings: a 30-minute cycle uses 15-minute bars, a 5-minute cycle uses
            // 1-minute bars, and weekly uses daily bars; cycle bases not listed give None.
            enKQuoteDataType kqDataType = enKQuoteDataType.None;
            if (datacycle.CycleBase == DataCycleBase.Minutely)
            {
                if (datacycle.Repeat == 15 || datacycle.Repeat == 30)
                {
                    kqDataType = enKQuoteDataType.Minutes_15;
                }
                else { kqDataType = enKQuoteDataType.Minutes; }
            }
            else if (datacycle.CycleBase == DataCycleBase.Hourly)
            {
                kqDataType = enKQuoteDataType.Hours;
            }
            else if (datacycle.CycleBase == DataCycleBase.Daily)
            {
                kqDataType = enKQuoteDataType.Day;
            }
            else if (datacycle.CycleBase == DataCycleBase.Weekly)
            {
                kqDataType = enKQuoteDataType.Day;
            }
            else if (datacycle.CycleBase == DataCycleBase.Monthly)
            {
                kqDataType = enKQuoteDataType.Month;
            }
            else if (datacycle.CycleBase == DataCycleBase.Yearly)
            {
                kqDataType = enKQuoteDataType.Year;
            }
            return kqDataType;
        }
        /// <summary>
        /// 更新历史K线报价
        /// </summary>
        /// <param name="list"></param>
        public bool UpdateHisQuote(List<KQuote> list)
        {
            bool flag = false;
            if (list != null && list.Count > 0)
            {
                ArrayList al = new ArrayList(_dataManagers.Keys);
                foreach (object obj in al)
                {
                    // The batch's first bar decides the target: its kt is compared with each key
                    // cast to a char, and because the enum values are distinct at most one key can
                    // match, so the Hashtable's enumeration order does not matter. No match
                    // returns false.
                    if (list[0].kt == ((char)(enKQuoteDataType)obj).ToString())
                    {
                        flag = (_dataManagers[obj] as IxverenDataManager).UpdateHisQuote(list);
                        break;
                    }
                }
            }
            return flag;
        }
        /// <summary>
        /// 更新实时K线
        /// </summary>
        /// <param name="quote"></param>
        public bool UpdateTickQuote(TQuote quote)
        {
            ArrayList al = new ArrayList(_dataManagers.Keys);
            bool flag = true;
            foreach (object obj in al)
            {
                // &= always evaluates the call, unlike &&, so every manager receives the tick even
                // after one has failed; the result is true only if all succeed. Each manager
                // ignores ticks for other IDs and buckets the rest by its own period.
                flag&=(_dataManagers[obj] as IxverenDataManager).UpdateTickQuote(quote);                
            }
            return flag;
        }
        #endregion

    }
}
