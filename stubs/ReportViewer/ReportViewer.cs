// Stand-in for Microsoft.Reporting.WinForms (ReportViewer, LocalReport, ReportDataSource, ReportParameter): a plain
// control that draws the embedded report definition (.rdlc) it is given, its text boxes filled with the parameter
// values and, in its tables, one row per row of the named data source.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values = new StringCollection { value }; }
        public string Name { get; set; }
        public StringCollection Values { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    // One drawn box of the rendered report, in pixels.
    class ReportCell
    {
        public RectangleF Bounds;
        public string Text;
        public bool Border, Bold;
        public float Size;
    }

    public class LocalReport
    {
        readonly Dictionary<string, string> m_params = new Dictionary<string, string>();
        string m_loaded;
        XElement m_definition;

        public LocalReport() { DataSources = new ReportDataSourceCollection(); }

        public string ReportEmbeddedResource { get; set; }
        public ReportDataSourceCollection DataSources { get; private set; }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            XElement def = Definition();
            foreach (ReportParameter p in parameters)
            {
                if (def != null && !All(def, "ReportParameter").Any(e => (string)e.Attribute("Name") == p.Name))
                    throw new ArgumentException("The report has no parameter " + p.Name + ".");
                m_params[p.Name] = p.Values.Count > 0 ? p.Values[0] : null;
            }
        }

        // The definition is read from whichever loaded assembly embeds it under that name.
        XElement Definition()
        {
            if (m_loaded == ReportEmbeddedResource) return m_definition;
            m_loaded = ReportEmbeddedResource;
            m_definition = null;
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (asm.IsDynamic) continue;
                using (var s = asm.GetManifestResourceStream(m_loaded ?? ""))
                    if (s != null) { m_definition = XElement.Load(s); break; }
            }
            return m_definition;
        }

        static XElement E(XElement x, string name) { return x == null ? null : x.Elements().FirstOrDefault(e => e.Name.LocalName == name); }
        static IEnumerable<XElement> All(XElement x, string name) { return x.Descendants().Where(e => e.Name.LocalName == name); }
        /// <summary>
        /// Only sizes in cm are read, and FontSize only in pt. RDLC also allows in, mm, pt and pc
        /// for sizes, and any such value makes float.Parse throw here.
        /// </summary>
        static float Cm(XElement x, string name)
        {
            string v = (string)E(x, name) ?? "0cm";
            return float.Parse(v.Replace("cm", ""), CultureInfo.InvariantCulture) * 96f / 2.54f;
        }

        DataTable Table(string name)
        {
            ReportDataSource ds = DataSources.FirstOrDefault(d => d.Name == name);
            return ds == null ? null : ds.Value as DataTable;
        }

        // An expression is a literal or "=" and parts joined by "&": "text", Parameters!p.Value,
        // Fields!f.Value (of the current row), First(Fields!f.Value, "set") or Sum(Fields!f.Value, "set").
        string Eval(string expr, DataRow row, string format)
        {
            if (expr == null || !expr.StartsWith("=")) return expr;
            string text = "";
            // Any part of the expression that this pattern does not match is dropped, including
            // other functions and operators. Report Viewer evaluates full Visual Basic
            // expressions.
            foreach (Match m in Regex.Matches(expr.Substring(1), "\"([^\"]*)\"|Parameters!(\\w+)\\.Value|(First|Sum)?\\(?Fields!(\\w+)\\.Value(?:,\\s*\"(\\w+)\")?\\)?"))
            {
                if (m.Groups[1].Success) { text += m.Groups[1].Value; continue; }
                if (m.Groups[2].Success) { string p; m_params.TryGetValue(m.Groups[2].Value, out p); text += p; continue; }
                string field = m.Groups[4].Value;
                object value = null;
                if (m.Groups[3].Value == "Sum")
                {
                    DataTable t = Table(m.Groups[5].Value);
                    decimal sum = 0;
                    if (t != null) foreach (DataRow r in t.Rows) sum += r[field] is DBNull ? 0 : Convert.ToDecimal(r[field]);
                    value = sum;
                }
                else
                {
                    DataRow r = row;
                    if (m.Groups[5].Success) { DataTable t = Table(m.Groups[5].Value); r = t != null && t.Rows.Count > 0 ? t.Rows[0] : null; }
                    if (r != null && r.Table.Columns.Contains(field)) value = r[field];
                }
                IFormattable f = value as IFormattable;
                text += f != null && format != null ? f.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value);
            }
            return text;
        }

        ReportCell Cell(XElement box, float x, float y, float w, float h, DataRow row, bool border)
        {
            string format = (string)All(box, "Format").FirstOrDefault();
            XElement run = All(box, "TextRun").FirstOrDefault();
            XElement style = E(run, "Style");
            string size = (string)E(style, "FontSize");
            return new ReportCell
            {
                Bounds = new RectangleF(x, y, w, h),
                Text = string.Concat(All(box, "TextRun").Select(r => Eval((string)E(r, "Value"), row, format))),
                Border = border,
                Bold = (string)E(style, "FontWeight") == "Bold",
                Size = size == null ? 9 : float.Parse(size.Replace("pt", ""), CultureInfo.InvariantCulture)
            };
        }

        // Lays the report out top to bottom: a table grows by its data rows and moves what lies below it.
        internal List<ReportCell> Render()
        {
            List<ReportCell> cells = new List<ReportCell>();
            XElement def = Definition();
            if (def == null) return cells;
            float shift = 0;
            foreach (XElement item in E(E(def, "Body"), "ReportItems").Elements().OrderBy(i => Cm(i, "Top")).ToList())
            {
                float top = Cm(item, "Top") + shift, left = Cm(item, "Left");
                XElement hidden = E(E(item, "Visibility"), "Hidden");
                if (hidden != null && string.Equals(Eval((string)hidden, null, null), "true", StringComparison.OrdinalIgnoreCase)) continue;
                if (item.Name.LocalName == "Textbox") { cells.Add(Cell(item, left, top, Cm(item, "Width"), Cm(item, "Height"), null, false)); continue; }
                if (item.Name.LocalName != "Tablix") continue;
                DataTable table = Table((string)E(item, "DataSetName"));
                float[] widths = All(item, "TablixColumn").Select(c => Cm(c, "Width")).ToArray();
                float y = top;
                foreach (XElement tr in All(item, "TablixRow"))
                {
                    float h = Cm(tr, "Height");
                    List<XElement> boxes = All(tr, "Textbox").ToList();
                    bool details = boxes.Any(b => ((string)All(b, "Value").FirstOrDefault() ?? "").Contains("Fields!"));
                    // A row holding a Fields! reference repeats once per data-source row. Tablix
                    // groups, sorting and filters are not applied, unlike in Report Viewer.
                    IEnumerable<DataRow> rows = !details ? new DataRow[] { null } : table == null ? new DataRow[0] : table.Rows.Cast<DataRow>();
                    foreach (DataRow row in rows)
                    {
                        float x = left;
                        for (int i = 0; i < boxes.Count && i < widths.Length; x += widths[i], i++)
                            cells.Add(Cell(boxes[i], x, y, widths[i], h, row, true));
                        y += h;
                    }
                }
                shift += y - top - Cm(item, "Height");
            }
            return cells;
        }
    }

    public class ReportViewer : UserControl
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport();
            AutoScroll = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        public LocalReport LocalReport { get; private set; }
        /// <summary>
        /// These flags are only stored. This stub draws no toolbar, parameter prompts or find box,
        /// which Report Viewer shows or hides according to them.
        /// </summary>
        public bool ShowBackButton { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowFindControls { get; set; }
        public bool ShowParameterPrompts { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool ShowStopButton { get; set; }

        /// <summary>
        /// There is no processing or paging here: the whole report is laid out again on each paint
        /// and drawn as one scrolling surface.
        /// </summary>
        public void RefreshReport() { Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            List<ReportCell> cells = LocalReport.Render();
            Size size = Size.Empty;
            foreach (ReportCell c in cells) size = new Size(Math.Max(size.Width, (int)c.Bounds.Right + 20), Math.Max(size.Height, (int)c.Bounds.Bottom + 20));
            if (AutoScrollMinSize != size) AutoScrollMinSize = size;
            e.Graphics.TranslateTransform(AutoScrollPosition.X + 10, AutoScrollPosition.Y + 10);
            foreach (ReportCell c in cells)
                using (Font f = new Font(Font.FontFamily, c.Size, c.Bold ? FontStyle.Bold : FontStyle.Regular))
                using (StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = c.Border ? StringAlignment.Center : StringAlignment.Near })
                {
                    if (c.Border) e.Graphics.DrawRectangle(Pens.Black, Rectangle.Round(c.Bounds));
                    e.Graphics.DrawString(c.Text, f, Brushes.Black, RectangleF.Inflate(c.Bounds, -2, 0), format);
                }
        }
    }
}
