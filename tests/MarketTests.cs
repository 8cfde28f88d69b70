/*
 * Tests that drive the running trading client from inside its own process. Each test hands a
 * static helper to client.Agent.Run, and the helper reads the client's globals and forms by
 * reflection through Get, Set, Call, T, Ui and OpenForm, then returns plain strings or numbers for
 * the test to assert on. Helpers that use the main window call NoBulletinPopup first, because a
 * modal bulletin would block the other windows. Several tests change shared client state, such as
 * a grid cell, the quote cache or the layout file, and put it back afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarriRel.library;
using GarriRel.message;
using TraderClient;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    // Market data, pushes, charts and the stand-ins the client's jobs rest on (WebSocket, docking layout, file export).
    [Collection("client")]
    public class MarketTests
    {
        /// <summary>
        /// Shared by every test in the "client" collection. It gives the agent that runs code
        /// inside the client and the server's logged request lines.
        /// </summary>
        readonly ClientFixture client;
        public MarketTests(ClientFixture client) { this.client = client; }

        /// <summary>
        /// The type names of the main dock panel's contents, read on the UI thread and joined in
        /// the panel's own order, which is why Layout compares them sorted.
        /// </summary>
        static string Panes()
        {
            Form main = OpenForm("MainForm");
            return Ui(main, () => string.Join(",", ((IEnumerable)Get(Get(main, "dockPanel_main"), "Contents")).Cast<object>().Select(o => o.GetType().Name)));
        }

        /// <summary>
        /// Reads a static member of the client's GlobalInfo by name.
        /// </summary>
        static object G(string name) { return Get(T("TraderClient.GlobalInfo"), name); }

        // the new-bulletin window pops up modal once after login and disables the other windows: it is let come and closed
        public static void NoBulletinPopup()
        {
            // Each pass closes the bulletin window if it is showing modally. The wait ends only
            // once both bulletin flags are false, so a bulletin that arrives late is still caught.
            Wait(() => Ui("MainForm", m =>
            {
                Form b = OpenForm("BulletinInfoForm");
                if (b != null && b.Modal) b.Close();
                return !(bool)G("g_IsHasNewBulletin") && !(bool)G("g_bIsShowBulletinForm");
            }), 60, "bulletin popup");
        }

        // The replies taken after login fill the client's caches; the server's quote pushes over the WebSocket then
        // move the quote list and the quote pane.
        [Fact]
        public void StartReplies_FillTheCaches_AndPushedQuotesReachTheQuotePane()
        {
            // The lambda gives null while the bank table is empty or the market status is still
            // -1, meaning the start replies aren't all in. It then takes one snapshot: the
            // contract count, the status, the warehouse rows, the first bank code, and whether the
            // money in/out button is visible.
            string[] start = client.Agent.Run(() => Wait(() => ((DataTable)G("g_dtBankInfor")).Rows.Count == 0 || (int)G("g_iMarketStatus") == -1 ? null : new[] {
                ((ICollection)G("g_oContractList")).Count.ToString(), G("g_iMarketStatus").ToString(), ((DataTable)G("g_dtWareHouse")).Rows.Count.ToString(),
                ((DataTable)G("g_dtBankInfor")).Rows[0]["bcode"].ToString(), Ui("MainForm", f => ((ToolStripItem)Get(f, "tsb_moneyinout")).Visible).ToString() }, 60, "no bank info"));
            // These are the values the server's start replies carry: 4 contracts, status 5, 2
            // warehouses, bank code DEMO and the button shown.
            Assert.Equal(new[] { "4", "5", "2", "DEMO", "True" }, start);

            string[] pushed = client.Agent.Run(() => PushedQuote());
            // A changed qt proves that a push arrived after the test began.
            Assert.NotEqual(pushed[0], pushed[1]);
            // The last price in the cache and the one shown in the pane must match once the pane
            // has caught up.
            Assert.Equal(pushed[2], pushed[3]);
            // "Lime" is the colour when the reckon price is above the last price. "ffff3232" is
            // Color.Name for an unnamed ARGB colour, used when the reckon price is below.
            Assert.Equal("Lime,ffff3232", client.Agent.Run(() => LastPriceColours()));
        }

        // A pushed quote body: a record of the five fields the format requires is kept beside a full one of ten.
        [Fact]
        public void QuoteRecords_OfFiveFieldsAndOfTen_AreBothKept()
        {
            // Records are split on ';' and fields on '|'. The first record has five fields, the
            // second ten, and n is the fourth field: "102|52100|51900|52000|…" gives n = 52000.
            List<Quote> quotes = new TransQuote("102|52100|51900|52000|20261201093000;103|4300|4100|4200|20261201093001|1|2|3|4|0").TransToQuoteList();
            Assert.Equal(new[] { "102:52000", "103:4200" }, quotes.Select(q => q.id + ":" + q.n).ToArray());
        }

        // the quote pane's last price of contract 102 painted under a yesterday's reckon price one above it, then one below
        public static string LastPriceColours()
        {
            return Ui("QuoteListForm", f =>
            {
                DataGridView view = (DataGridView)Get(f, "view_main");
                // Value + "" turns a null cell into "" so a row with no id doesn't throw.
                DataGridViewRow row = view.Rows.Cast<DataGridViewRow>().First(x => x.Cells["id"].Value + "" == "102");
                object reckon = row.Cells["yesterdayreckon"].Value;
                decimal last = decimal.Parse(row.Cells["last"].Value + "");
                // With last = 52000, d = 1 sets the reckon price to 52001 (above) and d = -1 sets
                // it to 51999 (below). The two colours come back in that order.
                string colours = string.Join(",", new[] { 1, -1 }.Select(d =>
                {
                    row.Cells["yesterdayreckon"].Value = last + d;
                    // InvalidateCell followed by Update repaints the cell at once, so any style
                    // the grid sets while painting is in place before ForeColor is read.
                    view.InvalidateCell(row.Cells["last"]);
                    view.Update();
                    return row.Cells["last"].Style.ForeColor.Name;
                }));
                // The original reckon price goes back so later tests see the row as it was.
                row.Cells["yesterdayreckon"].Value = reckon;
                return colours;
            });
        }

        // qt of contract 102 before and after a push, then its last price in the cache and in the quote pane's row
        public static string[] PushedQuote()
        {
            QuoteArrayList quotes = (QuoteArrayList)G("g_oQuoteList");
            string before = quotes.GetLock(102).qt;
            // This waits for a qt different from the one taken at the start, which means a newer
            // push reached the cache.
            string after = Wait(() => quotes.GetLock(102).qt != before ? quotes.GetLock(102).qt : null, 30, "no quote push");
            // A second wait is needed because the pane can lag behind the cache. Both sides are
            // compared as decimals, so "52000.00" and 52000 count as equal.
            return Wait(() =>
            {
                decimal n = quotes.GetLock(102).n;
                string shown = Ui("QuoteListForm", f => ((DataGridView)Get(f, "view_main")).Rows.Cast<DataGridViewRow>().First(x => x.Cells["id"].Value + "" == "102").Cells["last"].Value + "");
                return decimal.Parse(shown) == n ? new[] { before, after, n.ToString(), decimal.Parse(shown).ToString() } : null;
            }, 10, "quote pane not updated");
        }

        // The WebSocket heartbeat, sent as the client's heartbeat loop sends it, is answered with the server time and
        // the market status: the client takes the clock offset and shows the status in its status bar.
        [Fact]
        public void HeartbeatReply_SetsServerTimeOffset_AndShowsMarketStatus()
        {
            string[] r = client.Agent.Run(() =>
            {
                Form main = OpenForm("MainForm");
                // The sentinels -9999, -1 and an empty status text let the waits below tell a
                // fresh heartbeat reply from state left over from login.
                Set(T("TraderClient.GlobalInfo"), "g_dbServerTimeDelay", -9999.0);
                Set(T("TraderClient.GlobalInfo"), "g_iMarketStatus", -1);
                Ui(main, () => ((ToolStripItem)Get(main, "tsl_marketstatus")).Text = "");
                Heartbeat();
                // Cast to double? so that null stands for no reply yet while the sentinel is
                // unchanged.
                double delay = Wait(() => (double)G("g_dbServerTimeDelay") != -9999.0 ? (double?)G("g_dbServerTimeDelay") : null, 10, "no heartbeat reply").Value;
                string status = Wait(() => Ui(main, () => ((ToolStripItem)Get(main, "tsl_marketstatus")).Text) is string t && t != "" ? t : null, 10, "no market status shown");
                // Any offset under 5 in magnitude is reported as "now", so the assertion doesn't
                // depend on small clock drift.
                return new[] { Math.Abs(delay) < 5 ? "now" : delay.ToString(), G("g_iMarketStatus").ToString(), status };
            });
            Assert.Equal("now", r[0]);
            Assert.Equal("5", r[1]);
            // The status bar text must begin with the dictionary's name for status 5 followed by
            // 【.
            Assert.StartsWith(client.Agent.Run(() => ((Dictionary<int, string>)G("dir_MarketStatusType"))[5]) + "【", r[2]);
        }

        // the client's WebSocket heartbeat, sent as its heartbeat loop sends it
        public static void Heartbeat()
        {
            HSMessageStruct hb = new HSMessageStruct();
            // The sign is built from g_MsgFormat with the heart service, the request timer kind
            // and the client's message counter.
            hb.Sign = string.Format((string)G("g_MsgFormat"), (int)enWebSiteServices.Heart, (int)emLocalTimer.MsgRequest, G("g_iMsgQuantity"));
            // The client's own converter serialises the message, so the JSON has the same form the
            // heartbeat loop sends.
            string json = (string)Call(Call(T("TraderClient.MyJsonConvert"), "Instance"), "TransUiToJson", hb);
            Socket().Send(json);
        }

        /// <summary>
        /// Reaches through Program.g_SocketConnect to its WebSocket4Net socket.
        /// </summary>
        public static WebSocket4Net.WebSocket Socket() { return (WebSocket4Net.WebSocket)Get(Get(T("TraderClient.Program"), "g_SocketConnect"), "m_oWebSocket"); }

        // A chart opened from the quote pane's menu loads its K-line history (10112) and the contract card its ticks
        // (10115); the time-line tab loads the time-sharing chart and its trading sessions.
        [Fact]
        public void ChartFromQuotePane_LoadsKLines_Ticks_AndTimeLine()
        {
            // The count of server lines is taken first, so Lines(from) scans only requests logged
            // during this test.
            int from = client.ServerLines.Count;
            // Removing contract 103's cached ticks, under the lock on that dictionary, makes the
            // chart request them again, so a 10115 has to appear.
            client.Agent.Run(() => { lock (G("m_dirHisQuote")) ((IDictionary)G("m_dirHisQuote")).Remove(103L); return 0; });
            int[] r = client.Agent.Run(() => OpenChart());
            Assert.True(r[0] > 0, "no K-line bars");
            Assert.True(r[1] > 0, "no ticks");
            Assert.True(r[2] > 0 && r[3] > 0, "no time line");
            // Each request id must show in the server log with rid 0, which is how the log marks a
            // successful answer.
            foreach (int pi in new[] { 10112, 10115 })
                Wait(() => client.Lines(from).Any(l => l.Contains("pi " + pi + " ") && l.Contains(" rid 0")), 30, "no " + pi);
        }

        public static int[] OpenChart()
        {
            NoBulletinPopup();
            Form pane = OpenForm("QuoteListForm");
            Ui(pane, () =>
            {
                DataGridView view = (DataGridView)Get(pane, "view_main");
                view.ClearSelection();
                // The chart menu acts on the selected row, so the selection is cleared and only
                // 103 is selected.
                view.Rows.Cast<DataGridViewRow>().First(x => x.Cells["id"].Value.ToString() == "103").Selected = true;
                ContextMenuStrip menu = (ContextMenuStrip)Get(pane, "menu_view");
                // The menu handler is called directly with a click event built for the chart item,
                // with no real mouse click.
                return Call(pane, "menu_view_ItemClicked", menu, new ToolStripItemClickedEventArgs(menu.Items["menuitem_chart"]));
            });
            // Other chart windows may be open, so the match is by type name and contract id 103.
            Form all = Wait(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Chart_All_Form" && ((ContractInfo)Get(f, "ContractInfo")).m_lId == 103), 30, "no chart");
            Form chart = (Form)Get(all, "ofrm_left");
            int bars = Wait(() => ((TorlaNia.IxverenDataManagers)Get(chart, "m_oHolyskyDataManagers")).CurrentDataManager.GetAllQuote().Count, 30, "no bars");
            int ticks = Wait(() => ((ICollection)((IDictionary)G("m_dirHisQuote"))[103L]).Count, 30, "no ticks");
            Form time = Ui(chart, () =>
            {
                // The time-line form is taken as the first control of HSChart's top panel once the
                // time chart is shown.
                Call(chart, "HSChart_ShowTimeChartEvent", null, EventArgs.Empty);
                return (Form)((Control)Get(Get(chart, "HSChart"), "TopPanel")).Controls[0];
            });
            int sections = Wait(() => ((ICollection)Get(time, "m_TimeSections")).Count, 30, "no sessions");
            int points = Wait(() => ((ICollection)Get(Get(Get(time, "timeChart"), "DataSourceProvider"), "DataSouce")).Count, 30, "no time-line points");
            return new[] { bars, ticks, sections, points };
        }

        // 布局设置: the saved layout holds the panes then open and comes back on the next start; 恢复默认布局 brings
        // back the default panes and forgets the saved file.
        [Fact]
        public void Layout_SavedRestoredAndResetToDefault()
        {
            string[] r = client.Agent.Run(() => Layout());
            Assert.Contains("您已成功保存当前布局", r[0]);
            Assert.Contains("TraderClient.QuoteListForm", r[1]);
            Assert.DoesNotContain("TraderClient.WarnForm", r[1]);
            Func<string, string[]> docked = p => p.Split(',').Where(n => n != "Chart_All_Form").OrderBy(n => n).ToArray();
            Assert.Equal(docked(r[2]), docked(r[3]));
            Assert.Single(r[3].Split(','), n => n == "Chart_All_Form");
            // After a reset the default panes come back in exactly this order.
            Assert.Equal("TraderFundForm,QuoteListForm,HoldOrderTotalForm,HoldOrderForm,LimitOrderForm,OpenOrderForm,CloseOrderForm,WarnForm,Chart_All_Form", r[4]);
            Assert.Equal("False", r[5]);
        }

        public static string[] Layout()
        {
            NoBulletinPopup();
            Form main = OpenForm("MainForm");
            string file = (string)G("g_szDefaultLayoutXml_Custom");
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Get(main, "tsddb_layout");
            // The alert pane is waited for and closed, so the saved layout must lack WarnForm, as
            // the test asserts.
            Wait(() => Panes().Contains("WarnForm"), 60, "no alert pane");
            Ui("WarnForm", f => { f.Close(); return 0; });
            string before = Wait(() => Panes().Contains("WarnForm") ? null : Panes(), 10, "alert pane not closed");
            // BeginInvoke is used because saving shows a modal message box, which would block a
            // synchronous UI call until someone closed the box.
            main.BeginInvoke(new Action(() => Call(main, "tsddb_layout_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(menu.DropDownItems["tsmi_layout_save"]))));
            Form box = Wait(() => OpenForm("MessageBoxForm"), 30, "no message box");
            string said = Ui(box, () => Get(box, "msgbox_text").ToString());
            // The box is closed on its own thread.
            box.Invoke(new Action(box.Close));
            string saved = File.ReadAllText(file);
            // SetLayout reapplies the saved file, as a restart would.
            Ui(main, () => Call(main, "SetLayout"));
            string restored = Panes();
            // The default item restores the default panes and deletes the custom file, which the
            // last value reports.
            Ui(main, () => Call(main, "tsddb_layout_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(menu.DropDownItems["tsmi_layout_default"])));
            return new[] { said, saved, before, restored, Panes(), File.Exists(file).ToString() };
        }

        // 历史资金 ▸ 导出: the grid goes through the client's HSSaveToExcel into the file picked in the save dialog.
        [Fact]
        public void FundsHistoryExport_WritesTheGridToTheChosenFile()
        {
            string[] r = client.Agent.Run(() => Export());
            Assert.Equal("导出成功!", r[0]);
            // The file is deleted right after reading so temp files don't pile up across runs.
            string[] lines = File.ReadAllLines(r[2], System.Text.Encoding.Default);
            File.Delete(r[2]);
            Assert.StartsWith("结算日期,期初资产,期末资产", lines[0]);
            // The file holds one header line plus one line per grid row.
            Assert.Equal(int.Parse(r[1]) + 1, lines.Length);
            // The first data line starts with today's date, the only day queried.
            Assert.StartsWith(DateTime.Today.ToString("yyyy-MM-dd"), lines[1]);
        }

        public static string[] Export()
        {
            // A GUID in the file name keeps parallel or repeated runs from colliding.
            string file = Path.Combine(Path.GetTempPath(), "funds-" + Guid.NewGuid().ToString("N") + ".csv");
            NoBulletinPopup();
            Form main = OpenForm("MainForm");
            ToolStripDropDownButton menu = (ToolStripDropDownButton)Get(main, "tsddb_his_query");
            Ui(main, () => Call(main, "tsddb_his_query_DropDownItemClicked", menu, new ToolStripItemClickedEventArgs(menu.DropDownItems["tsmi_his_funds"])));
            // IsHandleCreated is awaited so that Invoke and Ui on the form work.
            Form his = Wait(() => { Form f = OpenForm("Funds_His_Form"); return f != null && f.IsHandleCreated ? f : null; }, 30, "no funds history");
            DataGridView view = (DataGridView)Get(his, "view_main");
            Ui(his, () =>
            {
                ((DateTimePicker)Get(his, "dtp_begintime")).Value = DateTime.Today;
                ((DateTimePicker)Get(his, "dtp_endtime")).Value = DateTime.Today;
                return Call(his, "b_search_Click", null, EventArgs.Empty);
            });
            // This reads 0 until the search has bound a DataTable.
            int rows = Wait(() => Ui(his, () => view.DataSource is DataTable ? ((DataTable)view.DataSource).Rows.Count : 0), 30, "no history rows");
            // The save handler opens a modal file dialog, so it is queued rather than awaited.
            his.BeginInvoke(new Action(() => Call(his, "b_save_csv_Click", null, EventArgs.Empty)));
            Form dialog = Wait(() => OpenForm("DialogForm"), 30, "no save dialog");
            // The dialog's "owner" member holds the file dialog. The chosen path is typed into its
            // name box and the save button pressed on the dialog's thread.
            dialog.Invoke(new Action(() =>
            {
                object fd = Get(dialog, "owner");
                ((Control)Get(fd, "fileNameComboBox")).Text = file;
                ((Button)Get(fd, "openSaveButton")).PerformClick();
            }));
            Form box = Wait(() => OpenForm("MessageBoxForm"), 30, "no message box");
            string said = Ui(box, () => Get(box, "msgbox_text").ToString());
            box.Invoke(new Action(box.Close));
            Ui(his, () => { his.Close(); return 0; });
            return new[] { said, rows.ToString(), file };
        }

        // A refused request comes back with a negative rid and the server's message: a query without a valid session,
        // and through the client's BizCommCenter a tick query for a contract the server doesn't know.
        [Fact]
        public void RefusedRequests_ComeBackWithNegativeRidAndMessage()
        {
            string[] r = client.Agent.Run(() => Refused());
            Assert.Equal(new[] { "-260001", "会话已失效,请重新登录", "-110001", "合约不存在 [-110001]" }, r);
        }

        public static string[] Refused()
        {
            object svc = G("g_oCurSelService");
            object http = Call(T("TraderClient.HttpConnect"), "Instance");
            // The slots are the URL, a body with an unknown session, the encoding and two null
            // slots. Invoke writes out and ref results back into the array, so args[3] holds the
            // response afterwards.
            object[] args = { Get(svc, "CurSelLink_FullUrl_TradeHttp"), "{\"hd\":{\"pi\":11008,\"si\":\"nosuchsession\",\"sq\":1},\"bd\":{\"did\":1001}}", Get(svc, "m_oEncoding"), null, null };
            T("TraderClient.HttpConnect").GetMethod("HttpWebResponse_Post_Object").Invoke(http, args);
            Newtonsoft.Json.Linq.JObject hd = (Newtonsoft.Json.Linq.JObject)Newtonsoft.Json.Linq.JObject.Parse(args[3].ToString())["hd"];

            HSMessageStruct reply = null;
            // A separate bus client joins the in-process message server so it can address the
            // client's BizCommCenter as a peer.
            HSMessageClient bus = new HSMessageClient { Identity = "t9-refused" };
            bus.MessageReceived += (s, e) => reply = (HSMessageStruct)e.Message.Annex;
            bus.Connect(HSMessageServer.ServerSite);
            HSMessageStruct req = new HSMessageStruct();
            // Builds a 10115 tick query for contract 999999, which the server doesn't know, asking
            // for 50 items.
            req.Sign = string.Format((string)G("g_MsgFormat"), 10115, 1, G("g_iMsgQuantity"));
            req.Sender = bus.Identity;
            req.Receiver = (string)Get(Get(T("TraderClient.Program"), "g_BizComm"), "ServiceIdentity");
            req.Content = new Dictionary<string, object> { { "id", 999999L }, { "c", 50 } };
            bus.Notify(req.Receiver, req.oMessageDocument);
            // The wait ends only when the reply's content is an ErrMsg.
            ErrMsg err = Wait(() => reply == null ? null : reply.Content as ErrMsg, 30, "no reply");
            // Disposing drops the "t9-refused" identity from the bus before returning.
            bus.Dispose();
            return new[] { hd["rid"].ToString(), hd["rmsg"].ToString(), err.ErrCode.ToString(), err.FormatErrMessage };
        }
    }
}
