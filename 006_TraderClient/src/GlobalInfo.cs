/*
 * Holds the trader client's shared state as static members of one partial class: the selected
 * service, login and fund objects, quote and contract lists, code-to-text lookup dictionaries, UI
 * and mail settings, and four global DataTables. The images, the icon, the quote filter dictionary
 * and the tables are built lazily on first read, and each setter can replace the cached value. The
 * per-account file paths combine the application base directory, g_oCurSelService and
 * g_oLoginInfo's trader account, so they can only be read after a service has been selected.
 * Message ids come from an atomic counter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using GarriRel.library;

namespace TraderClient
{
    internal partial class GlobalInfo
    {
        /// <summary>
        /// Lazily loads the "login_customer" background from Program.g_Picture on the first read.
        /// There is no lock, so two threads reading first at the same time can both call
        /// GetBackground. Assigning null makes the next read load it again.
        /// </summary>
        public static Image CustomerLoginBGImage
        {
            get
            {
                if (g_iCustomerLoginBGImage == null)
                {
                    g_iCustomerLoginBGImage = Program.g_Picture.GetBackground("login_customer");
                }
                return g_iCustomerLoginBGImage;
            }
            set { g_iCustomerLoginBGImage = value; }
        }
        /// <summary>
        /// Same lazy pattern as the background image, using the "mainicon" entry. Setting null
        /// forces a reload on the next read.
        /// </summary>
        public static Icon CustomerMainIcon
        {
            get
            {
                if (g_iCustomerMainIcon == null)
                {
                    g_iCustomerMainIcon = Program.g_Picture.GetIcon("mainicon");
                }
                return g_iCustomerMainIcon;
            }
            set { g_iCustomerMainIcon = value; }
        }
        public static string g_szDefaultLayoutXml_Custom
        {
            get { return string.Format("{0}\\userconfig\\{1}_{2}\\{3}\\defaultlayout.xml", g_szDomainPath, g_oCurSelService.m_szName, g_oCurSelService.m_lId, g_oLoginInfo.m_oTraderInfo.m_szAccount); }
        }
        /// <summary>
        /// Uses the app domain's base directory, so the config paths depend on where the executable
        /// lives and not on the process's working directory.
        /// </summary>
        public static string g_szDomainPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }
        /// <summary>
        /// 为 获得消息Id
        /// </summary>
        public static int g_iMsgQuantity
        {
            // Each read atomically increments the shared counter and returns the new value, so the
            // first read gives 1 and the next gives 2. Concurrent readers never get the same id
            // until the counter wraps from int.MaxValue to int.MinValue.
            get
            {
                return System.Threading.Interlocked.Increment(ref m_iMsgQuantity);
            }
        }
        public static string g_szAppVersion
        {
            // Calls CheckUpdate on every read instead of caching the result, unlike the
            // g_szVersion field.
            get { return CheckUpdate.Instance().GetVersion(); }
        }
        /// <summary>
        /// Point.Empty marks that no order form position has been recorded yet.
        /// </summary>
        public static Point g_pOrderFormLoaction = Point.Empty;
        public static Font g_fSystemCustomFont = SystemFonts.DefaultFont;
        private static Image g_iCustomerLoginBGImage = null;
        private static Icon g_iCustomerMainIcon = null;
        public static MyCustomInfo CustomInfo = new MyCustomInfo();
        public static DataGridViewSkin g_cDataGridViewSkin = new DataGridViewSkin();
        public static Icon g_iconGridViewLayOut = null;
        /// <summary>
        /// Null until the service list is assigned. g_oCurSelService holds the entry that the path
        /// properties read.
        /// </summary>
        public static Dictionary<long, MyService> g_dirServices = null;
        public static MyService g_oCurSelService = null;
        public static string g_szCompanyUrl = string.Empty;
        public static string g_szHelpUrl = string.Empty;
        public static bool g_bIsOpenAgent = false;
        public static IWebProxy g_oWebProxy = null;
        public static int g_iChartMaxLineCount = 0;
        public static string g_szDefaultLayoutXml = "config/defaultlayout.xml";
        public static string g_szVersion = "";
        /// <summary>
        /// The base name is the declaring type's namespace plus "Properties.Resources", which gives
        /// "TraderClient.Properties.Resources". It is looked up in the entry assembly rather than
        /// the executing one.
        /// </summary>
        public static ResourceManager ResManager = new ResourceManager(string.Format("{0}.{1}", MethodBase.GetCurrentMethod().DeclaringType.Namespace, "Properties.Resources"), Assembly.GetEntryAssembly());
        /// <summary>
        /// Joins three fields with '|': string.Format(g_MsgFormat, "a", "b", "c") yields "a|b|c".
        /// g_MsgFormat_Post does the same with two fields.
        /// </summary>
        public static string g_MsgFormat = "{0}|{1}|{2}";
        public static string g_MsgFormat_Post = "{0}|{1}";
        /// <summary>
        /// Backing counter for g_iMsgQuantity. It is only changed through Interlocked so that
        /// increments from several threads are not lost.
        /// </summary>
        private static int m_iMsgQuantity = 0;
        public static bool g_bIsShowBulletinForm = false;
        public static bool g_IsHasNewBulletin = false;
        public static AccountLocalSystemInfo g_oAccountLocalSystemInfo = new AccountLocalSystemInfo();
        public static Color g_cVistaFormColor = Color.FromArgb(0, 141, 216);
        /// <summary>
        /// Text shown in place of a price that has no value.
        /// </summary>
        public static string g_szPriceBlankFlag = "--";
        public static bool m_bIsSessionFailure = false;
        public static LoginInfo g_oLoginInfo = new LoginInfo();
        public static ContractArrayList g_oContractList = new ContractArrayList();
        public static QuoteArrayList g_oQuoteList = new QuoteArrayList();
        public static QuotePVArrayList g_oQuotePVList = new QuotePVArrayList();
        private static DataTable m_dtGlobalHoldOrder = null;
        private static DataTable m_dtGlobalWareHouse = null;
        private static DataTable m_dtGlobalLimitOrder = null;
        private static DataTable m_dtGlobalBankInfor = null;
        /// <summary>
        /// Returns qty as passed. A null qty gives an empty string, because concatenating null onto
        /// string.Empty adds nothing.
        /// </summary>
        public static string FormatQtyByBuyOrSell(int buysell, string qty)
        {
            string szReturn = string.Empty;
            szReturn += qty;
            return szReturn;
        }
        #region 全局数据表
        /// <summary>
        /// 全局 客户交易持仓信息

        /// </summary>

        public static DataTable g_dtHoldOrder
        {
            // Returns the cached table unless it is null or has no columns. In that case it builds
            // a fresh table with 12 hold-order columns, which drops whatever was there before.
            // Assigning a column-less table through the setter therefore gets replaced on the next
            // read. Columns.Add(string) creates string-typed columns.
            get
            {
                if (m_dtGlobalHoldOrder != null && m_dtGlobalHoldOrder.Columns.Count > 0)
                {
                    return m_dtGlobalHoldOrder;
                }
                else
                {
                    m_dtGlobalHoldOrder = new DataTable();
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_holdordernumber);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_did);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_contractid);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_othername);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_bsflag);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_qty);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_fzqty);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_openprice);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_holdprice);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_opentime);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_holddays);
                    m_dtGlobalHoldOrder.Columns.Add(MyKeys.HoldOrder_remaindays);

                    return m_dtGlobalHoldOrder;
                }
            }
            set { m_dtGlobalHoldOrder = value; }
        }
        /// <summary>
        /// 全局 Warehouse仓库     仓库信息

        /// </summary>
        public static DataTable g_dtWareHouse
        {
            // Same rebuild rule as g_dtHoldOrder, with ten warehouse columns keyed by MyKeys
            // names.
            get
            {
                if (m_dtGlobalWareHouse != null && m_dtGlobalWareHouse.Columns.Count > 0)
                {
                    return m_dtGlobalWareHouse;
                }
                else
                {
                    m_dtGlobalWareHouse = new DataTable();
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_whid);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_whcode);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_whname);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_contact);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_telephone);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_email);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_address);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_founder);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_time);
                    m_dtGlobalWareHouse.Columns.Add(MyKeys.WareHouse_descn);

                    return m_dtGlobalWareHouse;
                }
            }
            set { m_dtGlobalWareHouse = value; }
        }
        /// <summary>
        /// 全局 Limit候者单         限价单

        /// </summary>
        public static DataTable g_dtLimitOrder
        {
            // Same rebuild rule, with nine limit-order columns, including both ordered and traded
            // quantity.
            get
            {
                if (m_dtGlobalLimitOrder != null && m_dtGlobalLimitOrder.Columns.Count > 0)
                {
                    return m_dtGlobalLimitOrder;
                }
                else
                {
                    m_dtGlobalLimitOrder = new DataTable();
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_ordernumber);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_did);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_contractid);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_ocflag);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_bsflag);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_orderqty);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_tradeqty);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_orderstatus);
                    m_dtGlobalLimitOrder.Columns.Add(MyKeys.LimitOrder_orderoperator);

                    return m_dtGlobalLimitOrder;
                }
            }
            set { m_dtGlobalLimitOrder = value; }
        }
        /// <summary>
        /// 全局银行信息
        /// </summary>
        public static DataTable g_dtBankInfor
        {
            // Same rebuild rule, with five bank columns.
            get
            {
                if (m_dtGlobalBankInfor != null && m_dtGlobalBankInfor.Columns.Count > 0)
                {
                    return m_dtGlobalBankInfor;
                }
                else
                {
                    m_dtGlobalBankInfor = new DataTable();
                    m_dtGlobalBankInfor.Columns.Add(MyKeys.BankInfo_did);
                    m_dtGlobalBankInfor.Columns.Add(MyKeys.BankInfo_bankid);
                    m_dtGlobalBankInfor.Columns.Add(MyKeys.BankInfo_bankname);
                    m_dtGlobalBankInfor.Columns.Add(MyKeys.BankInfo_bntime);
                    m_dtGlobalBankInfor.Columns.Add(MyKeys.BankInfo_edtime);
                    return m_dtGlobalBankInfor;
                }
            }
            set { m_dtGlobalBankInfor = value; }
        }
        #endregion
        /// <summary>
        /// Handler signature for code that reacts to an incoming HSMessageStruct.
        /// </summary>
        public delegate void Del_MessageResponse(HSMessageStruct msg);
        public static double g_dbServerTimeDelay = 0;//服务器和客户端时间差，服务器时间 = 客户端时间 + g_dbServerTimeDelay

        /// <summary>
        /// Historical quote lists keyed by a long id. Starts empty.
        /// </summary>
        public static Dictionary<long, HisQuoteArrayList> m_dirHisQuote = new Dictionary<long, HisQuoteArrayList>();
        /// <summary>
        /// These code-to-display-text dictionaries start empty, so lookups only work once entries
        /// are added. The indexer throws KeyNotFoundException for an unknown code, while
        /// TryGetValue just returns false.
        /// </summary>
        public static Dictionary<int, string> dir_OrderOperateType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_BSType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_OrderDealType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_MarketStatusType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_MarginType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_ChargeType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_DeferredType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_AccountStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_FundsFlowType = new Dictionary<int, string>();
        public static Dictionary<string, string> dir_QTunit = new Dictionary<string, string>();
        public static Dictionary<int, string> dir_PapersType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_LimitOrderStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_LimitOrderCloseType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_OpenCloseType = new Dictionary<int, string>();
        /// <summary>
        /// -1 is the starting value before any market status has been stored.
        /// </summary>
        public static int g_iMarketStatus = -1;
        public static Dictionary<int, string> dir_QuoteType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_WarehouseReceiptFlow = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_DeliveryStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_Certtype = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_TraderLimiteType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_DeliverySecStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_Ispostinvoice = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_ScheduleStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_ScheuleApplyType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_ScheuleType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_PriceUnitType = new Dictionary<int, string>();

        /// <summary>
        /// 报警Warning相关type Do Not Change !!!!!!!!!!!!!!!!!!!!!!!!!亲
        /// </summary>
        public static Dictionary<string, string> g_dirWarnType = new Dictionary<string, string>();
        /// <summary>
        /// The warning lookups are keyed by strings rather than ints, unlike the dir_ dictionaries
        /// above.
        /// </summary>
        public static Dictionary<string, string> g_dirQuoteWarnCondition = new Dictionary<string, string>();
        public static Dictionary<string, string> g_dirWarnLimitTime = new Dictionary<string, string>();
        public static Dictionary<string, string> g_dirWarnWay = new Dictionary<string, string>();
        public static Dictionary<string, string> g_dirWarnStatus = new Dictionary<string, string>();
        public static Dictionary<string, string> g_dirFundsWarnCondition = new Dictionary<string, string>();
        public static Dictionary<string, string> g_dirFundsWarnItem = new Dictionary<string, string>();
        public static Dictionary<int, string> dir_ZanCanType = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_OrderType_order = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_OrderType_unorder = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_MallMoneyInStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_OutstorageStatus = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_LadingBillInvoiceBit = new Dictionary<int, string>();
        public static Dictionary<int, string> dir_ShipWay = new Dictionary<int, string>();
        /// <summary>
        /// Grid view settings keyed by a string name. Starts empty.
        /// </summary>
        public static Dictionary<string, DataGridViewSetting> g_dirViewSetting = new Dictionary<string, DataGridViewSetting>();
        public static TradeRivalArrayList g_oTradeRivalList = new TradeRivalArrayList();
        public static TraderFundInfo g_oTraderFundInfo = new TraderFundInfo();
        public static MallMoneyInInfo m_oMallMoneyInInfo = new MallMoneyInInfo();
        public static QuoteListFiltrateXML q_fXml = new QuoteListFiltrateXML();
        /// <summary>
        /// Backing field for f_QuoteDict. It stays null until the first read.
        /// </summary>
        private static Dictionary<string, string> m_fQuoteDict = null;
        /// <summary>
        /// Commodities chosen in QuoteListFiltrateForm, read from QuoteListFiltrate.xml on first use.
        /// </summary>
        public static Dictionary<string, string> f_QuoteDict
        {
            // The ?? operator loads the XML only while the field is null. If XmlToDict returns
            // null, the next read calls it again.
            get { return m_fQuoteDict ?? (m_fQuoteDict = q_fXml.XmlToDict()); }
        }
        public static bool g_bShowQuoteTick = true;
        public static bool g_bShowEquoteShortcut = true;
        public static bool g_bIsKquoteProtocolCompress = false;
        /// <summary>
        /// Zero means no default quantity is set for opening an order.
        /// </summary>
        public static decimal g_dbDefaultOpenOrderQty = 0;
        public static string g_szPhoneNo = string.Empty;
        /// <summary>
        /// Second field of a broadcast subject, the same as BizCommCenter's broadcasts use.
        /// </summary>
        public static int g_iSubindex_Biz = (int)enFunctionDealStep.BroadPostPackage;
        /// <summary>
        /// Reuses protocol codes: Request has the value of enHSMessageType.ClientQuery, and
        /// TraderClient has the value of enFunctionDealStep.BroadPostPackage, the same number
        /// stored in g_iSubindex_Biz.
        /// </summary>
        public enum g_enMsgOpType { Request = (int)enHSMessageType.ClientQuery, TraderClient = (int)enFunctionDealStep.BroadPostPackage }
        /// <summary>
        /// Mail settings start empty. The port defaults to 25 and SSL is off until they are
        /// assigned.
        /// </summary>
        public static string g_oSmtpserverAddress = string.Empty, g_oSmtpuserName = string.Empty, g_oSmtppassWord = string.Empty, g_oSmtpsenderAddress = string.Empty;
        public static int g_oSmtpserverPort = 25;
        public static bool g_oSmtpSSL = false;
        /// <summary>
        /// Points to warn.xml in the same per-service, per-account folder as
        /// g_szDefaultLayoutXml_Custom, and it throws in the same way while g_oCurSelService is
        /// null.
        /// </summary>
        public static string g_WarnInfoDefaultFile
        {
            get { return string.Format("{0}\\userconfig\\{1}_{2}\\{3}\\warn.xml", g_szDomainPath, g_oCurSelService.m_szName, g_oCurSelService.m_lId, g_oLoginInfo.m_oTraderInfo.m_szAccount); }
        }
    }
}
