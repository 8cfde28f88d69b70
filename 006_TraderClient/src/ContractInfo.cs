/*
 * Holds one contract's settings and latest market data and turns them into display strings and
 * derived prices. Settings and five parameter objects are filled from outside. Quote and QuotePV
 * snapshots arrive through QuoteInfo and QuotePVInfo, and ticks through TickPriceList. The getters
 * read those snapshots and return GlobalInfo.g_szPriceBlankFlag when a value is absent or not
 * positive. Otherwise they format prices with m_iScale decimals and quantities with the decimals
 * of the minimum quantity. GetBidAskQty_Open and GetBidAskQty_Close instead sum pending quantities
 * for this contract's id from the global order tables.
 */
using System;

namespace TraderClient
{
    /// <summary>
    /// 交易合同信息
    /// </summary>
    public class ContractInfo
    {
        /// <summary>
        /// 合同id
        /// </summary>
        public long m_lId = -1;
        /// <summary>
        /// 合同代码
        /// </summary>
        public string m_szSymbol = string.Empty;
        /// <summary>
        /// 合同名称
        /// </summary>
        public string m_szName = string.Empty;
        /// <summary>
        /// 价格小数点位数
        /// </summary>
        public int m_iScale = 0;
        /// <summary>
        /// 价格小数点移动位数
        /// </summary>
        public int m_iScaleMul = 1;
        /// <summary>
        /// 契约单位
        /// </summary>
        public int m_iAgreeUnit = 1;
        /// <summary>
        /// 报价单位
        /// </summary>
        public int m_quoteUnit = 1;
        /// <summary>
        /// 最小变)化单位
        /// </summary>
        public decimal m_dbStepUnit = 0;
        /// <summary>
        /// 交易状态 0交易 1买平 2卖平  3停(不知道具体含义，但这个状态不允许开平仓)
        /// 1正常交易、3收市、0代编码
        /// </summary>
        public int m_iTradeStatus = -1;
        /// <summary>
        /// Has no doc summary; within this class it is used only by Equals and Copy.
        /// </summary>
        public int m_iShowOrder = 0;
        /// <summary>
        /// 报价单位标识
        /// </summary>
        public string m_szQTunit = string.Empty;
        /// <summary>
        /// 价格档位数
        /// </summary>
        public int m_iPriceFileNumber = 1;

        /// <summary>
        /// 昨收盘价格
        /// </summary>
        public decimal m_dbYesClosePrice = 0;

        /// <summary>
        /// 昨结算价格
        /// </summary>
        public decimal m_dbYesReckonPrice = 0;
        /// <summary>
        /// 今开盘
        /// </summary>
        public decimal m_dbTodayOpenPrice = 0;
        /// <summary>
        /// CTP分类反射
        /// </summary>
        public int m_iCategory = (int)ContractInfo_category.Normal;
        /// <summary>
        /// 指导价
        /// </summary>
        public decimal m_dbGuidePrice = 0;
        /// <summary>
        /// 交易对手(做市会员)id
        /// </summary>
        public long m_lTradeRivalFid = -1;
        /// <summary>
        /// 买点差、卖点差(价格单位)，市价成交允许点数，止损、止盈最小点数，汇率
        /// </summary>
        public decimal m_dbBuyPoint = 0, m_dbSellPoint = 0, m_dbMarketTradePoint = 0, m_dbSLPoint = 0, m_dbSPPoint = 0, m_dbRnfactor = 1;
        /// <summary>
        /// Read-through properties with no setters: each returns the value currently inside
        /// m_cCParameterQty, so assigning a new parameter object changes what they report.
        /// </summary>
        public decimal m_dbMinQty { get { return m_cCParameterQty.m_dbMinQty; } }
        public decimal m_dbMaxQty { get { return m_cCParameterQty.m_dbMaxQty; } }
        public decimal m_dbBuyMaxQty { get { return m_cCParameterQty.m_dbBuyMaxQty; } }
        public decimal m_dbSellMaxQty { get { return m_cCParameterQty.m_dbSellMaxQty; } }
        /// <summary>
        /// These two read from m_cCParameterMargin in the same read-through way.
        /// </summary>
        public int m_iMarginType { get { return m_cCParameterMargin.m_iMarginType; } }
        public decimal m_dbMargin_Userd { get { return m_cCParameterMargin.m_dbMargin_Userd; } }

