/*
 * Holds plain data records: contract parameter groups (quantity, margin, charge, deferred fee,
 * rights), trader funds, orders, limit-order trades, ZhanCang records, messages, market status,
 * paging, a time window, alerts and quote-view settings. Most classes pair public fields that have
 * defaults with a member-wise Copy() and an Equals overload that compares every field. Together
 * these give snapshots and change checks. TraderFundInfo also derives balance, risk and
 * withdrawable amounts from its fields. TimeChart turns time-of-day strings into concrete start
 * and end DateTimes, using the server time offset in GlobalInfo.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
namespace TraderClient
{
    #region 合约参数信息定义
    //合约参数数量信息
    public class CParameterQty
    {
        //比较操作，判断完全相等
        public bool Equals(CParameterQty obj)
        {
            // Compares the five quantity limits with decimal.Equals, which compares values, so
            // 1.0m and 1.00m count as equal. This is an overload, not an override of
            // object.Equals, so List.Contains, dictionary keys and == keep reference equality. A
            // null obj throws NullReferenceException. The other Equals methods here follow the
            // same pattern.
            bool rtn=false;
            if(this.m_dbMinQty.Equals(obj.m_dbMinQty) && this.m_dbMaxQty.Equals( obj.m_dbMaxQty)
                && this.m_dbBuyMaxQty.Equals(obj.m_dbBuyMaxQty) && 
                this.m_dbSellMaxQty.Equals(obj.m_dbSellMaxQty) && 
                this.m_dbNetMaxQty.Equals(obj.m_dbNetMaxQty)           
                )
            {
                rtn = true;
            }            
            return rtn;
        }

        //拷贝操作
        public CParameterQty Copy()
        {
            // Every field is a decimal value type, so the copy shares no state with the source.
            CParameterQty rtn = new CParameterQty();
            rtn.m_dbMinQty = this.m_dbMinQty;
            rtn.m_dbMaxQty = this.m_dbMaxQty;
            rtn.m_dbBuyMaxQty = this.m_dbBuyMaxQty;
            rtn.m_dbSellMaxQty = this.m_dbSellMaxQty;
            rtn.m_dbNetMaxQty = this.m_dbNetMaxQty;
            
            return rtn;
        }

        public decimal m_dbMinQty = 0;//最小委托数量
        public decimal m_dbMaxQty = 0;//最大委托数量
        public decimal m_dbBuyMaxQty = 0;//最大买持仓量
        public decimal m_dbSellMaxQty = 0;//最大卖持仓量
        public decimal m_dbNetMaxQty = 0;//最大净持仓量
    }

    //合约参数保证金信息
    public class CParameterMargin
    {
        //比较操作，判断完全相等
        public bool Equals(CParameterMargin obj)
        {
            // Compares the margin type, the used and frozen amounts, and all three hold-margin
            // amount/day pairs. A single difference makes the records unequal.
            bool rtn=false;
            if(this.m_iMarginType.Equals(obj.m_iMarginType) 
                && this.m_dbMargin_Userd.Equals(obj.m_dbMargin_Userd)
                && this.m_dbMargin_Freezed.Equals(obj.m_dbMargin_Freezed)
                && this.m_dbMargin_Hold_1.Equals(obj.m_dbMargin_Hold_1)
                && this.m_iMargin_Hold_Days_1.Equals(obj.m_iMargin_Hold_Days_1)
                && this.m_dbMargin_Hold_2.Equals(obj.m_dbMargin_Hold_2)
                && this.m_iMargin_Hold_Days_2.Equals(obj.m_iMargin_Hold_Days_2)
                && this.m_dbMargin_Hold_3.Equals(obj.m_dbMargin_Hold_3)
                && this.m_iMargin_Hold_Days_3.Equals(obj.m_iMargin_Hold_Days_3)
                )
            {
                rtn = true;
            }
            return rtn;
        }
        
        //拷贝操作
        public CParameterMargin Copy()
        {
            CParameterMargin rtn = new CParameterMargin();
            rtn.m_iMarginType = this.m_iMarginType;
            rtn.m_dbMargin_Userd = this.m_dbMargin_Userd;
            rtn.m_dbMargin_Freezed = this.m_dbMargin_Freezed;
            rtn.m_dbMargin_Hold_1 = this.m_dbMargin_Hold_1;
            rtn.m_iMargin_Hold_Days_1 = this.m_iMargin_Hold_Days_1;
            rtn.m_dbMargin_Hold_2 = this.m_dbMargin_Hold_2;
            rtn.m_iMargin_Hold_Days_2 = this.m_iMargin_Hold_Days_2;
            rtn.m_dbMargin_Hold_3 = this.m_dbMargin_Hold_3;
            rtn.m_iMargin_Hold_Days_3 = this.m_iMargin_Hold_Days_3;
            

            return rtn;
        }
        /// <summary>
        /// The type starts at 1 while every amount and day count starts at 0. Copy and Equals carry
        /// the type along with the amounts.
        /// </summary>
        public int m_iMarginType=1;//保证金类型
        public decimal m_dbMargin_Userd = 0;//实际可使用保证金（买卖总成交额×保证金比例）
        public decimal m_dbMargin_Freezed = 0;//冻结保证金
        public decimal m_dbMargin_Hold_1 = 0;//持仓保证金1（持仓保证金基准值1）
        public int m_iMargin_Hold_Days_1 = 0;//持仓保证金1，持有天数
        public decimal m_dbMargin_Hold_2 = 0;//持仓保证金2（持仓保证金基准值2）
        public int m_iMargin_Hold_Days_2 = 0;//持仓保证金2，持有天数
        public decimal m_dbMargin_Hold_3 = 0;//持仓保证金3（持仓保证金基准值3）
        public int m_iMargin_Hold_Days_3 = 0;//持仓保证金3，持有天数
    }

    //合约参数手续费信息
    public class CParameterCharge
    {
        //比较操作，判断完全相等
        public bool Equals(CParameterCharge obj)
        {
            // Equal only when the type and both the opening and closing charges match.
            bool rtn=false;
            if(this.m_iChargeType.Equals(obj.m_iChargeType) && 
                this.m_dbCharge_Open.Equals(obj.m_dbCharge_Open) && 
                this.m_dbCharge_Close.Equals(obj.m_dbCharge_Close)
                )
            {
                rtn = true;
            }
            return rtn;
        }

        //拷贝操作
        public CParameterCharge Copy()
        {
            CParameterCharge rtn = new CParameterCharge();
            rtn.m_iChargeType = this.m_iChargeType;
            rtn.m_dbCharge_Open = this.m_dbCharge_Open;
            rtn.m_dbCharge_Close = this.m_dbCharge_Close;
            
            return rtn;
        }
        
        /// <summary>
        /// Like the margin and deferred types, the charge type defaults to 1 and its amounts to 0.
        /// </summary>
        public int m_iChargeType=1;//手续费类型
        public decimal m_dbCharge_Open = 0;//开仓手续费
        public decimal m_dbCharge_Close = 0;//平仓手续费
    }

    //合约参数递延费信息
    public class CParameterDeferred
    {
        //比较操作，判断完全相等
        public bool Equals(CParameterDeferred obj)
        {
            bool rtn=false;
            if(this.m_iDeferredType.Equals(obj.m_iDeferredType) && 
                this.m_dbDeferred_buy.Equals(obj.m_dbDeferred_buy) && 
                this.m_dbDeferred_sell.Equals(obj.m_dbDeferred_sell)    
                )
            {
                rtn = true;
            }
            return rtn;
        }

        //拷贝操作
        public CParameterDeferred Copy()
        {
            CParameterDeferred rtn = new CParameterDeferred();
            rtn.m_iDeferredType = this.m_iDeferredType;
            rtn.m_dbDeferred_buy = this.m_dbDeferred_buy;
            rtn.m_dbDeferred_sell = this.m_dbDeferred_sell;
            return rtn;
        }

        public int m_iDeferredType=1;//递延费类型
        public decimal m_dbDeferred_buy = 0;//买方递延费比率
        public decimal m_dbDeferred_sell = 0;//卖方递延费比率
    }

    //合约参数权限信息
    public class CParameterRights
    {
        //比较操作，判断完全相等
        public bool Equals(CParameterRights obj)
        {
            bool rtn=false;
            // The seven rights flags are ints compared exactly. All of them default to 0.
            if(
                this.m_iRights_Show.Equals(obj.m_iRights_Show) && 
                this.m_iOpen_Order_Buy.Equals(obj.m_iOpen_Order_Buy) && 
                this.m_iOpen_Order_Sell.Equals(obj.m_iOpen_Order_Sell) &&
                this.m_iOpen_Order_Cancle.Equals(obj.m_iOpen_Order_Cancle) &&
                this.m_iClose_Order_Buy.Equals(obj.m_iClose_Order_Buy) &&
                this.m_iClose_Order_Sell.Equals(obj.m_iClose_Order_Sell) &&
                this.m_iClose_Order_Cancle.Equals(obj.m_iClose_Order_Cancle)
                )
            {
                rtn = true;
            }
            return rtn;
        }

        //拷贝操作
        public CParameterRights Copy()
        {
            CParameterRights rtn = new CParameterRights();
            rtn.m_iRights_Show = this.m_iRights_Show;
            rtn.m_iOpen_Order_Buy = this.m_iOpen_Order_Buy;
            rtn.m_iOpen_Order_Sell = this.m_iOpen_Order_Sell;
            rtn.m_iOpen_Order_Cancle = this.m_iOpen_Order_Cancle;
            rtn.m_iClose_Order_Buy = this.m_iClose_Order_Buy;
            rtn.m_iClose_Order_Sell = this.m_iClose_Order_Sell;
            rtn.m_iClose_Order_Cancle = this.m_iClose_Order_Cancle;
            return rtn;
        }

        public int m_iRights_Show = 0;//显示权限
        public int m_iOpen_Order_Buy = 0;//允许建立多头仓
        public int m_iOpen_Order_Sell = 0;//允许建立空头仓
        public int m_iOpen_Order_Cancle = 0;//允许退出撤单
        public int m_iClose_Order_Buy = 0;//允许退出多头仓
        public int m_iClose_Order_Sell = 0;//允许退出空头仓
        public int m_iClose_Order_Cancle = 0;//允许止赢止损恢复发单
    }

    #endregion

    #region 资金信息
    //交易员资金信息
    public class TraderFundInfo
    {
        /// <summary>
        /// This is ActualBalance plus the credit in m_dbCredit. For example, ActualBalance 9,350
        /// with credit 2,000 gives 11,350.
        /// </summary>
        public decimal CurBalance
        {
            get
            {
                return this.ActualBalance + m_dbCredit;
            }
        }

        /// <summary>
        /// Sums free, used and frozen margin, floating P/L and frozen charge, without credit.
        /// Example: free 6,000 + used 3,000 + frozen 500 + float -200 + frozen charge 50 = 9,350.
        /// </summary>
        public decimal ActualBalance
        {
            get
            {
                return m_dbFreeMargin + m_dbUsedMargin + m_dbFreezeMargin + m_dbFloatPL + m_dbFreezeCharge;
            }
        }

        /// <summary>
        /// The ratio of ActualBalance to used margin, formatted with "p2", which multiplies by 100
        /// and shows two decimals with the culture's percent sign: 9,350 / 3,000 gives about 311.67
        /// %. When used margin is zero or negative, the fixed text label is returned instead and no
        /// division happens.
        /// </summary>
        public string Risk
        {
            get
            {
                string strRisk = "安全";
                if (m_dbUsedMargin > 0)
                {
                    strRisk = (this.ActualBalance / m_dbUsedMargin).ToString("p2");
                }
                return strRisk;
            }
        }

        public decimal RiskPercent
        {
            get
            {
                // new decimal(-1, -1, -1, false, 0) sets all 96 mantissa bits, which equals
                // decimal.MaxValue. It is what callers get when used margin is not positive.
                decimal rtn = new decimal( -1, -1, -1, false, 0);
                if (m_dbUsedMargin > 0 )
                {
                    // The same ratio as Risk, as a number scaled to percent: 9,350 / 3,000 × 100 ≈
                    // 311.67.
                    rtn = this.ActualBalance / m_dbUsedMargin;
                    rtn *= new decimal(100);
                    return rtn;
                }
                return rtn;
            }
        }
        public decimal TodayCanOutMoney
        {
            get
            {
                // The base is the smaller of yesterday's free margin and today's free margin plus
                // floating P/L, taken only when both are positive. The reserve m_dbMnrnfd is then
                // subtracted, and anything at or below the reserve yields 0. Example: yesterday
                // 800, free 500, float 100 give min(800, 600) = 600, and a reserve of 50 leaves
                // 550. With a reserve of 600 the result is 0.
                decimal rtn;
                rtn = 0;
                //判断是否有权限出金
                if (m_dbYestodayFreeMargin > 0 && (m_dbFreeMargin + m_dbFloatPL) > 0 )
                {//当浮动盈亏+可用(昨日可用)资金 比可用(今日) 大时
                    rtn = Math.Min(m_dbYestodayFreeMargin, m_dbFreeMargin + m_dbFloatPL);
                }
                else
                {
                    rtn = 0;
                }
                if (rtn > m_dbMnrnfd)
                {//出金资金大于  出金风险准备金 
                    rtn -= m_dbMnrnfd;
                }
                else
                {
                    rtn = 0;
                }     
                return rtn;
            }
        }
        public decimal FreeMargin
        {
            get
            {
                // Unlike ActualBalance, this adds credit and leaves out used and frozen margin:
                // free 6,000, float -200, credit 2,000 give 7,800.
                return m_dbFreeMargin + m_dbFloatPL+m_dbCredit;
            }
        }
        //比较两个对象是否相等
        public bool Equals(TraderFundInfo obj)
        {
            bool rtn = false;
            // Compares all 22 fields, ids and status included.
            if(this.m_lUid == obj.m_lUid && this.m_lDid == obj.m_lDid && 
                this.m_dbFreeMargin.Equals(obj.m_dbFreeMargin) && 
                this.m_dbUsedMargin.Equals(obj.m_dbUsedMargin) && 
                this.m_dbFreezeMargin.Equals(obj.m_dbFreezeMargin) && 
                this.m_dbCharge.Equals(obj.m_dbCharge) && 
                this.m_dbClosePL.Equals(obj.m_dbClosePL) && 
                this.m_dbFloatPL.Equals(obj.m_dbFloatPL) && 
                this.m_dbYesBalance.Equals(obj.m_dbYesBalance) && 
                this.m_dbTodayBalance.Equals(obj.m_dbTodayBalance) && 
                this.m_dbYestodayFreeMargin.Equals(obj.m_dbYestodayFreeMargin) && 
                this.m_dbMoneyInTotal.Equals(obj.m_dbMoneyInTotal) && 
                this.m_dbMoneyOutTotal.Equals(obj.m_dbMoneyOutTotal) && 
                this.m_dbFreezeCharge.Equals(obj.m_dbFreezeCharge) && 
                this.m_iStatus.Equals(obj.m_iStatus) && 
                this.m_dbActualPL.Equals(obj.m_dbActualPL) && 
                this.m_dbDeferred.Equals(obj.m_dbDeferred) && 
                this.m_dbCredit.Equals(obj.m_dbCredit) && 
                this.m_dbAtlock.Equals(obj.m_dbAtlock)&& 
                this.m_dbMnrnfd.Equals(obj.m_dbMnrnfd)&& 
                this.m_dbRiskStep_1.Equals(obj.m_dbRiskStep_1)&&
                this.m_dbRiskStep_2.Equals(obj.m_dbRiskStep_2)
                )
            {
                rtn = true;
            }
            return rtn;
        }

        //拷贝对象信息
        public TraderFundInfo Copy()
        {
            // Copies all 22 fields, the same set Equals checks, so a fresh copy compares equal to
            // its source. The derived properties are recomputed from these fields.
            TraderFundInfo rtn = new TraderFundInfo();
            rtn.m_lUid = this.m_lUid;
            rtn.m_lDid = this.m_lDid;
            rtn.m_dbFreeMargin = this.m_dbFreeMargin;
            rtn.m_dbUsedMargin = this.m_dbUsedMargin;
            rtn.m_dbFreezeMargin = this.m_dbFreezeMargin;
            rtn.m_dbCharge = this.m_dbCharge;
            rtn.m_dbClosePL = this.m_dbClosePL;
            rtn.m_dbFloatPL = this.m_dbFloatPL;
            rtn.m_dbYesBalance = this.m_dbYesBalance;
            rtn.m_dbTodayBalance = this.m_dbTodayBalance;
            rtn.m_dbYestodayFreeMargin = this.m_dbYestodayFreeMargin;
            rtn.m_dbMoneyInTotal = this.m_dbMoneyInTotal;
            rtn.m_dbMoneyOutTotal = this.m_dbMoneyOutTotal;
            rtn.m_dbFreezeCharge = this.m_dbFreezeCharge;
            rtn.m_iStatus = this.m_iStatus;
            rtn.m_dbActualPL = this.m_dbActualPL;
            rtn.m_dbDeferred = this.m_dbDeferred;
            rtn.m_dbCredit = this.m_dbCredit;
            rtn.m_dbAtlock = this.m_dbAtlock;
            rtn.m_dbMnrnfd = this.m_dbMnrnfd;
            rtn.m_dbRiskStep_1 = this.m_dbRiskStep_1;
            rtn.m_dbRiskStep_2 = this.m_dbRiskStep_2;
            return rtn;
        }

        public long m_lUid = -1;//用户Id
        public long m_lDid = -1;//交易员Id
        public decimal m_dbFreeMargin = 0;//可用保证金
        public decimal m_dbUsedMargin = 0;//已用保证金
        public decimal m_dbFreezeMargin = 0;//冻结保证金
        public decimal m_dbCharge = 0;//手续费
        public decimal m_dbFreezeCharge = 0;//冻结手续费
        public decimal m_dbClosePL = 0;//平仓盈亏
        public decimal m_dbFloatPL = 0;//浮动盈亏
        public decimal m_dbYesBalance = 0;//昨日权益
        public decimal m_dbTodayBalance = 0;//今日权益
        public decimal m_dbYestodayFreeMargin = 0;//昨日可用资金
        public decimal m_dbMoneyInTotal = 0;//入金总额
        public decimal m_dbMoneyOutTotal = 0;//出金总额
        /// <summary>
        /// Equals compares the status like the amounts, so a status change alone makes two records
        /// unequal.
        /// </summary>
        public int m_iStatus = 0;//交易员状态信息
        public decimal m_dbActualPL = 0;//实际盈亏
        public decimal m_dbDeferred = 0;//总递延费
        public decimal m_dbCredit = 0;//信用额度
        public decimal m_dbAtlock = 0;//锁定资金
        public decimal m_dbMnrnfd = 0;//出金风险准备金
        public decimal m_dbRiskStep_1 = 0;//风险系数1
        public decimal m_dbRiskStep_2 = 0;//风险系数2
    }
    #endregion

    #region 委托定义
    /// <summary>
    /// Order request record. Unlike the other classes here it has Copy() but no Equals, so orders
    /// compare only by reference.
    /// </summary>
    public class OrderInfo
    {
        //完整拷贝
        public OrderInfo Copy()
        {
            // Copies all eighteen fields. A new field has to be added here too, or copied orders
            // will lose it.
            OrderInfo rtn = new OrderInfo();
            rtn.m_lDId = this.m_lDId;
            rtn.m_lContractId = this.m_lContractId;
            rtn.m_strHoldOrderId = this.m_strHoldOrderId;
            rtn.m_iOpenCloseFlag = this.m_iOpenCloseFlag;
            rtn.m_iBuySellFlag = this.m_iBuySellFlag;
            rtn.m_dbOrderPrice = this.m_dbOrderPrice;
            rtn.m_dbSLPrice = this.m_dbSLPrice;
            rtn.m_dbSPPrice = this.m_dbSPPrice;
            rtn.m_dbQty = this.m_dbQty;
            rtn.m_szReqTime = this.m_szReqTime;
            rtn.m_iPointQty = this.m_iPointQty;
            rtn.m_dbBackHandQty = this.m_dbBackHandQty;
            rtn.m_szDescriptInfo = this.m_szDescriptInfo;
            rtn.m_iServiceOrderType = this.m_iServiceOrderType;
            rtn.m_LimiteTraderType = this.m_LimiteTraderType;
            rtn.m_lTrdeRivalFid = this.m_lTrdeRivalFid;
            rtn.m_lHoldOrderId = this.m_lHoldOrderId;
            rtn.m_dbMarketPrice = this.m_dbMarketPrice;
            return rtn;
        }
        public long m_lDId = -1;//交易员Id
        public long m_lContractId = -1;//合约Id
        /// <summary>
        /// The hold order appears twice: this string (default empty) and m_lHoldOrderId (default
        /// -1). Copy carries both, and nothing here keeps them in step.
        /// </summary>
        public string m_strHoldOrderId = string.Empty;           //持仓Id
        public int m_iServiceOrderType = 2; //委托服务类型：市价单、限价单、止赢单、止损单、见仓还手单、追加定金单、换仓单
        public int m_iOpenCloseFlag = 1;//开仓/平仓标志
        public int m_iBuySellFlag = 1;//买卖标志
        public decimal m_dbOrderPrice = 0;//委托价格
        public decimal m_dbSLPrice = 0;//止损价格
        public decimal m_dbSPPrice = 0;//止盈价格
        public decimal m_dbQty = 0;                  //委托数量
        public string m_szReqTime = string.Empty;           //时间
        public int m_iPointQty = 0;                 //点数

        public decimal m_dbBackHandQty = 0;      //见仓还手委托的交易量
        public string m_szDescriptInfo = string.Empty;      //说明信息
        public int m_LimiteTraderType = 0;          //0:限价 1:止赢 2：止损
        public long m_lTrdeRivalFid = -1;          //交易对手
        public long m_lHoldOrderId = -1;           //持仓单号
        public decimal m_dbMarketPrice = 0;        //市价
    }

    public class LimitOrderTradeInfo
    {
        //比较操作是否相等
        public bool Equals(LimitOrderTradeInfo obj)
        {
            bool rtn = false;
            // m_strOrderNumber and m_strTradeNumber are compared with ==, which compares string
            // values and accepts null. m_szTradeTime calls Equals on this instance's value, so it
            // throws if that field was set to null.
            if (this.m_lDid == obj.m_lDid &&
                this.m_strOrderNumber == obj.m_strOrderNumber &&
                this.m_strTradeNumber == obj.m_strTradeNumber && 
                this.m_dbTradePrice.Equals(obj.m_dbTradePrice) &&
                this.m_szTradeTime.Equals(obj.m_szTradeTime) &&
                this.m_iOpenCloseFlag == obj.m_iOpenCloseFlag &&
                this.m_iBuySellFlag == obj.m_iBuySellFlag &&
                this.m_dbQty == obj.m_dbQty)
            {
                rtn = true;
            }
            return rtn;
        }

        //拷贝方法
        public LimitOrderTradeInfo Copy()
        {
            // Copies all eight fields, in a different order from their declarations.
            LimitOrderTradeInfo rtn = new LimitOrderTradeInfo();
            rtn.m_lDid = this.m_lDid;
            rtn.m_strOrderNumber = this.m_strOrderNumber;
            rtn.m_dbTradePrice = this.m_dbTradePrice;
            rtn.m_szTradeTime = this.m_szTradeTime;
            rtn.m_iOpenCloseFlag = this.m_iOpenCloseFlag;
            rtn.m_iBuySellFlag = this.m_iBuySellFlag;
            rtn.m_strTradeNumber = this.m_strTradeNumber;
            rtn.m_dbQty = this.m_dbQty;
            return rtn;
        }

        public long m_lDid = -1;//交易员Id
        public string m_strOrderNumber = string.Empty;//交易未知
        public string m_strTradeNumber = string.Empty; //交易号
        public decimal m_dbTradePrice = 0;//价格
        public string m_szTradeTime = "";//时间
        public int m_iOpenCloseFlag = -1;//开平仓标志
        public int m_iBuySellFlag = -1;//是否买方
        public decimal m_dbQty = 0;//成交数
    }

    public class ZhanCangInfo
    {
        public bool Equals(ZhanCangInfo obj)
        {
            bool rtn = false;
            // m_content has no initializer and starts as null. Because == is used for the strings,
            // two instances with null content still compare equal. m_type starts at 0.
            if (this.m_lDid == obj.m_lDid &&
                this.m_szDealTime == obj.m_szDealTime &&
                this.m_content == obj.m_content &&
                this.m_type == obj.m_type)
            {
                rtn = true;
            }
            return rtn;
        }

        public ZhanCangInfo Copy()
        {
            ZhanCangInfo rtn = new ZhanCangInfo();
            rtn.m_lDid = this.m_lDid;
            rtn.m_szDealTime = this.m_szDealTime;
            rtn.m_content = this.m_content;
            rtn.m_type = this.m_type;
            return rtn;
        }

        public long m_lDid = -1;//交易员Id
        public string m_szDealTime = "";//时间
        public string m_content;//内容
        public int m_type;//类型
    }
    #endregion

    #region 消息定义
    public class NewsInfo
    {
        //比较操作
        public bool Equals(NewsInfo obj)
        {
            bool rtn = false;
            // The ids are compared as longs. The strings use this instance's Equals, which is
            // ordinal and case-sensitive and throws if a string on this side is null. Every string
            // starts empty, so this holds until one is overwritten with null.
            if (this.m_lMsgId == obj.m_lMsgId &&
                this.m_lSendUid == obj.m_lSendUid &&
                this.m_lReceiverUid == obj.m_lReceiverUid &&
                this.m_szSenderName.Equals(obj.m_szSenderName) &&
                this.m_szSenderAccount.Equals(obj.m_szSenderAccount) &&
                this.m_szTitle.Equals(obj.m_szTitle) &&
                this.m_szMsg.Equals(obj.m_szMsg) &&
                this.m_szTime.Equals(obj.m_szTime) &&
                this.m_szValidDate.Equals(obj.m_szValidDate)
                )
            {
                rtn = true;
            }            
            return rtn;
        }

        //复制
        public NewsInfo Copy()
        {
            NewsInfo rtn = new NewsInfo();
            rtn.m_lMsgId = m_lMsgId;
            rtn.m_lSendUid = m_lSendUid;
            rtn.m_lReceiverUid = m_lReceiverUid;
            rtn.m_szSenderName = m_szSenderName;
            rtn.m_szSenderAccount = m_szSenderAccount;
            rtn.m_szTitle = m_szTitle;
            rtn.m_szMsg = m_szMsg;
            rtn.m_szTime = m_szTime;
            rtn.m_szValidDate = this.m_szValidDate;
            return rtn;
        }

        public long m_lMsgId = -1;//消息ID
        public long m_lSendUid = -1;//发送用户ID
        public string m_szSenderName = "";//发送者姓名
        public string m_szSenderAccount = "";//发送账户
        public long m_lReceiverUid = -1;//接收方用户ID
        public string m_szTitle = string.Empty;//标题
        public string m_szMsg = string.Empty;//消息
        public string m_szTime = string.Empty;//消息发送时间
        public string m_szValidDate = string.Empty;//有效日期
    }
    #endregion

    #region 市场状态信息定义

    public class MarketStatusInfo
    {
        //比较操作，判断完全相等
        public bool Equals(MarketStatusInfo obj)
        {
            bool rtn = false;
            // Equal when both the status code and the trading date match. The date is compared as
            // text, so two spellings of the same date differ.
            if (this.m_iStatus == obj.m_iStatus &&
                this.m_szTradeDate == obj.m_szTradeDate
                )
            {
                rtn = true;
            }
            return rtn;
        }


        //拷贝操作
        public MarketStatusInfo Copy()
        {
            MarketStatusInfo rtn = new MarketStatusInfo();
            rtn.m_iStatus = this.m_iStatus;
            rtn.m_szTradeDate = this.m_szTradeDate;

            return rtn;
        }

        /// <summary>
        /// -1 lies outside the states listed in the comment, so a new instance matches none of
        /// them.
        /// </summary>
        public int m_iStatus = -1;//市场交易状态 0:交易结算中 1:休市中 2:交易中 4歇阻 
        public string m_szTradeDate ="";//交易日期
    }
    #endregion

    #region 表格分页信息定义
    /// <summary>
    /// Paging request: page is zero-based and tlcount holds the total record count. pecount starts
    /// at Int32.MaxValue, which no int count can exceed.
    /// </summary>
    public class MyPage
    {
        public int page = 0;//需要显示的页数,0表示第一页
        public int pecount = Int32.MaxValue;//需要显示的每页多少记录，默认每页显示多少条记录 后台处理
        public int tlcount = 0;//需要显示的总记录数
    }

    #endregion

    #region 获取时间
    /// <summary>
    /// Turns the time-of-day strings bntime and edtime into concrete DateTimes. The window runs
    /// from bntime on one day to edtime on the next, and ValidateIsToday picks which pair of days.
    /// </summary>
    public class TimeChart
    {
        public string bntime;
        public string edtime;
        //获取的起始时间
        public DateTime GetBeginTime()
        {
            // Example with bntime "09:00" and edtime "05:00": at server hour 14, ValidateIsToday
            // is true and the start is today 09:00. At hour 3 it is false and the start is
            // yesterday 09:00.
            if (this.ValidateIsToday())
            {
                DateTime dt = DateTime.Now;
                return DateTime.Parse(dt.ToString("yyyy-MM-dd ") + bntime);
            }
            else
            {
                DateTime dt = DateTime.Now;
                dt = DateTime.Parse(dt.ToString("yyyy-MM-dd ") + bntime);
                return dt.AddDays(-1);
            }
        }

        //获取结束时间
        public DateTime GetEndTime()
        {
            if (this.ValidateIsToday())
            {
                // The true case gives tomorrow at edtime and the false case gives today: with
                // edtime "05:00", hour 14 yields tomorrow 05:00 and hour 3 yields today 05:00.
                // Both strings must parse after the "yyyy-MM-dd " prefix, or DateTime.Parse throws
                // FormatException.
                DateTime dt = DateTime.Now;
                dt = DateTime.Parse(dt.ToString("yyyy-MM-dd ") + edtime);
                return dt.AddDays(1);
            }
            else
            {
                DateTime dt = DateTime.Now;
                return DateTime.Parse(dt.ToString("yyyy-MM-dd ") + edtime);
            }
        }

        //判断是否当天
        private bool ValidateIsToday()
        {
            int cur, dt;
            // Compares only the hour of edtime with the hour of local time shifted by
            // GlobalInfo.g_dbServerTimeDelay seconds. Minutes are ignored, so with edtime "05:30"
            // a server time of 05:10 already counts as true. The dates in GetBeginTime and
            // GetEndTime come from unshifted DateTime.Now.
            DateTime dttemp = DateTime.Now;
            dttemp = DateTime.Parse(dttemp.ToString("yyyy-MM-dd ") + edtime);
            cur = dttemp.Hour;
            dttemp = DateTime.Now;
            dttemp = dttemp.AddSeconds(GlobalInfo.g_dbServerTimeDelay);
            dt = dttemp.Hour;

            if (dt >= cur)
                return true;
            else
                return false;

        }

    }
    #endregion

    #region 预警信息定义
    public class WarnInfo
    {
        //比较操作，判断完全相等
        public bool Equals(WarnInfo obj)
        {
            bool rtn = false;
            // Every field is a string compared with this instance's Equals, which is ordinal and
            // case-sensitive. A null field on this side throws, and all fields start non-null.
            if (this.m_szID.Equals(obj.m_szID) && 
                this.m_szType.Equals(obj.m_szType) && 
                this.m_szCondition.Equals(obj.m_szCondition) && 
                this.m_szWay.Equals(obj.m_szWay) && 
                this.m_szEffectiveTime.Equals(obj.m_szEffectiveTime) && 
                this.m_szStatus.Equals(obj.m_szStatus) && 
                this.m_szLimitCondition.Equals(obj.m_szLimitCondition) && 
                this.m_szSoundName.Equals(obj.m_szSoundName)                
                )
            {
                rtn = true;
            }
            return rtn;
        }


        //拷贝操作
        public WarnInfo Copy()
        {
            WarnInfo rtn = new WarnInfo();
            rtn.m_szID = this.m_szID;
            rtn.m_szType = this.m_szType;
            rtn.m_szCondition = this.m_szCondition;
            rtn.m_szWay = this.m_szWay;
            rtn.m_szEffectiveTime = this.m_szEffectiveTime;
            rtn.m_szStatus = this.m_szStatus;
            rtn.m_szLimitCondition = this.m_szLimitCondition;
            rtn.m_szSoundName = this.m_szSoundName;
            return rtn;
        }

        public string m_szID = string.Empty;//预警ID
        public string m_szType = string.Empty;//预警类型 0：盈利预警 1：亏损预警 2净值预警  3开仓手数预警
        public string m_szCondition = string.Empty;//预警条件 value1,value2
        public string m_szWay = string.Empty;//预警方式 0 提示 1邮件 2声音提示加邮件发送
        public string m_szEffectiveTime = string.Empty;//有效时间
        /// <summary>
        /// Status is kept as text and starts as "1". Equals compares it as a string, so "1" and
        /// "01" differ.
        /// </summary>
        public string m_szStatus = 1.ToString();//状态
        public string m_szLimitCondition = string.Empty;//预警限制条件 empty 对资金管理生效 contractIds
        public string m_szSoundName = string.Empty;//声音名字
    }
    #endregion

    #region 客服配置信息
    public class MyCustomInfo
    {
        /// <summary>
        /// Parses m_szQuoteViewOrder as '|'-separated name:number pairs. For example,
        /// "a:1|b:2|c|d:x" gives {a:1, b:2}. Entries without exactly one ':' or with a non-integer
        /// number are skipped. An empty setting yields an empty dictionary. A repeated name makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public Dictionary<string,int> GetViewOrder(string order)
        {
            Dictionary<string, int> rtn = new Dictionary<string, int>();
            string[] arr = this.m_szQuoteViewOrder.Split('|');
            
            for (int i = 0; i < arr.Length;i++ )
            {
                string[] t = arr[i].Split(':');
                if (t.Length == 2)
                {
                    int o = 0;
                    if (Int32.TryParse(t[1],out o))
                    {
                        rtn.Add(t[0],o);
                    }
                }
            }
            return rtn;
        }
        public string m_szMemberName = string.Empty;
        public string m_szMemberNumber = string.Empty; 
        public string m_szQuoteViewOrder = string.Empty; //行情列表排序配置
    }
    #endregion
}
