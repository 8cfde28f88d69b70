// Stand-in trade server: contracts, a price walk per contract (from its gdprice and spunit), quotes, depth, K-lines and
// ticks built from the walk, market status, warehouses, banks and the latest bulletin id.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    class Bar { public DateTime T; public decimal O, H, L, C, V; }

    class Tick { public DateTime T; public decimal H, L, N, V, Cv, Tr, Hv, O, Ycp, Yrp; }

    partial class Contract
    {
        public long Id; public JObject Row; public decimal Mid, Step, P, Hv; public int Scale, Unit, Levels;
        public DateTime Day; public decimal DayO, DayH, DayL, DayV, DayTr, Ycp, Yrp;
        public List<Bar> Bars = new List<Bar>();     // one-minute bars, oldest first
        public List<Tick> Ticks = new List<Tick>();  // latest ticks, oldest first
        public Tick Last { get { return Ticks[Ticks.Count - 1]; } }
    }

    partial class Server
    {
        public readonly List<Contract> Contracts = new List<Contract>();
        public List<JObject> Bulletins = new List<JObject>();
        const int HistoryDays = 60, MaxTicks = 2000;

        public Contract GetContract(long id) { return Contracts.FirstOrDefault(c => c.Id == id); }

        void InitMarket()
        {
            foreach (JObject row in Data["contracts"])
            {
                Contract c = new Contract { Id = (long)row[MyKeys.Contract_id], Row = row, Scale = (int)row[MyKeys.Contract_scale], Unit = (int)row[MyKeys.Contract_agreeunit] };
                c.Step = (decimal)row[MyKeys.Contract_stepunit];
                c.Mid = c.P = (decimal?)row[MyKeys.Contract_guidePrice] ?? 100;
                c.Levels = Math.Max(1, (int?)row[MyKeys.Contract_filenumber] ?? 1);
                c.Hv = Rnd.Next(1000, 5000); c.Ycp = c.Yrp = c.P;
                // history: one walk step a minute over the last HistoryDays days, ending now
                DateTime t = DateTime.Now.AddDays(-HistoryDays);
                c.Day = t.Date;
                for (; t < DateTime.Now; t = t.AddMinutes(1)) Walk(c, t, 2);
                Contracts.Add(c);
            }
            Bulletins = Data["bulletins"].Cast<JObject>().ToList();
        }

        // one price step at time t: at most maxMove price units, pulled back towards the guide price the further it strays (+-10% at most)
        void Walk(Contract c, DateTime t, int maxMove)
        {
            if (t.Date != c.Day)
            {
                c.Ycp = c.P; c.Yrp = c.DayV > 0 ? Math.Round(c.DayTr / (c.DayV * c.Unit), c.Scale) : c.P;
                c.Day = t.Date; c.DayO = 0; c.DayV = c.DayTr = 0;
            }
            int k = Rnd.Next(-maxMove, maxMove + 1);
            if ((decimal)Rnd.NextDouble() * 0.2m < Math.Abs(c.P / c.Mid - 1)) k += Math.Sign(c.Mid - c.P);
            decimal p = Math.Round(Math.Min(c.Mid * 1.1m, Math.Max(c.Mid * 0.9m, c.P + k * c.Step)), c.Scale);
            decimal cv = Rnd.Next(1, 30);
            c.P = p;
            if (c.DayO == 0) { c.DayO = c.DayH = c.DayL = p; }
            c.DayH = Math.Max(c.DayH, p); c.DayL = Math.Min(c.DayL, p); c.DayV += cv; c.DayTr += p * cv * c.Unit;
            c.Hv = Math.Max(0, c.Hv + Rnd.Next(-(int)cv, (int)cv + 1));
            DateTime m = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
            Bar b = c.Bars.Count > 0 ? c.Bars[c.Bars.Count - 1] : null;
            if (b == null || b.T != m) c.Bars.Add(new Bar { T = m, O = p, H = p, L = p, C = p, V = cv });
            else { b.H = Math.Max(b.H, p); b.L = Math.Min(b.L, p); b.C = p; b.V += cv; }
            c.Ticks.Add(new Tick { T = t, H = c.DayH, L = c.DayL, N = p, V = c.DayV, Cv = cv, Tr = c.DayTr, Hv = c.Hv, O = c.DayO, Ycp = c.Ycp, Yrp = c.Yrp });
            if (c.Ticks.Count > MaxTicks) c.Ticks.RemoveRange(0, c.Ticks.Count - MaxTicks);
        }

        // every second: most contracts trade; the new quotes go out as one record string, and each traded contract's depth
        void QuoteTick()
        {
            DateTime now = DateTime.Now;
            List<string> recs = new List<string>();
            List<Contract> traded = Contracts.Where(c => Rnd.Next(10) >= 3).ToList();
            foreach (Contract c in traded)
            {
                Walk(c, now, 1);
                Tick q = c.Last;
                recs.Add(string.Join("|", c.Id, q.H, q.L, q.N, q.T.ToString("yyyyMMddHHmmss"), q.Cv, q.Tr, q.Hv, q.V, 0));
            }
            if (recs.Count == 0 || !Sessions.Values.Any(s => s.Socks.Count > 0)) return;
            Push((int)enWebSiteServices.Quote, string.Join(";", recs));
            foreach (Contract c in traded) Push((int)enWebSiteServices.QuotePV, Depth(c));
        }

        static JObject QuoteRow(Contract c, Tick q, int type)
        {
            return new JObject { { "id", c.Id }, { "h", q.H }, { "l", q.L }, { "n", q.N }, { "v", q.V }, { "cv", q.Cv }, { "tr", q.Tr }, { "hv", q.Hv },
                { "qt", q.T.ToString("yyyy-MM-dd HH:mm:ss") }, { "o", q.O }, { "ycp", q.Ycp }, { "yrp", q.Yrp }, { "type", type } };
        }

        // depth: fenumber levels each side of the last price, quantities drawn per request
        JObject Depth(Contract c)
        {
            JArray s = new JArray(), b = new JArray();
            for (int i = 0; i < c.Levels; i++)
            {
                s.Add(new JObject { { "p", c.P + (i + 1) * c.Step }, { "q", Rnd.Next(1, 200) } });
                b.Add(new JObject { { "p", c.P - i * c.Step }, { "q", Rnd.Next(1, 200) } });
            }
            return new JObject { { "ctid", c.Id }, { "s", s }, { "b", b } };
        }

        // contracts named by the request's id array (none or empty: all)
        IEnumerable<Contract> Requested(Req r)
        {
            JArray ids = r.Bd[MyKeys.Contract_id] as JArray;
            if (ids == null || ids.Count == 0) return Contracts;
            HashSet<long> set = new HashSet<long>(ids.Select(x => (long)x));
            return Contracts.Where(c => set.Contains(c.Id));
        }

        // 11029 contract list and 11001 trading parameters: the same full rows, so either cache path can take them
        [Msg((int)enMessageID.GetContractList_Res)]
        [Msg((int)enMessageID.ContractInfo_Push)]
        JToken ContractRows(Req r) { return new JObject { { MyKeys.DataPacket_body_contract, new JArray(Contracts.Select(c => c.Row)) } }; }

        [Msg((int)enMessageID.TradeStatus_Push)]
        JToken MarketStatusQuery(Req r) { return new JObject { { MyKeys.MarketStatus_status, MarketStatus }, { MyKeys.MarketStatus_tradedate, TradeDate() } }; }

        [Msg((int)enMessageID.Get_market_quote_Res)]
        JToken Quotes(Req r) { return new JObject { { MyKeys.DataPacket_body_quotion, new JArray(Requested(r).Select(c => QuoteRow(c, c.Last, 0))) } }; }

        [Msg((int)enMessageID.Get_market_quote_simple_Res)]
        JToken Depths(Req r) { return new JObject { { MyKeys.DataPacket_body_lpq, new JArray(Requested(r).Select(Depth)) } }; }

        // 10115 {id, c}: the contract's latest c ticks, oldest first
        [Msg((int)enMessageID.AllQuoInfo_Push)]
        JToken TickHistory(Req r)
        {
            Contract c = GetContract(r.Long(MyKeys.TickChart_symbolid));
            if (c == null) throw new Refused(-110001, "合约不存在");
            int n = Math.Max(1, Math.Min(r.Int(MyKeys.TickChart_count, 50), c.Ticks.Count));
            return new JObject { { MyKeys.DataPacket_body_quotion, new JArray(c.Ticks.Skip(c.Ticks.Count - n).Select(q => QuoteRow(c, q, 2))) } };
        }

        // 10112 {kqn:[{id, kt, b, c, d}]}: c bars of cycle kt up to b ("N") or from b ("P"), made from the minute bars
        [Msg((int)enMessageID.GetPriceList_Req)]
        JToken KLines(Req r)
        {
            JArray res = new JArray();
            foreach (JObject q in (r.Bd[MyKeys.DataPacket_body_kqn] as JArray ?? new JArray()).OfType<JObject>())
            {
                Req one = new Req { Bd = q };
                Contract c = GetContract(one.Long(MyKeys.Chart_symbolid));
                string kt = one.Str(MyKeys.Chart_quotetype) ?? "";
                if (c == null || kt.Length != 1 || "MQHdmy".IndexOf(kt[0]) < 0) throw new Refused(-110002, "K线参数错误");
                DateTime at;
                if (!DateTime.TryParse(one.Str(MyKeys.Chart_time), CultureInfo.InvariantCulture, DateTimeStyles.None, out at)) at = DateTime.Now;
                int n = Math.Max(1, one.Int(MyKeys.Chart_count, 100));
                List<Bar> ks = new List<Bar>();
                foreach (Bar b in c.Bars)
                {
                    DateTime t = Cycle(b.T, kt[0]);
                    Bar k = ks.Count > 0 ? ks[ks.Count - 1] : null;
                    if (k == null || k.T != t) ks.Add(new Bar { T = t, O = b.O, H = b.H, L = b.L, C = b.C, V = b.V });
                    else { k.H = Math.Max(k.H, b.H); k.L = Math.Min(k.L, b.L); k.C = b.C; k.V += b.V; }
                }
                DateTime a = Cycle(at, kt[0]);
                IEnumerable<Bar> sel = one.Str(MyKeys.Chart_directiontype) == "P" ? ks.Where(k => k.T >= a).Take(n) : ks.Where(k => k.T <= a).Reverse().Take(n).Reverse();
                foreach (Bar k in sel) res.Add(KRow(c, k, kt));
            }
            return new JObject { { MyKeys.DataPacket_body_kqn, res } };
        }

        static JObject KRow(Contract c, Bar k, string kt)
        {
            return new JObject { { "id", c.Id.ToString() }, { "o", k.O }, { "c", k.C }, { "h", k.H }, { "l", k.L }, { "v", k.V }, { "qt", k.T.ToString("yyyy-MM-dd HH:mm:ss") }, { "kt", kt } };
        }

        // 10120 {id:[ctid]}: today's minute bars for the time-sharing chart, and the trading sessions (market.json "sessions")
        [Msg((int)enMessageID.GetChartData_Res)]
        JToken TimeLine(Req r)
        {
            JArray k = new JArray();
            foreach (Contract c in Requested(r)) foreach (Bar b in c.Bars.Where(b => b.T >= DateTime.Today)) k.Add(KRow(c, b, "M"));
            return new JObject { { MyKeys.DataPacket_body_kqn, k }, { MyKeys.DataPacket_body_ctt, Data["sessions"] ?? new JArray() } };
        }

        static DateTime Cycle(DateTime t, char kt)
        {
            switch (kt)
            {
                case 'M': return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0);
                case 'Q': return new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute - t.Minute % 15, 0);
                case 'H': return new DateTime(t.Year, t.Month, t.Day, t.Hour, 0, 0);
                case 'd': return t.Date;
                case 'm': return new DateTime(t.Year, t.Month, 1);
                default: return new DateTime(t.Year, 1, 1);
            }
        }

        [Msg((int)enMessageID.GetAllWarehouse_Res)]
        JToken Warehouses(Req r) { return new JObject { { MyKeys.Get_Warehouse_Body, Data["warehouses"] ?? new JArray() } }; }

        [Msg(11027)]
        JToken LatestBulletin(Req r) { return new JObject { { MyKeys.Bulletin_Info_id, Bulletins.Count == 0 ? 0 : Bulletins.Max(b => (long)b[MyKeys.Bulletin_Info_id]) } }; }

        [Msg((int)enMessageID.GetMyBankInfo_Res)]
        JToken Banks(Req r)
        {
            return new JObject { { MyKeys.DataPacket_body_bankinfo, new JArray((Data["banks"] ?? new JArray()).Where(b => (long)b[MyKeys.BankInfo_did] == r.Acc.Did)) } };
        }

        // a new bulletin is kept and announced to everyone
        public void NoticeBulletin(JObject row)
        {
            Bulletins.Add(row);
            Notice((int)enWebSiteMethod.Notice_BoardMsg, 0, row);
        }
    }
}