        /// <summary>
        /// 报价参数
        /// </summary>
        public CParameterQty m_cCParameterQty = new CParameterQty();
        /// <summary>
        /// 保证金参数
        /// </summary>
        public CParameterMargin m_cCParameterMargin = new CParameterMargin();
        /// <summary>
        /// 费用参数
        /// </summary>
        public CParameterCharge m_cCParameterCharge = new CParameterCharge();
        /// <summary>
        /// 过夜参数
        /// </summary>
        public CParameterDeferred m_cCParameterDeferred = new CParameterDeferred();
        /// <summary>
        /// 除权除息参数
        /// </summary>
        public CParameterRights m_cCParameterRights = new CParameterRights();
        /// <summary>
        /// 报价数据
        /// </summary>
        private Quote m_oQuoteInfo = new Quote();
        /// <summary>
        /// 买卖报价数据
        /// </summary>
        private QuotePV m_oQuotePVInfo = new QuotePV();
        /// <summary>
        /// 分时图Tick线数据
        /// </summary>
        private TickQuoteArrayList m_PriceList_tick = new TickQuoteArrayList();

        /// <summary>
        /// 报价数据
        /// </summary>
        public Quote QuoteInfo
        {
            // Never returns null: a missing backing quote is replaced by an empty Quote, whose
            // prices are all 0 and so show as blank.
            get
            {
                if (m_oQuoteInfo == null)
                {
                    m_oQuoteInfo = new Quote();
                }
                return m_oQuoteInfo;
            }
            // A null value is ignored and the previous quote stays in place, which keeps the
            // getter's result non-null.
            set
            {
                if (value != null)
                {
                    m_oQuoteInfo = value;
                }
            }
        }
        /// <summary>
        /// 买卖报价数据
        /// </summary>
        public QuotePV QuotePVInfo
        {
            // Same pattern as QuoteInfo: a null backing field is replaced by an empty QuotePV
            // whose s and b lists are empty.
            get
            {
                if (m_oQuotePVInfo == null)
                {
                    m_oQuotePVInfo = new QuotePV();
                }
                return m_oQuotePVInfo;
            }
            // Null is ignored here too, so the previous order-book snapshot is kept.
            set
            {
                if (value != null)
                {
                    m_oQuotePVInfo = value;
                }
            }
        }

