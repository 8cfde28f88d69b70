// Stand-in for namespace StockChart.Finance.DataProvider of the outside chart library StockChart: the bar source
// interface, the base data manager, the column provider (OPEN, HIGH, LOW, CLOSE, VOLUME, DATE as OLE date, ADJCLOSE)
// and the in-memory manager that caches a symbol's bars and merges live price packets into them.
using System;
using System.Collections.Generic;

namespace StockChart.Finance.DataProvider
{
    public interface IDataProvider
    {
        int Count { get; }
        /// <summary>A column by name: OPEN, HIGH, LOW, CLOSE, VOLUME, DATE, ADJCLOSE.</summary>
        double[] this[string column] { get; }
        string GetStringData(string key);
    }

    public class DataManagerBase
    {
        /// <summary>Serves the bars of a symbol; the base has none and returns an empty provider.</summary>
        public virtual IDataProvider GetData(string Code, int Count)
        {
            CommonDataProvider provider = new CommonDataProvider(this);
            provider.SetStringData("Code", Code);
            return provider;
        }
    }

    public class CommonDataProvider : IDataProvider
    {
        internal static readonly string[] Columns = { "OPEN", "HIGH", "LOW", "CLOSE", "VOLUME", "DATE", "ADJCLOSE" };
        private double[][] _data;
        private readonly Dictionary<string, string> _strings = new Dictionary<string, string>();

        public CommonDataProvider(DataManagerBase owner)
        {
            Owner = owner;
            LoadBinary(null);
        }

        internal DataManagerBase Owner { get; private set; }

        public int Count { get { return _data[0].Length; } }

        public double[] this[string column]
        {
            get
            {
                int i = Array.IndexOf(Columns, (column ?? "").ToUpperInvariant());
                if (i < 0) throw new ArgumentException("No column " + column);
                return _data[i];
            }
        }

        /// <summary>Columns in the order open, high, low, close, volume, date (OLE), adjusted close; equal lengths, oldest first.</summary>
        public void LoadBinary(double[][] columns)
        {
            double[][] d = new double[Columns.Length][];
            int n = columns == null || columns.Length == 0 || columns[0] == null ? 0 : columns[0].Length;
            for (int i = 0; i < d.Length; i++)
            {
                double[] c = columns != null && i < columns.Length ? columns[i] : null;
                if (c != null && c.Length != n) throw new ArgumentException("Columns differ in length");
                d[i] = c ?? (i == 6 && n > 0 ? d[3] : new double[n]);
            }
            _data = d;
        }

        public void SetStringData(string key, string value) { _strings[key] = value; }

        public string GetStringData(string key)
        {
            string v;
            return _strings.TryGetValue(key, out v) ? v : null;
        }
    }

    public class DataPacket
    {
        public DataPacket(string symbol, DateTime time, double price, double volume)
        {
            Symbol = symbol;
            Time = time;
            Last = price;
            Volume = volume;
        }

        public string Symbol { get; private set; }
        public DateTime Time { get; private set; }
        public double Volume { get; private set; }
        public double Last { get; set; }
        /// <summary>Stored only: history bars carry no zone, so packet times are taken as they are.</summary>
        public double TimeZone { get; set; }
    }

    /// <summary>
    /// Caches inner.GetData per symbol and serves the cache. A live packet is folded to its whole minute (the finest
    /// stored bar): a later minute adds a row O=H=L=C=price, otherwise the last row's high/low/close follow it. The
    /// chart folds those rows into the bars of its cycle. Thread-safe: packets arrive on pool threads.
    /// </summary>
    public class MemoryDataManager : DataManagerBase
    {
        private readonly DataManagerBase _inner;
        private readonly Dictionary<string, List<double[]>> _cache = new Dictionary<string, List<double[]>>();

        public MemoryDataManager(DataManagerBase inner) { _inner = inner; }

        public override IDataProvider GetData(string Code, int Count)
        {
            lock (_cache)
            {
                List<double[]> rows = Rows(Code);
                double[][] cols = new double[CommonDataProvider.Columns.Length][];
                for (int c = 0; c < cols.Length; c++)
                {
                    cols[c] = new double[rows.Count];
                    for (int i = 0; i < rows.Count; i++) cols[c][i] = rows[i][c];
                }
                CommonDataProvider provider = new CommonDataProvider(this);
                provider.SetStringData("Code", Code);
                provider.LoadBinary(cols);
                return provider;
            }
        }

        public void RemoveSymbol(string symbol)
        {
            lock (_cache) _cache.Remove(symbol ?? "");
        }

        public void AddNewPacket(DataPacket dp)
        {
            if (dp == null) return;
            DateTime t = dp.Time;
            double oa = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, 0).ToOADate(), px = dp.Last;
            lock (_cache)
            {
                List<double[]> rows = Rows(dp.Symbol);
                double[] last = rows.Count > 0 ? rows[rows.Count - 1] : null;
                if (last == null || oa > last[5])
                {
                    rows.Add(new double[] { px, px, px, px, dp.Volume, oa, px });
                    return;
                }
                last[1] = Math.Max(last[1], px);
                last[2] = Math.Min(last[2], px);
                last[3] = last[6] = px;
                last[4] += dp.Volume;
            }
        }

        private List<double[]> Rows(string code)
        {
            code = code ?? "";
            List<double[]> rows;
            if (_cache.TryGetValue(code, out rows)) return rows;
            rows = new List<double[]>();
            IDataProvider p = _inner != null ? _inner.GetData(code, int.MaxValue) : null;
            int n = p == null ? 0 : p.Count;
            double[][] cols = new double[CommonDataProvider.Columns.Length][];
            for (int c = 0; c < cols.Length && n > 0; c++) cols[c] = p[CommonDataProvider.Columns[c]];
            for (int i = 0; i < n; i++)
            {
                double[] r = new double[cols.Length];
                for (int c = 0; c < cols.Length; c++) r[c] = cols[c][i];
                rows.Add(r);
            }
            _cache[code] = rows;
            return rows;
        }
    }
}
