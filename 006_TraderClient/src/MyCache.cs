/*
 * Applies messages received from the server to the application's shared state in GlobalInfo and
 * turns notification messages into entries in a daily XML log. SaveToCache switches on the message
 * id: login data fills the login and trader info, contract and trading parameter tables build and
 * then enrich the contract list, quote and order messages refresh lists and tables, and trade,
 * liquidation, notice, market status and funds messages are formatted into text and passed to
 * SaveNoticeMsgToXml. Trading parameters only attach to contracts already loaded, so the contract
 * parameter message must be handled first.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using System.IO;
using System.Windows.Forms;

using GarriRel.library;

namespace TraderClient
{
    /// <summary>
    /// 本地缓存
    /// </summary>
    class MyCache
    {
        /// <summary>
        /// 获取一个本地缓存对象
        /// </summary>
        /// <returns></returns>
        public static MyCache Instance()
        {
            // A fresh object per call; the class keeps no fields, so all state lives in
            // GlobalInfo.
            return new MyCache();
        }

        #region  缓存
        /// <summary>
        /// 数据缓存到本地,但并不写文件
        /// </summary>
        public void SaveToCache(HSMessageStruct msg)
        {
            // One try wraps every case, so an exception from one field ends processing of the
            // whole message, keeping whatever was already written to GlobalInfo.
            try
            {
                switch ((enMessageID)msg.MsgId)
                {
                    case enMessageID.CheckIdentityResponse:
                        // The login time is stamped as soon as the response arrives, even when its
                        // content is not a dictionary.
                        GlobalInfo.g_oLoginInfo.m_dtLoginTime = DateTime.Now;
                        MyDictionary<string, object> ht = msg.Content as MyDictionary<string, object>;
                        if (ht != null)
                        {
                            // Every key is optional; a missing key leaves its field untouched,
                            // while a present key that fails TryParse writes 0 because TryParse
                            // always assigns its out parameter.
                            object oTempValue = null;
                            if (ht.TryGetValue(MyKeys.LoginInfo_sessionid, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_szSession = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_uid, out oTempValue) == true)
                            {
                                // UID, encryption type, DID, update flag, forced password change
                                // flag and dealer type are parsed as numbers; the other values are
                                // stored as text.
                                long.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_clientticket, out oTempValue) == true)
                            {
                                string szTicket = oTempValue.ToString();
                                // The ticket is decrypted with a key derived from the client
                                // password by the MD5 helper, so the password must already be set
                                // in trader info before this message is processed.
                                szTicket = HSAESCrypto.Instance().DecryptAsString(szTicket, HSMD5.Instance().StringToHexbyte(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientPassWord));
                                // Only the text before the first '|' is kept; a ticket without '|'
                                // is kept whole, since Split always returns at least one element.
                                string[] arrTicket = szTicket.Split('|');
                                if (arrTicket.Length > 0)
                                {
                                    GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket = arrTicket[0];
                                }
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_EncryptionType, out oTempValue) == true)
                            {
                                int.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_serverticket, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szServerTicket = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_did, out oTempValue) == true)
                            {
                                long.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lDid);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_name, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szName = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_UpdateFlag, out oTempValue) == true)
                            {
                                int.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_iUpdateFlag);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_UpdateUrl, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_szUpdateUrl = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_PreLoginTime, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_szPreLoginTime = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_PreLoginIp, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_szPreLoginIp = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_IsFocusModifyPassWord, out oTempValue) == true)
                            {
                                int.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_iIsFocusModifyPassWord);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_Tel, out oTempValue) == true)
                            {
                               // Only this key is checked for a null value before ToString.
                               if(oTempValue!=null) GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_Telephone = oTempValue.ToString();
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_drctid, out oTempValue) == true)
                            {
                                int.TryParse(oTempValue.ToString(), out GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iDealerType);
                            }
                            if (ht.TryGetValue(MyKeys.LoginInfo_drcode, out oTempValue) == true)
                            {
                                GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szDlealerCode = oTempValue.ToString();
                            }
                        }
                        break;
                    case enMessageID.SendContractParaResponse:
                        {
                            DataTable dt = msg.Content as DataTable;
                            // The list is cleared only when the table has rows, so an empty or
                            // missing table keeps the previous contracts.
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // The list is emptied before the rows are re-added, so contracts
                                // absent from this table disappear from it.
                                GlobalInfo.g_oContractList.ClearLock();
                                foreach (DataRow dr in dt.Rows)
                                {
                                    ContractInfo oContractInfo = new ContractInfo(); 
                                    // A failed id parse gives 0, not an error.
                                    long.TryParse(dr[MyKeys.Contract_id].ToString(), out oContractInfo.m_lId);
                                    oContractInfo.m_szSymbol = dr[MyKeys.Contract_symbol].ToString();
                                    oContractInfo.m_szName = dr[MyKeys.Contract_symbolname].ToString();
                                    int.TryParse(dr[MyKeys.Contract_scale].ToString(), out oContractInfo.m_iScale);
                                    // Scale multiplier, category and guide price are optional
                                    // columns; when absent, those fields keep the values
                                    // ContractInfo was constructed with.
                                    if (dr.Table.Columns.Contains(MyKeys.Contract_scalemul))
                                    {
                                        int.TryParse(dr[MyKeys.Contract_scalemul].ToString(), out oContractInfo.m_iScaleMul);
                                    }

                                    int.TryParse(dr[MyKeys.Contract_agreeunit].ToString(), out oContractInfo.m_iAgreeUnit);
                                    int.TryParse(dr[MyKeys.Contract_qtunit].ToString(), out oContractInfo.m_quoteUnit);
                                    oContractInfo.m_dbStepUnit = (decimal)Convert.ToDouble(dr[MyKeys.Contract_stepunit].ToString());
                                    int.TryParse(dr[MyKeys.Contract_tradestatus].ToString(), out oContractInfo.m_iTradeStatus);
                                    int.TryParse(dr[MyKeys.Contract_showorder].ToString(), out oContractInfo.m_iShowOrder);
                                    int.TryParse(dr[MyKeys.Contract_filenumber].ToString(), out oContractInfo.m_iPriceFileNumber);
                                    if (dr.Table.Columns.Contains(MyKeys.Contract_category))
                                        int.TryParse(dr[MyKeys.Contract_category].ToString(), out oContractInfo.m_iCategory);
                                    if (dr.Table.Columns.Contains(MyKeys.Contract_guidePrice))
                                        decimal.TryParse(dr[MyKeys.Contract_guidePrice].ToString(), out oContractInfo.m_dbGuidePrice);
                                    // The quote unit column is stored twice: parsed as an int
                                    // above and as its raw text here.
                                    oContractInfo.m_szQTunit = dr[MyKeys.Contract_qtunit].ToString();
                                    GlobalInfo.g_oContractList.AddLock(oContractInfo);
                                }
                            }
                        }
                        break;
                    case enMessageID.SendTradingParaResponse:
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                foreach (DataRow dr in dt.Rows)
                                {
                                    long lId = -1;
                                    // long.TryParse sets lId to 0 on failure, so the -1 start
                                    // value never reaches GetLock; rows whose id has no loaded
                                    // contract are skipped.
                                    long.TryParse(dr[MyKeys.Contract_id].ToString(), out lId);
                                    ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(lId);
                                    if (oContractInfo == null)
                                    {
                                        continue;
                                    }

                                    oContractInfo.m_cCParameterQty.m_dbMinQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_minqty].ToString());
                                    oContractInfo.m_cCParameterQty.m_dbMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_maxqty].ToString());
                                    oContractInfo.m_cCParameterQty.m_dbBuyMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_buymaxqty].ToString());
                                    oContractInfo.m_cCParameterQty.m_dbSellMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_sellmaxqty].ToString());
                                    oContractInfo.m_cCParameterQty.m_dbNetMaxQty = (decimal)Convert.ToDouble(dr[MyKeys.Contract_netmaxqty].ToString());
                                    //保证金
                                    int.TryParse(dr[MyKeys.Contract_margin_type].ToString(), out oContractInfo.m_cCParameterMargin.m_iMarginType);
                                    oContractInfo.m_cCParameterMargin.m_dbMargin_Userd = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_userd].ToString());
                                    oContractInfo.m_cCParameterMargin.m_dbMargin_Freezed = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_freezed].ToString());
                                    oContractInfo.m_cCParameterMargin.m_dbMargin_Hold_1 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_1].ToString());
                                    int.TryParse(dr[MyKeys.Contract_margin_hold_days_1].ToString(), out oContractInfo.m_cCParameterMargin.m_iMargin_Hold_Days_1);
                                    oContractInfo.m_cCParameterMargin.m_dbMargin_Hold_2 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_2].ToString());
                                    int.TryParse(dr[MyKeys.Contract_margin_hold_days_2].ToString(), out oContractInfo.m_cCParameterMargin.m_iMargin_Hold_Days_2);
                                    oContractInfo.m_cCParameterMargin.m_dbMargin_Hold_3 = (decimal)Convert.ToDouble(dr[MyKeys.Contract_margin_hold_3].ToString());
                                    int.TryParse(dr[MyKeys.Contract_margin_hold_days_3].ToString(), out oContractInfo.m_cCParameterMargin.m_iMargin_Hold_Days_3);
                                    //手续费
                                    int.TryParse(dr[MyKeys.Contract_charge_type].ToString(), out oContractInfo.m_cCParameterCharge.m_iChargeType);
                                    oContractInfo.m_cCParameterCharge.m_dbCharge_Open = (decimal)Convert.ToDouble(dr[MyKeys.Contract_charge_open].ToString());
                                    oContractInfo.m_cCParameterCharge.m_dbCharge_Close = (decimal)Convert.ToDouble(dr[MyKeys.Contract_charge_close].ToString());
                                    //隔夜
                                    int.TryParse(dr[MyKeys.Contract_deferred_type].ToString(), out oContractInfo.m_cCParameterDeferred.m_iDeferredType);
                                    oContractInfo.m_cCParameterDeferred.m_dbDeferred_buy = (decimal)Convert.ToDouble(dr[MyKeys.Contract_deferred_buy].ToString());
                                    oContractInfo.m_cCParameterDeferred.m_dbDeferred_sell = (decimal)Convert.ToDouble(dr[MyKeys.Contract_deferred_sell].ToString());
                                    //权限
                                    int.TryParse(dr[MyKeys.Contract_rights_show].ToString(), out oContractInfo.m_cCParameterRights.m_iRights_Show);
                                    int.TryParse(dr[MyKeys.Contract_open_order_buy].ToString(), out oContractInfo.m_cCParameterRights.m_iOpen_Order_Buy);
                                    int.TryParse(dr[MyKeys.Contract_open_order_sell].ToString(), out oContractInfo.m_cCParameterRights.m_iOpen_Order_Sell);
                                    int.TryParse(dr[MyKeys.Contract_open_order_cancle].ToString(), out oContractInfo.m_cCParameterRights.m_iOpen_Order_Cancle);
                                    int.TryParse(dr[MyKeys.Contract_close_order_buy].ToString(), out oContractInfo.m_cCParameterRights.m_iClose_Order_Buy);
                                    int.TryParse(dr[MyKeys.Contract_close_order_sell].ToString(), out oContractInfo.m_cCParameterRights.m_iClose_Order_Sell);
                                    int.TryParse(dr[MyKeys.Contract_close_order_cancle].ToString(), out oContractInfo.m_cCParameterRights.m_iClose_Order_Cancle);

                                    // The existing contract object was changed in place; it is
                                    // passed back to AddLock as the contract case does for new
                                    // entries.
                                    GlobalInfo.g_oContractList.AddLock(oContractInfo);
                                }
                            }
                        }
                        break;
                    case enMessageID.SendQuoteResponse:
                        {
                            // Content of any other type skips the case.
                            List<Quote> oList = msg.Content as List<Quote>;
                            if (oList != null)
                            {
                                foreach (Quote item in oList)
                                {
                                    // Only quotes whose id is not yet in the list are added; a
                                    // quote already present is not replaced by this message.
                                    if (GlobalInfo.g_oQuoteList.ContainLock(item.id) == false)
                                    {
                                        GlobalInfo.g_oQuoteList.AddLock(item);
                                    }
                
                                    // Under a lock on the contract list, today's open, yesterday's
                                    // close and yesterday's reckon prices from the quote are
                                    // copied onto the matching contract; quotes without a loaded
                                    // contract only go into the quote list.
                                    lock (GlobalInfo.g_oContractList)
                                    {
                                        ContractInfo oContractInfo = GlobalInfo.g_oContractList.GetLock(item.id);
                                        if (oContractInfo != null)
                                        {
                                            oContractInfo.m_dbTodayOpenPrice = item.o;
                                            oContractInfo.m_dbYesClosePrice = item.ycp;
                                            oContractInfo.m_dbYesReckonPrice = item.yrp;
                                            GlobalInfo.g_oContractList.AddLock(oContractInfo);
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case enMessageID.SendHoldOrderResponse:
                        {
                            DataTable dt = msg.Content as DataTable;
                            // The shared table is replaced by a copy, so later changes to the
                            // message's table do not reach it; empty or non-table content sets it
                            // to null, which readers must handle.
                            lock (GlobalInfo.g_dtHoldOrder)
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    GlobalInfo.g_dtHoldOrder = dt.Copy();
                                }
                                else
                                {
                                    GlobalInfo.g_dtHoldOrder = null;
                                }
                            }

                        }
                        break;
                    case enMessageID.SendLimitOrderResponse:
                        {
                            DataTable dt = msg.Content as DataTable;
                            // Same replace-or-null rule as the hold order table.
                            lock (GlobalInfo.g_dtLimitOrder)
                            {
                                if (dt != null && dt.Rows.Count > 0)
                                {
                                    GlobalInfo.g_dtLimitOrder = dt.Copy();
                                }
                                else
                                {
                                    GlobalInfo.g_dtLimitOrder = null;
                                }
                            }
                        }
                        break;
                    case enMessageID.ReceiveLimitOrderTrade:
                        {
                            LimitOrderTradeInfo limitTrade = msg.Content as LimitOrderTradeInfo;
                            if (limitTrade != null)
                            {
                                string msginfo = string.Empty;
                                // The notice text joins order number, trade number, open/close
                                // type, direction, quantity, price and time with ' | '; each flag
                                // is shown by its name from the lookup dictionary, or as its raw
                                // number when the dictionary has no entry.
                                msginfo = string.Format("委托单号:{0} | ", limitTrade.m_strOrderNumber);
                                msginfo += string.Format("成交单号:{0} | ", limitTrade.m_strTradeNumber);
                                if (GlobalInfo.dir_OpenCloseType.ContainsKey(limitTrade.m_iOpenCloseFlag))
                                    msginfo += string.Format("成交类型:{0} | ", GlobalInfo.dir_OpenCloseType[limitTrade.m_iOpenCloseFlag]);
                                else
                                    msginfo += string.Format("成交类型:{0} | ", limitTrade.m_iOpenCloseFlag);
                                if (GlobalInfo.dir_BSType.ContainsKey(limitTrade.m_iBuySellFlag))
                                    msginfo += string.Format("买卖方向:{0} | ", GlobalInfo.dir_BSType[limitTrade.m_iBuySellFlag]);
                                else
                                    msginfo += string.Format("买卖方向:{0} | ", limitTrade.m_iBuySellFlag);

                                msginfo += string.Format("成交数量:{0} | ", limitTrade.m_dbQty);
                                msginfo += string.Format("成交价格:{0} | ", limitTrade.m_dbTradePrice);
                                msginfo += string.Format("成交时间:{0}", limitTrade.m_szTradeTime);
                                // The trade time from the message is used as the notice time,
                                // while the other notices use the local clock.
                                SaveNoticeMsgToXml("成交通知", msginfo, limitTrade.m_szTradeTime);
                            }
                        }
                        break;
                    case enMessageID.ReceiveZhanCangInfo:
                        {
                            ZhanCangInfo oZhanCangInfo = msg.Content as ZhanCangInfo;
                            if (oZhanCangInfo != null)
                            {
                                string szTitle = "系统斩仓";
                                // The text carries the liquidation time and content from the
                                // message; the notice time is the local time of receipt.
                                string szDescript = string.Format("斩仓时间:{0}；斩仓内容:{1}", oZhanCangInfo.m_szDealTime, oZhanCangInfo.m_content);
                                string szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                SaveNoticeMsgToXml(szTitle, szDescript, szTime);
                            }
                        }
                        break;
                    case enMessageID.ReceiveNoticeInfo:
                        {
                            // The message content is not read; only a fixed prompt to open the
                            // notice function is logged.
                            string szTitle = "系统公告";
                            string szDescript = "收到系统公告,详情请查看【公告】功能";
                            string szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            SaveNoticeMsgToXml(szTitle, szDescript, szTime);
                        }
                        break;
                    case enMessageID.ReceiveMarketStatusInfo:
                        {
                            MarketStatusInfo oMarketStatusInfo = msg.Content as MarketStatusInfo;
                            if (oMarketStatusInfo != null)
                            {
                                string szTitle = "市场状态变更";
                                // Starts with the raw status number and replaces it with the
                                // status name when the dictionary knows the code.
                                string szDescript = string.Format("变更后状态:{0}, {1}", oMarketStatusInfo.m_iStatus, oMarketStatusInfo.m_szTradeDate);
                                if (GlobalInfo.dir_MarketStatusType.ContainsKey(oMarketStatusInfo.m_iStatus))
                                    szDescript = string.Format("变更后状态:{0}, {1}", GlobalInfo.dir_MarketStatusType[oMarketStatusInfo.m_iStatus], oMarketStatusInfo.m_szTradeDate);
                                string szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                SaveNoticeMsgToXml(szTitle, szDescript, szTime);
                            }
                        }
                        break;
                    case enMessageID.SendMyBankResponse:
                        {
                            DataTable dtTemp = msg.Content as DataTable;
                            // Same replace-or-null rule as the order tables.
                            lock (GlobalInfo.g_dtBankInfor)
                            {
                                if (dtTemp != null && dtTemp.Rows.Count > 0)
                                {
                                    GlobalInfo.g_dtBankInfor = dtTemp.Copy();
                                }
                                else
                                {
                                    GlobalInfo.g_dtBankInfor = null;
                                }
                            }
                        }
                        break;
                    case enMessageID.SendHistoryQuoteResponse:
                        {
                            List<Quote> oList = msg.Content as List<Quote>;
                            if (oList != null && oList.Count > 0)
                            {
                                // All non-null quotes go into one new list keyed by the id of the
                                // last non-null quote; if every item is null, ctid stays -1 and
                                // nothing is stored.
                                HisQuoteArrayList oHisQuoteArrayList = new HisQuoteArrayList();
                                long ctid = -1;
                                foreach (Quote item in oList)
                                {
                                    if (item != null)
                                    {
                                        oHisQuoteArrayList.AddLock(item);
                                        ctid = item.id;
                                    }
                                }
                                if (ctid >= 0)
                                {
                                    // Remove then Add replaces any earlier entry for the id; Add
                                    // alone would throw on an existing key.
                                    if (GlobalInfo.m_dirHisQuote.ContainsKey(ctid))
                                    {
                                        GlobalInfo.m_dirHisQuote.Remove(ctid);
                                    }
                                    GlobalInfo.m_dirHisQuote.Add(ctid, oHisQuoteArrayList);
                                }
                            }
                        }
                        break;
                    case enMessageID.ReceivePayNotice:
                        {
                            MoneyInoutInfo info = msg.Content as MoneyInoutInfo;
                            if (info != null)
                            {
                                string szType = info.m_iType.ToString();
                                if (GlobalInfo.dir_FundsFlowType.ContainsKey(info.m_iType))
                                {
                                    szType = GlobalInfo.dir_FundsFlowType[info.m_iType];
                                }

                                string szTitle = "资金变更通知";
                                // n2 gives two decimals with group separators, so 1234.5 becomes
                                // 1,234.50 under an en-US culture; the type falls back to its
                                // number when the funds flow dictionary lacks it.
                                string szDescript = string.Format("类型：{0}；金额：{1}；时间：{2}", szType, info.m_dbAmount.ToString("n2"), info.m_szDealTime);
                                string szTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                SaveNoticeMsgToXml(szTitle, szDescript, szTime);
                            }
                        } break;
                    case enMessageID.ReceiveQuotePV:
                        {
                            List<QuotePV> oList = msg.Content as List<QuotePV>;
                            if (oList != null)
                            {
                                foreach (QuotePV item in oList)
                                {
                                    // Like quotes, a PV entry is added only when its contract id
                                    // is not yet present, and what is stored is a copy of the
                                    // item.
                                    if (GlobalInfo.g_oQuotePVList.ContainLock(item.ctid) == false)
                                    {
                                        GlobalInfo.g_oQuotePVList.AddLock(item.Copy());
                                    }
                                }
                            }
                        } break;
                    case enMessageID.SendMyWarehouseResponse:
                        {
                            DataTable dt = msg.Content as DataTable;
                            if (dt != null && dt.Rows.Count > 0)
                            {
                                // Unlike the other tables, this stores the message's table itself,
                                // not a copy, and an empty response leaves the previous table in
                                // place.
                                GlobalInfo.g_dtWareHouse = dt;
                            }
                        } break;
                    // Other message ids are ignored.
                    default:
                        break;

                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// 保存一个消息到文件
        /// </summary>
        /// <param name="title"></param>
        /// <param name="descript"></param>
        /// <param name="time"></param>
        public void SaveNoticeMsgToXml(string title, string descript, string time)
        {
            // Appends one row to a per-day XML file kept separately for each selected server and
            // trader account, reading and rewriting the whole file on every call. Nothing here
            // catches directory or write errors, so they reach the caller; from SaveToCache they
            // are logged.
            string szServerName = GlobalInfo.g_oCurSelService.m_szName;
            long lServerId = GlobalInfo.g_oCurSelService.m_lId;
            string szPath = string.Format(@"{0}\userconfig\{1}_{2}\{3}\servicemsg\{4}.xml",
                GlobalInfo.g_szDomainPath, szServerName, lServerId, GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szAccount, DateTime.Now.ToString("yyyyMMdd"));
            string szDir = Path.GetDirectoryName(szPath);
            if (System.IO.Directory.Exists(szDir) == false)
            {
                System.IO.Directory.CreateDirectory(szDir);
            }
            // The table name and three columns define the XML layout that stored rows are read
            // back into.
            DataTable dtSend = new DataTable("noticeinfo");
            dtSend.Columns.Add(MyKeys.NoticeMsg_title);
            dtSend.Columns.Add(MyKeys.NoticeMsg_descript);
            dtSend.Columns.Add(MyKeys.NoticeMsg_time);

            if (System.IO.File.Exists(szPath) == true)
            {
                try
                {
                    // ReadXml adds the stored rows to this table; if it fails, the error is logged
                    // and the new row is still written, so the rewrite keeps only the rows that
                    // were loaded.
                    dtSend.ReadXml(szPath);
                }
                catch (Exception ex)
                {
                    Program.g_HSLog.Write(ex);
                }
            }
            // Rebuilds the three-column table when it has no columns, so the row below always has
            // the columns it writes.
            if (dtSend == null || dtSend.Columns.Count<=0)
            {
                dtSend = new DataTable("noticeinfo");
                dtSend.Columns.Add(MyKeys.NoticeMsg_title);
                dtSend.Columns.Add(MyKeys.NoticeMsg_descript);
                dtSend.Columns.Add(MyKeys.NoticeMsg_time);
            }

            DataRow drSend = dtSend.NewRow();
            drSend[MyKeys.NoticeMsg_title] = title;
            drSend[MyKeys.NoticeMsg_descript] = descript;
            drSend[MyKeys.NoticeMsg_time] = time;
            dtSend.Rows.Add(drSend);
            // WriteXml overwrites the file with every row, old and new.
            dtSend.WriteXml(szPath);
        }
        #endregion

    }
}
