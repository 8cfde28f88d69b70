// Stand-in for a drawing object of the outside chart library StockChart (namespace StockChart.Objects): a straight
// line between two (bar time, price) points, drawn over the main pane and edited through a PropertyGrid.
using System;
using System.Drawing;

namespace StockChart.Objects
{
    public class TrendLine
    {
        public TrendLine() { LineColor = Color.Yellow; LineWidth = 1; }
        public DateTime StartTime { get; set; }
        public double StartPrice { get; set; }
        public DateTime EndTime { get; set; }
        public double EndPrice { get; set; }
        public Color LineColor { get; set; }
        public float LineWidth { get; set; }
    }
}
