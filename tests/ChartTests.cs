/*
 * Checks the chart code at two levels. ChartTests works on data classes alone. It feeds one
 * IxverenDataManagers history bars and ticks and reads back each period's store. It also checks
 * how TimeSections counts seconds and detects overlaps, and records the order of
 * TQuoteUpdateManager's TQuoteElapsed calls. ChartClientTests shares the running client of the
 * "client" collection. It reaches the chart forms' private members by name through ClientAgent's
 * static helpers, and each check is a probe handed to Wait.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using GarriRel.tool;
using StockChart.Finance;
using StockChart.Finance.Win;
using TorlaNia;
using TraderClient;
using Xunit;
using static Tests.ClientAgent;

namespace Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Every bar gets v = 1 and kt "Q", so callers set only id, qt and the four prices, passed
        /// in as o, h, l, c.
        /// </summary>
        static KQuote Bar(string id, string qt, double o, double h, double l, double c)
        {
            return new KQuote { id = id, qt = qt, o = o, h = h, l = l, c = c, v = 1, kt = "Q" };
        }

        // History bars and live ticks of one contract merged into the bars of every period.
        [Fact]
        public void DataManagers_MergeHistoryAndLiveTicksIntoBars()
        {
            string code = "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
            string day = DateTime.Today.ToString("yyyy-MM-dd");
            IxverenDataManagers managers = new IxverenDataManagers(2000, "7", code, DataCycle.Parse("MINUTE30"));
            // A MINUTE30 cycle is expected to be served by the 15-minute store; the later asserts
            // index that store directly.
            Assert.Equal(enKQuoteDataType.Minutes_15, managers.CurrentDataManager.EnKQuoteDataType);

            // The bars are handed in newest first; the next assert expects the store to keep them
            // oldest first, 10:00 then 10:15.
            Assert.True(managers.UpdateHisQuote(new List<KQuote> {
                Bar("7", day + " 10:15:00", 10, 11, 9, 10.5), Bar("7", day + " 10:00:00", 9, 10, 8, 9.5) }));
            List<KQuote> his = managers[enKQuoteDataType.Minutes_15].GetAllQuote();
            Assert.Equal(new[] { day + " 10:00:00", day + " 10:15:00" }, his.ConvertAll(q => q.qt).ToArray());

            // All three ticks fall between 10:30 and 10:45, so they should make one new 15-minute
            // bar after the two history bars.
            foreach (var t in new[] { Tuple.Create("10:37:42", 12.0), Tuple.Create("10:40:00", 11.5), Tuple.Create("10:44:59", 13.0) })
                Assert.True(managers.UpdateTickQuote(new TQuote { id = "7", qt = day + " " + t.Item1, n = t.Item2 }));

            KQuote last = managers[enKQuoteDataType.Minutes_15].GetAllQuote().FindLast(q => true);
            Assert.Equal(day + " 10:30:00", last.qt);
            // From the ticks 12, 11.5 and 13: the first price is 12, the highest 13, the lowest
            // 11.5 and the last 13, on a bar labelled with the quarter's start.
            Assert.Equal(new[] { 12, 13, 11.5, 13 }, new[] { last.o, last.h, last.l, last.c });
            Assert.Equal(day + " 10:00:00", managers[enKQuoteDataType.Hours].GetAllQuote().FindLast(q => true).qt);
            // Ticks at 10:37, 10:40 and 10:44 lie in three separate minutes; a count of 3 means
            // the two history bars add nothing to the minute store.
            Assert.Equal(3, managers[enKQuoteDataType.Minutes].GetAllQuote().Count);
            Assert.Equal(13, managers[enKQuoteDataType.Day].GetAllQuote().FindLast(q => true).c);
        }

        [Fact]
        public void DataManagers_PickTheStoreForACycle_AndRefuseAForeignBatch()
        {
            Assert.Equal(enKQuoteDataType.Hours, IxverenDataManagers.GetKQuoteDataType(DataCycle.Parse("HOUR4")));
            Assert.Equal(enKQuoteDataType.Day, IxverenDataManagers.GetKQuoteDataType(DataCycle.Parse("WEEK1")));
            IxverenDataManagers managers = new IxverenDataManagers(2000, "7", "T" + Guid.NewGuid().ToString("N").Substring(0, 8), DataCycle.Parse("MINUTE30"));
            // The managers were built for id "7", so a batch whose bar carries "8" must give
            // false.
            Assert.False(managers.UpdateHisQuote(new List<KQuote> { Bar("8", "2026-01-05 10:00:00", 1, 1, 1, 1) }));
        }

        [Fact]
        public void TimeSections_CountOnlyTradingSeconds_AndRejectOverlaps()
        {
            DateTime d = DateTime.Today;
            TimeSections sections = new TimeSections();
            sections.Add(new TimeSection { StartTime = d.AddHours(9), EndTime = d.AddHours(11.5) });
            sections.Add(new TimeSection { StartTime = d.AddHours(13.5), EndTime = d.AddHours(15) });
            Assert.True(sections.ValidateTimeSections());
            double s;
            // The sessions are 9:00 to 11:30 and 13:30 to 15:00; at 14:00 the count is 9000 s of
            // the morning plus 1800 s, 10800 in all.
            Assert.True(sections.ValidateTimeInTimeSection(d.AddHours(14), out s));
            Assert.Equal(10800, s);
            Assert.False(sections.ValidateTimeInTimeSection(d.AddHours(12), out s));
            Assert.Equal(-1, s);
            // Only the sessions count: 9000 + 5400 = 14400 s.
            Assert.Equal(4 * 3600, sections.GetTotalSecondTimeSpan());

            // 14:30 to 16:00 overlaps 13:30 to 15:00, so the set no longer validates.
            sections.Add(new TimeSection { StartTime = d.AddHours(14.5), EndTime = d.AddHours(16) });
            Assert.False(sections.ValidateTimeSections());
        }

        // Ticks are gathered per second and handed on in key order: low, high, then last.
        [Fact]
        public void TQuoteUpdateManager_HandsOnLowHighLast_OldestSecondFirst()
        {
            List<double> got = new List<double>();
            using (TQuoteUpdateManager manager = new TQuoteUpdateManager(5))
            {
                manager.TQuoteElapsed += (s, e) => { lock (got) got.Add(e.TQuote.n); };
                // The quotes go in under TQuoteHt's SyncRoot, so none can be handed on before all
                // are in, provided the manager takes that same lock to deliver.
                lock (manager.TQuoteHt.SyncRoot)
                {
                    foreach (double n in new[] { 10.0, 12, 9, 11 })
                        manager.AddLiveQuote(new TQuote { id = "7", qt = "2026-01-05 10:00:02", n = n });
                    // An older second is added after a newer one; the expected 20 coming first
                    // shows that seconds go out oldest first.
                    manager.AddLiveQuote(new TQuote { id = "7", qt = "2026-01-05 10:00:01", n = 20 });
                    manager.AddLiveQuote(new TQuote { id = "7", qt = null, n = 99 });
                }
                // Polls up to 50 times 100 ms for four values; the manager is disposed before the
                // assert, which expects exactly four.
                for (int i = 0; i < 50; i++)
                {
                    lock (got) if (got.Count >= 4) break;
                    Thread.Sleep(100);
                }
            }
            // 10:00:01 held only 20, expected once. 10:00:02 held 10, 12, 9 and 11, giving 9, 12,
            // 11. The quote with no time, 99, never appears.
            Assert.Equal(new[] { 20.0, 9, 12, 11 }, got.ToArray());
        }
    }

    // The chart documents of the running client: the one opened at login, the quote card beside a chart, a cycle switch.
    [Collection("client")]
    public class ChartClientTests
    {
        readonly ClientFixture client;
        public ChartClientTests(ClientFixture client) { this.client = client; }

        static Form Part(string name) { return Wait(() => Ui("Chart_All_Form", f => (Form)Get(f, name)), 30, "no " + name); }

        // The chart gets its place once its tab has its size: it is wide, shown (Mono keeps a window unmapped once
        // it was sized 0) and draws its bars.
        [Fact]
        public void FirstChartAfterLogin_IsShownAndDrawsBars()
        {
            Assert.True(client.FirstChart[0] > 0, "chart width 0");
            Assert.Equal(1, client.FirstChart[1]);
        }

        // the chart's width and 1 if it and the windows round it are shown, once it draws bars
        public static int[] FirstChart()
        {
            Form chart = Part("ofrm_left");
            return Wait(() => Ui(chart, () =>
            {
                // The form's HSChart member holds an object whose own HSChart is the drawing
                // control, which the switch test casts to HSChartWinControl.
                Control c = (Control)Get(Get(chart, "HSChart"), "HSChart");
                bool shown = c.Visible;
                // Walks from the chart up through its parents and reads the mapped field of the
                // Hwnd object that Mono's WinForms keeps for each handle; one unmapped window
                // gives 0.
                for (Control x = c; x != null; x = x.Parent)
                    shown &= (bool)Get(Call(typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd"), "ObjectFromHandle", x.Handle), "mapped");
                int bars = (int)Get(Get(c, "_bars"), "Count");
                // The result is null while _bars is empty.
                return bars > 0 ? new[] { c.Width, shown ? 1 : 0 } : null;
            }), 60, "no bars");
        }

        // The card takes the quote pushes (message 1): its 最新 moves to the quotes' last price.
        [Fact]
        public void Card_LastPriceFollowsTheQuotes()
        {
            client.Agent.Run(() =>
            {
                Form card = Part("ofrm_right");
                long id = ((ContractInfo)Get(card, "m_oContractInfo")).m_lId;
                Func<string> shown = () => Ui(card, () => (string)Call(Get(Get(Get(card, "ccc_contractinfo"), "m_oDrawChartContact"), "m_oContractInfo"), "GetCurLastPrice_sz"));
                string before = shown();
                // Passes once the card's text differs from its first reading and parses to the n
                // of the entry that GetLock gives for the card's contract id in g_oQuoteList.
                return Wait(() => shown() is string s && s != before && decimal.Parse(s) == ((QuoteArrayList)Get(T("TraderClient.GlobalInfo"), "g_oQuoteList")).GetLock(id).n, 30, "card's last price not moved with the quotes");
            });
        }

        // A switch within one data group (1 to 5 minutes) made before the chart loads its history stays after the 10112 reply.
        [Fact]
        public void FiveMinuteSwitch_StaysAfterTheHistoryReply()
        {
            Assert.Equal("MINUTE5", client.Agent.Run(() =>
            {
                Form chart = Part("ofrm_left");
                object nia = Get(chart, "HSChart");
                HSChartWinControl c = (HSChartWinControl)Get(nia, "HSChart");
                object data = Ui(chart, () =>
                {
                    // Clicks MINUTE1 then MINUTE5, then runs the data timer's handler by hand; the
                    // DataManager in place at that point is kept for comparison.
                    foreach (string tag in new[] { "MINUTE1", "MINUTE5" })
                        Call(nia, "tabItemsCon_TabItemsClick", null, new TabItemsClickEventArgs((TabItem)Call(nia, "FindTabItem", tag)));
                    Call(chart, "timer_getdata_Tick", null, EventArgs.Empty);
                    return c.DataManager;
                });
                // A different DataManager object marks the history reply; the cycle read at that
                // point must still be MINUTE5.
                return Wait(() => Ui(chart, () => c.DataManager != data ? c.CurrentDataCycle.ToString() : null), 60, "no history reply shown");
            }));
        }
    }
}
