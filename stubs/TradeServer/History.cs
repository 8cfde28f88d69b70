// Stand-in trade server: history queries {did, bndate, eddate} over the records kept (trade date bndate <= tedate < eddate,
// the client sends the day after its end date); funds and holds are kept as one snapshot per account and trade date.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    partial class Server
    {
        readonly Dictionary<string, JObject> FundsDays = new Dictionary<string, JObject>();   // "did|tedate" → funds at the end of that day
        readonly List<JObject> HoldDays = new List<JObject>();                               // hold orders at the end of each day

        // today's snapshot of the account's funds and holds, the holds reckoned at the last prices
        void Snap(Account a)
        {
            string d = TradeDate();
            HoldDays.RemoveAll(h => (long)h[MyKeys.HoldOrder_did] == a.Did && (string)h[MyKeys.HoldOrder_tradedate] == d);
            decimal rnpl = 0;
            foreach (JObject h in Own(Holds, a).Select(HoldView))
            {
                h[MyKeys.HoldOrder_reckonprice] = h[MyKeys.HoldOrder_closeprice]; h[MyKeys.HoldOrder_reckonpl] = h[MyKeys.HoldOrder_floatpl]; h[MyKeys.HoldOrder_tradedate] = d;
                rnpl += (decimal)h[MyKeys.HoldOrder_floatpl];
                HoldDays.Add(h);
            }
            JObject f = FundsRow(a);
            foreach (string k in new[] { MyKeys.TraderFunds_status, MyKeys.TraderFunds_yestodayfreemargin, MyKeys.TraderFunds_mnrnfd, MyKeys.TraderFunds_risk_step1, MyKeys.TraderFunds_risk_step2 }) f.Remove(k);
            f[MyKeys.TraderFunds_tradedate] = d; f[MyKeys.TraderFunds_reckonpl] = rnpl; f[MyKeys.TraderFunds_todayblance] = a.Balance + rnpl;
            FundsDays[a.Did + "|" + d] = f;
        }

        // the rows of the caller dated in the range asked; at most 7 days as the client checks (its end is sent as the next day)
        JObject His(Req r, string key, IEnumerable<JObject> rows)
        {
            Account a = Me(r);
            DateTime bn, ed;
            if (!DateTime.TryParseExact(r.Str(MyKeys.TraderFunds_req_begintime_his), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out bn)
                || !DateTime.TryParseExact(r.Str(MyKeys.TraderFunds_req_endtime_his), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out ed) || ed < bn)
                throw new Refused(-300001, "查询日期错误");
            if ((ed - bn).TotalDays > 8) throw new Refused(-300002, "查询时间段不能大于7天!");
            Snap(a);
            string b = bn.ToString("yyyy-MM-dd"), e = ed.ToString("yyyy-MM-dd");
            return new JObject { { key, Rows(Own(rows, a).Where(x => string.CompareOrdinal((string)x[MyKeys.HoldOrder_tradedate], b) >= 0 && string.CompareOrdinal((string)x[MyKeys.HoldOrder_tradedate], e) < 0)) } };
        }

        [Msg((int)enMessageID.FundsAllInfo_Push)]
        JToken FundsHis(Req r) { return His(r, MyKeys.DataPacket_body_funds_his, FundsDays.Values); }

        [Msg((int)enMessageID.CloseOrderAllInfo_Push)]
        JToken CloseOrderHis(Req r) { return His(r, MyKeys.DataPacket_body_closeorder_his, Closes); }

        [Msg((int)enMessageID.LimitOrderAllInfo_Push)]
        JToken LimitOrderHis(Req r) { return His(r, MyKeys.DataPacket_body_limitorder_his, Limits); }

        [Msg((int)enMessageID.OpenOrderAllInfo_Push)]
        JToken OpenOrderHis(Req r) { return His(r, MyKeys.DataPacket_body_openorder_his, Opens); }

        [Msg((int)enMessageID.HoldOrderAllInfo_Push)]
        JToken HoldOrderHis(Req r) { return His(r, MyKeys.DataPacket_body_holdorder_his, HoldDays); }

        [Msg((int)enMessageID.MoneyInoutAllInfo_Push)]
        JToken FundsFlowHis(Req r) { return His(r, MyKeys.DataPacket_body_fundsflow_his, Flows); }

        // 汇总报表: the funds, limit, open, hold and close order histories of the range in one reply
        [Msg((int)enMessageID.Today_Push)]
        JToken Summary(Req r)
        {
            JObject o = new JObject();
            Action<string, IEnumerable<JObject>> add = (k, rows) => o[k] = His(r, k, rows)[k];
            add(MyKeys.DataPacket_body_funds_his_total, FundsDays.Values); add(MyKeys.DataPacket_body_limitorder_his_total, Limits);
            add(MyKeys.DataPacket_body_openorder_his_total, Opens); add(MyKeys.DataPacket_body_holdorder_his_total, HoldDays); add(MyKeys.DataPacket_body_closeorder_his_total, Closes);
            return o;
        }
    }
}
