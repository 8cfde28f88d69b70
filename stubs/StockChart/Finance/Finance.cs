// Stand-in for small types of namespace StockChart.Finance of the outside chart library StockChart: view-change
// event, plug-in loader, exchange session info, the price-axis format holder and the designer setting enums.
using System;

namespace StockChart.Finance
{
    public delegate void ViewChangedHandler(object sender, ViewChangedArgs e);

    public class ViewChangedArgs : EventArgs
    {
        public ViewChangedArgs(int startBar) { StartBar = startBar; }
        /// <summary>Index of the leftmost visible bar, counted from the oldest loaded bar.</summary>
        public int StartBar { get; private set; }
    }

    /// <summary>The stand-in's formulas (MA, MACD, VOL) are built in, so there are no plug-ins to load.</summary>
    public static class PluginManager
    {
        public static string PluginPath { get; private set; }
        public static void Load(string path) { PluginPath = path; }
    }

    public class TimePeriod { }

    public class ExchangeIntraday
    {
        public TimePeriod[] TimePeriods { get; set; }
        public double TimeZone { get; set; }
    }

    /// <summary>HSChartWinControl.Chart: the number format of the price axis and header values.</summary>
    public class FormulaChart
    {
        internal string Format = "f2";
        public void SetBondFormat(bool useFormat, string format)
        {
            Format = useFormat && !string.IsNullOrEmpty(format) ? format : "f2";
        }
    }

    public enum ChartDragMode { Axis, Y }
    public enum MouseAction { MouseDown, MouseClick, LeftButton, DblClick }
    public enum LatestValueType { StockOnly, LastBar }
    public enum ScaleType { Normal, Linear }
    public enum StickRenderType { Default, Line }
    public enum StockRenderType { Candle, Candlestick = Candle }
    public enum ValueTextMode { Both, OneChar }
}
