/*
 * Drives the client's receipt and pick-up-order screens through reflection on its own forms,
 * against the server the fixture started. The static helpers run inside the client's domain
 * through Agent.Run. Open brings up a group form from the main window, Query fires a search
 * handler and waits until the grid binds a new DataSource object, and Modal and Answer start
 * handlers that block on windows and then answer those windows. Apply builds on ApplyForm and
 * FreeBars to submit a pick-up order. All tests share the one logged-in client and the server's
 * data, so bars taken or freed by one step are seen by later ones.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    // The 仓单管理 jobs through the client's own forms against the stand-in server (data/receipts.json).
    [Collection("client")]
    public class GoodsTests
    {
        /// <summary>
        /// The shared fixture of the "client" collection, which holds the running server and the
        /// logged-in client.
        /// </summary>
        readonly ClientFixture client;
        public GoodsTests(ClientFixture client) { this.client = client; }

        // --- run inside the client's domain ---

        public static Form Open(string tag)
        {
            Form main = OpenForm("MainForm");
            // until the main window's handle is complete (its Load still runs), Invoke would run on the calling thread
            Wait(() => main.InvokeRequired, 60, "main window still loading");
            // Retry loop: a probe that finds no visible form asks the main window to show it and
            // returns null. Wait then tries again every 100 ms until the form is visible or 30 s
            // have passed.
            return Wait(() =>
            {
                Form f = OpenForm(tag);
                if (f != null && Ui(f, () => f.Visible)) return f;
                // Run through Ui, because showing a form must happen on the main window's thread.
                Ui(main, () => Call(main, "ShowGroupForm", tag));
                return null;
            }, 30, "no " + tag);
        }

        /// <summary>
        /// Each row is given as its bound DataRowView's named columns joined with '|', so the
        /// columns rpcode and qty give "code|2". The cast requires every row to be bound to a
        /// DataRowView.
        /// </summary>
        public static string[] Rows(Form f, params string[] cols)
        {
            DataGridView v = (DataGridView)Get(f, "view_main");
            return Ui(f, () => v.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", cols.Select(c => ((DataRowView)r.DataBoundItem)[c].ToString()))).ToArray());
        }

        // Runs a handler that queries the server and gives back the grid once a reply has bound a new table.
        public static string[] Query(Form f, string handler, params string[] cols)
        {
            DataGridView v = (DataGridView)Get(f, "view_main");
            // A reply is detected by a new object being bound rather than by the row contents, so
            // an answer with the same rows still ends the wait.
            object before = Ui(f, () => v.DataSource);
            // Runs the handler on the window thread, where it sends the request; the reply binds
            // later, hence the wait that follows.
            Ui(f, () => Call(f, handler, null, EventArgs.Empty));
            Wait(() => Ui(f, () => v.DataSource != before), 30, "no reply to " + handler);
            return Rows(f, cols);
        }

        /// <summary>
        /// Clears the selection first, so only the matching row ends up selected. It returns false
        /// when no row has that value, leaving nothing selected.
        /// </summary>
        public static bool Select(Form f, string col, string value)
        {
            DataGridView v = (DataGridView)Get(f, "view_main");
            return Ui(f, () =>
            {
                v.ClearSelection();
                DataGridViewRow row = v.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((DataRowView)r.DataBoundItem)[col].ToString() == value);
                if (row != null) row.Selected = true;
                return row != null;
            });
        }

        // Starts a handler that opens a modal window and waits for that window.
        public static Form Modal(Form f, string handler, string window)
        {
            // BeginInvoke, because a handler that shows a modal window doesn't return until that
            // window closes; Invoke would block this thread.
            f.BeginInvoke(new Action(() => Call(f, handler, null, EventArgs.Empty)));
            return Wait(() => OpenForm(window), 30, "no " + window);
        }

        // Closes the message box now open with the given answer and gives back its text.
        public static string Answer(DialogResult answer)
        {
            Form box = Wait(() => OpenForm("MessageBoxForm"), 30, "no message box");
            string text = Ui(box, () => Get(box, "msgbox_text").ToString());
            // Setting DialogResult on a modal form closes it and hands that answer back to the
            // ShowDialog caller.
            box.Invoke(new Action(() => box.DialogResult = answer));
            // Waits until this box is gone, which also accepts a different box, so chained boxes
            // (a confirmation followed by a result) can be answered one after another.
            Wait(() => OpenForm("MessageBoxForm") != box, 10, "message box still open");
            return text;
        }

        // The report the ReportViewer stand-in draws, line by line.
        public static string[] Report(Form f)
        {
            object report = Get(Get(f, "rv_view"), "LocalReport");
            Wait(() => Ui(f, () => ((ICollection)Get(report, "DataSources")).Count > 1), 30, "report not filled");
            // Render gives back drawn items, and each item's Text becomes one line of the result.
            return Ui(f, () => ((IEnumerable)Call(report, "Render")).Cast<object>().Select(c => (string)Get(c, "Text")).ToArray());
        }

        // The free bars the 出库申请 window lists, as "receipt/bar".
        public static string[] FreeBars(Form apply)
        {
            // A two-level list: each top item is a receipt, and its own Items are that receipt's
            // free bars.
            IEnumerable items = (IEnumerable)Get(Get(apply, "tlv_warehousereceipt"), "Items");
            return Ui(apply, () => items.Cast<ListViewItem>().SelectMany(m => ((IEnumerable)Get(m, "Items")).Cast<ListViewItem>().Select(b => m.Text + "/" + b.Text)).ToArray());
        }

        public static Form ApplyForm()
        {
            // Reuses an apply window that is already open. Otherwise it opens the pick-up list and
            // presses 新增, which shows the apply window modally.
            Form apply = OpenForm("OutStorageApplyForm") ?? Modal(Open("WarehouseReceiptOutStorageForm"), "b_new_Click", "OutStorageApplyForm");
            // The bars are filled from a server reply, so an empty list right after opening is not
            // yet final.
            Wait(() => FreeBars(apply).Length > 0, 30, "no free bars listed");
            return apply;
        }

        // Ticks the first free bar, fills the pick-up fields and submits; gives back the bar and the server's answer.
        public static string[] Apply(string password)
        {
            Form apply = ApplyForm(), list = OpenForm("WarehouseReceiptOutStorageForm");
            DataGridView v = (DataGridView)Get(list, "view_main");
            // Kept to detect the list's refresh after a successful submit.
            object shown = Ui(list, () => v.DataSource);
            string bar = FreeBars(apply)[0];
            // Unticks every receipt, then ticks the first bar of the first receipt, which is the
            // same bar FreeBars reports first and returns as element 0.
            Ui(apply, () =>
            {
                IEnumerable items = (IEnumerable)Get(Get(apply, "tlv_warehousereceipt"), "Items");
                foreach (ListViewItem m in items) Set(m, "Checked", false);
                Set(((IEnumerable)Get(items.Cast<object>().First(), "Items")).Cast<object>().First(), "Checked", true);
                ((Control)Get(apply, "t__transactor")).Text = "李四";
                ((ComboBox)Get(apply, "cbb_certtype")).SelectedValue = 3;
                ((Control)Get(apply, "t_certcode")).Text = "310101199001010022";
                ((Control)Get(apply, "t_outstorage_pwd")).Text = password;
                return 0;
            });
            // BeginInvoke, because submitting shows its result in a modal message box.
            apply.BeginInvoke(new Action(() => Call(apply, "b_submit_Click", null, EventArgs.Empty)));
            string box = Answer(DialogResult.OK);
            // Only success refreshes the list; waiting after a refusal would time out.
            if (box == "提交出库申请成功!") Wait(() => Ui(list, () => v.DataSource != shown), 30, "no refresh after applying");
            // Element 2 holds the window's error notice only after a refusal, and is empty
            // otherwise.
            return new[] { bar, box, box.StartsWith("提交出库申请失败") ? Ui(apply, () => ((Control)Get(apply, "l_errnotice")).Text) : "" };
        }

        public static string[] FreeBarsNow()
        {
            Form apply = ApplyForm();
            string[] bars = FreeBars(apply);
            // Closing the window makes the next ApplyForm open a fresh one with the bars the
            // server lists now.
            apply.Invoke(new Action(apply.Close));
            return bars;
        }

        // --- tests ---

        // 13001: the trader's receipts that still hold bars, newest first; a code filter and a commodity+warehouse filter.
        [Fact]
        public void QueryReceipts_ListsOwnReceipts_AndFiltersByCodeCommodityWarehouse()
        {
            string[] all = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptForm");
                Wait(() => Rows(f, "rpcode").Length > 0, 30, "no receipts");
                return Rows(f, "rpcode", "ctname", "whname", "qty", "wghtsd", "time");
            });
            // Receipt codes in the order the grid shows them, which the test expects to be newest
            // first.
            Assert.Equal(new[] { "CD202612010004", "CD202611250003", "CD202611200002", "CD202611020001" }, all.Select(r => r.Split('|')[0]).ToArray());
            // The quantity, weight and date columns of the oldest receipt.
            Assert.Equal("4|60|2026年11月02日", string.Join("|", all[3].Split('|').Skip(3)));

            string[] byCode = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptForm");
                Ui(f, () => ((Control)Get(f, "tb_receipt_code")).Text = "CD202611250003");
                return Query(f, "b_search_Click", "rpcode", "qty");
            });
            Assert.Equal(new[] { "CD202611250003|2" }, byCode);

            string[] byPlace = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptForm");
                Ui(f, () =>
                {
                    // The reset clears filters left by earlier queries. SelectedValue is given as
                    // a long because the ComboBox matches the value with Equals against the bound
                    // values; a boxed int would not match a long.
                    Call(f, "b_reset_Click", null, EventArgs.Empty);
                    ((ComboBox)Get(f, "cbb_contract")).SelectedValue = 101L;
                    ((ComboBox)Get(f, "cbb_whname")).SelectedValue = 1L;
                    return 0;
                });
                return Query(f, "b_search_Click", "rpcode");
            });
            Assert.Equal(new[] { "CD202611200002", "CD202611020001" }, byPlace);
        }

        // 打印 → 13002: the report shows the receipt's dealer, code and date and one line per bar with its quality in %.
        [Fact]
        public void PrintReceipt_ReportShowsReceiptParametersAndItsBars()
        {
            string[] report = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptForm");
                // Reset and query first, so the grid holds every receipt before one is selected
                // for printing.
                Ui(f, () => { Call(f, "b_reset_Click", null, EventArgs.Empty); return 0; });
                Query(f, "b_search_Click", "rpcode");
                // Printing acts on the selected row.
                Select(f, "rpcode", "CD202611200002");
                Form detail = Modal(f, "b_print_Click", "WarehouseReceiptDetailForm");
                string[] lines = Report(detail);
                detail.Invoke(new Action(detail.Close));
                return lines;
            });
            foreach (string text in new[] { "仓单详情", "交易商代码：D1001", "交易商名称：演示交易商一", "仓单号：CD202611200002", "日期：2026年11月20日" })
                Assert.Contains(text, report);
            // Bar lines are picked out by their prefix and kept in report order.
            Assert.Equal(new[] { "AG261120-01", "AG261120-02", "AG261120-03" }, report.Where(t => t.StartsWith("AG2", StringComparison.Ordinal)).ToArray());
            Assert.Contains(report, t => t.StartsWith("99.99"));
        }

        // 新增 → 13004: a wrong pick-up password is refused with the server's reason; the right one makes a
        // waiting pick-up order dated today for the ticked bar, and that bar is no longer offered.
        [Fact]
        public void ApplyForPickUp_RefusesWrongPassword_ThenCreatesOrderAndTakesTheBar()
        {
            // Order codes present before applying, used afterwards to single out the new order.
            string[] before = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptOutStorageForm");
                Ui(f, () => { Call(f, "b_reset_Click", null, EventArgs.Empty); return 0; });
                return Query(f, "b_search_Click", "dlcode");
            });
            // A wrong password: element 1 is the box text and element 2 is the window's notice,
            // and both must carry the server's reason.
            string[] refused = client.Agent.Run(() => Apply("123456"));
            Assert.Contains("提货密码错误", refused[1]);
            Assert.Contains("提货密码错误", refused[2]);

            string[] done = client.Agent.Run(() => Apply("888888"));
            // The refused attempt took nothing, so the same bar is offered first again.
            Assert.Equal(refused[0], done[0]);
            Assert.Equal("提交出库申请成功!", done[1]);
            string[] after = client.Agent.Run(() => Rows(Open("WarehouseReceiptOutStorageForm"), "dlcode", "rpcodes", "qty", "statusstr", "transactor", "certtypestr", "time"));
            string[] added = after.Where(r => !before.Contains(r.Split('|')[0])).ToArray();
            Assert.Single(added);
            // Drops the order-code column, then compares the rest: receipt code, quantity 1,
            // status, pick-up person, certificate type and today's date in the client's format.
            Assert.Equal(done[0].Split('/')[0] + "|1|待提货|李四|身份证|" + DateTime.Today.ToString("yyyy年MM月dd日"), added[0].Substring(added[0].IndexOf('|') + 1));
            Assert.DoesNotContain(done[0], client.Agent.Run(() => FreeBarsNow()));
        }

        // 13005/13006/13008: the picked-up order of 12-01 is found with 已提货 and its dates, its detail report
        // shows it, and it can't be cancelled; a waiting order of today is cancelled, frees its bar and moves to
        // the cancelled list.
        [Fact]
        public void PickUpOrders_QueryDetailCancel_AndCancelledList()
        {
            // Filters by status and by the two start dates, so only the picked-up order is found.
            string[] picked = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptOutStorageForm");
                Ui(f, () =>
                {
                    ((ComboBox)Get(f, "cbb_status")).SelectedIndex = 2;
                    ((DateTimePicker)Get(f, "dtp_begintime")).Value = new DateTime(2026, 12, 1);
                    ((DateTimePicker)Get(f, "dtp_dlbegintime")).Value = new DateTime(2026, 12, 3);
                    return 0;
                });
                return Query(f, "b_search_Click", "dlcode", "statusstr", "dltime", "shorttime");
            });
            Assert.Equal(new[] { "TH202612010001|已提货|2026年12月03日|14:20:00" }, picked);

            string[] detail = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptOutStorageForm");
                Select(f, "dlcode", "TH202612010001");
                Form d = Modal(f, "b_detail_Click", "WarehouseReceiptOutStorageDetailForm");
                string[] lines = Report(d);
                d.Invoke(new Action(d.Close));
                return lines;
            });
            foreach (string text in new[] { "提货单号：TH202612010001", "交易账号：trader01", "提货人：张三", "证件类型：身份证", "仓单号：CD202610150006", "提货时间：2026年12月03日 14:20:00" })
                Assert.Contains(text, detail);
            Assert.Equal(new[] { "AG261015-01", "AG261015-02" }, detail.Where(t => t.StartsWith("AG2", StringComparison.Ordinal)).ToArray());

            string notCancelled = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptOutStorageForm");
                Select(f, "dlcode", "TH202612010001");
                // The cancel handler asks for confirmation and then reports its result, so two
                // boxes are answered in turn: Yes, then OK.
                f.BeginInvoke(new Action(() => Call(f, "b_logout_Click", null, EventArgs.Empty)));
                Answer(DialogResult.Yes);
                return Answer(DialogResult.OK);
            });
            Assert.Contains("不能注销", notCancelled);

            // Makes a fresh waiting order to cancel; it takes the first free bar.
            string[] made = client.Agent.Run(() => Apply("888888"));
            Assert.Equal("提交出库申请成功!", made[1]);
            string[] cancelled = client.Agent.Run(() =>
            {
                Form f = Open("WarehouseReceiptOutStorageForm");
                Ui(f, () => { Call(f, "b_reset_Click", null, EventArgs.Empty); return 0; });
                // Takes the highest code in ordinal order as the order just made, since codes grow
                // with date and sequence.
                string code = Query(f, "b_search_Click", "dlcode").OrderBy(x => x, StringComparer.Ordinal).Last();
                Select(f, "dlcode", code);
                object shown = Ui(f, () => Get(Get(f, "view_main"), "DataSource"));
                f.BeginInvoke(new Action(() => Call(f, "b_logout_Click", null, EventArgs.Empty)));
                Answer(DialogResult.Yes);
                string box = Answer(DialogResult.OK);
                // Cancelling rebinds the grid; the rows are read only after that, so the cancelled
                // code is already gone.
                Wait(() => Ui(f, () => Get(Get(f, "view_main"), "DataSource") != shown), 30, "no refresh after cancelling");
                string[] rest = Rows(f, "dlcode");
                Form c = Open("WarehouseReceiptOutStorageCancleForm");
                // The cancelled-orders form is queried on its own to find the order with its
                // cancelled status.
                string[] gone = Query(c, "b_search_Click", "dlcode", "statusstr");
                return new[] { code, box, string.Join(",", rest), string.Join(",", gone) };
            });
            Assert.Equal("提货单注销成功!", cancelled[1]);
            Assert.DoesNotContain(cancelled[0], cancelled[2]);
            Assert.Contains(cancelled[0] + "|提货单作废", cancelled[3]);
            // Cancelling returns the bar to the free list.
            Assert.Contains(made[0], client.Agent.Run(() => FreeBarsNow()));
        }
    }
}
