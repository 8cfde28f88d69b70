/*
 * Tests that drive the trading client's toolbar, quote list and settings dialogs through its
 * private members, run inside the client via the agent, and check what lands in memory, in
 * user.xml and in services.xml. BulletinSeen gates every dialog so the one bulletin popup cannot
 * cover it. Toolbar and ServiceSet open modal forms with BeginInvoke and then poll for them. Order
 * places one AG buy that Summary then looks for in the report. The settings and link tests undo
 * their changes in finally blocks, and the static saved field carries the original settings from
 * the first Settings run to the second.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    [Collection("client")]
    public class SettingsTests
    {
        readonly ClientFixture client;
        public SettingsTests(ClientFixture client) { this.client = client; }

        /// <summary>
        /// Written by Settings(false) and read back by Settings(true), so the restoring call must
        /// come second; before that it holds nothing castable to long[].
        /// </summary>
        static object saved;   // in the client's domain: the settings before the test

        // the bulletin list pops up once after login (timer_servertime_Tick); under Mono it would open over a dialog of a test
        static void BulletinSeen()
        {
            Type g = T("TraderClient.GlobalInfo");
            // A last bulletin id above zero with the new-bulletin flag cleared is taken to mean
            // the popup has already come and gone.
            Wait(() => (long)Get(Get(g, "g_oAccountLocalSystemInfo"), "m_lLastBulletinId") > 0 && !(bool)Get(g, "g_IsHasNewBulletin"), 30, "no bulletin popup");
        }

        // presses a main-window toolbar button as the user does
        static Action Press(Form main, string button)
        {
            // Calls the toolbar's ItemClicked handler directly, with event args naming the button,
            // so the same branch runs as for a click; it touches controls, so callers run it
            // through Invoke or BeginInvoke.
            return () => Call(main, "toolStrip_tool_ItemClicked", Get(main, "toolStrip_tool"), new ToolStripItemClickedEventArgs((ToolStripItem)Get(main, button)));
        }

        // the same for a button whose dialog blocks the window thread
        static Form Toolbar(string button, string form)
        {
            BulletinSeen();
            Form main = OpenForm("MainForm");
            // BeginInvoke rather than Invoke: the button opens a modal dialog, and Invoke would
            // not return until that dialog closed.
            main.BeginInvoke(Press(main, button));
            return Wait(() => OpenForm(form), 30, "no " + form);
        }

        /// <summary>
        /// Searches all child controls and takes the first match; a missing grid name throws on
        /// index 0.
        /// </summary>
        static int Rows(Control c, string grid) { return ((DataGridView)c.Controls.Find(grid, true)[0]).Rows.Count; }

        /// <summary>
        /// Row counts in the order limit, open, hold, close; Order relies on this order when it
        /// drops the close pane with Take(3).
        /// </summary>
        static int[] Panes() { return new[] { "LimitOrderForm", "OpenOrderForm", "HoldOrderForm", "CloseOrderForm" }.Select(p => Ui(p, x => ((System.Data.DataTable)Get(x, "DataTable_Source")).Rows.Count)).ToArray(); }

        // one AG bought from the quote list's menu, its question and answer said OK, until the panes show it
        static void Order()
        {
            // Contract 101 needs a quote with n above zero before the buy, or the order dialog has
            // no price to fill.
            Wait(() => ((System.Collections.IEnumerable)Get(T("TraderClient.GlobalInfo"), "g_oContractList")).Cast<object>().Any(c => (long)Get(c, "m_lId") == 101 && Convert.ToDecimal(Get(Get(c, "QuoteInfo"), "n")) > 0), 60, "no quote");
            BulletinSeen();
            int[] before = Panes();
            Form q = OpenForm("QuoteListForm");
            Ui(q, () =>
            {
                DataGridView v = (DataGridView)Get(q, "view_main");
                DataGridViewRow r = v.Rows.Cast<DataGridViewRow>().First(x => x.Cells["id"].Value + "" == "101");
                // A DataGridView throws if CurrentCell is set to a hidden cell, hence the first
                // visible one.
                v.CurrentCell = r.Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                return r.Selected = true;
            });
            q.BeginInvoke(new Action(() => Call(q, "menu_view_ItemClicked", null, new ToolStripItemClickedEventArgs((ToolStripItem)Get(q, "menuitem_sj_open_buy")))));
            // The quantity is set only once the dialog has a handle and has filled a price above
            // zero.
            Form d = Wait(() => { Form f = OpenForm("Order_EditForm"); return f != null && f.IsHandleCreated && Ui(f, () => ((NumericUpDown)Get(f, "nud_price")).Value > 0) ? f : null; }, 30, "no order dialog");
            d.BeginInvoke(new Action(() => { ((NumericUpDown)Get(d, "nud_qty")).Value = 1; Call(d, "b_submit_Click", null, EventArgs.Empty); }));
            Form box = null;
            // With order pre-confirm on, two message boxes come in turn (the question, then the
            // answer); otherwise only the answer.
            for (int i = (bool)Get(Get(T("TraderClient.GlobalInfo"), "g_oAccountLocalSystemInfo"), "m_bIsOrderPreConfirm") ? 2 : 1; i > 0; i--)
            {
                Form prev = box;
                // Requires a box other than the one just answered, so the second pass cannot
                // answer the first box twice.
                box = Wait(() => { Form b = OpenForm("MessageBoxForm"); return b != prev ? b : null; }, 30, "no message box");
                box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
            }
            // The limit, open and hold panes must each have grown; the close pane is not checked.
            Wait(() => Panes().Zip(before, (a, b) => a > b).Take(3).All(x => x), 30, "order not shown");
        }

        // 汇总报表 of today after an order: one funds row of today, the order tabs hold today's orders the panes show,
        // flags by name.
        public static string[] Summary()
        {
            Order();
            Form f = Toolbar("tsb_summary_report", "SummaryReport_Form");
            // The tabs are built after the form opens; five must exist before the search.
            Wait(() => Ui(f, () => ((TabControl)Get(f, "tc_main")).TabPages.Count == 5), 30, "no report tabs");
            Ui(f, () =>
            {
                ((DateTimePicker)Get(f, "dtp_begintime")).Value = DateTime.Today;
                ((DateTimePicker)Get(f, "dtp_endtime")).Value = DateTime.Today;
                return Call(f, "b_search_Click", null, EventArgs.Empty);
            });
            // p_head turning enabled is the sign that the search has finished and the grids are
            // filled.
            Wait(() => Ui(f, () => ((Control)Get(f, "p_head")).Enabled), 30, "no report");
            // r[0] is the funds row count and first date, r[1] the four order grid counts, r[2]
            // each limit order's flags, and r[3] the names of columns narrower than the text of
            // their first row in any tab.
            string[] r = Ui(f, () => new[] { Rows(f, "funds") + " " + ((DataGridView)f.Controls.Find("funds", true)[0]).Rows[0].Cells["tedate"].Value,
                Rows(f, "limitorder") + " " + Rows(f, "openorder") + " " + Rows(f, "holdorder") + " " + Rows(f, "closeorder"),
                string.Join(",", ((DataGridView)f.Controls.Find("limitorder", true)[0]).Rows.Cast<DataGridViewRow>().Select(x => x.Cells["ocflag"].Value + " " + x.Cells["bsflag"].Value)),
                string.Join(",", ((TabControl)Get(f, "tc_main")).TabPages.Cast<TabPage>().SelectMany(p => ((DataGridView)p.Controls[0]).Rows.Cast<DataGridViewRow>().Take(1)).SelectMany(x => x.Cells.Cast<DataGridViewCell>()).Where(c => c.OwningColumn.Width < TextRenderer.MeasureText(c.FormattedValue + "", c.InheritedStyle.Font).Width).Select(c => c.OwningColumn.Name)) });
            f.Invoke(new Action(f.Close));
            // The pane counts are appended as r[4], so the test can compare them with the report's
            // counts in r[1].
            return r.Concat(new[] { string.Join(" ", Panes()) }).ToArray();
        }

        [Fact]
        public void SummaryReport_ShowsTheServersRecordsOfTheRange()
        {
            // Only server lines logged after this point are searched for the 11021 request.
            int from = client.ServerLines.Count;
            string[] r = client.Agent.Run(() => Summary());
            Assert.Contains(client.Lines(from), l => l.Contains("pi 11021"));
            Assert.Equal("1 " + DateTime.Today.ToString("yyyy-MM-dd"), r[0]);
            Assert.Equal(r[4], r[1]);
            Assert.Contains("订立 买入", r[2].Split(','));
            Assert.Equal("", r[3]);   // no column narrower than its cells
        }

        // 系统设置: OK stores the form's values in the account's settings and its user.xml.
        public static string[] Settings(bool restore)
        {
            Type g = T("TraderClient.GlobalInfo");
            object info = Get(g, "g_oAccountLocalSystemInfo"), svc = Get(g, "g_oCurSelService");
            // old holds the lock time and pre-confirm as 0 or 1; for example 15 minutes with
            // pre-confirm on gives {15, 1}.
            long[] old = (long[])(restore ? saved : new[] { (long)Get(info, "m_lAutoLockTime"), (bool)Get(info, "m_bIsOrderPreConfirm") ? 1L : 0L });
            // Kept for the restoring call, which cannot read the original values once they have
            // been overwritten.
            saved = old;
            Form f = Toolbar("tsb_systemsetting", "SystemSettingForm");
            Ui(f, () =>
            {
                ((NumericUpDown)Get(f, "nud_locktime")).Value = restore ? old[0] : old[0] % 1000 + 7;
                ((CheckBox)Get(f, "cb_orderpreconfirm")).Checked = restore ? old[1] == 1 : old[1] == 0;
                return Call(f, "b_ok_Click", null, EventArgs.Empty);
            });
            Wait(() => OpenForm("SystemSettingForm") == null, 10, "settings stay open");
            // The user.xml path is built from the domain path plus the selected server's name and
            // id, with backslash separators.
            string path = string.Format(@"{0}\userconfig\{1}_{2}\user.xml", Get(g, "g_szDomainPath"), Get(svc, "m_szName"), Get(svc, "m_lId"));
            object xml = Call(T("TraderClient.UserSystemInfoXml"), "Instance");
            // Single throws unless the file holds exactly one entry for the logged-in account.
            object mine = ((System.Collections.IEnumerable)Call(xml, "LoadUserSystemInfo", path)).Cast<object>().Single(u => (string)Get(u, "m_szAccount") == (string)Get(info, "m_szAccount"));
            // Returns the original values, the in-memory ones and the file's; the booleans print
            // as True or False, which is the form the test builds.
            return new[] { old[0] + " " + old[1], Get(info, "m_lAutoLockTime") + " " + Get(info, "m_bIsOrderPreConfirm"), Get(mine, "m_lAutoLockTime") + " " + Get(mine, "m_bIsOrderPreConfirm") };
        }

        [Fact]
        public void SystemSettings_OkStoresTheSettingsInMemoryAndInUserXml()
        {
            string[] r = client.Agent.Run(() => Settings(false));
            string[] old = r[0].Split(' ');
            // With old "15 1" the expected value is "22 False".
            string want = (long.Parse(old[0]) % 1000 + 7) + " " + (old[1] == "0");
            try
            {
                Assert.Equal(want, r[1]);
                Assert.Equal(want, r[2]);
            }
            finally
            {
                // Runs even when an assertion fails, so the account's settings are put back.
                r = client.Agent.Run(() => Settings(true));
            }
            // After restoring, the file must hold the original lock time and pre-confirm flag.
            Assert.Equal(old[0] + " " + (old[1] == "1"), r[2]);
        }

        // 记住密码 of a 12-character password, as the login window keeps it (length, MD5 twice) in a user.xml and reads
        // it back at the next start.
        [Fact]
        public void RememberedPassword_OfTenOrMoreCharacters_IsReadBackWhole()
        {
            string[] r = client.Agent.Run(() =>
            {
                // The settings object is built by hand, so no login window is involved, only the
                // write and read of UpdateUserSystemInfo and LoadUserSystemInfo.
                object info = Activator.CreateInstance(T("TraderClient.AccountLocalSystemInfo"));
                Set(info, "m_szAccount", "trader01");
                Set(info, "m_bIsSavePassWord", true);
                Set(info, "m_iPassWordLengh", 12);
                Set(info, "m_szPassWord", GarriRel.library.HSMD5.Instance().GetMD5("trader01_abcdef123456", 2));
                // A fresh folder means the file holds only this entry, which Single below
                // requires.
                string path = Path.Combine(Path.GetTempPath(), "pwtest_" + Guid.NewGuid().ToString("N"), "user.xml");
                object xml = Call(T("TraderClient.UserSystemInfoXml"), "Instance");
                Call(xml, "UpdateUserSystemInfo", path, info);
                object back = ((System.Collections.IEnumerable)Call(xml, "LoadUserSystemInfo", path)).Cast<object>().Single();
                // The second string is what a whole read-back must equal: length 12 and the same
                // stored hash.
                return new[] { Get(back, "m_iPassWordLengh") + " " + Get(back, "m_szPassWord"), "12 " + Get(info, "m_szPassWord") };
            });
            Assert.Equal(r[1], r[0]);
        }

        // 计算器 twice: the first click starts the calculator (Calc.exe hands on to xcalc), the second ends it.
        [Fact]
        public void Calculator_FirstClickStartsIt_SecondEndsIt()
        {
            Assert.True(client.Agent.Run(() =>
            {
                Form main = OpenForm("MainForm");
                main.Invoke(Press(main, "tsb_calc"));
                Process p = (Process)Get(main, "m_pCalc");
                // The process is looked up by id, because the name checked is xcalc, not that of
                // the started process.
                Wait(() => Process.GetProcessById(p.Id).ProcessName.EndsWith("xcalc"), 10, "no xcalc");
                main.Invoke(Press(main, "tsb_calc"));
                // The second press must end that same process.
                return Wait(() => p.HasExited, 10, "xcalc still runs");
            }));
        }

        // 出入金 with trader01's bank row (not signed, papers_type 机构代码): the bank browser gets the session's bank
        // address, the button's text and its place; once it has ended, the next click starts a new one.
        [Fact]
        public void MoneyInOut_StartsTheBankBrowserWithTheSessionsAddress()
        {
            string[] r = client.Agent.Run(() =>
            {
                Form main = OpenForm("MainForm");
                object svc = Get(T("TraderClient.GlobalInfo"), "g_oCurSelService"), login = Get(T("TraderClient.GlobalInfo"), "g_oLoginInfo");
                Rectangle work = SystemInformation.WorkingArea;
                // Centres an 850 by 550 window in the working area, clamped at zero; for a 1920 by
                // 1040 area that gives 535, 245.
                string want = string.Format("{0}{1}&r=*,出入金,{2},{3},850,550", Get(svc, "CyrSelLink_FullUrl_Bank"), Get(login, "m_szSession"), Math.Max(0, (work.Width - 850) / 2), Math.Max(0, (work.Height - 550) / 2));
                main.Invoke(Press(main, "tsb_moneyinout"));
                Process p = (Process)Get(main, "m_oBankProcess");
                // Reads the process's NUL-separated command line from /proc and takes the argument
                // after HSBrowser.exe.
                string arg = Wait(() => File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0').SkipWhile(a => a != "HSBrowser.exe").ElementAtOrDefault(1), 10, "no bank browser");
                p.Kill();
                Wait(() => p.HasExited, 10, "the bank browser still runs");
                main.Invoke(Press(main, "tsb_moneyinout"));
                Process next = (Process)Get(main, "m_oBankProcess");
                next.Kill();
                // The number after &r= varies from run to run, so it is masked before the two
                // strings are compared.
                return new[] { want, System.Text.RegularExpressions.Regex.Replace(arg, @"&r=\d+,", "&r=*,"), (next.Id != p.Id).ToString() };
            });
            Assert.Equal(r[0], r[1]);
            Assert.Equal("True", r[2]);
        }

        // 服务器设置 as the login window opens it
        static Form ServiceSet()
        {
            BulletinSeen();
            Form main = OpenForm("MainForm");
            // ShowDialog blocks, so the form is opened with BeginInvoke and then found by
            // OpenForm.
            main.BeginInvoke(new Action(() => ((Form)Activator.CreateInstance(T("TraderClient.ServiceSetForm"))).ShowDialog(main)));
            Form f = Wait(() => OpenForm("ServiceSetForm"), 30, "no ServiceSetForm");
            // its Load fills the fields from the current link: only then are they the test's to set
            Wait(() => f.IsHandleCreated && f.Visible && Ui(f, () => ((Control)Get(f, "tb_linkname")).Text.Length > 0), 30, "ServiceSetForm not loaded");
            return f;
        }

        // 服务器设置: a link added is saved in services.xml, and deleted again.
        public static string[] ServiceLink(bool delete)
        {
            Form f = ServiceSet();
            DataGridView view = (DataGridView)Get(f, "view_link");
            // n is the row count before deletion; the add branch returns -1, which is not used.
            int n = Ui(f, () =>
            {
                if (delete)
                {
                    view.Rows.Cast<DataGridViewRow>().Last(x => (string)x.Cells["name"].Value == "t6link").Selected = true;
                    // The delete handler asks a question in a modal box, so it is queued rather
                    // than called in place.
                    f.BeginInvoke(new Action(() => Call(f, "b_link_del_Click", null, EventArgs.Empty)));
                    return view.Rows.Count;
                }
                ((Control)Get(f, "tb_linkname")).Text = "t6link";
                ((Control)Get(f, "tb_url")).Text = "127.0.0.1";
                ((Control)Get(f, "tb_port")).Text = "9";
                ((Control)Get(f, "tb_safeport")).Text = "";
                Call(f, "b_link_add_Click", null, EventArgs.Empty);
                return -1;
            });
            if (delete)
            {
                Form box = Wait(() => OpenForm("MessageBoxForm"), 30, "no question");
                box.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
                // The grid reloads after the answer; a changed row count shows the reload
                // happened.
                Wait(() => Ui(f, () => view.Rows.Count != n), 10, "no reload");
            }
            // name:url:port is the same form FileLinks builds, so the tests can compare screen and
            // file directly.
            string[] r = Ui(f, () => view.Rows.Cast<DataGridViewRow>().Select(x => x.Cells["name"].Value + ":" + x.Cells["url"].Value + ":" + x.Cells["port"].Value).ToArray());
            f.Invoke(new Action(f.Close));
            return r;
        }

        // 服务器设置: a new server and its first link to the stand-in server; chosen as the login window chooses a server
        // (GlobalInfo.g_oCurSelService), the bulletin list is fetched through it. The server is deleted again.
        public static string NewServer(int port)
        {
            Form f = ServiceSet();
            Ui(f, () =>
            {
                ((Control)Get(f, "tb_servicename")).Text = "t16server";
                Call(f, "b_service_add_Click", null, EventArgs.Empty);
                ((Control)Get(f, "tb_linkname")).Text = "t16link";
                ((Control)Get(f, "tb_url")).Text = "127.0.0.1";
                ((Control)Get(f, "tb_port")).Text = port.ToString();
                ((Control)Get(f, "tb_safeport")).Text = "";
                return Call(f, "b_link_add_Click", null, EventArgs.Empty);
            });
            f.Invoke(new Action(f.Close));
            Type g = T("TraderClient.GlobalInfo");
            // The added server is found by name among all loaded servers; Single throws if it was
            // not added or was added twice.
            object cur = Get(g, "g_oCurSelService"), svc = ((System.Collections.IDictionary)Get(g, "g_dirServices")).Values.Cast<object>().Single(x => (string)Get(x, "m_szName") == "t16server");
            // The bulletin fetch goes through whichever server is current, so the new one is made
            // current for that one call.
            Set(g, "g_oCurSelService", svc);
            try { return TradeTests.Bulletins()[0]; }
            finally
            {
                // The previous server is restored and the new one deleted even if the fetch
                // throws.
                Set(g, "g_oCurSelService", cur);
                Call(Call(T("TraderClient.MyServiceXml"), "Instance"), "DeleteService", Get(svc, "m_lId").ToString());
            }
        }

        [Fact]
        public void NewServer_FirstLinkIsCurrent_SoTheServerChosenConnects()
        {
            string[] before = FileLinks();
            // The first bulletin fetched through the new server must match the expected string.
            Assert.Equal("2|1|1", client.Agent.Run(p => NewServer(p), client.Port));
            // After the delete, services.xml must list exactly the links it listed before.
            Assert.Equal(before, FileLinks());
        }

        static string[] FileLinks()
        {
            XmlDocument doc = new XmlDocument();
            // Joined with '/' after trimming any trailing slash, so the path has no doubled
            // separator.
            doc.Load(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/config/services.xml");
            return doc.SelectNodes("//Link").Cast<XmlElement>().Select(x => x.GetAttribute("name") + ":" + x.GetAttribute("url") + ":" + x.GetAttribute("port")).ToArray();
        }

        [Fact]
        public void ServiceSettings_AddedLinkIsSavedInServicesXml_AndDeletedAgain()
        {
            string[] before = FileLinks();
            string[] shown = client.Agent.Run(() => ServiceLink(false));
            try
            {
                Assert.Contains("t6link:127.0.0.1:9", shown);
                // The new link must be appended after every existing link in the file.
                Assert.Equal(before.Concat(new[] { "t6link:127.0.0.1:9" }), FileLinks());
            }
            finally
            {
                // Runs even when an assertion fails, so t6link does not stay behind in
                // services.xml.
                shown = client.Agent.Run(() => ServiceLink(true));
            }
            Assert.DoesNotContain("t6link:127.0.0.1:9", shown);
            Assert.Equal(before, FileLinks());
        }
    }
}
