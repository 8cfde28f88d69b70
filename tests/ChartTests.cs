using System;
using System.Collections.Generic;
using System.Threading;
using StockChart.Finance;
using TorlaNia;
using Xunit;

namespace Tests
{
    public class ChartTests
    {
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
            Assert.Equal(enKQuoteDataType.Minutes_15, managers.CurrentDataManager.EnKQuoteDataType);

            Assert.True(managers.UpdateHisQuote(new List<KQuote> {
                Bar("7", day + " 10:15:00", 10, 11, 9, 10.5), Bar("7", day + " 10:00:00", 9, 10, 8, 9.5) }));
            List<KQuote> his = managers[enKQuoteDataType.Minutes_15].GetAllQuote();
            Assert.Equal(new[] { day + " 10:00:00", day + " 10:15:00" }, his.ConvertAll(q => q.qt).ToArray());

            foreach (var t in new[] { Tuple.Create("10:37:42", 12.0), Tuple.Create("10:40:00", 11.5), Tuple.Create("10:44:59", 13.0) })
                Assert.True(managers.UpdateTickQuote(new TQuote { id = "7", qt = day + " " + t.Item1, n = t.Item2 }));

            KQuote last = managers[enKQuoteDataType.Minutes_15].GetAllQuote().FindLast(q => true);
            Assert.Equal(day + " 10:30:00", last.qt);
            Assert.Equal(new[] { 12, 13, 11.5, 13 }, new[] { last.o, last.h, last.l, last.c });
            Assert.Equal(day + " 10:00:00", managers[enKQuoteDataType.Hours].GetAllQuote().FindLast(q => true).qt);
            Assert.Equal(3, managers[enKQuoteDataType.Minutes].GetAllQuote().Count);
            Assert.Equal(13, managers[enKQuoteDataType.Day].GetAllQuote().FindLast(q => true).c);
        }

        [Fact]
        public void DataManagers_PickTheStoreForACycle_AndRefuseAForeignBatch()
        {
            Assert.Equal(enKQuoteDataType.Hours, IxverenDataManagers.GetKQuoteDataType(DataCycle.Parse("HOUR4")));
            Assert.Equal(enKQuoteDataType.Day, IxverenDataManagers.GetKQuoteDataType(DataCycle.Parse("WEEK1")));
            IxverenDataManagers managers = new IxverenDataManagers(2000, "7", "T" + Guid.NewGuid().ToString("N").Substring(0, 8), DataCycle.Parse("MINUTE30"));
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
            Assert.True(sections.ValidateTimeInTimeSection(d.AddHours(14), out s));
            Assert.Equal(10800, s);
            Assert.False(sections.ValidateTimeInTimeSection(d.AddHours(12), out s));
            Assert.Equal(-1, s);
            Assert.Equal(4 * 3600, sections.GetTotalSecondTimeSpan());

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
                lock (manager.TQuoteHt.SyncRoot)
                {
                    foreach (double n in new[] { 10.0, 12, 9, 11 })
                        manager.AddLiveQuote(new TQuote { id = "7", qt = "2026-01-05 10:00:02", n = n });
                    manager.AddLiveQuote(new TQuote { id = "7", qt = "2026-01-05 10:00:01", n = 20 });
                    manager.AddLiveQuote(new TQuote { id = "7", qt = null, n = 99 });
                }
                for (int i = 0; i < 50; i++)
                {
                    lock (got) if (got.Count >= 4) break;
                    Thread.Sleep(100);
                }
            }
            Assert.Equal(new[] { 20.0, 9, 12, 11 }, got.ToArray());
        }
    }
}
