/*
 * Holds the short key strings that name fields in the client's protocol packets, grouped by
 * message: packet head and body, login, contracts and quotes, funds, hold, close, limit and open
 * orders, pushed notices, charts, accounts, warehouse receipts and delivery, mall top-ups and
 * storage orders. All fields are static, so a key is read through the type name, e.g.
 * MyKeys.HoldOrder_qty, with no instance needed. Many groups reuse the same string (for example
 * "did", "ctid", "bndate"), so the group and object a key is read in decide its meaning, not the
 * string alone. The only members that are not strings are two message number constants, a request
 * type number and a response type taken from an enum in GarriRel.library.
 */
namespace TraderClient
{
    /// <summary>
    /// Internal by default because no access modifier is given, so only code in the same assembly
    /// can reach these keys. Every field is public static and, apart from the three const members,
    /// not readonly, so an assignment anywhere in the program changes the key that every later
    /// reader sees.
    /// </summary>
    class MyKeys
    {
        /// <summary>
        /// Empty constructor; an instance carries no data, and every key is reached through the
        /// type name rather than through an object.
        /// </summary>
        public MyKeys() { }

        #region 协议消息
        //协议数据封包字段
        public static string DataPacket_head = "hd";
        /// <summary>
        /// Head keys. DataPacket_head_sessionid and LoginInfo_sessionid hold the same string, so
        /// code reading the session id from a head or from login data looks up an identical key.
        /// </summary>
        public static string DataPacket_head_protocolid = "pi";
        public static string DataPacket_head_sessionid = "si";
        public static string DataPacket_head_timestamp = "sq";
        /// <summary>
        /// DataPacket_head_retid and DataPacket_head_retmsg use strings that no other group in this
        /// class reuses, so they cannot clash with any body or record key.
        /// </summary>
        public static string DataPacket_head_retid = "rid";
        public static string DataPacket_head_retmsg = "rmsg";

        /// <summary>
        /// Body key and the keys of the sections a body can hold. DataPacket_body_contract has the
        /// same value as LoginInfo_clientticket, so the two can only be told apart by the object
        /// they are read from, not by the string.
        /// </summary>
        public static string DataPacket_body = "bd";
        public static string DataPacket_body_quotion = "qn";
        public static string DataPacket_body_contract = "ct";
        public static string DataPacket_body_funds = "fs";
        /// <summary>
        /// Funds, close orders, limit orders, open orders and hold orders each get a live key, a
        /// _his key and a _his_total key; for funds, close and hold orders the history keys extend
        /// the live key's value, e.g. "fs", "fsh", "fsht".
        /// </summary>
        public static string DataPacket_body_funds_his = "fsh";
        public static string DataPacket_body_funds_his_total = "fsht";
        public static string DataPacket_body_closeorder = "cr";
        public static string DataPacket_body_closeorder_his = "crh";
        public static string DataPacket_body_closeorder_his_total = "crht";
        public static string DataPacket_body_limitorder = "lr";
        public static string DataPacket_body_limitorder_his = "lrh";
        public static string DataPacket_body_limitorder_his_total = "orht";
        public static string DataPacket_body_openorder = "or";
        public static string DataPacket_body_openorder_his = "orh";
        public static string DataPacket_body_openorder_his_total = "onht";
        public static string DataPacket_body_holdorder = "hr";
        public static string DataPacket_body_holdorder_his = "hrh";
        public static string DataPacket_body_holdorder_his_total = "hrht";
        public static string DataPacket_body_traderival = "tl";
        public static string DataPacket_body_noticeinfo = "no";
        public static string DataPacket_body_RnfactorChange = "er";
        public static string DataPacket_body_fundsflow = "fw";
        public static string DataPacket_body_fundsflow_his = "fwh";
        public static string DataPacket_body_bulletinInfo = "ns";
        public static string DataPacket_body_bankinfo = "bk";
        public static string DataPacket_body_kqn = "kqn";
        /// <summary>
        /// DataPacket_body_id holds "id", the same string as Contract_id, Warn_info_id and
        /// LeaveMessage_id, so it only names an id inside the body it is read from.
        /// </summary>
        public static string DataPacket_body_id = "id";
        public static string DataPacket_body_ctt = "ctt";
        /// <summary>
        /// The body page key is "pg", not the "page" held by View_page and
        /// OutStorage_Query_req_pageIndex; reading with the wrong one of these looks up a different
        /// key.
        /// </summary>
        public static string DataPacket_body_page = "pg";
        public static string DataPacket_body_msg = "msg";
        public static string DataPacket_body_groupinfo = "gp";

        /// <summary>
        /// Paging keys. View_page and View_pagecount hold the same strings as
        /// OutStorage_Query_req_pageIndex and OutStorage_Query_req_pageSize, so page 2 with 20 rows
        /// goes under "page" and "pecount" whichever pair of names builds it.
        /// </summary>
        public static string View_index = "index";
        public static string View_pagecount = "pecount";
        public static string View_page = "page";
        public static string View_totalcount = "tlcount";

        //系统登录信息字段
        public static string LoginInfo_req_account = "an";
        /// <summary>
        /// Login request keys. LoginInfo_req_account shares "an" with CheckAccountInfo_req_Account
        /// and RegisterAccount_req_account, and the "vi"/"vc" pair matches
        /// RegisterAccount_req_checkcodeid and RegisterAccount_req_checkcode, so account and code
        /// keys read the same across login, account check and registration.
        /// </summary>
        public static string LoginInfo_req_password = "cd";
        public static string LoginInfo_req_accounttype = "tt";
        public static string LoginInfo_req_verifycodeid = "vi";
        public static string LoginInfo_req_verifycode = "vc";
        /// <summary>
        /// LoginInfo_req_logintime, LoginInfo_req_sourcetype and LoginInfo_req_version belong to
        /// the same request group; their strings are not reused anywhere else in this class.
        /// </summary>
        public static string LoginInfo_req_logintime = "lt";
        public static string LoginInfo_req_sourcetype = "ls";
        public static string LoginInfo_req_version = "vn";

        /// <summary>
        /// Login reply keys. LoginInfo_sessionid equals DataPacket_head_sessionid and
        /// LoginInfo_clientticket equals DataPacket_body_contract, while LoginInfo_serverticket has
        /// a string of its own; LoginInfo_did uses "did", the key most request groups below also
        /// use.
        /// </summary>
        public static string LoginInfo_sessionid = "si";
        public static string LoginInfo_uid = "ud";
        public static string LoginInfo_clientticket = "ct";
        public static string LoginInfo_serverticket = "st";
        public static string LoginInfo_did = "did";
        public static string LoginInfo_name = "name";
        public static string LoginInfo_UpdateFlag = "uflag";
        public static string LoginInfo_UpdateUrl = "uurl";
        /// <summary>
        /// PreLoginTime and PreLoginIp use "llt" and "lli", distinct from the request's "lt", so
        /// the previous login time cannot be confused with the one sent in the request by key.
        /// </summary>
        public static string LoginInfo_PreLoginTime = "llt";
        public static string LoginInfo_PreLoginIp = "lli";
        public static string LoginInfo_IsFocusModifyPassWord = "fcp";
        public static string LoginInfo_EncryptionType = "em";
        public static string LoginInfo_Tel = "tel";
        /// <summary>
        /// LoginInfo_drcode shares "drcode" with the warehouse receipt, receipt flow and deliver
        /// reply groups, so one key string serves login data and those rows.
        /// </summary>
        public static string LoginInfo_drctid = "drctid";
        public static string LoginInfo_drcode = "drcode";

        //修改登录密码字段
        public static string ModifyPassWord_type = "pwdty";
        /// <summary>
        /// Password change keys: a type selector plus old and new values. Their strings differ from
        /// the login password key "cd" and the register key "pwd", so each request group needs its
        /// own field.
        /// </summary>
        public static string ModifyPassWord_old_pw = "opwd";
        public static string ModifyPassWord_new_pw = "npwd";

        /// <summary>
        /// Contract keys. The request uses Contract_req_did, records use Contract_id "id", and
        /// Contract_symbolname shares "name" with Contract_view_name, LoginInfo_name and
        /// RegisterAccount_req_name, so which name is meant depends on the object being read.
        /// </summary>
        public static string Contract_req_did = "did";
        public static string Contract_trademode = "trademode";
        public static string Contract_id = "id";
        public static string Contract_symbol = "symbol";
        public static string Contract_symbolname = "name";
        public static string Contract_scale = "scale";
        public static string Contract_scalemul = "scalemul";
        public static string Contract_rnfactor = "rnfactor";
        public static string Contract_qtunit = "qtunit";
        public static string Contract_agreeunit = "aeunit";
        public static string Contract_stepunit = "spunit";
        public static string Contract_tradestatus = "testatus";
        public static string Contract_showorder = "sworder";
        public static string Contract_filenumber = "fenumber";
        public static string Contract_quotepointtype = "qepttype";
        public static string Contract_sellpoint = "sellpoint";
        public static string Contract_buypoint = "buypoint";
        public static string Contract_slpoint = "slpoint";
        public static string Contract_sppoint = "sppoint";
        public static string Contract_limitpoint = "ltpoint";
        public static string Contract_markettradepoint = "mtpoint";
        public static string Contract_minqty = "minqty";
        public static string Contract_maxqty = "maxqty";
        public static string Contract_buymaxqty = "buymaxqty";
        public static string Contract_sellmaxqty = "sellmaxqty";
        public static string Contract_netmaxqty = "netmaxqty";

