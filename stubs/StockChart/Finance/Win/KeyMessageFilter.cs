// Stand-in for StockChart.Finance.Win.KeyMessageFilter and the Win setting enums of the outside chart library
// StockChart: an application message filter that hands arrow/page/home/end keys to a focused chart before the
// form's dialog-key handling takes them.
using System.Collections.Generic;
using System.Windows.Forms;

namespace StockChart.Finance.Win
{
    public enum ShowLineMode { Default, ShowAlways, Strech }
    public enum MouseWheelMode { Zoom }
    public enum MouseZoomMode { Left, MouseCenter }
    public enum ZoomCenterPosition { Right, MouseCenter }

    public static class KeyMessageFilter
    {
        private static readonly List<HSChartWinControl> Charts = new List<HSChartWinControl>();
        private static Filter _filter;

        /// <summary>Registers a chart once; adding it again does nothing.</summary>
        public static void AddMessageFilter(HSChartWinControl chart)
        {
            lock (Charts)
            {
                if (chart == null || Charts.Contains(chart)) return;
                Charts.Add(chart);
                chart.Disposed += (s, e) => { lock (Charts) Charts.Remove(chart); };
                if (_filter == null) Application.AddMessageFilter(_filter = new Filter());
            }
        }

        private sealed class Filter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != 0x100 || Control.ModifierKeys != Keys.None) return false; // WM_KEYDOWN
                HSChartWinControl[] charts;
                lock (Charts) charts = Charts.ToArray();
                Keys key = (Keys)(int)m.WParam.ToInt64() & Keys.KeyCode;
                foreach (HSChartWinControl c in charts)
                    if (!c.IsDisposed && c.Focused) return c.HandleKey(key);
                return false;
            }
        }
    }
}
