using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using Newtonsoft.Json.Linq;
using TraderClient;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    // Jobs the server side starts: the update named at login, one session per account, and the back office's pushes
    // (commands typed on the stand-in server's standard input).
    [Collection("client")]
    public class ServerJobTests
    {
        readonly ClientFixture client;
        public ServerJobTests(ClientFixture client) { this.client = client; }

        static object G(string name) { return Get(T("TraderClient.GlobalInfo"), name); }

        // The update check the login window runs for the update address of the login reply: UpdateList.xml and
        // AutoUpdate.exe are fetched from the address and the answer is to start the updater.
        [Fact]
        public void UpdateCheck_FetchesTheListAndTheUpdater()
        {
            string updater = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AutoUpdate.exe");
            byte[] exe = File.ReadAllBytes(updater);
            byte[] list = Encoding.UTF8.GetBytes("<AutoUpdater><Application><Version>9.9.9</Version></Application></AutoUpdater>");
            string url;
            HttpListener http = UpdaterTests.Serve(p => p == "/UpdateList.xml" ? list : p == "/AutoUpdate.exe" ? exe : null, out url);
            string[] r;
            try { r = client.Agent.Run(u => CheckUpdate(u), url); }
            finally { http.Stop(); }
            Assert.Equal("Update", r[0]);
            Assert.Contains("9.9.9", r[1]);
            Assert.Equal(exe, File.ReadAllBytes(updater));
        }

        public static string[] CheckUpdate(string url)
        {
            object r = Call(Call(T("TraderClient.CheckUpdate"), "Instance"), "CheckIsUpdate", url);
            string dir = (string)Get(r, "m_szUpdateDownloadFile"), list = File.ReadAllText(dir + "/UpdateList.xml");
            Directory.Delete(dir, true);
            return new[] { Get(r, "m_enCheckUpdateResult").ToString(), list };
        }

        // trader02 logs in from a second client, then again (as another copy would, a plain 10001): the second client's
        // next heartbeat is refused and it shows its session-ended notice; 取消 closes it.
        [Fact]
        public void SecondLogin_EndsTheFirstSession()
        {
            ClientAgent first = client.Start("trader02");
            first.TryLogin("trader02", "abc123", client.Code(first), false);
            Wait(() => first.LoggedIn(), 60, "no main window after login");
            first.Run(() => { MarketTests.NoBulletinPopup(); return Wait(() => MarketTests.Socket().State == WebSocket4Net.WebSocketState.Open, 30, "no socket"); });

            string id = (string)Post(10003, new JObject())["bd"]["id"], lt = DateTime.Now.Ticks.ToString();
            JObject login = new JObject { { "an", "trader02" }, { "vi", id }, { "vc", client.CodeOf(id) }, { "lt", lt },
                { "cd", HSAESCrypto.Instance().EncryptAsString("trader02|" + lt, HSMD5.Instance().GetBytesMD5("trader02_abc123", 3)) } };
            Assert.Equal(0, (int)Post(10001, login)["hd"]["rid"]);

            string notice = first.Run(() =>
            {
                // one heartbeat, unless the client's own was refused first (its socket then closes)
                bool sent = false;
                Form box = Wait(() =>
                {
                    if (!sent && MarketTests.Socket().State == WebSocket4Net.WebSocketState.Open) { MarketTests.Heartbeat(); sent = true; }
                    return OpenForm("MessageBoxForm");
                }, 30, "no session-ended notice");
                string text = (string)Get(box, "msgbox_text");
                box.Invoke(new Action(() => box.DialogResult = DialogResult.Cancel));
                return Wait(() => OpenForm("MainForm") == null, 30, "the client stays open") ? text : null;
            });
            Assert.StartsWith("会话已失效,请重新登录 [-260001]", notice);
        }

        JObject Post(int pi, JObject bd)
        {
            using (WebClient web = new WebClient { Encoding = Encoding.UTF8 })
                return JObject.Parse(web.UploadString("http://127.0.0.1:" + client.Port + "/tradeweb/tradeHttpServlet",
                    new JObject { { "hd", new JObject { { "pi", pi }, { "si", "" }, { "sq", 1 } } }, { "bd", bd } }.ToString()));
        }

        [Fact]
        public void BackOffice_MarketStatus_ShowsInTheStatusBar()
        {
            client.BackOffice("status 6");
            Assert.True(client.Agent.Run(() => Wait(() => Ui("MainForm", f => ((ToolStripItem)Get(f, "tsl_marketstatus")).Text).StartsWith("节间休息【"), 30, "status not shown")));
            client.BackOffice("status 5");
            Assert.True(client.Agent.Run(() => Wait(() => (int)G("g_iMarketStatus") == 5, 30, "not trading again")));
        }

        [Fact]
        public void BackOffice_MoneyIn_ShowsTheFundsNotice()
        {
            client.BackOffice("money trader01 1234.5");
            Assert.Contains("入金", client.Agent.Run(() => Wait(() => TradeTests.Notices("资金变更通知").FirstOrDefault(t => t.Contains("1,234.50")), 30, "no funds notice")));
        }

        // the notice, and the funds pane's used margin, fees and closing P/L as the server booked the close (104: unit 1,
        // margin 0.1 and fee 0.0005 of the value)
        [Fact]
        public void BackOffice_ForceClose_ShowsTheNoticeAndTheNewFunds()
        {
            string[] hold = client.Agent.Run(() =>
            {
                decimal[] b = TradeTests.Funds();
                TradeTests.Open("104", "buy", 1);
                Wait(() => TradeTests.Funds()[0] != b[0], 30, "no funds push after the open");
                var h = Wait(() => TradeTests.Rows("HoldOrderForm", "DataTable_Source").Where(x => x["ctid"] == "104").OrderBy(x => x["hdno"]).LastOrDefault(), 30, "no hold");
                return new[] { h["hdno"], h["hdprice"] };
            });
            decimal[] f0 = client.Agent.Run(() => TradeTests.Funds());
            client.BackOffice("close " + hold[0]);
            string notice = client.Agent.Run(h => Wait(() => TradeTests.Notices("强制调期提示").FirstOrDefault(t => t.Contains(h)), 30, "no force-close notice"), hold[0]);
            decimal p = decimal.Parse(notice.Split('按')[1].Split('强')[0]), hp = decimal.Parse(hold[1]);
            decimal[] f1 = Wait(() => { decimal[] f = client.Agent.Run(() => TradeTests.Funds()); return f[0] != f0[0] ? f : null; }, 30, "the funds pane stays as it was");
            Assert.Equal(-Math.Round(hp * 0.1m, 2, MidpointRounding.AwayFromZero), f1[0] - f0[0]);
            Assert.Equal(Math.Round(p * 0.0005m, 2, MidpointRounding.AwayFromZero), f1[1] - f0[1]);
            Assert.Equal(p - hp, f1[2] - f0[2]);
        }

        static string locked;   // the contract lock push as the client's hub passes it on (in the client's domain)

        [Fact]
        public void BackOffice_ContractLock_ReachesTheClientsHub()
        {
            client.Agent.Run(() =>
            {
                HSMessageClient bus = new HSMessageClient { Identity = "t-lock" };
                bus.MessageReceived += (s, e) => locked = ((HSMessageStruct)e.Message.Annex).Content as string;
                bus.Connect(HSMessageServer.ServerSite);
                bus.Subscibe(new object[] { string.Format((string)G("g_MsgFormat_Post"), (int)emMessageType.Notice_ContractLockStatus, (int)enLocalServices.LocalClient) });
                return 0;
            });
            client.BackOffice("lock 102");
            try { Assert.Contains("{\"id\":102,\"testatus\":2}", client.Agent.Run(() => Wait(() => locked, 30, "no lock push"))); }
            finally { client.BackOffice("unlock 102"); }
        }
    }
}