        /// <summary>
        /// Margin settings. Three hold-margin tiers each pair a hdmarginN key with a hdmndaysN key
        /// for N from 1 to 3; a fourth tier would need both a new margin field and a new days field
        /// following the same numbering.
        /// </summary>
        public static string Contract_margin_type    = "mntype";
        public static string Contract_margin_userd   = "udmargin";
        public static string Contract_margin_freezed = "femargin";
        public static string Contract_margin_hold_1  = "hdmargin1";
        public static string Contract_margin_hold_days_1  = "hdmndays1";
        public static string Contract_margin_hold_2  = "hdmargin2";
        public static string Contract_margin_hold_days_2  = "hdmndays2";
        public static string Contract_margin_hold_3  = "hdmargin3";
        public static string Contract_margin_hold_days_3  = "hdmndays3";

        public static string Contract_charge_type    = "cetype";
        public static string Contract_charge_open    = "oncharge";
        public static string Contract_charge_close   = "cecharge";

        /// <summary>
        /// Charge and deferred settings each start with a type key ("cetype", "ddtype") followed by
        /// their value keys: open and close charges, and a step-one day count with buy and sell
        /// deferred values.
        /// </summary>
        public static string Contract_deferred_type  = "ddtype";
        public static string Contract_deferred_step1_days = "sp1days";
        public static string Contract_deferred_buy   = "bdeferred";
        public static string Contract_deferred_sell  = "sdeferred";

        /// <summary>
        /// Per-contract flags: one show flag, then buy, sell and cancel keys for open orders and
        /// the same three for close orders, six in all.
        /// </summary>
        public static string Contract_rights_show    = "isshow";
        public static string Contract_open_order_buy = "oobuy";
        public static string Contract_open_order_sell = "oosell";
        public static string Contract_open_order_cancle = "oocancle";
        public static string Contract_close_order_buy = "cobuy";
        public static string Contract_close_order_sell = "cosell";
        public static string Contract_close_order_cancle = "cocancle";

        /// <summary>
        /// Quote keys. Most are plain words ("buy", "sell", "last", "high", "low", "open", "time"),
        /// while hold volume, current volume, volume and turnover use short codes;
        /// Contract_quote_time shares "time" with NoticeMsg_time and many _res_time keys.
        /// </summary>
        public static string Contract_quote_buyprice = "buy";
        public static string Contract_quote_sellprice = "sell";
        public static string Contract_quote_lastprice = "last";
        public static string Contract_quote_highprice = "high";
        public static string Contract_quote_lowprice = "low";
        public static string Contract_quote_time = "time";
        public static string Contract_quote_open = "open";
        public static string Contract_quote_holdvolume = "hv";
        public static string Contract_quote_curvolume = "cv";
        public static string Contract_quote_volume = "v";
        public static string Contract_quote_turnover = "tr";
        public static string Contract_quote_yesterdayclose = "yesterdayclose";
        public static string Contract_quote_yesterdayreckon = "yesterdayreckon";
        public static string Contract_quote_changepercent = "cepercent";
        public static string Contract_quote_changevalue = "cevalue";
        public static string Contract_quote_amplitude = "amplitude";
        public static string Contract_quote_flag = "flag";
        public static string Contract_fluctuat = "fluctuat";

        /// <summary>
        /// Name/value pairs numbered with no suffix, 1 and 2; TraderFunds_view_* holds the same
        /// strings for the unsuffixed and _1 pairs but has no _2 pair.
        /// </summary>
        public static string Contract_view_name = "name";
        public static string Contract_view_value = "value";
        public static string Contract_view_name_1 = "name1";
        public static string Contract_view_value_1 = "value1";
        public static string Contract_view_name_2 = "name2";
        public static string Contract_view_value_2 = "value2";
        public static string Contract_showhide_flag = "shflag";

        public static string Contract_category = "category";

        public static string Contract_guidePrice = "gdprice";

        /// <summary>
        /// Range keys "bndate"/"eddate" are shared by the funds, hold, close, limit and open order,
        /// funds flow, summary and bulletin requests. The deliver, switch-hold, wait-in/out
        /// storage, delivery, mall top-up query and storage query requests pair "stdate" with the
        /// same "eddate", so the start key differs between the two families while the end key is
        /// identical.
        /// </summary>
        public static string TraderFunds_req_begintime_his = "bndate";
        public static string TraderFunds_req_endtime_his = "eddate";
        public static string TraderFunds_req_did = "did";

        public static string TraderFunds_did = "did";
        /// <summary>
        /// Funds keys. TraderFunds_fzmg and TraderFunds_freezecharge hold the same strings as
        /// LimitOrder_fzmg and LimitOrder_fzcharge, so these two values are looked up with
        /// identical keys on a funds record and on a limit order.
        /// </summary>
        public static string TraderFunds_fmg = "fmg";
        public static string TraderFunds_umg = "umg";
        public static string TraderFunds_fzmg = "fzmg";
        public static string TraderFunds_charge = "charge";
        public static string TraderFunds_freezecharge = "fzce";
        public static string TraderFunds_deferred = "deferred";
        /// <summary>
        /// TraderFunds_closepl "pl" matches CloseOrder_closepl, and TraderFunds_reckonpl "rnpl"
        /// matches HoldOrder_reckonpl.
        /// </summary>
        public static string TraderFunds_closepl = "pl";
        public static string TraderFunds_reckonpl = "rnpl";
        public static string TraderFunds_yesbalance = "pvbe";
        public static string TraderFunds_tradedate = "tedate";
        public static string TraderFunds_amountin = "atin";
        public static string TraderFunds_amountout = "atout";
        public static string TraderFunds_todayblance = "tybe";
        public static string TraderFunds_yestodayfreemargin = "rlbe";
        public static string TraderFunds_status = "status";
        public static string TraderFunds_credit = "credit";
        public static string TraderFunds_atlock = "atlock";
        public static string TraderFunds_mnrnfd = "mnrnfd";
        public static string TraderFunds_risk_step1 = "rksp1";
        public static string TraderFunds_risk_step2 = "rksp2";
        public static string TraderFunds_view_name = "name";
        public static string TraderFunds_view_value = "value";
        public static string TraderFunds_view_name_1 = "name1";
        public static string TraderFunds_view_value_1 = "value1";

        /// <summary>
        /// Hold order request keys repeat the funds request trio of begin date, end date and did;
        /// only the group name differs.
        /// </summary>
        public static string HoldOrder_req_begintime_his = "bndate";
        public static string HoldOrder_req_endtime_his = "eddate";
        public static string HoldOrder_req_did = "did";

        /// <summary>
        /// The hold order number "hdno" also appears in CloseOrder, OpenOrder, SwitchHold and
        /// WaitInOutStorage rows, each with a field holding the same string.
        /// </summary>
        public static string HoldOrder_holdordernumber = "hdno";
        public static string HoldOrder_did = "did";
        public static string HoldOrder_contractid = "ctid";
        public static string HoldOrder_contractname = "ctname";
        public static string HoldOrder_othername = "ctorname";
        public static string HoldOrder_bsflag = "bsflag";
        public static string HoldOrder_view_bsflag = "viewbsbsflag";
        public static string HoldOrder_qty = "qty";
        public static string HoldOrder_fzqty = "fzqty";
        /// <summary>
        /// Unstandard quantity keys follow one rule across every group in this class: the value is
        /// the standard key's value with a leading "s", e.g. "qty" → "sqty", "fzqty" → "sfzqty",
        /// and for close orders "ceqty" → "sceqty".
        /// </summary>
        public static string HoldOrder_unstandard_qty = "sqty";
        public static string HoldOrder_unstandard_fzqty = "sfzqty";
        public static string HoldOrder_openprice = "opprice";
        public static string HoldOrder_holdprice = "hdprice";
        /// <summary>
        /// HoldOrder_opentime "ontime" is shared with CloseOrder_opentime, OpenOrder_opentime and
        /// HHoldOrdertotal_opentime.
        /// </summary>
        public static string HoldOrder_opentime = "ontime";
        public static string HoldOrder_closeprice = "ceprice";
        public static string HoldOrder_floatpl = "floatpl";
        public static string HoldOrder_actualpl = "actualpl";
        public static string HoldOrder_reckonpl = "rnpl";
        public static string HoldOrder_reckonprice = "rnprice";
        public static string HoldOrder_tradedate = "tedate";
        public static string HoldOrder_holddays = "hddays";
        public static string HoldOrder_remaindays = "rndays";
        /// <summary>
        /// Operator key "oracc" is shared by hold, close, limit and open orders and by
        /// SwitchHold_res_oracc.
        /// </summary>
        public static string HoldOrder_orderoperator = "oracc";
        /// <summary>
        /// Each key in this class whose value ends in "str" is its base key's value plus "str"
        /// ("lttype" → "lttypestr", "bsflag" → "bsflagstr"), giving a second field beside the coded
        /// one.
        /// </summary>
        public static string HoldOrder_lttype = "lttype";
        public static string HoldOrder_lttypestr = "lttypestr";

