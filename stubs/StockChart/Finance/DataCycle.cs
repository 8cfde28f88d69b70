// Stand-in for StockChart.Finance.DataCycle and DataCycleBase of the outside chart library StockChart (no registry
// serves it): a chart period written as base name + repeat ("MINUTE30", "HOUR4", "DAY1"), compared by value.
using System;

namespace StockChart.Finance
{
    public enum DataCycleBase { Minute, Hour, Day, Week, Month, Year }

    public class DataCycle
    {
        public DataCycle() : this(DataCycleBase.Day, 1) { }

        public DataCycle(DataCycleBase cycleBase, int repeat)
        {
            CycleBase = cycleBase;
            Repeat = repeat;
        }

        public DataCycleBase CycleBase { get; set; }
        public int Repeat { get; set; }

        public static DataCycle Parse(string text)
        {
            string s = (text ?? "").Trim();
            int i = s.Length;
            while (i > 0 && char.IsDigit(s[i - 1])) i--;
            if (i == 0) throw new FormatException("Bad data cycle: " + text);
            int repeat = i < s.Length ? int.Parse(s.Substring(i)) : 1;
            if (repeat < 1) throw new FormatException("Bad data cycle: " + text);
            return new DataCycle((DataCycleBase)Enum.Parse(typeof(DataCycleBase), s.Substring(0, i), true), repeat);
        }

        public override bool Equals(object obj)
        {
            DataCycle d = obj as DataCycle;
            return d != null && d.CycleBase == CycleBase && d.Repeat == Repeat;
        }

        public override int GetHashCode() { return ((int)CycleBase << 16) ^ Repeat; }

        public override string ToString() { return CycleBase.ToString().ToUpperInvariant() + Repeat; }

        /// <summary>Start of the period that holds t (e.g. MINUTE30: 10:37 -> 10:30; WEEK1: the Monday).</summary>
        internal DateTime Floor(DateTime t)
        {
            int r = Math.Max(1, Repeat);
            switch (CycleBase)
            {
                case DataCycleBase.Minute: return t.Date.AddMinutes((t.Hour * 60 + t.Minute) / r * r);
                case DataCycleBase.Hour: return t.Date.AddHours(t.Hour / r * r);
                case DataCycleBase.Day: return t.Date.AddDays(-((t.Date.Ticks / TimeSpan.TicksPerDay) % r));
                case DataCycleBase.Week: return t.Date.AddDays(-(((int)t.DayOfWeek + 6) % 7));
                case DataCycleBase.Month: return new DateTime(t.Year, (t.Month - 1) / r * r + 1, 1);
                default: return new DateTime(Math.Max(1, t.Year / r * r), 1, 1);
            }
        }
    }
}
