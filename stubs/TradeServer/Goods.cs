// Stand-in trade server: warehouse receipts and their bars (data/receipts.json), pick-up orders made from free bars,
// their queries, detail and cancelling (menu 仓单管理). A bar is taken while a pick-up order that is not cancelled holds it,
// and gone from its receipt once that order is picked up (status 5).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    class Receipt { public long Rpid, Did, Whid, Ctid; public string Rpcode, Time; public decimal Wghtunit; public List<RBar> Bars = new List<RBar>(); }

    class RBar { public long Bnid; public string Bncode, San, Dan, Brand; public decimal Wghtsd, Wght, Qly; public Receipt R; }

    class PickOrder
    {
        public long Dlid, Did; public int Status, Certtype; public string Dlcode, Time, Dltime, Transactor, Certcode, Editor, Auditor, Descn; public decimal Fee;
        public List<RBar> Bars = new List<RBar>();
        public bool Live { get { return Status != (int)DeliveryStatus.ApplyCancel && Status != (int)DeliveryStatus.DeliveryCancel; } }
    }

    partial class Server
    {
        public readonly List<Receipt> Receipts = new List<Receipt>();
        public readonly List<PickOrder> PickOrders = new List<PickOrder>();
        readonly Dictionary<long, string> PickPwd = new Dictionary<long, string>();
        static readonly Dictionary<int, string> DeliveryStatusText = new Dictionary<int, string> { { 1, "提货待审核" }, { 2, "提货审核通过" }, { 3, "提货单作废" }, { 4, "出库待审核" }, { 5, "已提货" }, { 6, "出库单作废" }, { 7, "待提货" } };
        static readonly Dictionary<int, string> CerttypeText = new Dictionary<int, string> { { 1, "机构代码" }, { 3, "身份证" }, { 4, "护照" }, { 2, "营业执照" }, { 5, "其他" } };

        [Init]
        void InitGoods()
        {
            JObject d = JObject.Parse(File.ReadAllText(Find("data/receipts.json"), Encoding.UTF8));
            foreach (JProperty p in ((JObject)d["pickpwd"]).Properties()) PickPwd[long.Parse(p.Name)] = (string)p.Value;
            foreach (JObject o in d["receipts"])
            {
                Receipt rc = new Receipt { Rpid = (long)o["rpid"], Rpcode = (string)o["rpcode"], Did = (long)o["did"], Whid = (long)o["whid"], Ctid = (long)o["ctid"], Wghtunit = (decimal)o["wghtunit"], Time = (string)o["time"] };
                foreach (JObject b in o["bars"])
                    rc.Bars.Add(new RBar { R = rc, Bnid = (long)b["bnid"], Bncode = (string)b["bncode"], San = (string)b["san"], Dan = (string)b["dan"], Brand = (string)b["brand"], Wghtsd = (decimal)b["wghtsd"], Wght = (decimal)b["wght"], Qly = (decimal)b["qly"] });
                Receipts.Add(rc);
            }
            foreach (JObject o in d["orders"])
            {
                PickOrder po = o.ToObject<PickOrder>();
                po.Bars = o["bnids"].Select(x => FindBar((long)x)).ToList();
                PickOrders.Add(po);
            }
        }

        RBar FindBar(long bnid) { return Receipts.SelectMany(x => x.Bars).FirstOrDefault(b => b.Bnid == bnid); }
        PickOrder Holder(RBar b) { return PickOrders.FirstOrDefault(o => o.Live && o.Bars.Contains(b)); }
        bool Gone(RBar b) { PickOrder o = Holder(b); return o != null && o.Status == (int)DeliveryStatus.DeliveryPass; }
        string CtName(long ctid) { Contract c = GetContract(ctid); return c == null ? "" : (string)c.Row[MyKeys.Contract_symbolname]; }
        string WhName(long whid) { JToken w = (Data["warehouses"] ?? new JArray()).FirstOrDefault(x => (long)x[MyKeys.WareHouse_whid] == whid); return w == null ? "" : (string)w[MyKeys.WareHouse_whname]; }
        Account AccountOf(long did) { return Accounts.Values.FirstOrDefault(a => a.Did == did); }

        static IEnumerable<T> GPage<T>(Req r, IEnumerable<T> rows)
        {
            int n = r.Int(MyKeys.View_pagecount, 0);
            return n <= 0 ? rows : rows.Skip(Math.Max(0, r.Int(MyKeys.View_page)) * n).Take(n);
        }

        static bool GMatch(Req r, string key, long v) { return r.Bd[key] == null || r.Long(key, -1) == -1 || r.Long(key) == v; }

        // 13001 {did, [rpcode], [ctid], [whid], page, pecount}: the trader's receipts that still hold bars, newest first
        [Msg((int)enMessageID.GetMyWarehouseReceiptTotal_Res)]
        JToken ReceiptList(Req r)
        {
            string code = r.Str(MyKeys.WarehouseReceipt_req_rpcode);
            JArray rows = new JArray();
            foreach (Receipt rc in GPage(r, Receipts.Where(x => x.Did == r.Acc.Did && (string.IsNullOrEmpty(code) || x.Rpcode == code)
                && GMatch(r, MyKeys.WarehouseReceipt_req_ctid, x.Ctid) && GMatch(r, MyKeys.WarehouseReceipt_req_whid, x.Whid) && x.Bars.Any(b => !Gone(b))).OrderByDescending(x => x.Time)))
            {
                List<RBar> bars = rc.Bars.Where(b => !Gone(b)).ToList();
                JObject row = new JObject { { MyKeys.WarehouseReceipt_res_rpid, rc.Rpid }, { MyKeys.WarehouseReceipt_res_rpcode, rc.Rpcode } };
                AddPlace(row, rc.Whid, rc.Ctid, r.Acc);
                Weights(row, rc.Wghtunit, bars);
                row[MyKeys.WarehouseReceipt_res_time] = rc.Time;
                rows.Add(row);
            }
            return new JObject { { MyKeys.WarehouseReceipt_res_body, rows } };
        }

        void AddPlace(JObject row, long whid, long ctid, Account a)
        {
            row[MyKeys.WarehouseReceipt_res_whid] = whid; row[MyKeys.WarehouseReceipt_res_whname] = WhName(whid);
            row[MyKeys.WarehouseReceipt_res_ctid] = ctid; row[MyKeys.WarehouseReceipt_res_ctname] = CtName(ctid);
            row[MyKeys.WarehouseReceipt_res_drcode] = a == null ? "" : a.Drcode; row[MyKeys.WarehouseReceipt_res_drname] = a == null ? "" : a.Name;
        }

        static void Weights(JObject row, decimal unit, List<RBar> bars)
        {
            decimal sd = bars.Sum(b => b.Wghtsd), w = bars.Sum(b => b.Wght);
            row[MyKeys.WarehouseReceipt_res_wghtunit] = unit; row[MyKeys.WarehouseReceipt_res_wghtsd] = sd; row[MyKeys.WarehouseReceipt_res_wght] = w;
            row[MyKeys.WarehouseReceipt_res_diff] = w - sd; row[MyKeys.WarehouseReceipt_res_qty] = bars.Count;
        }

        static JObject BarRow(RBar b)
        {
            return new JObject { { MyKeys.WarehouseReceiptDetail_res_rpid, b.R.Rpid }, { MyKeys.WarehouseReceiptDetail_res_bnid, b.Bnid }, { MyKeys.WarehouseReceiptDetail_res_bncode, b.Bncode },
                { MyKeys.WarehouseReceiptDetail_res_san, b.San }, { MyKeys.WarehouseReceiptDetail_res_dan, b.Dan }, { MyKeys.WarehouseReceiptDetail_res_brand, b.Brand },
                { MyKeys.WarehouseReceiptDetail_res_wghtsd, b.Wghtsd }, { MyKeys.WarehouseReceiptDetail_res_wght, b.Wght }, { MyKeys.WarehouseReceiptDetail_res_qly, b.Qly } };
        }

        // 13002 {did, rpids "id1,id2"}: the bars still in those of the trader's receipts; status 1 free, 2 held by a pick-up order
        [Msg((int)enMessageID.GetMyWarehouseReceiptCheck_Res)]
        JToken ReceiptBars(Req r)
        {
            HashSet<string> ids = new HashSet<string>((r.Str(MyKeys.WarehouseReceiptDetail_req_rpids) ?? "").Split(',').Select(x => x.Trim()));
            JArray rows = new JArray();
            foreach (Receipt rc in Receipts.Where(x => x.Did == r.Acc.Did && ids.Contains(x.Rpid.ToString())))
            {
                int i = 0;
                foreach (RBar b in rc.Bars.Where(x => !Gone(x)))
                {
                    JObject row = BarRow(b);
                    row[MyKeys.WarehouseReceiptDetail_res_rpcode] = rc.Rpcode;
                    AddPlace(row, rc.Whid, rc.Ctid, r.Acc);
                    row[MyKeys.WarehouseReceiptDetail_res_diff] = b.Wght - b.Wghtsd;
                    row[MyKeys.WarehouseReceiptDetail_res_status] = Holder(b) == null ? 1 : 2;
                    row[MyKeys.WarehouseReceiptDetail_res_time] = rc.Time;
                    row[MyKeys.WarehouseReceiptDetail_res_indexno] = ++i;
                    rows.Add(row);
                }
            }
            return new JObject { { MyKeys.WarehouseReceiptDetail_res_body, rows } };
        }

        // 13004 {did, whid, ctid, ope, opesrc, descn, dlpwd, transactor, certtype, certcode, bnids}: a pick-up order for free bars
        // of the trader's receipts of that commodity in that warehouse, waiting for audit (status 1)
        [Msg(13004)]
        JToken PickUpApply(Req r)
        {
            long whid = r.Long(MyKeys.WarehouseReceiptApply_req_whid), ctid = r.Long(MyKeys.WarehouseReceiptApply_req_ctid);
            if (GetContract(ctid) == null || WhName(whid) == "") throw new Refused(-130401, "商品或仓库不存在");
            List<RBar> bars = new List<RBar>();
            foreach (JToken t in r.Bd[MyKeys.WarehouseReceiptApply_req_bnids] as JArray ?? new JArray())
            {
                long id; RBar b = long.TryParse(t.ToString(), out id) ? FindBar(id) : null;
                if (b == null || b.R.Did != r.Acc.Did) throw new Refused(-130402, "仓单不属于本交易商:" + t);
                if (b.R.Whid != whid || b.R.Ctid != ctid) throw new Refused(-130403, "仓单不在所选商品和仓库下:" + b.Bncode);
                if (Holder(b) != null) throw new Refused(-130404, "仓单已被提货单占用:" + b.Bncode);
                if (!bars.Contains(b)) bars.Add(b);
            }
            if (bars.Count == 0) throw new Refused(-130405, "必须要选择仓单");
            string pwd;
            if (!PickPwd.TryGetValue(r.Acc.Did, out pwd)) throw new Refused(-130406, "未设置提货密码");
            if (!string.Equals(HSMD5.Instance().GetMD5(pwd), r.Str(MyKeys.WarehouseReceiptApply_req_dlpwd), StringComparison.OrdinalIgnoreCase)) throw new Refused(-130407, "提货密码错误");
            string who = (r.Str(MyKeys.WarehouseReceiptApply_req_transactor) ?? "").Trim(), cert = (r.Str(MyKeys.WarehouseReceiptApply_req_certcode) ?? "").Trim();
            int ct = r.Int(MyKeys.WarehouseReceiptApply_req_certtype);
            if (who.Length == 0) throw new Refused(-130408, "提货人不能够为空");
            if (!CerttypeText.ContainsKey(ct)) throw new Refused(-130409, "提货人证件类型错误");
            if (cert.Length == 0) throw new Refused(-130410, "提货人证件号码不能够为空");
            long dlid = PickOrders.Count == 0 ? 1 : PickOrders.Max(o => o.Dlid) + 1;
            PickOrder po = new PickOrder { Dlid = dlid, Dlcode = "TH" + DateTime.Now.ToString("yyyyMMdd") + dlid.ToString("0000"), Did = r.Acc.Did, Status = (int)DeliveryStatus.Applying,
                Time = Now(), Transactor = who, Certtype = ct, Certcode = cert, Editor = r.Str(MyKeys.WarehouseReceiptApply_req_ope) ?? r.Acc.Drcode, Auditor = "",
                Descn = r.Str(MyKeys.WarehouseReceiptApply_req_descn) ?? "", Bars = bars };
            PickOrders.Add(po);
            return new JObject { { MyKeys.WarehouseReceiptDeliver_res_dlid, po.Dlid }, { MyKeys.WarehouseReceiptDeliver_res_dlcode, po.Dlcode } };
        }

        JObject OrderRow(PickOrder o)
        {
            Receipt rc = o.Bars[0].R;
            JObject row = new JObject { { MyKeys.WarehouseReceiptDeliver_res_dlid, o.Dlid }, { MyKeys.WarehouseReceiptDeliver_res_dlcode, o.Dlcode } };
            AddPlace(row, rc.Whid, rc.Ctid, AccountOf(o.Did));
            row[MyKeys.WarehouseReceiptDeliver_res_status] = o.Status; row[MyKeys.WarehouseReceiptDeliver_res_status_str] = DeliveryStatusText[o.Status];
            row[MyKeys.WarehouseReceiptDeliver_res_rpcodes] = string.Join(",", o.Bars.Select(b => b.R.Rpcode).Distinct());
            row[MyKeys.WarehouseReceiptDeliver_res_descn] = o.Descn; row[MyKeys.WarehouseReceiptDeliver_res_transactor] = o.Transactor;
            row[MyKeys.WarehouseReceiptDeliver_res_certtype] = o.Certtype; row[MyKeys.WarehouseReceiptDeliver_res_certtype_str] = CerttypeText[o.Certtype];
            row[MyKeys.WarehouseReceiptDeliver_res_certcode] = o.Certcode; row[MyKeys.WarehouseReceiptDeliver_res_fee] = o.Fee;
            row[MyKeys.WarehouseReceiptDeliver_res_editor] = o.Editor; row[MyKeys.WarehouseReceiptDeliver_res_auditor] = o.Auditor;
            Weights(row, rc.Wghtunit, o.Bars);
            if (!string.IsNullOrEmpty(o.Dltime))
            {
                row[MyKeys.WarehouseReceiptDeliver_res_dltime] = o.Dltime;
                row[MyKeys.WarehouseReceiptDeliver_res_shorttime] = DateTime.Parse(o.Dltime, CultureInfo.InvariantCulture).ToString("HH:mm:ss");
            }
            row[MyKeys.WarehouseReceiptDeliver_res_time] = o.Time;
            return row;
        }

        static bool GWithin(Req r, string from, string to, string time)
        {
            DateTime a, b, t;
            bool hasA = DateTime.TryParse(r.Str(from), CultureInfo.InvariantCulture, DateTimeStyles.None, out a), hasB = DateTime.TryParse(r.Str(to), CultureInfo.InvariantCulture, DateTimeStyles.None, out b);
            if (!hasA && !hasB) return true;
            if (!DateTime.TryParse(time, CultureInfo.InvariantCulture, DateTimeStyles.None, out t)) return false;
            return (!hasA || t >= a) && (!hasB || t <= b);
        }

        // 13005 {did, [dlcode], [ctid], [whid], status [..] or n, stdate, eddate (applied), [dlstdate, dleddate] (picked up), page, pecount}
        [Msg(MyKeys.KEY_MSG_Case_13005)]
        JToken PickUpList(Req r)
        {
            JToken st = r.Bd[MyKeys.WarehouseReceiptDeliver_req_status];
            HashSet<int> status = st == null || st.Type == JTokenType.Null ? null : new HashSet<int>((st as JArray ?? new JArray(st)).Select(x => int.Parse(x.ToString())));
            string code = r.Str(MyKeys.WarehouseReceiptDeliver_req_dlcode);
            IEnumerable<PickOrder> sel = PickOrders.Where(o => o.Did == r.Acc.Did && (status == null || status.Contains(-1) || status.Contains(o.Status)) && (string.IsNullOrEmpty(code) || o.Dlcode == code)
                && GMatch(r, MyKeys.WarehouseReceiptDeliver_req_ctid, o.Bars[0].R.Ctid) && GMatch(r, MyKeys.WarehouseReceiptDeliver_req_whid, o.Bars[0].R.Whid)
                && GWithin(r, MyKeys.WarehouseReceiptDeliver_req_stdate, MyKeys.WarehouseReceiptDeliver_req_eddate, o.Time)
                && GWithin(r, MyKeys.WarehouseReceiptDeliver_req_dlstdate, MyKeys.WarehouseReceiptDeliver_req_dleddate, o.Dltime));
            return new JObject { { MyKeys.WarehouseReceiptDeliver_res_body, new JArray(GPage(r, sel.OrderByDescending(o => o.Time)).Select(OrderRow)) } };
        }

        PickOrder OwnOrder(Req r, string key)
        {
            long dlid = r.Long(key);
            PickOrder o = PickOrders.FirstOrDefault(x => x.Dlid == dlid && x.Did == r.Acc.Did);
            if (o == null) throw new Refused(-130601, "提货单不存在");
            return o;
        }

        // 13006 {did, dlid}: the order's fields in bd, its bars summed by brand/bar kind/grade in mr, and each bar in bn
        [Msg((int)enMessageID.GetMyWarehouseReceiptDeliverCheck_Res)]
        JToken PickUpDetail(Req r)
        {
            PickOrder o = OwnOrder(r, MyKeys.WarehouseReceiptDeliverDetail_req_dlid);
            JObject bd = OrderRow(o);
            bd[MyKeys.WarehouseReceiptDeliverDetail_res_san] = string.Join(",", o.Bars.Select(b => b.San).Distinct());
            bd[MyKeys.WarehouseReceiptDeliverDetail_res_dan] = string.Join(",", o.Bars.Select(b => b.Dan).Distinct());
            JArray mr = new JArray();
            foreach (var g in o.Bars.GroupBy(b => new { b.Brand, b.San, b.Dan }))
            {
                JObject row = new JObject { { MyKeys.WarehouseReceiptDeliverDetail_res_mr_brand, g.Key.Brand }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_san, g.Key.San }, { MyKeys.WarehouseReceiptDeliverDetail_res_mr_dan, g.Key.Dan } };
                Weights(row, o.Bars[0].R.Wghtunit, g.ToList());
                mr.Add(row);
            }
            int i = 0;
            bd[MyKeys.WarehouseReceiptDeliverDetail_res_body_mr] = mr;
            bd[MyKeys.WarehouseReceiptDeliverDetail_res_body_bn] = new JArray(o.Bars.Select(b => { JObject x = BarRow(b); x[MyKeys.WarehouseReceiptDeliverDetail_res_bn_indexno] = ++i; return x; }));
            return bd;
        }

        // 13008 {did, dlid}: cancels an order not yet picked up (waiting or passed audit: 3, waiting out-of-storage audit: 6); its bars are free again
        [Msg(MyKeys.KEY_MSG_Case_13008)]
        JToken PickUpCancel(Req r)
        {
            PickOrder o = OwnOrder(r, MyKeys.WarehouseReceiptCancleDel_req_dlid);
            switch ((DeliveryStatus)o.Status)
            {
                case DeliveryStatus.Applying: case DeliveryStatus.ApplyPass: o.Status = (int)DeliveryStatus.ApplyCancel; break;
                case DeliveryStatus.DeliveryApplying: o.Status = (int)DeliveryStatus.DeliveryCancel; break;
                default: throw new Refused(-130801, "提货单状态为" + DeliveryStatusText[o.Status] + ",不能注销");
            }
            return new JObject { { MyKeys.WarehouseReceiptDeliver_res_dlid, o.Dlid }, { MyKeys.WarehouseReceiptDeliver_res_status, o.Status } };
        }
    }
}