        public static string CloseOrder_req_begintime_his = "bndate";
        public static string CloseOrder_req_endtime_his = "eddate";
        public static string CloseOrder_req_did = "did";

        /// <summary>
        /// A close row carries three order numbers: its own "ceno", the hold order "hdno" and the
        /// limit order "orno". "orno" is also LimitOrder_ordernumber, LimitOrder_Trade_ordernumber,
        /// OpenOrder_limitordernumber and SwitchHold_res_orno, so one limit order number is read
        /// under one key in all five groups.
        /// </summary>
        public static string CloseOrder_holdordernumber = "hdno";
        public static string CloseOrder_closeordernumber = "ceno";
        public static string CloseOrder_limitordernumber = "orno";
        public static string CloseOrder_did = "did";
        public static string CloseOrder_contractid = "ctid";
        public static string CloseOrder_contractname = "ctname";
        public static string CloseOrder_othername = "ctorname";
        public static string CloseOrder_bsflag = "bsflag";
        /// <summary>
        /// CloseOrder_qty uses "ceqty", not "qty" as in HoldOrder_qty, so a closed quantity is read
        /// only through this field.
        /// </summary>
        public static string CloseOrder_qty = "ceqty";
        public static string CloseOrder_unstandard_qty = "sceqty";
        public static string CloseOrder_openprice = "opprice";
        public static string CloseOrder_holdprice = "hdprice";
        public static string CloseOrder_closeprice = "ceprice";
        public static string CloseOrder_closepl= "pl";
        public static string CloseOrder_charge = "charge";
        public static string CloseOrder_deferred = "deferred";
        public static string CloseOrder_opentime = "ontime";
        public static string CloseOrder_closetime = "cetime";
        /// <summary>
        /// Operate type "oetype" is shared with OpenOrder_operatetype and SwitchHold_res_oetype.
        /// </summary>
        public static string CloseOrder_operatetype = "oetype";
        public static string CloseOrder_tradedate = "tedate";
        public static string CloseOrder_orderoperator = "oracc";
        public static string CloseOrder_remark = "marker";

        /// <summary>
        /// Limit order requests add filters beyond the date range: ctid, ocflag and bsflag under
        /// the same strings as the row fields, and ltstatus, which differs from the row's
        /// "orstatus".
        /// </summary>
        public static string LimitOrder_req_begintime_his = "bndate";
        public static string LimitOrder_req_endtime_his = "eddate";
        public static string LimitOrder_req_did = "did";
        public static string LimitOrder_req_ctid = "ctid";
        public static string LimitOrder_req_ocflag = "ocflag";
        public static string LimitOrder_req_bsflag = "bsflag";
        public static string LimitOrder_req_ltstatus = "ltstatus";

        public static string LimitOrder_ordernumber = "orno";
        public static string LimitOrder_did = "did";
        public static string LimitOrder_contractid = "ctid";
        public static string LimitOrder_contractname = "ctname";
        public static string LimitOrder_othername = "ctorname";
        public static string LimitOrder_ocflag = "ocflag";
        public static string LimitOrder_bsflag = "bsflag";
        /// <summary>
        /// Ordered and traded amounts are separate keys ("orqty"/"teqty", "orprice"/"teprice");
        /// CommitOrder uses the same order keys and LimitOrder_Trade the same trade keys.
        /// </summary>
        public static string LimitOrder_orderqty = "orqty";
        public static string LimitOrder_tradeqty = "teqty";
        public static string LimitOrder_unstandard_orderqty = "sorqty";
        public static string LimitOrder_unstandard_tradeqty = "steqty";
        public static string LimitOrder_orderprice = "orprice";
        public static string LimitOrder_tradeprice = "teprice";
        public static string LimitOrder_fzmg = "fzmg";
        public static string LimitOrder_fzcharge = "fzce";
        public static string LimitOrder_ordertime = "ortime";
        public static string LimitOrder_orderoperator = "oracc";
        /// <summary>
        /// LimitOrder_view_orderstatus and LimitOrder_orderstatus are two independent keys;
        /// changing one string leaves the other untouched.
        /// </summary>
        public static string LimitOrder_view_orderstatus = "vieworstatus";
        public static string LimitOrder_orderstatus = "orstatus";
        public static string LimitOrder_cancletime = "cltime";
        public static string LimitOrder_cancleoperator = "clor";
        public static string LimitOrder_cancletype = "cltype";
        public static string LimitOrder_closemode = "cemode";
        public static string LimitOrder_closeordernumber = "hdno";
        public static string LimitOrder_tradedate = "tedate";
        public static string LimitOrder_lttype = "lttype";
        public static string LimitOrder_optype = "optype";
        public static string LimitOrder_optypestr = "optypestr";

        public static string OpenOrder_req_begintime_his = "bndate";
        public static string OpenOrder_req_endtime_his = "eddate";
        public static string OpenOrder_req_did = "did";

        /// <summary>
        /// An open row links to its limit order ("orno") and hold order ("hdno") and has its own
        /// number "opno".
        /// </summary>
        public static string OpenOrder_limitordernumber = "orno";
        public static string OpenOrder_holdordernumber = "hdno";
        public static string OpenOrder_openordernumber = "opno";
        public static string OpenOrder_did = "did";
        public static string OpenOrder_contractid = "ctid";
        public static string OpenOrder_contractname = "ctname";
        public static string OpenOrder_othername = "ctorname";
        public static string OpenOrder_bsflag = "bsflag";
        /// <summary>
        /// OpenOrder_qty uses "opqty", so each order kind has its own quantity key: hold "qty",
        /// close "ceqty", open "opqty", limit "orqty".
        /// </summary>
        public static string OpenOrder_qty = "opqty";
        public static string OpenOrder_unstandard_qty = "sopqty";
        public static string OpenOrder_openprice = "opprice";
        public static string OpenOrder_charge = "charge";
        public static string OpenOrder_opentime = "ontime";
        public static string OpenOrder_operatetype = "oetype";
        public static string OpenOrder_tradedate = "tedate";
        public static string OpenOrder_orderoperator = "oracc";
        public static string OpenOrder_lttype = "lttype";

        /// <summary>
        /// Order request keys. CommitOrder_fid, CommitOrder_holdorderid and CommitOrder_qty in the
        /// last region hold the same strings as CommitOrder_did, CommitOrder_ordernumber and
        /// CommitOrder_orderqty, so either name of each pair builds the same key; "rnno" is also
        /// FundsFlow_rnno.
        /// </summary>
        public static string CommitOrder_did = "did";
        public static string CommitOrder_contractid = "ctid";
        public static string CommitOrder_ordernumber = "rnno";
        /// <summary>
        /// CommitOrder_ordertype and CommitOrder_lttype are separate keys; limit, hold and open
        /// order rows also carry "lttype".
        /// </summary>
        public static string CommitOrder_ordertype = "ortype";
        public static string CommitOrder_opencloseflag = "ocflag";
        public static string CommitOrder_buysellflag = "bsflag";
        public static string CommitOrder_orderprice = "orprice";
        public static string CommitOrder_orderqty = "orqty";
        public static string CommitOrder_requesttime = "rttime";
        public static string CommitOrder_lttype = "lttype";

        /// <summary>
        /// Trade fill keys. LimitOrder_Trade_price and LimitOrder_Trade_qty equal
        /// LimitOrder_tradeprice and LimitOrder_tradeqty, LimitOrder_Trade_time equals
        /// Heart_tradetime, and the trade number "teno" appears only here.
        /// </summary>
        public static string LimitOrder_Trade_did = "did";
        public static string LimitOrder_Trade_ordernumber = "orno";
        public static string LimitOrder_Trade_tradenumber = "teno";
        public static string LimitOrder_Trade_ocflag = "ocflag";
        public static string LimitOrder_Trade_bsflag = "bsflag";
        public static string LimitOrder_Trade_price = "teprice";
        public static string LimitOrder_Trade_time = "tetime";
        public static string LimitOrder_Trade_qty = "teqty";

        /// <summary>
        /// ZhanCang_System keys: did, deal time, type and content. "dltime" and "type" match
        /// MoneyInout_System_deal_time and MoneyInout_System_type, so both groups read time and
        /// type with the same keys.
        /// </summary>
        public static string ZhanCang_System_did = "did";
        public static string ZhanCang_System_deal_time = "dltime";
        public static string ZhanCang_System_deal_type = "type";
        public static string ZhanCang_System_deal_content = "content";

        #region 用到的推送消息
        //合约站点交易模式变更通知
        public static string RnfactorChange_contractid = "id";
        /// <summary>
        /// RnfactorChange_contractid and RnfactorChange_rnfactor hold the same strings as
        /// Contract_id and Contract_rnfactor.
        /// </summary>
        public static string RnfactorChange_rnfactor = "rnfactor";

