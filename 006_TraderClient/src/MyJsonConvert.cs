/*
 * Converts messages between the client's HSMessageStruct form and the JSON packets sent to and
 * received from the server. Outbound, TransUiToJson builds a packet with a head (protocol id,
 * session id and the message's MsgQuantity) and an optional body, passes it to EncryptionJosn, and
 * serializes it. Inbound, TransJsonToUi first calls EecryptionJosn to restore a plain body inside
 * msg.Content, then replaces msg.Content with a DataTable, list, DataSet, dictionary or typed
 * object chosen by the message id. Both directions read the encryption type, session and client
 * ticket from GlobalInfo.g_oLoginInfo, so login info must be filled in before any conversion.
 */
using System;
using System.Collections.Generic;
using GarriRel.library;
using Newtonsoft.Json;
using System.Data;

namespace TraderClient
{
    /// <summary>
    /// Has no fields, so instances share no state except GlobalInfo and the log they reach through
    /// static members.
    /// </summary>
    class MyJsonConvert
    {
        /// <summary>
        /// Returns a new object on every call rather than a shared instance; this is harmless
        /// because the class keeps no state.
        /// </summary>
        public static MyJsonConvert Instance()
        {
            return new MyJsonConvert();
        }

        /// <summary>
        /// Returns the serialized packet, or an empty string if any step throws (the exception is
        /// logged), so callers must treat an empty result as a failed conversion.
        /// </summary>
        public string TransUiToJson(HSMessageStruct msg)
        {
            string jsonResult = string.Empty;
            try
            {
                // Top-level packet: always has a head entry, and a body entry only when one of the
                // cases below adds it.
                Dictionary<string, object> dir_packet = new Dictionary<string, object>();

                Dictionary<string, object> dir_head = new Dictionary<string, object>();
                dir_head.Add(MyKeys.DataPacket_head_protocolid, msg.MsgId);
                dir_head.Add(MyKeys.DataPacket_head_sessionid, GlobalInfo.g_oLoginInfo.m_szSession);
                // The timestamp slot in the head is filled from msg.MsgQuantity, not from a clock.
                dir_head.Add(MyKeys.DataPacket_head_timestamp, msg.MsgQuantity);
                dir_packet.Add(MyKeys.DataPacket_head, dir_head);
                switch ((enMessageID)msg.MsgId)
                {
                    // For this request msg.Content is not a ready body; it is wrapped as the
                    // single value under the kqn key, so the body becomes { kqn: Content }.
                    case enMessageID.GetPriceList_Req:
                        {
                            Dictionary<string, object> dir_body = new Dictionary<string, object>();
                            dir_body.Add(MyKeys.DataPacket_body_kqn, msg.Content);
                            dir_packet.Add(MyKeys.DataPacket_body, dir_body);
                        }
                        break;
                    default:
                        {
                            // Any other request must carry its body as a Dictionary<string,
                            // object>; if Content is null or of another type, the packet is sent
                            // with no body at all, and EncryptionJosn then has nothing to encrypt.
                            if (msg.Content is Dictionary<string, object>)
                            {
                                dir_packet.Add(MyKeys.DataPacket_body, msg.Content as Dictionary<string, object>);
                            }
                        }
                        break;
                }
                // Must run after the body is attached and before serialization, because it
                // replaces the body entry in dir_packet with a JSON string (encrypted when AES is
                // active) instead of a dictionary.
                EncryptionJosn(msg, dir_packet);

                jsonResult = JsonConvert.SerializeObject(dir_packet);
            }
            catch (Exception ex)
            {
                // Logged and swallowed; jsonResult keeps its empty-string value in this case.
                Program.g_HSLog.Write(ex);
            }
            return jsonResult;
        }