        /// <summary>
        /// Builds the numeric format string from m_iScale: scale 2 gives "f2", so 12.3m formats as
        /// "12.30"; scale 0 gives "f0" and rounds to a whole number.
        /// </summary>
        private string PrcieFormat
        {
            get
            {
                return string.Format("f{0}", this.m_iScale);
            }
        }
        /// <summary>
        /// Compares identity, units, status, stored prices, the five parameter objects (through
        /// their own Equals), quote unit, category and guide price. The live Quote, QuotePV, tick
        /// list, trade rival id and the spread and point fields take no part, so contracts with
        /// different market data can still compare equal. It is an overload taking ContractInfo,
        /// not an override of object.Equals, so only direct calls reach it.
        /// </summary>
        public bool Equals(ContractInfo obj)
        {
            bool bRet = false;
            // String fields use string.Equals, which is an exact, case-sensitive ordinal match.
            if (m_lId.Equals(obj.m_lId) &&
                m_szSymbol.Equals(obj.m_szSymbol) &&
                m_szName.Equals(obj.m_szName) &&
                m_iScale.Equals(obj.m_iScale) &&
                m_iScaleMul.Equals(obj.m_iScaleMul) &&
                m_iAgreeUnit.Equals(obj.m_iAgreeUnit) &&
                m_dbStepUnit.Equals(obj.m_dbStepUnit) &&
                m_iTradeStatus.Equals(obj.m_iTradeStatus) &&
                m_iShowOrder.Equals(obj.m_iShowOrder) &&
                m_szQTunit.Equals(obj.m_szQTunit) &&
                m_iPriceFileNumber.Equals(obj.m_iPriceFileNumber) &&
                m_dbYesClosePrice.Equals(obj.m_dbYesClosePrice) &&
                m_dbYesReckonPrice.Equals(obj.m_dbYesReckonPrice) &&
                m_dbTodayOpenPrice.Equals(obj.m_dbTodayOpenPrice) &&
                m_cCParameterQty.Equals(obj.m_cCParameterQty) &&
                m_cCParameterMargin.Equals(obj.m_cCParameterMargin) &&
                m_cCParameterCharge.Equals(obj.m_cCParameterCharge) &&
                m_cCParameterDeferred.Equals(obj.m_cCParameterDeferred) &&
                m_cCParameterRights.Equals(obj.m_cCParameterRights) &&
                m_quoteUnit.Equals(obj.m_quoteUnit) &&
                m_iCategory.Equals(obj.m_iCategory) &&
                m_dbGuidePrice.Equals(obj.m_dbGuidePrice)
                )
            {
                bRet = true;
            }

            return bRet;
        }
        /// <summary>
        /// 复制一个合同数据对象
        /// </summary>
        /// <returns></returns>
        public ContractInfo Copy()
        {
            // Builds an independent contract: value fields are assigned, the parameter objects and
            // quote snapshots go through their Copy methods, and TickPriceList is not copied, so
            // the new object starts with its own empty tick list.
            ContractInfo obj = new ContractInfo();

            //基本属性
            obj.m_lId = this.m_lId;
            obj.m_szSymbol = this.m_szSymbol;
            obj.m_szName = this.m_szName;
            obj.m_iScale = this.m_iScale;
            obj.m_iScaleMul = this.m_iScaleMul;
            obj.m_iAgreeUnit = this.m_iAgreeUnit;
            obj.m_dbStepUnit = this.m_dbStepUnit;
            //永远替换
            obj.m_iTradeStatus = this.m_iTradeStatus;
            obj.m_iShowOrder = this.m_iShowOrder;
            obj.m_szQTunit = this.m_szQTunit;
            obj.m_iPriceFileNumber = this.m_iPriceFileNumber;

            //价格
            obj.m_dbYesClosePrice = this.m_dbYesClosePrice;
            obj.m_dbYesReckonPrice = this.m_dbYesReckonPrice;

            obj.m_dbTodayOpenPrice = this.m_dbTodayOpenPrice;

            //参数
            obj.m_cCParameterQty = this.m_cCParameterQty.Copy();
            // The parameter objects are passed through their own Copy methods instead of being
            // assigned by reference.
            obj.m_cCParameterMargin = this.m_cCParameterMargin.Copy();
            obj.m_cCParameterCharge = this.m_cCParameterCharge.Copy();
            obj.m_cCParameterDeferred = this.m_cCParameterDeferred.Copy();
            obj.m_cCParameterRights = this.m_cCParameterRights.Copy();

            //报价数据
            obj.QuoteInfo = this.QuoteInfo.Copy();
            //买卖报价
            obj.QuotePVInfo = this.QuotePVInfo.Copy();

            // The QuotePV copy made just above refers to the same s and b level lists as this
            // contract, while the Quote copy has its own fields.
            obj.m_quoteUnit = this.m_quoteUnit;
            obj.m_iCategory = this.m_iCategory;
            obj.m_dbGuidePrice = this.m_dbGuidePrice;
            // The trade rival id and the spread and point values are carried over even though
            // Equals does not compare them.
            obj.m_lTradeRivalFid = this.m_lTradeRivalFid;
            obj.m_dbBuyPoint = this.m_dbBuyPoint; obj.m_dbSellPoint = this.m_dbSellPoint; obj.m_dbMarketTradePoint = this.m_dbMarketTradePoint;
            obj.m_dbSLPoint = this.m_dbSLPoint; obj.m_dbSPPoint = this.m_dbSPPoint; obj.m_dbRnfactor = this.m_dbRnfactor;


            return obj;
        }

        //^^^^^^^^^^^^^^^^^价格通用方法^^^^^^^^^^^^^^^^^
        #region "--非档位相关价格--"