        //告示信息
        public static string NoticeMsg_title = "title";
        public static string NoticeMsg_descript = "descript";
        public static string NoticeMsg_time = "time";

        /// <summary>
        /// The six News_notice_* keys for id, title, content, create date, valid date and sender
        /// name equal the matching Bulletin_Info_* strings; News_notice adds sender uid, sender
        /// account and read status.
        /// </summary>
        public static string News_notice_news_id        = "nsid";      //消息id
        public static string News_notice_sender_uid     = "suid"; 	   //发送者所属交易商/系统用户uid
        public static string News_notice_sender_account = "sacc"; 	   //发送者账户
        public static string News_notice_sender_name    = "sname"; 	   //发送者姓名/名称
        public static string News_notice_news_title     = "nstitle";   //主题
        public static string News_notice_news_content   = "nscontent"; //内容
        public static string News_notice_create_date    = "cedate";    //创建时间
        public static string News_notice_valid_date     = "vddate";    //发布时间
        public static string News_notice_read_status    = "rdstatus";  //状态 0 未阅读 1已阅读

        /// <summary>
        /// MarketStatus_tradedate and MarketStatus_status equal Heart_tedate and Heart_mtstatus, so
        /// both groups carry trade date and market status under the same keys.
        /// </summary>
        public static string MarketStatus_req_did      = "did";
        public static string MarketStatus_tradedate    = "tedate";
        public static string MarketStatus_status       = "mtstatus";

        public static string Heart_tradetime = "tetime";
        public static string Heart_tedate    = "tedate";
        public static string Heart_mtstatus  = "mtstatus";

        /// <summary>
        /// Funds flow keys; the reference number uses "rnno", as CommitOrder_ordernumber does, and
        /// "ortime" matches LimitOrder_ordertime.
        /// </summary>
        public static string FundsFlow_req_did           = "did";
        public static string FundsFlow_req_begintime     = "bndate";
        public static string FundsFlow_req_endtime       = "eddate";
        public static string FundsFlow_fwid              = "fwid";
        public static string FundsFlow_did               = "did";
        public static string FundsFlow_fwtype            = "fwtype";
        public static string FundsFlow_amount            = "amount";
        public static string FundsFlow_balance           = "balance";
        public static string FundsFlow_rnno              = "rnno";
        public static string FundsFlow_desc              = "desc";
        public static string FundsFlow_ortime            = "ortime";
        public static string FundsFlow_tradedate         = "tedate";

        /// <summary>
        /// Summary report requests use the shared did and bndate/eddate keys, and its record keys
        /// are the plain words funds, openorder, holdorder, closeorder and limitorder, not the
        /// short body section keys above.
        /// </summary>
        public static string SummaryReport_req_did = "did";
        public static string SummaryReport_req_begintime = "bndate";
        public static string SummaryReport_req_endtime = "eddate";
        public static string SummaryReport_Record_funds = "funds";
        public static string SummaryReport_Record_openorder = "openorder";
        public static string SummaryReport_Record_holdorder = "holdorder";
        public static string SummaryReport_Record_closeorder = "closeorder";
        public static string SummaryReport_Record_limitorder = "limitorder";

        //提示公告
        public static string Bulletin_Info_did = "did";
        public static string Bulletin_Info_id = "nsid";              //消息id
        public static string Bulletin_Info_title = "nstitle";        //主题
        public static string Bulletin_Info_content = "nscontent";    //内容
        public static string Bulletin_Info_time = "cedate";          //发送时间
        public static string Bulletin_Info_sendername = "sname";     //发送者姓名/名称
        public static string Bulletin_Info_validtime = "vddate";     //生效时间

        public static string Bulletin_req_did = "did";               //交易账号did
        public static string Bulletin_req_newstype = "nstype";       //消息分类   null 所有消息 0-公告 1-告示
        public static string Bulletin_req_usertype = "urtype";       //发送者类型 null 所有消息 0-交易商发布 1-系统发布
        public static string Bulletin_req_begintime = "bndate";      //开始时间 yyyyMMdd
        public static string Bulletin_req_endtime = "eddate";        //结束时间 yyyyMMdd

        /// <summary>
        /// Money in/out form keys; the password goes under "mpwd", the same string as
        /// Mall_MoneyIn_req_pwd.
        /// </summary>
        public static string MoneyInOutForm_req_did   = "did";
        public static string MoneyInOutForm_req_type  = "type";
         public static string MoneyInOutForm_req_money = "money";    //交易金额(精确)
        public static string MoneyInOutForm_req_mpwd   = "mpwd";

        /// <summary>
        /// Bank info keys; the time range here uses "bntime"/"edtime", not the "bndate"/"eddate"
        /// keys of the history requests.
        /// </summary>
        public static string BankInfo_req_did    = "did";
        public static string BankInfo_did        = "did";
        public static string BankInfo_bankid     = "bid";
        public static string BankInfo_bankname   = "bname";
		public static string BankInfo_bntime     = "bntime";
		public static string BankInfo_edtime     = "edtime";

        //预警信息
        public static string Warn_info_id = "id";
        /// <summary>
        /// Warning keys. Warn_info_soundname is stored under "sound" and Warn_info_warncount under
        /// "wcount", so for these two the field name and string differ.
        /// </summary>
        public static string Warn_info_type = "type";
        public static string Warn_info_condition = "condition";
        public static string Warn_info_way = "way";
        public static string Warn_info_effectivetime = "effectivetime";
        public static string Warn_info_status = "status";
        public static string Warn_info_lastwarntime = "lastwarntime";
        public static string Warn_info_limit = "limit";
        public static string Warn_info_soundname = "sound";
        public static string Warn_info_warncount = "wcount";

        //K线价格
        public static string Chart_symbolid = "id";
	    /// <summary>
	    /// Chart keys use one- or two-letter strings. Chart_count "c" is also TickChart_count and
	    /// LeaveMessage_req_count, and Chart_symbolid "id" is also TickChart_symbolid and
	    /// Chart_TimeLine_id.
	    /// </summary>
	    public static string Chart_quotetype = "kt";
        public static string Chart_time	 = "b";
        public static string Chart_count = "c";
        public static string Chart_directiontype = "d";
        public static string Chart_begintime = "bt";
        public static string Chart_endtime = "et";

        //分时价格
        public static string TickChart_symbolid = "id";
        public static string TickChart_count = "c";

        //留言
        public static string LeaveMessage_req_uid = "uid";
        /// <summary>
        /// LeaveMessage_req_asktitle and LeaveMessage_req_akcontent hold the same strings as
        /// LeaveMessage_aktitle and LeaveMessage_akcontent; the ar* keys have no request
        /// counterpart.
        /// </summary>
        public static string LeaveMessage_req_count = "c";
        public static string LeaveMessage_req_asktitle = "aktitle";
        public static string LeaveMessage_req_akcontent = "akcontent";
        public static string LeaveMessage_id = "id";
        public static string LeaveMessage_aktitle = "aktitle";
        public static string LeaveMessage_akcontent = "akcontent";
        public static string LeaveMessage_aktime = "aktime";
        public static string LeaveMessage_artitle = "artitle";
        public static string LeaveMessage_arcontent = "arcontent";
        public static string LeaveMessage_artime = "artime";

        //获取分组信息
        public static string GroupInfo_req_membernumbe = "num";
        /// <summary>
        /// GroupInfo_groupid "gpid" equals RegisterAccount_req_groupId, so the group id key is
        /// identical in the group list and in the register request.
        /// </summary>
        public static string GroupInfo_groupid = "gpid";
        public static string GroupInfo_groupname = "gpname";

        //账号检查
        public static string CheckAccountInfo_req_Account = "an";
        public static string CheckAccountInfo_returnflag = "rnflag";

        //注册账号
        public static string RegisterAccount_req_groupId = "gpid";
        /// <summary>
        /// Register keys. The password uses "pwd", unlike LoginInfo_req_password, while the account
        /// and check code keys match the login request.
        /// </summary>
        public static string RegisterAccount_req_account = "an";
        public static string RegisterAccount_req_password = "pwd";
        public static string RegisterAccount_req_sex = "sex";
        public static string RegisterAccount_req_pstype = "pstype";
        public static string RegisterAccount_req_pscode = "pscode";
        public static string RegisterAccount_req_name = "name";
        public static string RegisterAccount_req_mobile = "mobile";
        public static string RegisterAccount_req_phone = "phone";
        public static string RegisterAccount_req_email = "email";
        public static string RegisterAccount_req_address = "address";
        public static string RegisterAccount_req_checkcodeid = "vi";
        public static string RegisterAccount_req_checkcode = "vc";

        //推送资金变动状态
        public static string MoneyInout_System_did = "did";
        /// <summary>
        /// Money in/out push keys: did, type, deal time and amount; "amount" is also
        /// FundsFlow_amount.
        /// </summary>
        public static string MoneyInout_System_type = "type";
        public static string MoneyInout_System_deal_time = "dltime";
        public static string MoneyInout_System_amount = "amount";        

        //ContractInfoCard
        public static string ContractInfoCard_col_direction = "direction";
        /// <summary>
        /// Column keys are plain words; "price" also appears in switch-hold, wait-in/out storage,
        /// delivery and switched rows.
        /// </summary>
        public static string ContractInfoCard_col_price = "price";
        public static string ContractInfoCard_col_volume = "volume";