        /// <summary>
        /// Rewrites msg.Content in place from the raw JSON string to a parsed object and returns
        /// true; returns false when decryption fails or any parse step throws, and in that case
        /// msg.Content may still hold the string. Consumers must cast Content according to
        /// msg.MsgId, since each case stores a different type.
        /// </summary>
        public bool TransJsonToUi(HSMessageStruct msg)
        {
            bool bResult = true;
            try
            {
                // Decryption must succeed first, since every case below parses msg.Content as JSON
                // whose body is already plain.
                if (EecryptionJosn(msg))
                {
                    switch ((enMessageID)msg.MsgId)
                    {
                        case enMessageID.GetContractList_Res:
                        case enMessageID.ContractInfo_Push:
                            // Each case builds a MyJson over the content string and reads one node
                            // by a "body/key" path built with string.Format, e.g. body and
                            // contract give the path "{body}/{contract}".
                            MyJson json1 = new MyJson(msg.Content as string);
                            DataTable dt_Contract = json1.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_contract));
                            msg.Content = dt_Contract;
                            break;
                        case enMessageID.Get_market_quote_Res:
                        case enMessageID.AllQuoInfo_Push:
                            MyJson json2 = new MyJson(msg.Content as string);
                            // Quote messages become a typed List<Quote> instead of a DataTable.
                            List<Quote> quotes = json2.GetList<Quote>(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_quotion));
                            msg.Content = quotes;
                            break;
                        case enMessageID.Get_fundinfo_Res:
                            MyJson json3 = new MyJson(msg.Content as string);
                            DataTable dt_Funds = json3.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_funds));
                            // A TraderFundInfo is always assigned to msg.Content, even when the
                            // table is null or empty; in that case it holds only its default field
                            // values.
                            TraderFundInfo funds_info = new TraderFundInfo();
                            if (dt_Funds != null && dt_Funds.Rows.Count > 0)
                            {
                                // The user id is not read from the packet but copied from the
                                // logged-in trader.
                                funds_info.m_lUid = GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_lUid;
                                // Only the first row is read. Each TryParse writes 0 into the
                                // field when the cell's text does not parse (a DBNull cell gives
                                // empty text), so an unparseable value silently becomes zero;
                                // decimals parse under the current thread culture. A column absent
                                // from the table makes the row indexer throw, which ends the
                                // method with false.
                                long.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_did].ToString(), out funds_info.m_lDid);
                                int.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_status].ToString(), out funds_info.m_iStatus);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_fmg].ToString(), out funds_info.m_dbFreeMargin);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_umg].ToString(), out funds_info.m_dbUsedMargin);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_fzmg].ToString(), out funds_info.m_dbFreezeMargin);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_charge].ToString(), out funds_info.m_dbCharge);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_closepl].ToString(), out funds_info.m_dbClosePL);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_yesbalance].ToString(), out funds_info.m_dbYesBalance);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_yestodayfreemargin].ToString(), out funds_info.m_dbYestodayFreeMargin);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_amountin].ToString(), out funds_info.m_dbMoneyInTotal);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_amountout].ToString(), out funds_info.m_dbMoneyOutTotal);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_freezecharge].ToString(), out funds_info.m_dbFreezeCharge);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_deferred].ToString(), out funds_info.m_dbDeferred);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_credit].ToString(), out funds_info.m_dbCredit);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_atlock].ToString(), out funds_info.m_dbAtlock);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_mnrnfd].ToString(), out funds_info.m_dbMnrnfd);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_risk_step1].ToString(), out funds_info.m_dbRiskStep_1);
                                decimal.TryParse(dt_Funds.Rows[0][MyKeys.TraderFunds_risk_step2].ToString(), out funds_info.m_dbRiskStep_2);
                            }
                            msg.Content = funds_info;
                            break;
                        case enMessageID.Get_closeorder_Res:
                            MyJson json4 = new MyJson(msg.Content as string);
                            DataTable dt_Closeorder = json4.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_closeorder));
                            msg.Content = dt_Closeorder;
                            break;
                        case enMessageID.Get_LimitOrder_Res:
                            MyJson json5 = new MyJson(msg.Content as string);
                            DataTable dt_Limitorder = json5.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_limitorder));
                            msg.Content = dt_Limitorder;
                            break;
                        case enMessageID.Get_openorder_Res:
                            MyJson json6 = new MyJson(msg.Content as string);
                            DataTable dt_Openorder = json6.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_openorder));
                            msg.Content = dt_Openorder;
                            break;
                        case enMessageID.Get_holdorder_Res:
                            MyJson json7 = new MyJson(msg.Content as string);
                            DataTable dt_Holdorder = json7.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_holdorder));
                            msg.Content = dt_Holdorder;
                            break;
                        // Packs the funds and limit-order tables into one DataSet; a table that is
                        // null or has no rows is left out, so consumers must check ds.Tables by
                        // name before reading.
                        case enMessageID.Get_Dashboard_Res:
                            {
                                DataSet ds = new DataSet();
                                MyJson json8 = new MyJson(msg.Content as string);
                                DataTable dt_funds = json8.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_funds));
                                if (dt_funds != null && dt_funds.Rows.Count > 0)
                                {
                                    // Tables are renamed to their body key so consumers can find
                                    // them in the DataSet by that name.
                                    dt_funds.TableName = MyKeys.DataPacket_body_funds;
                                    ds.Tables.Add(dt_funds);
                                }
                                DataTable dt_limitorder = json8.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_limitorder));
                                if (dt_limitorder != null && dt_limitorder.Rows.Count > 0)
                                {
                                    dt_limitorder.TableName = MyKeys.DataPacket_body_limitorder;
                                    ds.Tables.Add(dt_limitorder);
                                }
                                // May be an empty DataSet when neither table had rows.
                                msg.Content = ds;
                            }
                            break;
                        case enMessageID.Get_flows_Res:
                            MyJson json9 = new MyJson(msg.Content as string);
                            DataTable dt_Moneyflows = json9.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_fundsflow));
                            msg.Content = dt_Moneyflows;
                            break;
                        case enMessageID.MoneyInoutAllInfo_Push:
                            MyJson json20 = new MyJson(msg.Content as string);
                            DataTable dt_FundsInfo = json20.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_fundsflow_his));
                            msg.Content = dt_FundsInfo;
                            break;
                        case enMessageID.CloseOrderAllInfo_Push:
                            MyJson json16 = new MyJson(msg.Content as string);
                            DataTable dt_closeOrder = json16.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_closeorder_his));
                            msg.Content = dt_closeOrder;
                            break;
                        case enMessageID.OpenOrderAllInfo_Push:
                            MyJson json18 = new MyJson(msg.Content as string);
                            DataTable dt_openOrder = json18.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_openorder_his));
                            msg.Content = dt_openOrder;
                            break;
                        case enMessageID.LimitOrderAllInfo_Push:
                            MyJson json17 = new MyJson(msg.Content as string);
                            DataTable dt_limitOrder = json17.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_limitorder_his));
                            msg.Content = dt_limitOrder;
                            break;
                        case enMessageID.HoldOrderAllInfo_Push:
                            MyJson json19 = new MyJson(msg.Content as string);
                            DataTable dt_holdOrder = json19.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_holdorder_his));
                            msg.Content = dt_holdOrder;
                            break;
                        case enMessageID.FundsAllInfo_Push:
                            MyJson json15 = new MyJson(msg.Content as string);
                            DataTable dt_funds_his = json15.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_funds_his));
                            msg.Content = dt_funds_his;
                            break;
                        // Builds a MarketStatusInfo from the body's status and trade date entries;
                        // each entry is read only when present.
                        case enMessageID.TradeStatus_Push:
                            {
                                MyJson json8 = new MyJson(msg.Content as string);
                                MyDictionary<string, object> dic_marketStatus = json8.GetDictionary(MyKeys.DataPacket_body);
                                // When the body dictionary is null or empty, msg.Content is left
                                // as the JSON string, yet the method still returns true.
                                if (dic_marketStatus != null && dic_marketStatus.Count > 0)
                                {
                                    MarketStatusInfo marketStatus = new MarketStatusInfo();
                                    object objStatus = null;
                                    if (dic_marketStatus.TryGetValue(MyKeys.MarketStatus_status, out objStatus))
                                    {

                                        // An unparseable status leaves m_iStatus at 0 because
                                        // TryParse writes 0 on failure.
                                        int.TryParse(objStatus.ToString(), out marketStatus.m_iStatus);
                                    }
                                    object objDate = null;
                                    if (dic_marketStatus.TryGetValue(MyKeys.MarketStatus_tradedate, out objDate))
                                    {
                                        marketStatus.m_szTradeDate = objDate.ToString();
                                    }
                                    msg.Content = marketStatus;
                                }
                            }
                            break;
                        case enMessageID.Today_Push:
                            // The daily settlement report gathers up to five history tables into
                            // one DataSet, skipping any that are null or empty.
                            DataSet dsTotal = new DataSet(); //结算日报
                            MyJson jsonReportTotal = new MyJson(msg.Content as string);
                            DataTable dtFunds = jsonReportTotal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_funds_his_total));
                            if (dtFunds != null && dtFunds.Rows.Count > 0)
                            {
                                // Tables are stored under the SummaryReport_Record_* names, not
                                // under the body keys used to read them, so consumers must look
                                // them up by those names.
                                dtFunds.TableName = MyKeys.SummaryReport_Record_funds;
                                dsTotal.Tables.Add(dtFunds);
                            }
                            DataTable dtLimitOrder = jsonReportTotal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_limitorder_his_total));
                            if (dtLimitOrder != null && dtLimitOrder.Rows.Count > 0)
                            {
                                dtLimitOrder.TableName = MyKeys.SummaryReport_Record_limitorder;
                                dsTotal.Tables.Add(dtLimitOrder);
                            }
                            DataTable dtOpenOrder = jsonReportTotal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_openorder_his_total));
                            if (dtOpenOrder != null && dtOpenOrder.Rows.Count > 0)
                            {
                                dtOpenOrder.TableName = MyKeys.SummaryReport_Record_openorder;
                                dsTotal.Tables.Add(dtOpenOrder);
                            }
                            DataTable dtHoldOrder = jsonReportTotal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_holdorder_his_total));
                            if (dtHoldOrder != null && dtHoldOrder.Rows.Count > 0)
                            {
                                dtHoldOrder.TableName = MyKeys.SummaryReport_Record_holdorder;
                                dsTotal.Tables.Add(dtHoldOrder);
                            }
                            DataTable dtCloseOrder = jsonReportTotal.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_closeorder_his_total));
                            if (dtCloseOrder != null && dtCloseOrder.Rows.Count > 0)
                            {
                                dtCloseOrder.TableName = MyKeys.SummaryReport_Record_closeorder;
                                dsTotal.Tables.Add(dtCloseOrder);
                            }
                            msg.Content = dsTotal;
                            break;
                        case enMessageID.GetMessage_Res:
                        case enMessageID.BulletinInfoPoint_Push:
                            //解析资讯和对应的分页信息
                            Dictionary<string, object> dic_bulletin = new Dictionary<string, object>();
                            MyJson jsonMessage = new MyJson(msg.Content as string);
                            DataTable dt_Message = jsonMessage.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_bulletinInfo));
                            // The table is added even when null, so consumers of this dictionary
                            // must handle a null value.
                            dic_bulletin.Add(MyKeys.DataPacket_body_bulletinInfo, dt_Message);
                            MyPage packView = new MyPage();
                            MyDictionary<string, object> dicPack = jsonMessage.GetDictionary(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_page));
                            // Page fields stay at MyPage's defaults when the page node is missing;
                            // each of page, page count and total count is parsed only if its key
                            // exists, and an unparseable value becomes 0.
                            if (dicPack != null)
                            {
                                object objPage = null;
                                if (dicPack.TryGetValue(MyKeys.View_page, out objPage))
                                {
                                    int.TryParse(objPage.ToString(), out packView.page);
                                }
                                object objPcount = null;
                                if (dicPack.TryGetValue(MyKeys.View_pagecount, out objPcount))
                                {
                                    int.TryParse(objPcount.ToString(), out packView.pecount);
                                }
                                object objTcount = null;
                                if (dicPack.TryGetValue(MyKeys.View_totalcount, out objTcount))
                                {
                                    int.TryParse(objTcount.ToString(), out packView.tlcount);
                                }
                            }
                            dic_bulletin.Add(MyKeys.DataPacket_body_page, packView);
                            msg.Content = dic_bulletin;
                            break;
                        case enMessageID.GetMyBankInfo_Res:
                            {
                                MyJson json25 = new MyJson(msg.Content as string);
                                DataTable dt_BankInfo = json25.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_bankinfo));
                                msg.Content = dt_BankInfo;
                            }
                            break;
                        case enMessageID.GetGroupInfo_Res:
                            {
                                MyJson json33 = new MyJson(msg.Content as string);
                                DataTable dt_GroupInfo = json33.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_groupinfo));
                                msg.Content = dt_GroupInfo;
                            }
                            break;
                        case enMessageID.Get_market_quote_simple_Res:
                            {
                                MyJson json34 = new MyJson(msg.Content as string);
                                List<QuotePV> quotePVs = json34.GetList<QuotePV>(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_lpq));
                                msg.Content = quotePVs;
                            }
                            break;
                        case enMessageID.GetPriceList_Res:
                            {
                                MyJson json35 = new MyJson(msg.Content as string);
                                // K-line price rows are returned as a typed list of
                                // TorlaNia.KQuote.
                                List<TorlaNia.KQuote> kqnList = json35.GetList<TorlaNia.KQuote>(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_kqn));
                                msg.Content = kqnList;
                            }
                            break;
                        case enMessageID.GetChartData_Res:
                            {
                                MyJson jsonChart = new MyJson(msg.Content as string);
                                // Chart data combines two lists in one dictionary: KQuote rows
                                // under kqn and TimeChart points under ctt.
                                Dictionary<string, object> dir_chart = new Dictionary<string, object>();
                                List<TorlaNia.KQuote> kqnList = jsonChart.GetList<TorlaNia.KQuote>(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_kqn));
                                List<TimeChart> kqnChart = jsonChart.GetList<TimeChart>(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.DataPacket_body_ctt));
                                dir_chart.Add(MyKeys.DataPacket_body_kqn, kqnList);
                                dir_chart.Add(MyKeys.DataPacket_body_ctt, kqnChart);
                                msg.Content = dir_chart;
                            }
                            break;
                        case enMessageID.GetAllWarehouse_Res:
                            {
                                MyJson json36 = new MyJson(msg.Content as string);
                                DataTable dtWareHouse = json36.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.Get_Warehouse_Body));
                                msg.Content = dtWareHouse;
                            }
                            break;
                        // The braces around each case body give dtResult, jsonResult and similar
                        // names their own scope; without them the repeated declarations in one
                        // switch block would not compile.
                        case enMessageID.GetMyWarehouseReceiptTotal_Res:
                            {
                                MyJson json37 = new MyJson(msg.Content as string);
                                DataTable dtResult = json37.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceipt_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetMyWarehouseReceiptFlow_Res:
                            {
                                MyJson json38 = new MyJson(msg.Content as string);
                                DataTable dtResult = json38.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceiptFlow_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetMyWarehouseReceiptDeliverTotal_Res:
                            {
                                MyJson json39 = new MyJson(msg.Content as string);
                                DataTable dtResult = json39.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceiptDeliver_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetMyWarehouseReceiptCheck_Res:
                            {
                                MyJson json40 = new MyJson(msg.Content as string);
                                DataTable dtResult = json40.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceiptDetail_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetMyWarehouseReceiptDeliverCheck_Res:
                            {
                                MyJson json41 = new MyJson(msg.Content as string);
                                Dictionary<string, object> dict = new Dictionary<string, object>();
                                // The whole body dictionary is stored under the hd key, next to
                                // the mr and bn tables read from the same body; the tables are
                                // added even when null.
                                MyDictionary<string, object> dir_hd = json41.GetDictionary(MyKeys.DataPacket_body);
                                dict.Add(MyKeys.WarehouseReceiptDeliverDetail_res_body_hd, dir_hd);
                                DataTable dtMr = json41.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceiptDeliverDetail_res_body_mr));
                                DataTable dtBn = json41.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WarehouseReceiptDeliverDetail_res_body_bn));
                                dict.Add(MyKeys.WarehouseReceiptDeliverDetail_res_body_mr, dtMr);
                                dict.Add(MyKeys.WarehouseReceiptDeliverDetail_res_body_bn, dtBn);
                                msg.Content = dict;
                            }
                            break;
                        case enMessageID.UpKeepHold_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.SwitchHold_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetWaitIOBusiness_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.WaitInOutStorage_req_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetScheduleList_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.Schedule_total_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetChangeList_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.switched_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.GetWillDeliveryList_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.Delivery_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        case enMessageID.ScheduleCheck_Res:
                            {
                                MyJson jsonResult = new MyJson(msg.Content as string);
                                DataTable dtResult = jsonResult.GetTable(string.Format("{0}/{1}", MyKeys.DataPacket_body, MyKeys.Schedule_detail_res_body));
                                msg.Content = dtResult;
                            }
                            break;
                        default:
                            {
                                // Any message id not listed above yields the body as a
                                // MyDictionary, which is null-checked by none of this code.
                                MyJson defaultJson = new MyJson(msg.Content as string);
                                MyDictionary<string, object> dir_body = defaultJson.GetDictionary(MyKeys.DataPacket_body);
                                msg.Content = dir_body;
                            }
                            break;
                    }
                }
                else
                {
                    // Reached when EecryptionJosn fails; msg.Content then holds whatever that
                    // method left in it.
                    bResult = false;
                }
            }
            catch (Exception ex)
            {
                // Logged and turned into a false result instead of rethrowing, so one bad message
                // does not stop the caller.
                Program.g_HSLog.Write(ex);
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Rewrites the packet's body entry in place: serialized to a JSON string and, under AES,
        /// encrypted. Exceptions are logged and swallowed, so a failure leaves the packet as it was
        /// and TransUiToJson still serializes it.
        /// </summary>
        private void EncryptionJosn(HSMessageStruct msg, Dictionary<string, object> dir_content)
        {
            try
            {
                // With encryption switched off the body stays a nested JSON object in the packet.
                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType == (int)enEncryptionType.unEncrypt)
                {
                    return;
                }
                switch ((enMessageID)msg.MsgId)
                {
                    // These message ids are sent with their body left as an object, never turned
                    // into a string or encrypted; EecryptionJosn skips the same ids on the way in.
                    case enMessageID.Authentication_Req:
                    case enMessageID.UnAuthentication_Req:
                    case enMessageID.GetGroupInfo_Req:
                    case enMessageID.ModifyOrder_Req:
                    case enMessageID.CustomerFundChange_Req:
                        break;
                    default:
                        {
                            // Packets built without a body are left untouched.
                            if (dir_content.ContainsKey(MyKeys.DataPacket_body))
                            {
                                // The body is serialized first, so the packet ends up carrying the
                                // body as a string value inside the outer JSON.
                                string strResult = JsonConvert.SerializeObject(dir_content[MyKeys.DataPacket_body]);
                                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType == (int)enEncryptionType.AES)
                                {
                                    // The AES key is derived from the trader's client ticket by
                                    // HSMD5.StringToHexbyte, so the ticket must be set at login
                                    // before any encrypted message is sent. For an encryption type
                                    // that is neither unEncrypt nor AES, the body stays a plain
                                    // JSON string.
                                    strResult = GarriRel.library.HSAESCrypto.Instance().EncryptAsString(strResult, HSMD5.Instance().StringToHexbyte(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket));
                                }
                                // Replacing the value is needed because dir_content is the same
                                // dictionary TransUiToJson serializes next.
                                dir_content[MyKeys.DataPacket_body] = strResult;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The body is assigned only after encryption succeeds, so a thrown exception
                // leaves the original body in place.
                Program.g_HSLog.Write(ex);
            }
        }

        /// <summary>
        /// Inbound counterpart of EncryptionJosn: returns true and rewrites msg.Content with the
        /// body decrypted, or returns false when parsing or decryption throws.
        /// </summary>
        private bool EecryptionJosn(HSMessageStruct msg)
        {
            bool bResult = true;
            try
            {
                // With encryption off, msg.Content is passed through untouched and counted as
                // success.
                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType == (int)enEncryptionType.unEncrypt)
                {
                    return bResult;
                }
                switch ((enMessageID)msg.MsgId)
                {
                    case enMessageID.Authentication_Req:
                    case enMessageID.UnAuthentication_Req:
                    case enMessageID.GetGroupInfo_Req:
                    case enMessageID.ModifyOrder_Req:
                    case enMessageID.CustomerFundChange_Req:
                        break;
                    default:
                        {
                            // Parses the whole packet string; a null Content makes
                            // DeserializeObject throw, and the JSON text null gives a null
                            // dictionary whose ContainsKey throws, and both end in a false return.
                            Dictionary<string, object> dic_msg = JsonConvert.DeserializeObject<Dictionary<string, object>>(msg.Content as string);
                            if (dic_msg.ContainsKey(MyKeys.DataPacket_body))
                            {
                                // The body is expected to be a string here; if it is a JSON object
                                // instead, the as-cast yields null.
                                string strContent = dic_msg[MyKeys.DataPacket_body] as string;
                                if (GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_iEncryptionType == (int)enEncryptionType.AES)
                                {
                                    // Decrypts with the same key derivation as EncryptionJosn, so
                                    // both sides must use the same client ticket; the decrypted
                                    // text replaces the body entry as a string.
                                    string strDecry = GarriRel.library.HSAESCrypto.Instance().DecryptAsString(strContent, HSMD5.Instance().StringToHexbyte(GlobalInfo.g_oLoginInfo.m_oTraderInfo.m_szClientTicket));
                                    dic_msg[MyKeys.DataPacket_body] = strDecry;
                                }
                                // The packet is re-serialized into msg.Content so that
                                // TransJsonToUi can parse it again from a string. A packet without
                                // a body entry is left unchanged.
                                msg.Content = JsonConvert.SerializeObject(dic_msg);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Logged and reported as false, which makes TransJsonToUi skip parsing and return
                // false.
                Program.g_HSLog.Write(ex);
                bResult = false;
            }
            return bResult;
        }
    }
}