        /// <summary>
        /// 获取当前卖一价
        /// </summary>
        public string GetCurSellPrice_sz()
        {
            // Starts as the blank marker, which is returned when there is no sell level or its
            // price is zero or negative.
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取当前卖一价格
            decimal dbCurSellPrice = 0;
            // Element 0 of s is the first sell level; a missing or empty list leaves the price at
            // 0 and so the result blank.
            if (m_oQuotePVInfo != null && m_oQuotePVInfo.s != null && m_oQuotePVInfo.s.Count > 0)
            {
                PV sl = m_oQuotePVInfo.s[0];
                dbCurSellPrice = sl.p;
            }

            if (dbCurSellPrice > 0)
            {
                // Formatted with m_iScale decimals, e.g. scale 3 and price 6.5 give "6.500".
                result = dbCurSellPrice.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取当前买一价
        /// </summary>
        public string GetCurBuyPrice_sz()
        {
            // Mirror of GetCurSellPrice_sz, reading the first element of the buy list b.
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取当前买一价格
            decimal dbCurBuyPrice = 0;
            if (m_oQuotePVInfo != null && m_oQuotePVInfo.b != null && m_oQuotePVInfo.b.Count > 0)
            {
                PV sl = m_oQuotePVInfo.b[0];
                dbCurBuyPrice = sl.p;
            }

            if (dbCurBuyPrice > 0)
            {
                result = dbCurBuyPrice.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取当前最高价
        /// </summary>
        public string GetCurHighPrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取当前最高价
            if (m_oQuoteInfo != null && m_oQuoteInfo.h > 0)
            {
                // Only a positive high is shown; a zero high, as in a freshly created Quote,
                // yields the blank marker.
                result = m_oQuoteInfo.h.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取当前最低价
        /// </summary>
        public string GetCurLowPrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取当前最低价
            if (m_oQuoteInfo != null && m_oQuoteInfo.l > 0)
            {
                // Same rule for the low: zero or negative shows as blank.
                result = m_oQuoteInfo.l.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取当前价
        /// </summary>
        public string GetCurLastPrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取当前价
            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0)
            {
                // The last trade price n; it is also the base for GetChangePercent and
                // GetChangeValue.
                result = m_oQuoteInfo.n.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取今开价
        /// </summary>
        public string GetOpenPrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取今开价
            if (m_dbTodayOpenPrice > 0)
            {
                // This and the next two getters read the contract's own stored prices, not the
                // quote snapshot, so they change only when those fields are set.
                result = m_dbTodayOpenPrice.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取昨收盘价
        /// </summary>
        public string GetZuoShouPrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取昨收价
            if (m_dbYesClosePrice > 0)
            {
                result = m_dbYesClosePrice.ToString(PrcieFormat);
            }

            return result;
        }

        /// <summary>
        /// 获取昨结算价
        /// </summary>
        public string GetZuoJiePrice_sz()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;
            //获取昨结算价
            if (m_dbYesReckonPrice > 0)
            {
                result = m_dbYesReckonPrice.ToString(PrcieFormat);
            }

            return result;
        }
        /// <summary>
        /// 获取涨幅
        /// </summary>
        public string GetChangePercent()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            // Needs a positive last price and a positive yesterday settlement price; the second
            // check also keeps the division below away from zero.
            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0 && m_dbYesReckonPrice > 0)
            {
                // Measured against yesterday's settlement price, not yesterday's close. Last 105
                // and settlement 100 give (105 - 100) / 100 * 100 = 5, shown as "5.00"; a drop to
                // 98 gives "-2.00".
                decimal curChange = m_oQuoteInfo.n - m_dbYesReckonPrice;
                curChange = (curChange / m_dbYesReckonPrice) * 100;
                // Always two decimals, whatever m_iScale is.
                result = curChange.ToString("f2");
            }

            return result;

        }
        /// <summary>
        /// 获取涨跌
        /// </summary>
        public string GetChangeValue()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            if (m_oQuoteInfo != null && m_oQuoteInfo.n > 0 && m_dbYesReckonPrice > 0)
            {
                // The signed difference is formatted directly with PrcieFormat rather than
                // FormatPrice, so negative changes are shown instead of blanked: last 98.5,
                // settlement 100 and scale 2 give "-1.50".
                decimal change = (m_oQuoteInfo.n - m_dbYesReckonPrice);
                result = change.ToString(PrcieFormat);
            }

            return result;

        }
        /// <summary>
        /// 获取振幅
        /// </summary>
        public string GetAmplitude()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            // Requires a positive high, low and yesterday close; the base here is yesterday's
            // close, while the change methods use the settlement price.
            if (m_oQuoteInfo != null && m_oQuoteInfo.h > 0 && m_oQuoteInfo.l > 0 && m_dbYesClosePrice > 0)
            {
                // High 110, low 100 and close 100 give (110 - 100) / 100 * 100 = 10, shown as
                // "10.00".
                decimal curChange = (m_oQuoteInfo.h - m_oQuoteInfo.l);
                curChange = (curChange / m_dbYesClosePrice) * 100;
                result = curChange.ToString("f2");
            }

            return result;

        }
        /// <summary>
        /// 获取现量
        /// </summary>
        public string GetCurVolume()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            if (m_oQuoteInfo != null && m_oQuoteInfo.cv > 0)
            {
                // Volumes use FormatQty, so their decimals follow the minimum order quantity and
                // not m_iScale.
                result = this.FormatQty(m_oQuoteInfo.cv);
            }

            return result;

        }
        /// <summary>
        /// 获取持仓量
        /// </summary>
        public string GetHoldVolume()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            // Open interest follows the same positive-only rule and quantity formatting.
            if (m_oQuoteInfo != null && m_oQuoteInfo.hv > 0)
            {
                result = this.FormatQty(m_oQuoteInfo.hv);
            }
            return result;
        }
        /// <summary>
        /// 获取总量
        /// </summary>
        public string GetVolume()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            // Total volume, blank when zero.
            if (m_oQuoteInfo != null && m_oQuoteInfo.v > 0)
            {
                result = this.FormatQty(m_oQuoteInfo.v);
            }