        //跟新行情广播数据状态
        public static string DataPacket_body_lpq = "lpq";

        //时分字段
        public static string Chart_TimeLine_id = "id";

        #region 仓单业务

        #region 查询仓单
        /// <summary>
        /// Receipt query filters: did, receipt code, warehouse id and contract id, the same four
        /// strings as WarehouseReceiptFlow_req_*.
        /// </summary>
        public static string WarehouseReceipt_req_did = "did";
        public static string WarehouseReceipt_req_rpcode = "rpcode";
        public static string WarehouseReceipt_req_whid = "whid";
        public static string WarehouseReceipt_req_ctid = "ctid";
        #endregion

        #region 查询返回报文
        /// <summary>
        /// Receipt replies put their rows under "mr", as do the detail, flow, deliver and warehouse
        /// groups; SwitchHold, WaitInOutStorage, Schedule, Delivery and switched use "lst" instead,
        /// so the list key depends on the group.
        /// </summary>
        public static string WarehouseReceipt_res_body = "mr";
        public static string WarehouseReceipt_res_rpid = "rpid";
        public static string WarehouseReceipt_res_rpcode = "rpcode";
        public static string WarehouseReceipt_res_whid = "whid";
        public static string WarehouseReceipt_res_whname = "whname";
        public static string WarehouseReceipt_res_ctid = "ctid";
        public static string WarehouseReceipt_res_ctname = "ctname";
        public static string WarehouseReceipt_res_drcode = "drcode";
        public static string WarehouseReceipt_res_drname = "drname";
        /// <summary>
        /// Weight keys: "wght", "wghtsd" and "diff" recur with the same strings in the detail,
        /// deliver and deliver detail groups, and "wghtunit" in both deliver groups.
        /// </summary>
        public static string WarehouseReceipt_res_wghtunit = "wghtunit";
        public static string WarehouseReceipt_res_wghtsd = "wghtsd";
        public static string WarehouseReceipt_res_wght = "wght";
        public static string WarehouseReceipt_res_diff = "diff";
        public static string WarehouseReceipt_res_qty = "qty";
        public static string WarehouseReceipt_res_time = "time";
        #endregion
        #endregion
        #region 查询仓单栏目
        /// <summary>
        /// The detail request sends receipt ids under "rpids", while each returned row holds one id
        /// under "rpid".
        /// </summary>
        public static string WarehouseReceiptDetail_req_did = "did";
        public static string WarehouseReceiptDetail_req_rpids = "rpids";
        #endregion
        #region 返回报文栏目
        public static string WarehouseReceiptDetail_res_body = "mr";
        public static string WarehouseReceiptDetail_res_rpid = "rpid";
        public static string WarehouseReceiptDetail_res_rpcode = "rpcode";
        public static string WarehouseReceiptDetail_res_whid = "whid";
        public static string WarehouseReceiptDetail_res_whname = "whname";
        public static string WarehouseReceiptDetail_res_ctid = "ctid";
        public static string WarehouseReceiptDetail_res_ctname = "ctname";
        /// <summary>
        /// Each detail row carries bnid and bncode; WarehouseReceiptApply_req_bnids holds "bnids",
        /// a separate key.
        /// </summary>
        public static string WarehouseReceiptDetail_res_bnid = "bnid";
        public static string WarehouseReceiptDetail_res_bncode = "bncode";
        public static string WarehouseReceiptDetail_res_dan = "dan";
        public static string WarehouseReceiptDetail_res_san = "san";
        public static string WarehouseReceiptDetail_res_brand = "brand";
        public static string WarehouseReceiptDetail_res_wghtsd = "wghtsd";
        public static string WarehouseReceiptDetail_res_wght = "wght";
        public static string WarehouseReceiptDetail_res_diff = "diff";
        public static string WarehouseReceiptDetail_res_status = "status";
        public static string WarehouseReceiptDetail_res_qly = "qly";
        public static string WarehouseReceiptDetail_res_time = "time";
        public static string WarehouseReceiptDetail_res_indexno = "indexno";
        #endregion
        #region 询仓单变更记录
        public static string WarehouseReceiptFlow_req_did = "did";
        public static string WarehouseReceiptFlow_req_rpcode = "rpcode";
        public static string WarehouseReceiptFlow_req_whid = "whid";
        public static string WarehouseReceiptFlow_req_ctid = "ctid";
        #endregion
        #region 返回报文变更记录
        /// <summary>
        /// Flow rows hold "ope" and "opetype" with an "opetypestr" companion; "ope" is also
        /// WarehouseReceiptApply_req_ope, Delivery_res_ope and OutStorage_Dev_Flow_resp_operate.
        /// </summary>
        public static string WarehouseReceiptFlow_res_body = "mr";
        public static string WarehouseReceiptFlow_res_rpid = "rpid";
        public static string WarehouseReceiptFlow_res_rpcode = "rpcode";
        public static string WarehouseReceiptFlow_res_whid = "whid";
        public static string WarehouseReceiptFlow_res_whname = "whname";
        public static string WarehouseReceiptFlow_res_ctid = "ctid";
        public static string WarehouseReceiptFlow_res_ctname = "ctname";
        public static string WarehouseReceiptFlow_res_qty = "qty";
        public static string WarehouseReceiptFlow_res_drcode = "drcode";
        public static string WarehouseReceiptFlow_res_drname = "drname";
        public static string WarehouseReceiptFlow_res_ope = "ope";
        public static string WarehouseReceiptFlow_res_opetype = "opetype";
        public static string WarehouseReceiptFlow_res_opetype_str = "opetypestr";
        public static string WarehouseReceiptFlow_res_time = "time";
        public static string WarehouseReceiptFlow_res_descn = "descn";

        #endregion
        #region 申请交割仓单
        /// <summary>
        /// Apply request keys; "descn" is also used by the flow, deliver, warehouse, delivery and
        /// storage groups.
        /// </summary>
        public static string WarehouseReceiptApply_req_did = "did";
        public static string WarehouseReceiptApply_req_whid = "whid";
        public static string WarehouseReceiptApply_req_ctid = "ctid";
        public static string WarehouseReceiptApply_req_ope = "ope";
        public static string WarehouseReceiptApply_req_opesrc = "opesrc";
        public static string WarehouseReceiptApply_req_descn = "descn";
        //激活交割仓单
        public static string WarehouseReceiptApply_req_dlpwd = "dlpwd";
        /// <summary>
        /// Activation keys. WarehouseReceiptApply_req_dlpwd is "dlpwd" while
        /// WarehouseReceiptChangePwd_req_delpwd is "delpwd", so supplying the password here and
        /// setting it use different key strings; transactor, certtype and certcode match the
        /// deliver reply keys.
        /// </summary>
        public static string WarehouseReceiptApply_req_bnids = "bnids";
        public static string WarehouseReceiptApply_req_transactor = "transactor";
        public static string WarehouseReceiptApply_req_certtype = "certtype";
        public static string WarehouseReceiptApply_req_certcode = "certcode";
        #endregion
        #region 查询交割记录
        /// <summary>
        /// Deliver query has two date ranges, stdate/eddate and dlstdate/dleddate, each pair under
        /// its own keys.
        /// </summary>
        public static string WarehouseReceiptDeliver_req_did = "did";
        public static string WarehouseReceiptDeliver_req_dlcode = "dlcode";
        public static string WarehouseReceiptDeliver_req_status = "status";
        public static string WarehouseReceiptDeliver_req_stdate = "stdate";
        public static string WarehouseReceiptDeliver_req_eddate = "eddate";
        public static string WarehouseReceiptDeliver_req_dlstdate = "dlstdate";
        public static string WarehouseReceiptDeliver_req_dleddate = "dleddate";
        public static string WarehouseReceiptDeliver_req_whid = "whid";
        public static string WarehouseReceiptDeliver_req_ctid = "ctid";
        #endregion

