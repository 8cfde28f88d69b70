// Stand-in trade server: the back office, as plain commands typed on the server's standard input (see README.md); each
// changes the state and sends the push the client handles.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    partial class Server
    {
        const int FlowMoneyIn = 1, FlowMoneyOut = 3, ContractOpen = 1, ContractLocked = 2, DealForceClose = 3;

        public void Command(string line)
        {
            string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                lock (Sync)
                {
                    if (f.Length == 2 && f[0] == "status") SetMarketStatus(int.Parse(f[1]));
                    else if (f.Length == 3 && f[0] == "money") Money(Accounts[f[1]], decimal.Parse(f[2]));
                    else if (f.Length == 2 && f[0] == "close") ForceClose(Holds.First(h => (string)h[MyKeys.HoldOrder_holdordernumber] == f[1]));
                    else if (f.Length == 2 && (f[0] == "lock" || f[0] == "unlock")) Lock(GetContract(long.Parse(f[1])), f[0] == "lock");
                    else if (f.Length > 0) throw new ArgumentException("unknown command");
                }
                if (f.Length > 0) Log("back office: " + line);
            }
            catch (Exception e) { Log("back office: " + line + ": " + e.Message); }
        }

        // money in (amount > 0) or out (< 0) of the account's funds
        void Money(Account a, decimal amount)
        {
            int type = amount > 0 ? FlowMoneyIn : FlowMoneyOut;
            a.Fmg += amount;
            if (amount > 0) a.Atin += amount; else a.Atout -= amount;
            Flow(a, type, amount, "", amount > 0 ? "入金" : "出金");
            Snap(a);
            NoticeMoney(a.Did, type, amount);
        }

        // the whole hold closed at the contract's last price, booked and told (trade notice, funds push) as the trader's close is
        void ForceClose(JObject h)
        {
            Account a = Accounts.Values.First(x => x.Did == (long)h[MyKeys.HoldOrder_did]);
            Contract c = GetContract((long)h[MyKeys.HoldOrder_contractid]);
            string hdno = (string)h[MyKeys.HoldOrder_holdordernumber];
            decimal qty = Num(h, MyKeys.HoldOrder_qty) - Num(h, MyKeys.HoldOrder_fzqty);
            int bs = Dir(h) > 0 ? (int)enBSType.Sell : (int)enBSType.Buy;
            Traded(a, Close(a, c, bs, c.P, qty, hdno), (int)OpenCloseType.Close, bs, c.P, qty);
            Notice((int)enWebSiteMethod.Notice_Deal, a.Did, new JObject { { MyKeys.ZhanCang_System_did, a.Did }, { MyKeys.ZhanCang_System_deal_time, Now() },
                { MyKeys.ZhanCang_System_deal_type, DealForceClose }, { MyKeys.ZhanCang_System_deal_content, string.Format("持货单{0}已按{1}强制调期{2}", hdno, c.P, qty) } });
        }

        // a locked contract takes no orders; its trade status (testatus) tells the client
        void Lock(Contract c, bool locked)
        {
            c.Row[MyKeys.Contract_tradestatus] = locked ? ContractLocked : ContractOpen;
            Notice((int)enWebSiteServices.Notice_ContractLockStatus, 0, new JObject { { MyKeys.Contract_id, c.Id }, { MyKeys.Contract_tradestatus, c.Row[MyKeys.Contract_tradestatus] } });
        }
    }
}
