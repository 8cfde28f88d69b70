using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    // The trade jobs through the client's own dialogs, panes and menus against the stand-in server.
    // Contracts (data/market.json): 101 AG unit 15, 102 CU unit 5, 103 SB unit 10, 104 TEA unit 1; margin 0.1 and fee 0.0005 of the value.
    [Collection("client")]
    public class TradeTests
    {
        readonly ClientFixture client;
        public TradeTests(ClientFixture client)
        {
            this.client = client;
            // the new-bulletin window pops up once after login (modal, it asks for 11025); it is let come, then Click closes
            // it, or it would open over an order dialog (the Win32 stand-in's IsWindowEnabled is always true) and hold
            // that dialog's closing back
            Wait(() => client.ServerSaid("pi 11025") != null, 60, "no new-bulletin window after login");
        }

        // ---- run inside the client's domain ----

        // clicks a menu or toolbar item of a window through its ItemClicked handler (after selecting the grid row whose
        // column holds value, as a right-click does); what it opens may be modal, so this only starts it
        public static int Click(string form, string handler, string item, string column, string value)
        {
            Type g = T("TraderClient.GlobalInfo");
            Form main = OpenForm("MainForm");
            Wait(() => Ui(main, () =>
            {
                Form b = OpenForm("BulletinInfoForm");
                if (b != null && b.Modal) b.Close();
                return !(bool)Get(g, "g_IsHasNewBulletin") && !(bool)Get(g, "g_bIsShowBulletinForm");
            }), 30, "bulletin popup");
            Form f = Wait(() => OpenForm(form), 30, "no " + form);
            if (column != null)
                Wait(() => Ui(f, () =>
                {
                    DataGridView v = (DataGridView)Get(f, "view_main");
                    DataGridViewRow r = v.Rows.Cast<DataGridViewRow>().FirstOrDefault(x => x.Cells[column].Value + "" == value);
                    if (r == null) return false;
                    v.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    r.Selected = true;
                    return true;
                }), 30, "no row " + value + " in " + form);
            f.BeginInvoke(new Action(() => Call(f, handler, null, new ToolStripItemClickedEventArgs((ToolStripItem)Get(f, item)))));
            return 0;
        }

        // the next message box (not 'after'), answered OK; its text
        public static string Answer(ref Form after, int seconds = 30)
        {
            Form prev = after;
            Form box = Wait(() => { Form b = OpenForm("MessageBoxForm"); return b != prev ? b : null; }, seconds, "no message box");
            string text = (string)Get(box, "msgbox_text");
            box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
            after = box;
            return text;
        }

        // types the quantity into the order dialog just opened, into its text box as a user does (or keeps its own; its own
        // price), presses its button, says OK to the pre-confirmation and to the answer; gives back the confirmation, the
        // answer, the price, the dialog's notice when it stays open, and its quantity range. With a first quantity, that is
        // typed with price 0 and submitted first (refused under the form), then the price and the quantity are retyped.
        public static string[] Submit(string dialog, decimal qty, decimal first = 0)
        {
            Form d = Wait(() => { Form f = OpenForm(dialog); return f != null && f.IsHandleCreated && Ui(f, () => ((NumericUpDown)Get(f, "nud_price")).Value > 0) ? f : null; }, 30, "no " + dialog);
            string[] s = Ui(d, () =>
            {
                NumericUpDown q = (NumericUpDown)Get(d, "nud_qty"), p = (NumericUpDown)Get(d, "nud_price");
                TextBox qt = q.Controls.OfType<TextBox>().First(), pt = p.Controls.OfType<TextBox>().First();
                string range = q.Minimum + "-" + q.Maximum, price = pt.Text;
                if (first > 0)
                {
                    qt.Text = first.ToString();
                    pt.Text = "0";
                    Call(d, "b_submit_Click", null, EventArgs.Empty);
                    string refused = ((Control)Get(d, "l_errnotice")).Text;
                    if (refused != "请输入委托价格!") throw new InvalidOperationException("price 0 gave: " + refused);
                    pt.Text = price;
                }
                if (qty > 0) qt.Text = qty.ToString();
                return new[] { p.Value.ToString(), range };
            });
            d.BeginInvoke(new Action(() => Call(d, "b_submit_Click", null, EventArgs.Empty)));
            Form box = null;
            string confirm = Answer(ref box), answer = Answer(ref box);
            for (DateTime end = DateTime.Now.AddSeconds(3); d.IsHandleCreated && DateTime.Now < end; ) Thread.Sleep(100);
            string notice = d.IsHandleCreated ? Ui(d, () => ((Control)Get(d, "l_errnotice")).Text) : null;
            Shut(d);
            return new[] { confirm, answer, s[0], notice, s[1] };
        }

        // closes a window still open and waits until it is gone (a dialog's modal loop ended)
        public static void Shut(Form f)
        {
            try { if (f.IsHandleCreated) f.Invoke(new Action(f.Close)); } catch (InvalidOperationException) { }
            Wait(() => !f.IsHandleCreated, 10, f.Name + " stays open");
        }

        // a mouse click at a screen point, as the user clicks
        static void XClick(System.Drawing.Point p)
        {
            System.Diagnostics.Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " click 1").WaitForExit();
            Thread.Sleep(500);
        }

        // 持货单's column chooser opened by a click on the grid's top-left header cell: whether it shows, then the first
        // column's visibility after each of two clicks on its first entry
        public static string[] Chooser()
        {
            MarketTests.NoBulletinPopup();
            Form f = OpenForm("HoldOrderForm");
            DataGridView v = (DataGridView)Get(f, "view_main");
            Ui(f, () => Call(f, "Activate"));   // its tab brought to the front
            object sel = ((Delegate)((System.ComponentModel.EventHandlerList)Get(v, "Events"))[Get(typeof(Control), "MouseClickEvent")]).GetInvocationList().Select(x => x.Target).First(t => t != null && t.GetType().Name == "HSDataGridViewColumnSelector");
            CheckedListBox list = (CheckedListBox)Get(sel, "m_oCheckedListBox");
            ToolStripDropDown popup = (ToolStripDropDown)Get(sel, "m_oPopup");
            string col = Ui(f, () => v.Columns.Cast<DataGridViewColumn>().First(c => c.Tag + "" != "0").Name);
            XClick(Ui(f, () => v.PointToScreen(new System.Drawing.Point(5, 5))));
            List<string> r = new List<string> { Ui(f, () => popup.Visible + "") };
            for (int i = 0; i < 2; i++)
            {
                XClick(Ui(f, () => list.PointToScreen(list.GetItemRectangle(0).Location + new System.Drawing.Size(30, 5))));
                r.Add(Ui(f, () => v.Columns[col].Visible + ""));
            }
            Ui(f, () => { popup.Close(); return 0; });
            return r.ToArray();
        }

        public static string[] Open(string contract, string side, decimal qty, decimal first = 0)
        {
            Wait(() => ((System.Collections.IEnumerable)Get(T("TraderClient.GlobalInfo"), "g_oQuoteList")).Cast<object>().Any(q => Get(q, "id") + "" == contract && (decimal)Get(q, "n") > 0), 60, "no quote");
            Click("QuoteListForm", "menu_view_ItemClicked", "menuitem_sj_open_" + side, "id", contract);
            return Submit("Order_EditForm", qty, first);
        }

        // a table a window holds, row by row
        public static Dictionary<string, string>[] Rows(string form, string member)
        {
            return Ui(form, f => ((DataTable)Get(f, member)).Rows.Cast<DataRow>()
                .Select(r => r.Table.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c] + "")).ToArray());
        }

        // used margin, fees, closing P/L as the funds pane holds them
        public static decimal[] Funds()
        {
            return Ui("TraderFundForm", f => { object i = Get(f, "m_oTraderFundInfo"); return new[] { (decimal)Get(i, "m_dbUsedMargin"), (decimal)Get(i, "m_dbCharge"), (decimal)Get(i, "m_dbClosePL") }; });
        }

        // the texts of the popup notices with this title that the main window shows
        public static string[] Notices(string title)
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "HSTaskbarNotifier" && (string)Get(f, "m_szTitle") == title)
                .Select(f => (string)Get(f, "m_szContent")).ToArray();
        }

        // a 历史查询 window opened from MainForm's menu; searched over the given days back to today where it has dates;
        // the rows it lists, or the message box it shows
        public static Dictionary<string, string>[] History(string item, string form, int days)
        {
            Click("MainForm", "tsddb_his_query_DropDownItemClicked", item, null, null);
            Form f = Wait(() => { Form x = OpenForm(form); return x != null && x.IsHandleCreated ? x : null; }, 30, "no " + form);
            Ui(f, () =>
            {
                DateTimePicker b = (DateTimePicker)f.Controls.Find("dtp_begintime", true).FirstOrDefault(), e = (DateTimePicker)f.Controls.Find("dtp_endtime", true).FirstOrDefault();
                if (b != null) { b.Value = DateTime.Today.AddDays(days); e.Value = DateTime.Today; }
                return 0;
            });
            f.BeginInvoke(new Action(() => Call(f, "b_search_Click", null, EventArgs.Empty)));
            string text = null;
            try { Form box = null; text = Answer(ref box, 3); } catch (TimeoutException) { }
            Dictionary<string, string>[] rows = text != null ? new[] { new Dictionary<string, string> { { "box", text } } }
                : Wait(() => { Dictionary<string, string>[] r = Rows(form, "DataTable_Source"); return r.Length > 0 ? r : null; }, 30, "nothing in " + form);
            Shut(f);
            return rows;
        }

        // 修改密码 from the toolbar: the login password from old to pw; the message box it answers with
        public static string Password(string old, string pw)
        {
            Click("MainForm", "toolStrip_tool_ItemClicked", "tsb_modify_pw", null, null);
            Form d = Wait(() => { Form f = OpenForm("ModifyPassWordForm"); return f != null && f.IsHandleCreated ? f : null; }, 30, "no ModifyPassWordForm");
            Ui(d, () =>
            {
                ((RadioButton)Get(d, "rb_trade_pw")).Checked = true;
                ((Control)Get(d, "tb_old_pw")).Text = old;
                ((Control)Get(d, "tb_new_pw")).Text = ((Control)Get(d, "tb_re_new_pw")).Text = pw;
                return 0;
            });
            d.BeginInvoke(new Action(() => Call(d, "b_submit_Click", null, EventArgs.Empty)));
            Form box = null;
            string text = Answer(ref box);
            Thread.Sleep(500);
            Shut(d);
            return text;
        }

        // 公告 from the toolbar: the valid list it opens with, then the expired list published in the last five years,
        // then its first page again after 有效 is checked with no new search, each as "ids|page|total"
        public static string[] Bulletins()
        {
            Click("MainForm", "toolStrip_tool_ItemClicked", "tsb_bulletin", null, null);
            Form d = Wait(() => { Form f = OpenForm("BulletinInfoForm"); return f != null && f.IsHandleCreated ? f : null; }, 30, "no BulletinInfoForm");
            object shown = null;
            Func<string> list = () => Wait(() => Ui(d, () =>
            {
                DataTable t = (DataTable)((DataGridView)Get(d, "view_main")).DataSource;
                object pager = Get(d, "ntViewTool");
                if (t == shown || t.Rows.Count == 0) return null;
                shown = t;
                return string.Join(",", t.Rows.Cast<DataRow>().Select(x => x["nsid"])) + "|" + Get(pager, "CurPage") + "|" + Get(pager, "RecordTotalCount");
            }), 30, "no bulletins");
            string valid = list();
            Ui(d, () =>
            {
                ((RadioButton)Get(d, "rb_failure")).Checked = true;
                ((DateTimePicker)Get(d, "dtp_begin")).Value = DateTime.Today.AddYears(-5);
                ((DateTimePicker)Get(d, "dtp_end")).Value = DateTime.Today;
                return Call(d, "b_search_Click", null, EventArgs.Empty);
            });
            string expired = list();
            string heads = Ui(d, () => string.Join(",", ((DataGridView)Get(d, "view_main")).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Select(c => c.HeaderText)));
            Ui(d, () =>
            {
                ((RadioButton)Get(d, "rb_unfailure")).Checked = true;
                return Call(Get(d, "ntViewTool"), "b_first_Click", null, EventArgs.Empty);
            });
            string paged = list();
            Shut(d);
            return new[] { valid, expired, heads, paged };
        }

        // each hold order's floating P/L as the hold pane shows it against (close price − hold price) × qty × unit, signed
        // by side; and the funds pane's risk ratio against its actual assets / used margin
        public static string[] Rules()
        {
            Dictionary<string, int> unit = new Dictionary<string, int> { { "101", 15 }, { "102", 5 }, { "103", 10 }, { "104", 1 } };
            List<string> res = Ui("HoldOrderForm", f =>
            {
                DataTable src = (DataTable)Get(f, "DataTable_Source");
                return ((DataGridView)Get(f, "view_main")).Rows.Cast<DataGridViewRow>().Where(r => decimal.TryParse(r.Cells["floatpl"].Value + "", out decimal _)).Select(r =>
                {
                    DataRow h = src.Select("hdno='" + r.Cells["hdno"].Value + "'")[0];
                    decimal x = (decimal.Parse(r.Cells["ceprice"].Value + "") - decimal.Parse(h["hdprice"] + "")) * decimal.Parse(h["qty"] + "") * unit[h["ctid"] + ""] * (h["bsflag"] + "" == "1" ? 1 : -1);
                    return x.ToString("n2") + "=" + r.Cells["floatpl"].Value;
                }).ToList();
            });
            res.Add(Ui("TraderFundForm", f =>
            {
                DataGridViewRowCollection v = ((DataGridView)Get(f, "view_main")).Rows;
                return (decimal.Parse(v[8].Cells[3].Value + "") / decimal.Parse(v[4].Cells[3].Value + "")).ToString("p2") + "=" + v[0].Cells[3].Value;
            }));
            res.Add("安全=" + Get(Activator.CreateInstance(T("TraderClient.TraderFundInfo")), "Risk"));
            return res.ToArray();
        }

        // ---- test side ----

        Dictionary<string, string>[] Table(string form, string member) { return client.Agent.Run(a => Rows(a.Split(',')[0], a.Split(',')[1]), form + "," + member); }

        Dictionary<string, string> WaitRow(string form, string member, Func<Dictionary<string, string>, bool> match)
        {
            return Wait(() => Table(form, member).FirstOrDefault(match), 30, "no such row in " + form);
        }

        string[] Holds() { return Table("HoldOrderForm", "DataTable_Source").Select(r => r["hdno"]).ToArray(); }

        // Open order (12201, ocflag 1) from the quote list's right-click menu: the quantity retyped after a submit refused for
        // price 0 is what is sent; the accepted one is confirmed and noticed, its
        // margin and fee come in the funds push, it leaves an order and a fee flow; one beyond the free margin is refused
        // with the server's reason shown.
        [Fact]
        public void OpenOrder_AcceptedIsBookedAndPushed_RefusedShowsTheServersReason()
        {
            decimal[] before = client.Agent.Run(() => Funds());
            string[] ok = client.Agent.Run(() =>
            {
                string[] old = Notices("成交通知"), r = Open("101", "buy", 2, 1);
                return r.Concat(new[] { Wait(() => Notices("成交通知").Except(old).FirstOrDefault(), 30, "no trade notice") }).ToArray();
            });
            Assert.Contains("委托订立", ok[0]);
            Assert.Equal("委托成功!", ok[1]);
            Assert.Null(ok[3]);
            Assert.Contains("成交数量: 2", ok[5]);
            decimal p = decimal.Parse(ok[2]), fee = Math.Round(p * 2 * 15 * 0.0005m, 2, MidpointRounding.AwayFromZero);
            string orno = ok[5].Split('\n')[0].Split(':')[1].Trim();

            decimal[] after = Wait(() => { decimal[] f = client.Agent.Run(() => Funds()); return f[0] != before[0] ? f : null; }, 30, "no funds push");
            Assert.Equal(p * 2 * 15 * 0.1m, after[0] - before[0]);
            Assert.Equal(fee, after[1] - before[1]);
            Assert.Equal("1", WaitRow("LimitOrderForm", "DataTable_Source", r => r["orno"] == orno)["ocflag"]);
            Assert.Contains(client.Agent.Run(() => History("tsmi_cur_fundsflow", "FundsFlowForm", 0)), r => r["rnno"] == orno && decimal.Parse(r["amount"]) == -fee);

            int from = client.ServerLines.Count;
            string[] no = client.Agent.Run(() => Open("102", "buy", 100));
            Assert.StartsWith("委托失败!", no[1]);
            Assert.Contains("可用履约资金不足", no[1]);
            Assert.EndsWith("[-200014]", no[3]);
            Assert.Contains(client.Lines(from), l => l.Contains("pi 12201") && l.Contains("rid -200014"));
        }

        // 持货单's column chooser opens on a click on the header cell its grid names (top-left) and hides, then shows, a column
        [Fact]
        public void ColumnChooser_OpensOnTheHeaderClick_HidesAndShowsAColumn()
        {
            Assert.Equal(new[] { "True", "False", "True" }, client.Agent.Run(() => Chooser()));
        }

        // a pushed notice (成交通知): the pop-up holds its content and close picture, and is closed once it has gone
        [Fact]
        public void Notice_PopupHoldsItsContent_AndIsClosedWhenDone()
        {
            Assert.True(client.Agent.Run(() =>
            {
                Form[] old = Application.OpenForms.Cast<Form>().ToArray();
                Open("101", "buy", 1);
                Form n = Wait(() => Application.OpenForms.Cast<Form>().Except(old).FirstOrDefault(f => f.GetType().Name == "HSTaskbarNotifier"), 30, "no notice");
                bool holds = Ui(n, () => n.ClientRectangle.Contains((System.Drawing.Rectangle)Get(n, "m_ContentRectangle"))
                    && n.ClientRectangle.Contains(new System.Drawing.Rectangle((System.Drawing.Point)Get(n, "m_CloseLocation"), ((System.Drawing.Image)Get(n, "m_CloseBitmap")).Size)));
                return holds && Wait(() => !Application.OpenForms.Cast<Form>().Contains(n), 30, "the notice stays open");
            }));
        }

        // Close (12201, ocflag 2) of a hold order from the hold pane's 委托调期, then by contract from the quote list's 委托调期卖出:
        // the dialog offers no more than is held, each closes what was asked (retyped after a submit refused for price 0),
        // books its P/L, frees its share of the margin
        // and leaves a close order.
        [Fact]
        public void CloseOrder_ByHoldOrderAndByContract_ClosesWhatIsAskedOfWhatIsHeld()
        {
            string[] before = Holds();
            Assert.Equal("委托成功!", client.Agent.Run(() => Open("103", "buy", 3))[1]);
            Dictionary<string, string> hold = WaitRow("HoldOrderForm", "DataTable_Source", r => r["ctid"] == "103" && !before.Contains(r["hdno"]));
            string hdno = hold["hdno"];
            decimal hp = decimal.Parse(hold["hdprice"]);
            decimal[] f0 = client.Agent.Run(() => Funds());

            string[] one = client.Agent.Run(h => { Click("HoldOrderForm", "menu_view_ItemClicked", "menuitem_sj_close", "hdno", h); return Submit("CloseOrder_EditForm", 1, 2); }, hdno);
            Assert.Contains("委托调期", one[0]);
            Assert.Equal("委托成功!", one[1]);
            Assert.EndsWith("-3", one[4]);
            decimal pl = (decimal.Parse(one[2]) - hp) * 10;
            WaitRow("HoldOrderForm", "DataTable_Source", r => r["hdno"] == hdno && decimal.Parse(r["qty"]) == 2);
            Dictionary<string, string> ce = WaitRow("CloseOrderForm", "DataTable_Source", r => r["hdno"] == hdno);
            Assert.Equal(1, decimal.Parse(ce["ceqty"]));
            Assert.Equal(pl, decimal.Parse(ce["pl"]));
            decimal[] f1 = Wait(() => { decimal[] f = client.Agent.Run(() => Funds()); return f[0] != f0[0] ? f : null; }, 30, "no funds push");
            Assert.Equal(-hp, f1[0] - f0[0]);
            Assert.Equal(pl, f1[2] - f0[2]);

            string[] rest = client.Agent.Run(() => { Click("QuoteListForm", "menu_view_ItemClicked", "menuitem_sj_close_sell", "id", "103"); return Submit("CloseOrder_EditForm", 0); });
            Assert.Equal("委托成功!", rest[1]);
            Assert.EndsWith("-2", rest[4]);
            Wait(() => !Holds().Contains(hdno), 30, "the hold order is still there");
            Assert.Equal(3, Wait(() => { decimal q = Table("CloseOrderForm", "DataTable_Source").Where(r => r["hdno"] == hdno).Sum(r => decimal.Parse(r["ceqty"])); return q == 3 ? q : 0; }, 30, "no second close order"));
        }

        // The panes answer from the server's state: after an order its working order, open order, hold order, hold summary
        // and funds show it without being asked (the trade notice and the funds push make them ask again).
        [Fact]
        public void Panes_ShowAnOrderOnceMade()
        {
            string[] orders = Table("LimitOrderForm", "DataTable_Source").Select(r => r["orno"]).ToArray();
            decimal[] f0 = client.Agent.Run(() => Funds());
            string[] ok = client.Agent.Run(() => Open("104", "sell", 3));
            Assert.Equal("委托成功!", ok[1]);
            Dictionary<string, string> lr = WaitRow("LimitOrderForm", "DataTable_Source", r => r["ctid"] == "104" && !orders.Contains(r["orno"]));
            Assert.Equal(new[] { "2", "3" }, new[] { lr["bsflag"], decimal.Parse(lr["orqty"]).ToString() });
            string hdno = WaitRow("OpenOrderForm", "DataTable_Source", r => r["orno"] == lr["orno"])["hdno"];
            Dictionary<string, string> hold = WaitRow("HoldOrderForm", "DataTable_Source", r => r["hdno"] == hdno);
            Assert.Equal(3, decimal.Parse(hold["qty"]));
            decimal held = Table("HoldOrderForm", "DataTable_Source").Where(r => r["ctid"] == "104" && r["bsflag"] == "2").Sum(r => decimal.Parse(r["qty"]));
            Assert.Equal(held, Wait(() => client.Agent.Run(() => Ui("HoldOrderTotalForm", f => ((System.Collections.IEnumerable)Get(f, "m_listHoldTotalOrder")).Cast<object>()
                .Where(t => (long)Get(t, "m_lContractId") == 104 && (int)Get(t, "m_iBSType") == 2).Sum(t => (decimal)Get(t, "m_dbTotalQty")))), 30, "no hold summary"));
            decimal[] f1 = Wait(() => { decimal[] f = client.Agent.Run(() => Funds()); return f[0] != f0[0] ? f : null; }, 30, "funds unchanged");
            Assert.Equal(Math.Round(decimal.Parse(ok[2]) * 3 * 0.1m, 2, MidpointRounding.AwayFromZero), f1[0] - f0[0]);
        }

        // 历史查询: each window, opened from the menu as MainForm does, asked for the seven days up to today, lists today's
        // records of a trade made here (open 2, close 1 of them): funds, orders, open and hold orders, close orders, funds flow.
        [Fact]
        public void HistoryQueries_ListTodaysRecordsOfATrade()
        {
            string[] before = Holds();
            Assert.Equal("委托成功!", client.Agent.Run(() => Open("101", "sell", 2))[1]);
            string hdno = WaitRow("HoldOrderForm", "DataTable_Source", r => r["ctid"] == "101" && !before.Contains(r["hdno"]))["hdno"];
            Assert.Equal("委托成功!", client.Agent.Run(h => { Click("HoldOrderForm", "menu_view_ItemClicked", "menuitem_sj_close", "hdno", h); return Submit("CloseOrder_EditForm", 1); }, hdno)[1]);
            string orno = WaitRow("OpenOrderForm", "DataTable_Source", r => r["hdno"] == hdno)["orno"], today = DateTime.Today.ToString("yyyy-MM-dd");

            Func<string, string, Dictionary<string, string>[]> his = (item, form) => client.Agent.Run(a => History(a.Split(',')[0], a.Split(',')[1], -7), item + "," + form);
            Assert.Contains(his("tsmi_his_funds", "Funds_His_Form"), r => r["tedate"].StartsWith(today));
            Assert.Contains(his("tsmi_his_limitorder", "LimitOrder_His_Form"), r => r["orno"] == orno);
            Assert.Contains(his("tsmi_his_tradeorder", "OpenOrder_His_Form"), r => r["orno"] == orno && r["hdno"] == hdno);
            Assert.Contains(his("tsmi_his_holdorder", "HoldOrder_His_Form"), r => r["hdno"] == hdno && decimal.Parse(r["qty"]) == 1);
            Assert.Contains(his("tsmi_his_closeorder", "CloseOrder_His_Form"), r => r["hdno"] == hdno);
            Assert.Contains(his("tsmi_his_fundsflow", "FundsFlow_His_Form"), r => r["rnno"] == orno);
            Assert.Contains(his("tsmi_cur_fundsflow", "FundsFlowForm"), r => r["rnno"] == orno);
        }

        // 修改密码: the login password is checked against the stored one and replaced; a change from the old one is then refused
        // with the server's reason, and the new one changes it back.
        [Fact]
        public void ModifyPassword_ChecksTheOldOne_ThenTheNewOneHolds()
        {
            string[] r = client.Agent.Run(() => new[] { Password("123456", "t10pass"), Password("123456", "t10pas2"), Password("t10pass", "123456") });
            Assert.Equal("修改成功!", r[0]);
            Assert.Equal("原密码错误 [-400103]", r[1]);
            Assert.Equal("修改成功!", r[2]);
        }

        // 公告: the window opens on the bulletins still valid, paged (page 1 of the total the server counts); the expired list
        // over a publishing date range gives the one that has run out.
        [Fact]
        public void Bulletins_ValidAndExpiredLists_Paged()
        {
            string[] r = client.Agent.Run(() => Bulletins());
            Assert.Equal("2|1|1", r[0]);
            Assert.Equal("1|1|1", r[1]);
            Assert.Equal("编号,发布机构,标题,发布日期,失效日期", r[2]);
            Assert.Equal("1|1|1", r[3]);
        }

        // The rules the client computes: the history date check (at most 7 days, start not after end; only a good range
        // is sent), each hold order's floating P/L and the risk ratio, the latter "安全" while no margin is used.
        [Fact]
        public void Rules_SevenDayCheck_FloatingProfit_RiskRatio()
        {
            int from = client.ServerLines.Count;
            Assert.Equal("查询时间段不能大于7天!", client.Agent.Run(() => History("tsmi_his_funds", "Funds_His_Form", -8))[0]["box"]);
            Assert.Equal("开始日期需小于等于结束日期!", client.Agent.Run(() => History("tsmi_his_funds", "Funds_His_Form", 1))[0]["box"]);
            Assert.DoesNotContain(client.Lines(from), l => l.Contains("pi 11015"));
            Assert.False(client.Agent.Run(() => History("tsmi_his_funds", "Funds_His_Form", -7))[0].ContainsKey("box"));
            Assert.Single(client.Lines(from), l => l.Contains("pi 11015"));

            Assert.Equal("委托成功!", client.Agent.Run(() => Open("102", "buy", 1))[1]);

            string[] rules = Wait(() => { string[] x = client.Agent.Run(() => Rules()); return x.Length > 2 ? x : null; }, 30, "no floating P/L shown");
            Assert.All(rules, x => Assert.Equal(x.Split('=')[0], x.Split('=')[1]));
        }
    }
}