        #region 表头公共部分
        /// <summary>
        /// Deliver rows. status has a statusstr companion and certtype a certtypestr companion;
        /// "rpcodes" is a separate key from the "rpcode" of receipt rows.
        /// </summary>
        public static string WarehouseReceiptDeliver_res_body = "mr";
        public static string WarehouseReceiptDeliver_res_dlid = "dlid";
        public static string WarehouseReceiptDeliver_res_dlcode = "dlcode";
        public static string WarehouseReceiptDeliver_res_whid = "whid";
        public static string WarehouseReceiptDeliver_res_whname = "whname";
        public static string WarehouseReceiptDeliver_res_ctid = "ctid";
        public static string WarehouseReceiptDeliver_res_ctname = "ctname";
        public static string WarehouseReceiptDeliver_res_drcode = "drcode";
        public static string WarehouseReceiptDeliver_res_drname = "drname";
        public static string WarehouseReceiptDeliver_res_status = "status";
        public static string WarehouseReceiptDeliver_res_status_str = "statusstr";
        public static string WarehouseReceiptDeliver_res_rpcodes = "rpcodes";
        public static string WarehouseReceiptDeliver_res_descn = "descn";
        public static string WarehouseReceiptDeliver_res_transactor = "transactor";
        public static string WarehouseReceiptDeliver_res_certtype = "certtype";
        public static string WarehouseReceiptDeliver_res_certtype_str = "certtypestr";
        public static string WarehouseReceiptDeliver_res_certcode = "certcode";
        public static string WarehouseReceiptDeliver_res_fee = "fee";
        public static string WarehouseReceiptDeliver_res_editor = "editor";
        public static string WarehouseReceiptDeliver_res_auditor = "auditor";
        public static string WarehouseReceiptDeliver_res_wghtunit = "wghtunit";
        public static string WarehouseReceiptDeliver_res_wghtsd = "wghtsd";
        public static string WarehouseReceiptDeliver_res_wght = "wght";
        public static string WarehouseReceiptDeliver_res_diff = "diff";
        public static string WarehouseReceiptDeliver_res_qty = "qty";
        public static string WarehouseReceiptDeliver_res_dltime = "dltime";
        public static string WarehouseReceiptDeliver_res_shorttime = "shorttime";
        #endregion


        /// <summary>
        /// WarehouseReceiptDeliver_res_time uses "time", the same key as receipt, flow and
        /// warehouse rows.
        /// </summary>
        public static string WarehouseReceiptDeliver_res_time = "time";
        #region 设置/修改仓单提货密码
        public static string WarehouseReceiptChangePwd_req_did = "did";
        /// <summary>
        /// Change-password keys use "delcode" and "delpwd"; the deliver groups use "dlcode" for
        /// their code, so these strings differ from those keys.
        /// </summary>
        public static string WarehouseReceiptChangePwd_req_delcode = "delcode";
        public static string WarehouseReceiptChangePwd_req_delpwd = "delpwd";
        #endregion
        #region 取消激活交割仓单
        public static string WarehouseReceiptCancleDel_req_did = "did";
        /// <summary>
        /// Cancelling an activation takes the deliver id under "dlid", the same key as the deliver
        /// rows.
        /// </summary>
        public static string WarehouseReceiptCancleDel_req_dlid = "dlid";
        #endregion
        #region 交割仓查询
        /// <summary>
        /// Warehouse list rows sit under "mr". WareHouse_id, WareHouse_code, WareHouse_name,
        /// WareHouse_createtime and WareHouse_remark in the last region hold the same strings as
        /// WareHouse_whid, WareHouse_whcode, WareHouse_whname, WareHouse_time and WareHouse_descn
        /// here, so each of these keys has two field names.
        /// </summary>
        public static string Get_Warehouse_Body = "mr";
        public static string WareHouse_whid = "whid";
        public static string WareHouse_whcode = "whcode";
        public static string WareHouse_whname = "whname";
        public static string WareHouse_contact = "contact";
        /// <summary>
        /// WareHouse_telephone is "tel", the same as LoginInfo_Tel, DeliverApply_apply_TelephoneNo,
        /// Delivery_tel and OutStorage_Apply_tel.
        /// </summary>
        public static string WareHouse_telephone = "tel";
        public static string WareHouse_email = "email";
        public static string WareHouse_stauts = "status";
        public static string WareHouse_address = "address";
        public static string WareHouse_founder = "creator";
        public static string WareHouse_time = "time";
        public static string WareHouse_descn = "descn";
        #endregion

        #region 查询交割信息明细
        public static string WarehouseReceiptDeliverDetail_req_did = "did";
        public static string WarehouseReceiptDeliverDetail_req_dlid = "dlid";
        #endregion
        #region 返回报文栏目
        /// <summary>
        /// Deliver detail splits its reply into three parts keyed "hd", "mr" and "bn"; "hd" is the
        /// same string as DataPacket_head.
        /// </summary>
        public static string WarehouseReceiptDeliverDetail_res_body_hd = "hd";
        public static string WarehouseReceiptDeliverDetail_res_body_mr = "mr";
        public static string WarehouseReceiptDeliverDetail_res_body_bn = "bn";

        /// <summary>
        /// Keys without _mr_ or _bn_ in their names belong to the hd part. "san", "dan", "wghtsd"
        /// and "wght" appear in all three parts, so only the part being read tells which one a
        /// value came from.
        /// </summary>
        public static string WarehouseReceiptDeliverDetail_res_dlid = "dlid";
        public static string WarehouseReceiptDeliverDetail_res_dlcode = "dlcode";
        public static string WarehouseReceiptDeliverDetail_res_whid = "whid";
        public static string WarehouseReceiptDeliverDetail_res_whname = "whname";
        public static string WarehouseReceiptDeliverDetail_res_ctid = "ctid";
        public static string WarehouseReceiptDeliverDetail_res_ctname = "ctname";
        public static string WarehouseReceiptDeliverDetail_res_drcode = "drcode";
        public static string WarehouseReceiptDeliverDetail_res_drname = "drname";
        public static string WarehouseReceiptDeliverDetail_res_qty = "qty";
        public static string WarehouseReceiptDeliverDetail_res_status = "status";
        public static string WarehouseReceiptDeliverDetail_res_time = "time";
        public static string WarehouseReceiptDeliverDetail_res_dltime = "dltime";
        public static string WarehouseReceiptDeliverDetail_res_rpcodes = "rpcodes";
        public static string WarehouseReceiptDeliverDetail_res_descn = "descn";
        public static string WarehouseReceiptDeliverDetail_res_transactor = "transactor";
        public static string WarehouseReceiptDeliverDetail_res_certtype = "certtype";
        public static string WarehouseReceiptDeliverDetail_res_certcode = "certcode";
        public static string WarehouseReceiptDeliverDetail_res_fee = "fee";
        public static string WarehouseReceiptDeliverDetail_res_editor = "editor";
        public static string WarehouseReceiptDeliverDetail_res_auditor = "auditor";
        public static string WarehouseReceiptDeliverDetail_res_san = "san";
        public static string WarehouseReceiptDeliverDetail_res_dan = "dan";
        public static string WarehouseReceiptDeliverDetail_res_wghtunit = "wghtunit";
        public static string WarehouseReceiptDeliverDetail_res_wghtsd = "wghtsd";
        public static string WarehouseReceiptDeliverDetail_res_wght = "wght";
        public static string WarehouseReceiptDeliverDetail_res_diff = "diff";
        /// <summary>
        /// Row keys under "mr": brand, san, dan, qty and the four weight keys.
        /// </summary>
        public static string WarehouseReceiptDeliverDetail_res_mr_brand = "brand";
        public static string WarehouseReceiptDeliverDetail_res_mr_san = "san";
        public static string WarehouseReceiptDeliverDetail_res_mr_dan = "dan";
        public static string WarehouseReceiptDeliverDetail_res_mr_qty = "qty";
        public static string WarehouseReceiptDeliverDetail_res_mr_wghtunit = "wghtunit";
        public static string WarehouseReceiptDeliverDetail_res_mr_wghtsd = "wghtsd";
        public static string WarehouseReceiptDeliverDetail_res_mr_wght = "wght";
        public static string WarehouseReceiptDeliverDetail_res_mr_diff = "diff";
        /// <summary>
        /// Row keys under "bn": receipt id "rpid", bnid and bncode, plus brand, weights, qly and
        /// indexno, matching the WarehouseReceiptDetail_res_* strings.
        /// </summary>
        public static string WarehouseReceiptDeliverDetail_res_bn_rpid = "rpid";
        public static string WarehouseReceiptDeliverDetail_res_bn_bnid = "bnid";
        public static string WarehouseReceiptDeliverDetail_res_bn_bncode = "bncode";
        public static string WarehouseReceiptDeliverDetail_res_bn_san = "san";
        public static string WarehouseReceiptDeliverDetail_res_bn_dan = "dan";
        public static string WarehouseReceiptDeliverDetail_res_bn_brand = "brand";
        public static string WarehouseReceiptDeliverDetail_res_bn_wghtsd = "wghtsd";
        public static string WarehouseReceiptDeliverDetail_res_bn_wght = "wght";
        public static string WarehouseReceiptDeliverDetail_res_bn_qly = "qly";
        public static string WarehouseReceiptDeliverDetail_res_bn_indexno = "indexno";
        #endregion

        #region 持仓移仓
        /// <summary>
        /// Switch-hold request: did, tpflag, rcid and a stdate/eddate range.
        /// </summary>
        public static string SwitchHold_req_did = "did";
        public static string SwitchHold_req_tpflag = "tpflag";
        public static string SwitchHold_req_rcid = "rcid";
        public static string SwitchHold_req_stdate = "stdate";
        public static string SwitchHold_req_eddate = "eddate";

