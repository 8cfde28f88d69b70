// Stand-in trade server: funds (opening funds from data/funds.json), orders 12201 (open, and close by hold order or by
// contract), filled at once at the order price, with the records a trade leaves: limit, open, hold and close orders,
// funds flow; the panes that list today's records; the trade notice and the funds push on the WebSocket.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    partial class Account
    {
        public int Status = 5;   // 正常
        public decimal Fmg, Umg, Fzmg, Charge, Fzce, Pl, Pvbe, Rlbe, Atin, Atout, Deferred, Credit, Atlock, Mnrnfd, Rksp1, Rksp2;
        public decimal Balance { get { return Fmg + Umg + Fzmg + Fzce; } }
    }

    partial class Server
    {
        const int FlowCharge = 5, FlowClosePL = 6;   // funds-flow codes (手续费, 调期盈亏)
        long LastNo = DateTime.Now.Ticks / 10000000 % 100000 * 1000;
        // every record kept, all days; Holds are the open positions, HoldMg the margin each one uses
        public readonly List<JObject> Limits = new List<JObject>(), Opens = new List<JObject>(), Holds = new List<JObject>(), Closes = new List<JObject>(), Flows = new List<JObject>();
        readonly Dictionary<string, decimal> HoldMg = new Dictionary<string, decimal>();

        // data/funds.json: [{did, pvbe, rlbe, credit, mnrnfd, rksp1, rksp2, status}], the accounts' funds at start
        [Init]
        void InitFunds()
        {
            string f = Find("data/funds.json");
            if (!File.Exists(f)) return;
            foreach (JObject o in JArray.Parse(File.ReadAllText(f, Encoding.UTF8)))
            {
                Account a = Accounts.Values.FirstOrDefault(x => x.Did == (long)o["did"]);
                if (a == null) continue;
                a.Pvbe = (decimal?)o[MyKeys.TraderFunds_yesbalance] ?? 0; a.Rlbe = (decimal?)o[MyKeys.TraderFunds_yestodayfreemargin] ?? a.Pvbe;
                a.Credit = (decimal?)o[MyKeys.TraderFunds_credit] ?? 0; a.Mnrnfd = (decimal?)o[MyKeys.TraderFunds_mnrnfd] ?? 0;
                a.Rksp1 = (decimal?)o[MyKeys.TraderFunds_risk_step1] ?? 0; a.Rksp2 = (decimal?)o[MyKeys.TraderFunds_risk_step2] ?? 0;
                a.Status = (int?)o[MyKeys.TraderFunds_status] ?? a.Status;
                a.Fmg = a.Pvbe;
            }
        }

        // the caller's account; a did in the request must be the caller's own
        static Account Me(Req r)
        {
            if (r.Str(MyKeys.CommitOrder_did) != null && r.Long(MyKeys.CommitOrder_did) != r.Acc.Did) throw new Refused(-200001, "交易账号不符");
            return r.Acc;
        }

        string NextNo() { return (++LastNo).ToString(); }
        static decimal Num(JObject o, string k) { return (decimal?)o[k] ?? 0; }
        static decimal Money(decimal d) { return Math.Round(d, 2, MidpointRounding.AwayFromZero); }
        static JArray Rows(IEnumerable<JObject> rows) { return new JArray(rows); }
        static IEnumerable<JObject> Own(IEnumerable<JObject> rows, Account a) { return rows.Where(x => (long)x[MyKeys.HoldOrder_did] == a.Did); }
        static IEnumerable<JObject> Today(IEnumerable<JObject> rows, Account a) { string d = TradeDate(); return Own(rows, a).Where(x => (string)x[MyKeys.HoldOrder_tradedate] == d); }

        // margin and fee by the contract's types: 1 fixed per unit of quantity, 2 a rate of the value
        static decimal ByType(Contract c, string type, string rate, decimal price, decimal qty)
        {
            decimal k = Num(c.Row, rate);
            return Money((int?)c.Row[type] == 2 ? price * qty * c.Unit * k : qty * k);
        }

        static string Ctname(Contract c) { return (string)c.Row[MyKeys.Contract_symbolname]; }
        static int Dir(JObject hold) { return (int)hold[MyKeys.HoldOrder_bsflag] == (int)enBSType.Buy ? 1 : -1; }
        decimal FloatPL(Account a)
        {
            return Own(Holds, a).Sum(h => (GetContract((long)h[MyKeys.HoldOrder_contractid]).P - Num(h, MyKeys.HoldOrder_holdprice)) * Num(h, MyKeys.HoldOrder_qty) * GetContract((long)h[MyKeys.HoldOrder_contractid]).Unit * Dir(h));
        }

        JObject FundsRow(Account a)
        {
            return new JObject { { MyKeys.TraderFunds_did, a.Did }, { MyKeys.TraderFunds_status, a.Status }, { MyKeys.TraderFunds_fmg, a.Fmg }, { MyKeys.TraderFunds_umg, a.Umg },
                { MyKeys.TraderFunds_fzmg, a.Fzmg }, { MyKeys.TraderFunds_charge, a.Charge }, { MyKeys.TraderFunds_freezecharge, a.Fzce }, { MyKeys.TraderFunds_closepl, a.Pl },
                { MyKeys.TraderFunds_yesbalance, a.Pvbe }, { MyKeys.TraderFunds_yestodayfreemargin, a.Rlbe }, { MyKeys.TraderFunds_amountin, a.Atin }, { MyKeys.TraderFunds_amountout, a.Atout },
                { MyKeys.TraderFunds_deferred, a.Deferred }, { MyKeys.TraderFunds_credit, a.Credit }, { MyKeys.TraderFunds_atlock, a.Atlock }, { MyKeys.TraderFunds_mnrnfd, a.Mnrnfd },
                { MyKeys.TraderFunds_risk_step1, a.Rksp1 }, { MyKeys.TraderFunds_risk_step2, a.Rksp2 } };
        }

        // a hold order as the panes read it, priced at the contract's last price
        JObject HoldView(JObject h)
        {
            Contract c = GetContract((long)h[MyKeys.HoldOrder_contractid]);
            decimal q = Num(h, MyKeys.HoldOrder_qty), k = q * c.Unit * Dir(h);
            JObject v = (JObject)h.DeepClone();
            v[MyKeys.HoldOrder_unstandard_qty] = q * c.Unit; v[MyKeys.HoldOrder_closeprice] = c.P;
            v[MyKeys.HoldOrder_floatpl] = Money((c.P - Num(h, MyKeys.HoldOrder_holdprice)) * k);
            v[MyKeys.HoldOrder_actualpl] = Money((c.P - Num(h, MyKeys.HoldOrder_openprice)) * k);
            v[MyKeys.HoldOrder_holddays] = (DateTime.Today - DateTime.Parse((string)h[MyKeys.HoldOrder_opentime]).Date).Days;
            return v;
        }

        void Flow(Account a, int type, decimal amount, string rnno, string desc)
        {
            if (amount == 0) return;
            Flows.Add(new JObject { { MyKeys.FundsFlow_fwid, Flows.Count + 1 }, { MyKeys.FundsFlow_did, a.Did }, { MyKeys.FundsFlow_fwtype, type }, { MyKeys.FundsFlow_amount, amount },
                { MyKeys.FundsFlow_balance, a.Balance }, { MyKeys.FundsFlow_rnno, rnno }, { MyKeys.FundsFlow_desc, desc }, { MyKeys.FundsFlow_ortime, Now() }, { MyKeys.FundsFlow_tradedate, TradeDate() } });
        }

        JObject LimitRow(Account a, Contract c, string orno, int ocflag, int bs, decimal qty, decimal price, string hdno, int lttype)
        {
            JObject o = new JObject { { MyKeys.LimitOrder_ordernumber, orno }, { MyKeys.LimitOrder_did, a.Did }, { MyKeys.LimitOrder_contractid, c.Id }, { MyKeys.LimitOrder_contractname, Ctname(c) },
                { MyKeys.LimitOrder_othername, Ctname(c) }, { MyKeys.LimitOrder_ocflag, ocflag }, { MyKeys.LimitOrder_bsflag, bs }, { MyKeys.LimitOrder_orderqty, qty }, { MyKeys.LimitOrder_tradeqty, qty },
                { MyKeys.LimitOrder_unstandard_orderqty, qty * c.Unit }, { MyKeys.LimitOrder_unstandard_tradeqty, qty * c.Unit }, { MyKeys.LimitOrder_orderprice, price }, { MyKeys.LimitOrder_tradeprice, price },
                { MyKeys.LimitOrder_fzmg, 0 }, { MyKeys.LimitOrder_fzcharge, 0 }, { MyKeys.LimitOrder_ordertime, Now() }, { MyKeys.LimitOrder_orderoperator, a.An },
                { MyKeys.LimitOrder_orderstatus, (int)LimitOrderStatus.Succ }, { MyKeys.LimitOrder_cancletime, "" }, { MyKeys.LimitOrder_cancleoperator, "" }, { MyKeys.LimitOrder_cancletype, 0 },
                { MyKeys.LimitOrder_closemode, hdno == null ? (int)LimitOrderCloseType.CloseVolumn : (int)LimitOrderCloseType.CloseOrder }, { MyKeys.LimitOrder_closeordernumber, hdno ?? "" },
                { MyKeys.LimitOrder_tradedate, TradeDate() }, { MyKeys.LimitOrder_lttype, lttype }, { MyKeys.LimitOrder_optype, 1 }, { MyKeys.LimitOrder_optypestr, "用户下单" } };
            Limits.Add(o);
            return o;
        }

        // 12201 {did, ctid, ortype, ocflag, bsflag, orprice, orqty, rttime, lttype | rnno}: ocflag 1 opens, 2 closes
        [Msg((int)enMessageID.Get_Dashboard_Res)]
        JToken CommitOrder(Req r)
        {
            Account a = Me(r);
            Contract c = GetContract(r.Long(MyKeys.CommitOrder_contractid));
            int oc = r.Int(MyKeys.CommitOrder_opencloseflag), bs = r.Int(MyKeys.CommitOrder_buysellflag);
            decimal price = r.Dec(MyKeys.CommitOrder_orderprice), qty = r.Dec(MyKeys.CommitOrder_orderqty);
            if (c == null) throw new Refused(-200002, "合约不存在");
            if ((int?)c.Row[MyKeys.Contract_tradestatus] == ContractLocked) throw new Refused(-200006, "该商品已锁定");
            if (bs != (int)enBSType.Buy && bs != (int)enBSType.Sell) throw new Refused(-200003, "买卖方向错误");
            if (price <= 0 || qty <= 0) throw new Refused(-200004, "委托价格和数量须大于0");
            JObject lr = oc == (int)OpenCloseType.Open ? Open(a, c, bs, price, qty, r.Int(MyKeys.CommitOrder_lttype))
                : oc == (int)OpenCloseType.Close ? Close(a, c, bs, price, qty, r.Str(MyKeys.CommitOrder_ordernumber)) : null;
            if (lr == null) throw new Refused(-200005, "开平标志错误");
            JArray fs = Traded(a, lr, oc, bs, price, qty);
            return new JObject { { MyKeys.DataPacket_body_funds, fs }, { MyKeys.DataPacket_body_limitorder, new JArray(lr) } };
        }

        // after an order's fill is booked: the trade notice (the client's panes, funds included, ask again on it) and the
        // funds push; the funds row
        JArray Traded(Account a, JObject lr, int oc, int bs, decimal price, decimal qty)
        {
            NoticeTrade(a.Did, (string)lr[MyKeys.LimitOrder_ordernumber], NextNo(), oc, bs, price, qty);
            Snap(a);
            JArray fs = new JArray(FundsRow(a));   // the funds push: 客户数据有改变(包括账户余额)
            Push((int)enWebSiteServices.Notice_TradeBoard, new JObject { { MyKeys.DataPacket_body_funds, fs } }, a.Did);
            return fs;
        }

        JObject Open(Account a, Contract c, int bs, decimal price, decimal qty, int lttype)
        {
            bool buy = bs == (int)enBSType.Buy;
            if ((int?)c.Row[buy ? MyKeys.Contract_open_order_buy : MyKeys.Contract_open_order_sell] != 1) throw new Refused(-200010, "该商品不允许" + (buy ? "买入" : "卖出") + "订立");
            if (qty < Num(c.Row, MyKeys.Contract_minqty) || qty > Num(c.Row, MyKeys.Contract_maxqty))
                throw new Refused(-200011, string.Format("委托数量须在{0}至{1}之间", Num(c.Row, MyKeys.Contract_minqty), Num(c.Row, MyKeys.Contract_maxqty)));
            IEnumerable<JObject> mine = Own(Holds, a).Where(h => (long)h[MyKeys.HoldOrder_contractid] == c.Id);
            decimal side = mine.Where(h => (int)h[MyKeys.HoldOrder_bsflag] == bs).Sum(h => Num(h, MyKeys.HoldOrder_qty)), other = mine.Sum(h => Num(h, MyKeys.HoldOrder_qty)) - side;
            if (side + qty > Num(c.Row, buy ? MyKeys.Contract_buymaxqty : MyKeys.Contract_sellmaxqty)) throw new Refused(-200012, "超过最大" + (buy ? "买" : "卖") + "持货数量");
            if (side + qty - other > Num(c.Row, MyKeys.Contract_netmaxqty)) throw new Refused(-200013, "超过最大净持货数量");
            decimal mg = ByType(c, MyKeys.Contract_margin_type, MyKeys.Contract_margin_userd, price, qty), fee = ByType(c, MyKeys.Contract_charge_type, MyKeys.Contract_charge_open, price, qty);
            decimal free = a.Fmg + a.Credit + FloatPL(a);
            if (mg + fee > free) throw new Refused(-200014, string.Format("可用履约资金不足,需{0:0.00},可用{1:0.00}", mg + fee, free));
            string orno = NextNo(), hdno = NextNo(), opno = NextNo(), now = Now(), d = TradeDate();
            a.Fmg -= mg + fee; a.Umg += mg; a.Charge += fee;   // fee flow comes last, so its balance is the final one
            JObject lr = LimitRow(a, c, orno, (int)OpenCloseType.Open, bs, qty, price, null, lttype);
            Opens.Add(new JObject { { MyKeys.OpenOrder_limitordernumber, orno }, { MyKeys.OpenOrder_holdordernumber, hdno }, { MyKeys.OpenOrder_openordernumber, opno }, { MyKeys.OpenOrder_did, a.Did },
                { MyKeys.OpenOrder_contractid, c.Id }, { MyKeys.OpenOrder_contractname, Ctname(c) }, { MyKeys.OpenOrder_othername, Ctname(c) }, { MyKeys.OpenOrder_bsflag, bs }, { MyKeys.OpenOrder_qty, qty },
                { MyKeys.OpenOrder_unstandard_qty, qty * c.Unit }, { MyKeys.OpenOrder_openprice, price }, { MyKeys.OpenOrder_charge, fee }, { MyKeys.OpenOrder_opentime, now },
                { MyKeys.OpenOrder_operatetype, 1 }, { MyKeys.OpenOrder_tradedate, d }, { MyKeys.OpenOrder_orderoperator, a.An }, { MyKeys.OpenOrder_lttype, lttype } });
            Holds.Add(new JObject { { MyKeys.HoldOrder_holdordernumber, hdno }, { MyKeys.HoldOrder_did, a.Did }, { MyKeys.HoldOrder_contractid, c.Id }, { MyKeys.HoldOrder_contractname, Ctname(c) },
                { MyKeys.HoldOrder_othername, Ctname(c) }, { MyKeys.HoldOrder_bsflag, bs }, { MyKeys.HoldOrder_qty, qty }, { MyKeys.HoldOrder_unstandard_qty, qty * c.Unit },
                { MyKeys.HoldOrder_fzqty, 0 }, { MyKeys.HoldOrder_unstandard_fzqty, 0 }, { MyKeys.HoldOrder_openprice, price }, { MyKeys.HoldOrder_holdprice, price }, { MyKeys.HoldOrder_opentime, now },
                { MyKeys.HoldOrder_closeprice, price }, { MyKeys.HoldOrder_floatpl, 0 }, { MyKeys.HoldOrder_actualpl, 0 }, { MyKeys.HoldOrder_holddays, 0 }, { MyKeys.HoldOrder_remaindays, 0 },
                { MyKeys.HoldOrder_orderoperator, a.An }, { MyKeys.HoldOrder_lttype, lttype }, { MyKeys.HoldOrder_lttypestr, lttype == 0 ? "挂牌交易" : lttype.ToString() }, { MyKeys.HoldOrder_tradedate, d } });
            HoldMg[hdno] = mg;
            Flow(a, FlowCharge, -fee, orno, "订立手续费");
            return lr;
        }

        // closes qty from one hold order (rnno) or, by contract, from the holds of the other side, oldest first
        JObject Close(Account a, Contract c, int bs, decimal price, decimal qty, string rnno)
        {
            if ((int?)c.Row[bs == (int)enBSType.Buy ? MyKeys.Contract_close_order_buy : MyKeys.Contract_close_order_sell] != 1) throw new Refused(-200020, "该商品不允许" + (bs == (int)enBSType.Buy ? "买入" : "卖出") + "调期");
            List<JObject> hs = (string.IsNullOrEmpty(rnno) ? Own(Holds, a).Where(h => (long)h[MyKeys.HoldOrder_contractid] == c.Id && (int)h[MyKeys.HoldOrder_bsflag] != bs)
                : Own(Holds, a).Where(h => (string)h[MyKeys.HoldOrder_holdordernumber] == rnno)).ToList();
            if (!string.IsNullOrEmpty(rnno) && hs.Count == 0) throw new Refused(-200021, "持货单不存在");
            if (hs.Any(h => (long)h[MyKeys.HoldOrder_contractid] != c.Id)) throw new Refused(-200022, "持货单与合约不符");
            decimal can = hs.Sum(h => Num(h, MyKeys.HoldOrder_qty) - Num(h, MyKeys.HoldOrder_fzqty));
            if (qty > can) throw new Refused(-200023, string.Format("调期数量超过可调期数量{0}", can));
            string orno = NextNo(), now = Now();
            JObject lr = LimitRow(a, c, orno, (int)OpenCloseType.Close, bs, qty, price, string.IsNullOrEmpty(rnno) ? null : rnno, 0);
            decimal left = qty;
            foreach (JObject h in hs)
            {
                if (left <= 0) break;
                string hdno = (string)h[MyKeys.HoldOrder_holdordernumber], ceno = NextNo();
                decimal hq = Num(h, MyKeys.HoldOrder_qty), q = Math.Min(left, hq - Num(h, MyKeys.HoldOrder_fzqty));
                if (q <= 0) continue;
                decimal pl = Money((price - Num(h, MyKeys.HoldOrder_holdprice)) * q * c.Unit * Dir(h)), fee = ByType(c, MyKeys.Contract_charge_type, MyKeys.Contract_charge_close, price, q);
                decimal mg = q == hq ? HoldMg[hdno] : Money(HoldMg[hdno] * q / hq);
                left -= q; HoldMg[hdno] -= mg;
                a.Umg -= mg; a.Pl += pl; a.Fmg += mg + pl;
                Closes.Add(new JObject { { MyKeys.CloseOrder_holdordernumber, hdno }, { MyKeys.CloseOrder_closeordernumber, ceno }, { MyKeys.CloseOrder_limitordernumber, orno }, { MyKeys.CloseOrder_did, a.Did },
                    { MyKeys.CloseOrder_contractid, c.Id }, { MyKeys.CloseOrder_contractname, Ctname(c) }, { MyKeys.CloseOrder_othername, Ctname(c) }, { MyKeys.CloseOrder_bsflag, bs },
                    { MyKeys.CloseOrder_qty, q }, { MyKeys.CloseOrder_unstandard_qty, q * c.Unit }, { MyKeys.CloseOrder_openprice, h[MyKeys.HoldOrder_openprice] }, { MyKeys.CloseOrder_holdprice, h[MyKeys.HoldOrder_holdprice] },
                    { MyKeys.CloseOrder_closeprice, price }, { MyKeys.CloseOrder_closepl, pl }, { MyKeys.CloseOrder_charge, fee }, { MyKeys.CloseOrder_deferred, 0 }, { MyKeys.CloseOrder_opentime, h[MyKeys.HoldOrder_opentime] },
                    { MyKeys.CloseOrder_closetime, now }, { MyKeys.CloseOrder_operatetype, 1 }, { MyKeys.CloseOrder_tradedate, TradeDate() }, { MyKeys.CloseOrder_orderoperator, a.An }, { MyKeys.CloseOrder_remark, "" } });
                Flow(a, FlowClosePL, pl, ceno, "调期盈亏");
                a.Charge += fee; a.Fmg -= fee;
                Flow(a, FlowCharge, -fee, ceno, "调期手续费");
                if (q == hq) { Holds.Remove(h); HoldMg.Remove(hdno); }
                else { h[MyKeys.HoldOrder_qty] = hq - q; h[MyKeys.HoldOrder_unstandard_qty] = (hq - q) * c.Unit; }
            }
            return lr;
        }

        [Msg((int)enMessageID.Get_fundinfo_Res)]
        JToken Funds(Req r) { return new JObject { { MyKeys.DataPacket_body_funds, new JArray(FundsRow(Me(r))) } }; }

        [Msg((int)enMessageID.Get_holdorder_Res)]
        JToken HoldOrders(Req r) { return new JObject { { MyKeys.DataPacket_body_holdorder, Rows(Own(Holds, Me(r)).Select(HoldView)) } }; }

        [Msg((int)enMessageID.Get_LimitOrder_Res)]
        JToken LimitOrders(Req r) { return new JObject { { MyKeys.DataPacket_body_limitorder, Rows(Today(Limits, Me(r))) } }; }

        [Msg((int)enMessageID.Get_openorder_Res)]
        JToken OpenOrders(Req r) { return new JObject { { MyKeys.DataPacket_body_openorder, Rows(Today(Opens, Me(r))) } }; }

        [Msg((int)enMessageID.Get_closeorder_Res)]
        JToken CloseOrders(Req r) { return new JObject { { MyKeys.DataPacket_body_closeorder, Rows(Today(Closes, Me(r))) } }; }

        [Msg((int)enMessageID.Get_flows_Res)]
        JToken FundsFlow(Req r) { return new JObject { { MyKeys.DataPacket_body_fundsflow, Rows(Today(Flows, Me(r))) } }; }
    }
}