            return result;

        }
        /// <summary>
        /// 获取成交额
        /// </summary>
        public string GetTurnover()
        {
            string result = GlobalInfo.g_szPriceBlankFlag;

            if (m_oQuoteInfo != null && m_oQuoteInfo.tr > 0)
            {
                // Turnover is also formatted as a quantity, with the minimum quantity's decimals
                // rather than price decimals.
                result = this.FormatQty(m_oQuoteInfo.tr);
            }

            return result;
        }

        #endregion

        #region "--买卖盘位相关价格--"
        /// <summary>
        /// 返回价格字符串
        /// </summary>
        /// <param name="filenumber"></param>
        /// <param name="defaaultprice"></param>
        /// <returns></returns>
        public string GetCurSellBuyBuyFile_Price(int filenumber, decimal defaaultprice = 0)
        {
            // The fallback goes through FormatPrice, so the default 0, or any non-positive
            // default, becomes the blank marker rather than "0".
            string result = this.FormatPrice(defaaultprice);
            if (this.m_oQuotePVInfo != null)
            {
                // The sign picks the side and the magnitude picks the level: positive values read
                // the sell list s, negative values read the buy list b, and 2 or -2 both mean the
                // second level, index 1.
                int indexnumber = Math.Abs(filenumber);
                // Zero selects no level and keeps the fallback; a level beyond the list's count
                // also keeps the fallback.
                if (indexnumber > 0)//档位范围【1，5】
                {
                    if (filenumber > 0 && this.m_oQuotePVInfo.s.Count >= indexnumber)
                    {

                        // A level whose price is not positive leaves the fallback in place.
                        decimal price = this.m_oQuotePVInfo.s[indexnumber - 1].p;
                        if (price > 0)
                        {
                            result = price.ToString(PrcieFormat);
                        }

                    }
                    else if (filenumber < 0 && this.m_oQuotePVInfo.b.Count >= indexnumber)
                    {
                        decimal price = this.m_oQuotePVInfo.b[indexnumber - 1].p;
                        if (price > 0)
                        {
                            result = price.ToString(PrcieFormat);
                        }

                    }
                }
            }

            return result;
        }
        public string GetCurSellBuyBuyFile_Qty(int filenumber)
        {
            // Uses the same level selection as GetCurSellBuyBuyFile_Price but returns the level's
            // quantity through FormatQty, and its fallback is always the blank marker.
            string result = GlobalInfo.g_szPriceBlankFlag;
            if (this.m_oQuotePVInfo != null)
            {
                int indexnumber = Math.Abs(filenumber);
                if (indexnumber > 0)//档位范围【1，5】
                {
                    if (filenumber > 0 && this.m_oQuotePVInfo.s.Count >= indexnumber)
                    {
                        decimal price = 0;
                        // Reads q, the level's quantity, even though the local is named price.
                        price = this.m_oQuotePVInfo.s[indexnumber - 1].q;
                        if (price > 0)
                        {
                            result = this.FormatQty(price);
                        }

                    }
                    else if (filenumber < 0 && this.m_oQuotePVInfo.b.Count >= indexnumber)
                    {
                        decimal price = 0;
                        price = this.m_oQuotePVInfo.b[indexnumber - 1].q;
                        if (price > 0)
                        {
                            result = this.FormatQty(price);
                        }

                    }
                }
            }

            return result;

        }
        #endregion

        #region "--分时图相关--"
        /// <summary>
        /// 形态分时图数据列表,Tick级别的报价数据
        /// </summary>
        public TickQuoteArrayList TickPriceList
        {
            // Replaces a null list with a new empty one, so callers can always add ticks to what
            // they get.
            get
            {
                if (m_PriceList_tick == null)
                    m_PriceList_tick = new TickQuoteArrayList();
                return m_PriceList_tick;
            }
            set
            {
                // Unlike QuoteInfo, a null is stored here; the getter then creates a fresh empty
                // list on the next read.
                m_PriceList_tick = value;
            }
        }
        #endregion

        #region "--价格变化--"
        /// <summary>
        /// 返回价格，负数按零处理
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public decimal SubLimitPrice(decimal price)
        {
            // Clamps negatives to zero and returns other values unchanged: -0.5 gives 0, and 3.2
            // gives 3.2.
            decimal tempprice = price;

            tempprice = price;

            if (tempprice < 0)
            {
                tempprice = 0;
            }

            return tempprice;
        }
        /// <summary>
        /// 返回价格，负数按零处理
        /// </summary>
        /// <param name="price"></param>
        /// <returns></returns>
        public decimal AddLimitPrice(decimal price)
        {
            // Same clamp as SubLimitPrice; there is no upper bound.
            decimal tempprice = price;

            tempprice = price;


            if (tempprice < 0)
            {
                tempprice = 0;
            }

            return tempprice;
        }
        /// <summary>
        /// 止损、止盈价：价格加减止损(止盈)点数，负数按零处理
        /// </summary>
        public decimal SubSLPrice(decimal price) { return SubLimitPrice(price - m_dbSLPoint / GetFactor_Amplificate()); }
        /// <summary>
        /// The point count is divided by 10^m_iScale before it is applied, and the result is
        /// clamped at 0. With scale 2 and m_dbSLPoint 50, AddSLPrice(10.00) gives 10.00 + 50 / 100
        /// = 10.50 and SubSLPrice gives 9.50.
        /// </summary>
        public decimal AddSLPrice(decimal price) { return AddLimitPrice(price + m_dbSLPoint / GetFactor_Amplificate()); }
        /// <summary>
        /// Take-profit prices use m_dbSPPoint with the same scaling and clamping.
        /// </summary>
        public decimal SubSPPrice(decimal price) { return SubLimitPrice(price - m_dbSPPoint / GetFactor_Amplificate()); }
        public decimal AddSPPrice(decimal price) { return AddLimitPrice(price + m_dbSPPoint / GetFactor_Amplificate()); }
        /// <summary>
        /// 由买价(卖价)按买卖点差得到对应的卖价(买价)
        /// </summary>
        public string GetSellPriceByBuyPrice(decimal price) { return FormatPrice(SubLimitPrice(price - m_dbBuyPoint - m_dbSellPoint)); }
        /// <summary>
        /// Both spreads are added here, or subtracted in GetSellPriceByBuyPrice, as plain price
        /// amounts with no scale division. Price 100 with buy point 0.3 and sell point 0.2 gives
        /// 100.5 here and 99.5 there; a non-positive result formats as blank.
        /// </summary>
        public string GetBuyPriceBySellPrice(decimal price) { return FormatPrice(AddLimitPrice(price + m_dbBuyPoint + m_dbSellPoint)); }
        #endregion

        #region "--价格、数量格式化--"
        /// <summary>
        /// 获取价格数量缩小倍数
        /// </summary>
        /// <returns></returns>
        public decimal GetFactor_Narrow()
        {
            decimal factor = 1;

            // 0.1 raised to m_iScale, computed as a double and converted to decimal: scale 2 gives
            // about 0.01.
            factor = Convert.ToDecimal(Math.Pow(0.1, m_iScale));
            // A positive m_iScaleMul multiplies the factor, so scale 2 with multiplier 10 gives
            // 0.1; zero or negative multipliers are ignored.
            if (this.m_iScaleMul > 0)
                factor = factor * (decimal)this.m_iScaleMul;
            return factor;
        }
        /// <summary>
        /// 获取价格数量放大倍数
        /// </summary>
        /// <returns></returns>
        public int GetFactor_Amplificate()
        {
            int factor = 1;

            // 10 raised to m_iScale as an int: scale 2 gives 100 and scale 4 gives 10000. Scales
            // of 10 or more exceed the int range, and Convert.ToInt32 throws an OverflowException.
            factor = Convert.ToInt32(Math.Pow(1d * 10, m_iScale));

            return factor;
        }
        /// <summary>
        /// 格式化价格（按价格小数点位数）
        /// </summary>
        /// <param name="price">原始价格</param>
        /// <returns>格式化后的价格</returns>
        public string FormatPrice(decimal price)
        {
            string formatted = GlobalInfo.g_szPriceBlankFlag;
            // Zero and negative prices show as the blank marker, so this never displays a negative
            // value.
            if (price > 0)
            {
                    formatted = price.ToString(PrcieFormat); 
            }
            
            return formatted;
        }
        /// <summary>
        /// 格式化数量
        /// </summary>
        public string FormatQty(decimal qty)
        {
            int scale = 0;
            // The decimal count comes from the text of the minimum quantity with trailing zeros
            // removed. 0.010 becomes "0.01", the dot is at index 1 and the length is 4, so 4 - 1 -
            // 1 = 2 and the format is "f2". A minimum of 1 or 100 has no dot and gives "f0".
            string strMinQty = this.m_cCParameterQty.m_dbMinQty.ToString();
            strMinQty = strMinQty.TrimEnd("0".ToCharArray());
            if (strMinQty.Contains("."))
            {
                // A whole minimum written as 5.00 trims to "5.", which still contains a dot but
                // yields 2 - 1 - 1 = 0 decimals.
                scale = strMinQty.IndexOf('.');
                scale = strMinQty.Length - scale - 1;
            }
            // Values with more decimals than the minimum quantity are rounded to that many places,
            // e.g. 1.237 with "f2" shows "1.24".
            return qty.ToString(string.Format("f{0}", scale));
        }
        public string FormatUnStanardQty(decimal qty)
        {
            // Delegates unchanged to FormatQty.
            return this.FormatQty(qty);
        }
        /// <summary>
        /// 品种数量小数位数
        /// </summary>
        /// <returns></returns>
        public int QtyDecimalPlaces()
        {    
            // Repeats FormatQty's decimal-count calculation and returns the count itself, e.g. 2
            // for a minimum of 0.01 and 0 for a minimum of 1.
            int scale = 0;
            string strMinQty = this.m_cCParameterQty.m_dbMinQty.ToString();
            strMinQty = strMinQty.TrimEnd("0".ToCharArray());
            if (strMinQty.Contains("."))
            {
                scale = strMinQty.IndexOf('.');
                scale = strMinQty.Length - scale - 1;
            }
            return scale; 
        }
        #endregion
        /// <summary>
        /// 获取某个方向开仓挂单已经委托实际总和
        /// </summary>
        public decimal GetBidAskQty_Open(enBuyOrSellType bstype)
        {
            decimal result = 0;
            try
            {
                // The total has two parts for this contract and side: qty from every matching row
                // of the hold-order table, plus the unfilled remainder of matching limit orders.
                if (GlobalInfo.g_dtHoldOrder != null)
                {
                    // Select runs on a snapshot copy, so later changes to GlobalInfo.g_dtHoldOrder
                    // do not affect this sum.
                    System.Data.DataTable dtTemp = GlobalInfo.g_dtHoldOrder.Copy();
                    // Both values are quoted in the filter text, so the contract id and the
                    // integer value of bstype are matched as strings.
                    System.Data.DataRow[] drsOrders = dtTemp.Select(string.Format("{0}='{1}' and {2}='{3}'", MyKeys.HoldOrder_contractid, this.m_lId, MyKeys.HoldOrder_bsflag, (int)bstype));
                    foreach (System.Data.DataRow dritemp in drsOrders)
                    {
                        decimal temp = 0;
                        // Rows whose qty does not parse as a decimal are skipped.
                        if (decimal.TryParse(dritemp[MyKeys.HoldOrder_qty].ToString(), out temp))
                        {
                            result = result + temp;
                        }
                    }
                    System.Data.DataTable dttuttemp = GlobalInfo.g_dtLimitOrder.Copy();
                    // Limit orders count only when their ocflag equals enotType.off and their
                    // status is enstate.succe or enstate.revok, each compared as a quoted integer.
                    string ff = string.Format("{0}='{1}' and {2}='{3}' and {4}='{5}' and {6} in ('{7}','{8}') ", MyKeys.LimitOrder_contractid, this.m_lId, MyKeys.LimitOrder_bsflag, (int)bstype, MyKeys.LimitOrder_ocflag, (int)enotType.off, MyKeys.LimitOrder_orderstatus, (int)enstate.succe, (int)enstate.revok);
                    System.Data.DataRow[] drslimittemp = dttuttemp.Select(ff);
                    foreach (System.Data.DataRow dritemp in drslimittemp)
                    {
                        decimal dborder = 0;
                        decimal dbtrade = 0;
                        // Both quantities must parse or the row is skipped; an order of 10 with 3
                        // traded adds 7.
                        if (decimal.TryParse(dritemp[MyKeys.LimitOrder_orderqty].ToString(), out dborder) && (decimal.TryParse(dritemp[MyKeys.LimitOrder_tradeqty].ToString(), out dbtrade)))
                        {
                            result = result + dborder - dbtrade;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // Any exception is logged, and the sum gathered up to that point is returned
                // instead of an error.
                Program.g_HSLog.Write(erro);
            }
            return result;
        }

        /// <summary>
        /// 获取某个方向平仓挂单已经委托实际总和
        /// </summary>
        public decimal GetBidAskQty_Close(enBuyOrSellType bstype)
        {
            decimal result = 0;
            try
            {
                if (GlobalInfo.g_dtHoldOrder != null)
                {
                    System.Data.DataTable dtTemp = GlobalInfo.g_dtHoldOrder.Copy();
                    // Reads only the hold-order table, and no limit orders: each row matching this
                    // contract and side adds qty minus fzqty, so qty 5 and fzqty 2 add 3.
                    System.Data.DataRow[] drsOrders = dtTemp.Select(string.Format("{0}='{1}' and {2}='{3}'", MyKeys.HoldOrder_contractid, this.m_lId, MyKeys.HoldOrder_bsflag, (int)bstype));
                    foreach (System.Data.DataRow dritemp in drsOrders)
                    {
                        decimal dborder = 0;
                        decimal dbfz = 0;
                        if (decimal.TryParse(dritemp[MyKeys.HoldOrder_qty].ToString(), out dborder) && (decimal.TryParse(dritemp[MyKeys.HoldOrder_fzqty].ToString(), out dbfz)))
                        {
                            result = result + dborder - dbfz;
                        }
                    }
                }
            }
            catch (Exception erro)
            {
                // Failures are logged and the partial or zero sum is returned.
                Program.g_HSLog.Write(erro);
            }
            return result;
        }

        /// <summary>
        /// 返回品种唯一标示
        /// </summary>
        /// <returns></returns>
        public string GetIdentity()
        {
            // The id as plain text: 1001 gives "1001", and the default id -1 gives "-1".
            return string.Format("{0}", this.m_lId);
        }
    }
}