        /// <summary>
        /// Rows under "lst". SwitchHold_res_cdno holds "ceno", the same string as
        /// CloseOrder_closeordernumber; SwitchHold_res_holddays and SwitchHold_res_reminddays equal
        /// HoldOrder_holddays and HoldOrder_remaindays.
        /// </summary>
        public static string SwitchHold_res_body = "lst";
        public static string SwitchHold_res_did = "did";
        public static string SwitchHold_res_rcid = "rcid";
        public static string SwitchHold_res_orno = "orno";
        public static string SwitchHold_res_hdno = "hdno";
        public static string SwitchHold_res_cdno = "ceno";
        public static string SwitchHold_res_ctid = "ctid";
        public static string SwitchHold_res_ctname = "ctname";
        public static string SwitchHold_res_bsflag = "bsflag";
        public static string SwitchHold_res_bsflagstr = "bsflagstr";
        public static string SwitchHold_res_qty = "qty";
        public static string SwitchHold_res_unstandard_qty = "sqty";
        public static string SwitchHold_res_price = "price";
        public static string SwitchHold_res_deferred = "deferred";
        public static string SwitchHold_res_time = "time";
        public static string SwitchHold_res_oetype = "oetype";
        public static string SwitchHold_res_oetypestr = "oetypestr";
        public static string SwitchHold_res_oracc = "oracc";
        public static string SwitchHold_res_holddays = "hddays";
        public static string SwitchHold_res_reminddays = "rndays";
        #endregion

        #region 待出入库
        public static string WaitInOutStorage_req_did = "did";
        public static string WaitInOutStorage_req_rcid = "rcid";
        public static string WaitInOutStorage_req_stdate = "stdate";
        public static string WaitInOutStorage_req_eddate = "eddate";
        public static string WaitInOutStorage_req_bsflag = "bsflag";
        public static string WaitInOutStorage_req_qty = "qty";


        /// <summary>
        /// WaitInOutStorage_req_body holds "lst", the same list key as SwitchHold_res_body.
        /// </summary>
        public static string WaitInOutStorage_req_body = "lst";
        public static string WaitInOutStorage_res_did = "did";
        public static string WaitInOutStorage_res_rcid = "rcid";
        public static string WaitInOutStorage_res_id = "id";
        public static string WaitInOutStorage_res_hdno = "hdno";
        public static string WaitInOutStorage_res_ctid = "ctid";
        public static string WaitInOutStorage_res_ctname = "ctname";
        public static string WaitInOutStorage_res_bsflag = "bsflag";
        public static string WaitInOutStorage_res_bsflagstr = "bsflagstr";
        public static string WaitInOutStorage_res_qty = "qty";
        public static string WaitInOutStorage_res_unstandard_qty = "sqty";
        /// <summary>
        /// Quantities: qty, freezeqty and canqty, with sqty and scanqty as unstandard companions;
        /// freezeqty has no unstandard key.
        /// </summary>
        public static string WaitInOutStorage_res_freezeqty = "freezeqty";
        public static string WaitInOutStorage_res_canqty = "canqty";
        public static string WaitInOutStorage_res_unstandard_canqty = "scanqty";
        public static string WaitInOutStorage_res_price = "price";
        public static string WaitInOutStorage_res_floatpl = "floatpl";
        public static string WaitInOutStorage_res_time = "time";
        #endregion

        #region 约转现
        /// <summary>
        /// Schedule request keys: did, ioid, qty, fee and type.
        /// </summary>
        public static string Schedule_req_did = "did";
        public static string Schedule_req_ioid = "ioid";
        public static string Schedule_req_qty = "qty";//标准合约手数
        public static string Schedule_req_fee = "fee";
        public static string Schedule_req_type = "type";


        /// <summary>
        /// Total query filters include a start date "stdate" and an interval under "daysinterval";
        /// the rows use "intervaldays" instead, so request and reply use different strings for the
        /// interval.
        /// </summary>
        public static string Schedule_total_req_did = "did";
        public static string Schedule_total_req_ctid = "ctid";
        public static string Schedule_total_req_type = "type";
        public static string Schedule_total_req_status = "status";
        public static string Schedule_total_req_days = "days";
        public static string Schedule_total_req_stdate = "stdate";
        public static string Schedule_total_req_daysinterval = "daysinterval";



        /// <summary>
        /// Total rows sit under "lst", each with its own id and an sdid; Schedule_detail_req_sdid
        /// and Schedule_accept_req_sdid use the same "sdid" key.
        /// </summary>
        public static string Schedule_total_res_body = "lst";
        public static string Schedule_total_res_id = "id";
        public static string Schedule_total_res_sdid = "sdid";
        public static string Schedule_total_res_ctid = "ctid";
        public static string Schedule_total_res_ctname = "ctname";
        public static string Schedule_total_res_ptype = "ptype";
        public static string Schedule_total_res_ptypestr = "ptypestr";
        public static string Schedule_total_res_qty = "qty";
        public static string Schedule_total_res_unstandard_qty = "sqty";
        public static string Schedule_total_res_fee = "fee";
        public static string Schedule_total_res_intervaldays = "intervaldays";
        public static string Schedule_total_res_days = "days";
        /// <summary>
        /// Rows use "sttime"/"edtime" for their span, the same strings as
        /// switched_req_sttime/edtime and Mall_MoneyIn_Time_req_sttime/edtime.
        /// </summary>
        public static string Schedule_total_res_sttime = "sttime";
        public static string Schedule_total_res_edtime = "edtime";
        public static string Schedule_total_res_status = "status";
        public static string Schedule_total_res_statusstr = "statusstr";



        public static string Schedule_detail_req_did = "did";
        public static string Schedule_detail_req_sdid = "sdid";


        public static string Schedule_detail_res_body = "lst";
        public static string Schedule_detail_res_id = "id";
        public static string Schedule_detail_res_sdid = "sdid";
        public static string Schedule_detail_res_ctid = "ctid";
        public static string Schedule_detail_res_bsflag = "bsflag";
        public static string Schedule_detail_res_bsflagstr = "bsflagstr";
        public static string Schedule_detail_res_ctname = "ctname";
        public static string Schedule_detail_res_qty = "qty";
        public static string Schedule_detail_res_unstandard_qty = "sqty";
        public static string Schedule_detail_res_fee = "fee";
        public static string Schedule_detail_res_time = "time";

        public static string Schedule_accept_req_did = "did";
        public static string Schedule_accept_req_sdid = "sdid";
        #endregion

        #region 现货申报
        /// <summary>
        /// Delivery request filters: status, a stdate/eddate range and ctid.
        /// </summary>
        public static string Delivery_req_did = "did";
        public static string Delivery_req_status = "status";
        public static string Delivery_req_stdate = "stdate";
        public static string Delivery_req_eddate = "eddate";
        public static string Delivery_req_ctid = "ctid";

        /// <summary>
        /// Delivery rows under "lst": trade id and name, bsflag with bsflagstr, quantities, price,
        /// money and dlytime, plus status and ispostinvoice, each with a str companion.
        /// </summary>
        public static string Delivery_res_body = "lst";
        public static string Delivery_res_id = "id";
        public static string Delivery_res_code = "code";
        public static string Delivery_res_tradeid = "tradeid";
        public static string Delivery_res_tradename = "tradename";
        public static string Delivery_res_ctid = "ctid";
        public static string Delivery_res_ctname = "ctname";
        public static string Delivery_res_bsflag = "bsflag";
        public static string Delivery_res_bsflagstr = "bsflagstr";
        public static string Delivery_res_qty = "qty";
        public static string Delivery_res_unstandard_qty = "sqty";
        public static string Delivery_res_price = "price";
        public static string Delivery_res_money = "money";
        public static string Delivery_res_dlytime = "dlytime";
        public static string Delivery_res_status = "status";
        public static string Delivery_res_statusstr = "statusstr";
        public static string Delivery_res_ispostinvoice = "ispostinvoice";
        public static string Delivery_res_ispostinvoicestr = "ispostinvoicestr";
        public static string Delivery_res_ope = "ope";

        /// <summary>
        /// Confirm_Post_Invoice and Delivery_Post_Invoice share "did" and "dlyid"; the post request
        /// adds invoiceb64 and invoiceext.
        /// </summary>
        public static string Confirm_Post_Invoice_did = "did";
        public static string Confirm_Post_Invoice_dlyid = "dlyid";

        public static string Delivery_Post_Invoice_req_did = "did";
        public static string Delivery_Post_Invoice_req_dlyid = "dlyid";
        public static string Delivery_Post_Invoice_req_invoiceb64 = "invoiceb64";
        public static string Delivery_Post_Invoice_req_invoiceext = "invoiceext";

        #endregion


        /// <summary>
        /// Hold totals: buy, sell and diff quantities plus canqty, each with an "s"-prefixed
        /// unstandard companion; HHoldOrdertotal_opentime holds "ontime".
        /// </summary>
        public static string HoldOrdertotal_contractid = "ctid";
        public static string HoldOrdertotal_othername  = "ctorname";
        public static string HoldOrdertotal_buyqty     = "buyqty";
        public static string HoldOrdertotal_sellqty    = "sellqty";
        public static string HoldOrdertotal_diffqty    = "diffqty";
        public static string HoldOrdertotal_bsflag     = "bsflag";
        public static string HoldOrdertotal_canqty     = "canqty";
        public static string HHoldOrdertotal_opentime    = "ontime";
        public static string HoldOrdertotal_UnStandard_buyqty     = "sbuyqty";
        public static string HoldOrdertotal_UnStandard_sellqty    = "ssellqty";        
        public static string HoldOrdertotal_UnStandard_diffqty    = "sdiffqty";
        public static string HoldOrdertotal_UnStandard_canqty     = "scanqty";

        /// <summary>
        /// switched requests use "sttime"/"edtime" for their range rather than stdate/eddate, and
        /// rows come back under "lst".
        /// </summary>
        public static string switched_req_did              = "did";
        public static string switched_req_ctid             = "ctid";
        public static string switched_req_bsflag           = "bsflag";
        public static string switched_req_sttime           = "sttime";
        public static string switched_req_edtime           = "edtime";
        public static string switched_res_ctid             = "ctid";
        public static string switched_res_ctname           = "ctname";
        public static string switched_res_bsflag           = "bsflag";
        public static string switched_res_qty              = "qty";
        public static string switched_res_price            = "price";
        public static string switched_res_time             = "time";
        public static string switched_res_body             = "lst";

        #endregion

        #endregion

    

        #region 交收、商城及仓库

        //下单（同 12201）
        public static string CommitOrder_fid = "did";
        /// <summary>
        /// Order keys beyond the first CommitOrder group: trfid, mkprice, slprice, tpprice, point
        /// and bhqty; CommitOrder_holdorderid and CommitOrder_qty repeat "rnno" and "orqty".
        /// </summary>
        public static string CommitOrder_traderivalfid = "trfid";
        public static string CommitOrder_holdorderid = "rnno";
        public static string CommitOrder_marketprice = "mkprice";
        public static string CommitOrder_slprice = "slprice";
        public static string CommitOrder_tpprice = "tpprice";
        public static string CommitOrder_qty = "orqty";
        public static string CommitOrder_point = "point";
        public static string CommitOrder_backhandqty = "bhqty";
        //交收申请
        public static string DeliverApply_apply_IdCard = "idcard";
        /// <summary>
        /// Delivery application keys; "address" is also WareHouse_address and
        /// RegisterAccount_req_address, and DeliverApply_apply_DisDescription uses "descn".
        /// </summary>
        public static string DeliverApply_apply_TelephoneNo = "tel";
        public static string DeliverApply_apply_Name = "name";
        public static string DeliverApply_apply_CommunicateAddress = "address";
        public static string DeliverApply_apply_IsBill = "isbill";
        public static string DeliverApply_apply_BillHeader = "billhead";
        public static string DeliverApply_apply_BillType = "billtype";
        public static string DeliverApply_apply_PickupType = "pktype";
        public static string DeliverApply_apply_DisDescription = "descn";
        //交收提交
        public static string Delivery_fid = "fid";
        /// <summary>
        /// Delivery submit keys use "fid" rather than "did", as the mall and storage groups below
        /// do; Delivery_cfid, Delivery_orid, Delivery_dymode and Delivery_city appear only here.
        /// </summary>
        public static string Delivery_cfid = "cfid";
        public static string Delivery_orid = "orid";
        public static string Delivery_ctid = "ctid";
        public static string Delivery_bsflag = "bsflag";
        public static string Delivery_dymode = "dymode";
        public static string Delivery_qty = "qty";
        public static string Delivery_city = "city";
        public static string Delivery_name = "name";
        public static string Delivery_tel = "tel";
        public static string Delivery_descript = "descn";
        //商城充值查询
        public static string Mall_Get_MoneyIn_req_fid = "fid";
        /// <summary>
        /// Mall top-up query: fid, stdate/eddate and status, with rows carrying money, status,
        /// statusstr and time.
        /// </summary>
        public static string Mall_Get_MoneyIn_req_stdate = "stdate";
        public static string Mall_Get_MoneyIn_req_eddate = "eddate";
        public static string Mall_Get_MoneyIn_req_status = "status";
        public static string Mall_Get_MoneyIn_resp_money = "money";
        public static string Mall_Get_MoneyIn_resp_status = "status";
        public static string Mall_Get_MoneyIn_resp_statusstr = "statusstr";
        public static string Mall_Get_MoneyIn_resp_time = "time";
        //商城充值
        public static string Mall_MoneyIn_req_fid = "fid";
        /// <summary>
        /// Mall top-up request keys, followed by its time-window query keys: status, sttime/edtime
        /// and minmoney.
        /// </summary>
        public static string Mall_MoneyIn_req_money = "money";
        public static string Mall_MoneyIn_req_pwd = "mpwd";
        public static string Mall_MoneyIn_Time_req_status = "status";
        public static string Mall_MoneyIn_Time_req_sttime = "sttime";
        public static string Mall_MoneyIn_Time_req_edtime = "edtime";
        public static string Mall_MoneyIn_Time_req_minmoney = "minmoney";
        //交收单申请
        public static string OutStorage_Apply_fid = "fid";
        /// <summary>
        /// Storage order apply keys: fid, ctid, whid, qty, "descn" for the remark, and tel.
        /// </summary>
        public static string OutStorage_Apply_ctid = "ctid";
        public static string OutStorage_Apply_whid = "whid";
        public static string OutStorage_Apply_qty = "qty";
        public static string OutStorage_Apply_remark = "descn";
        public static string OutStorage_Apply_tel = "tel";
        //交收单状态变更
        public static string OutStorage_Apply_Change_req_fid = "fid";
        /// <summary>
        /// Status change takes fid, the order id under "id" and the status.
        /// </summary>
        public static string OutStorage_Apply_Change_req_id = "id";
        public static string OutStorage_Apply_Change_req_status = "status";
        //交收单流水
        public static string OutStorage_Dev_Flow_req_id = "id";
        /// <summary>
        /// Flow request and row keys share "id" and "delid"; rows add status, ope, time and descn.
        /// </summary>
        public static string OutStorage_Dev_Flow_req_delid = "delid";
        public static string OutStorage_Dev_Flow_resp_id = "id";
        public static string OutStorage_Dev_Flow_resp_delid = "delid";
        public static string OutStorage_Dev_Flow_resp_status = "status";
        public static string OutStorage_Dev_Flow_resp_operate = "ope";
        public static string OutStorage_Dev_Flow_resp_time = "time";
        public static string OutStorage_Dev_Flow_resp_remarks = "descn";
        //交收单查询
        public static string OutStorage_Query_req_fid = "fid";
        /// <summary>
        /// Storage query keys; OutStorage_Query_req_statuses is stored under the singular "status",
        /// and paging uses "page"/"pecount".
        /// </summary>
        public static string OutStorage_Query_req_delbtype = "delbtype";
        public static string OutStorage_Query_req_startdate = "stdate";
        public static string OutStorage_Query_req_enddate = "eddate";
        public static string OutStorage_Query_req_statuses = "status";
        public static string OutStorage_Query_req_ctid = "ctid";
        public static string OutStorage_Query_req_pageIndex = "page";
        public static string OutStorage_Query_req_pageSize = "pecount";
        //交收单查询返回
        public static string OutStorage_Query_res_id = "id";
        /// <summary>
        /// Storage query rows: code, contract and warehouse ids with names, qty, cprice and cmoney,
        /// status with statusstr, trade date "tedate" and creation time "time".
        /// </summary>
        public static string OutStorage_Query_res_code = "code";
        public static string OutStorage_Query_res_ctid = "ctid";
        public static string OutStorage_Query_res_ctname = "ctname";
        public static string OutStorage_Query_res_whid = "whid";
        public static string OutStorage_Query_res_whname = "whname";
        public static string OutStorage_Query_res_qty = "qty";
        public static string OutStorage_Query_res_cprice = "cprice";
        public static string OutStorage_Query_res_cmoney = "cmoney";
        public static string OutStorage_Query_res_status = "status";
        public static string OutStorage_Query_res_statusstr = "statusstr";
        public static string OutStorage_Query_res_tradedate = "tedate";
        public static string OutStorage_Query_res_createtime = "time";
        //仓库（同 13009 的 mr）
        public static string WareHouse_id = "whid";
        public static string WareHouse_code = "whcode";
        public static string WareHouse_name = "whname";
        public static string WareHouse_createtime = "time";
        public static string WareHouse_remark = "descn";
        /// <summary>
        /// WareHouse_req_whid is the request-side name for the same "whid" key as WareHouse_id and
        /// WareHouse_whid.
        /// </summary>
        public static string WareHouse_req_whid = "whid";
        //提货单消息号与类型
        public const int KEY_MSG_Case_13005 = 13005;
        /// <summary>
        /// Message numbers are const int, so they can serve as case labels in a switch;
        /// KEY_MSG_Type_Request is likewise a const int.
        /// </summary>
        public const int KEY_MSG_Case_13008 = 13008;
        public const int KEY_MSG_Type_Request = 1;
        /// <summary>
        /// KEY_MSG_Type_Response is a static field of the enum type
        /// GarriRel.library.enHSMessageType rather than a const, so it cannot be a switch case
        /// label, comparing it with an int such as KEY_MSG_Type_Request needs an explicit cast, and
        /// any code can reassign it.
        /// </summary>
        public static GarriRel.library.enHSMessageType KEY_MSG_Type_Response = GarriRel.library.enHSMessageType.ClientResponse;

        #endregion
    }
}
