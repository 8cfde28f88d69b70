// Stand-in for Microsoft.Office.Interop.Excel, i.e. for the Excel program: it imports a delimited text file into
// a worksheet's cells, keeps them, and saves the workbook as an XML spreadsheet at the path given.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlTextParsingType { xlDelimited = 1, xlFixedWidth = 2 }
    public enum XlTextQualifier { xlTextQualifierDoubleQuote = 1, xlTextQualifierSingleQuote = 2, xlTextQualifierNone = -4142 }
    public enum XlSaveAsAccessMode { xlNoChange = 1, xlShared = 2, xlExclusive = 3 }
    public enum XlRangeAutoFormat { xlRangeAutoFormatClassic1 = 1 }

    public class ApplicationClass
    {
        public ApplicationClass() { Workbooks = new Workbooks(); }
        public Workbooks Workbooks { get; private set; }
        public Workbook ActiveWorkbook { get { return Workbooks.Active; } }
        /// <summary>
        /// Quit here only forgets the opened workbooks, while Excel's Quit ends the Excel
        /// application itself.
        /// </summary>
        public void Quit() { Workbooks.Close(); }
    }

    public class Workbooks
    {
        readonly List<Workbook> m_books = new List<Workbook>();
        internal Workbook Active { get { return m_books.Count > 0 ? m_books[m_books.Count - 1] : null; } }

        static bool On(object flag, bool missing) { return flag == null || flag == Missing.Value ? missing : Convert.ToBoolean(flag); }

        // Each line of the file becomes a row, split at the chosen delimiters; Excel's own default delimiter is the tab.
        public void OpenText(object Filename, object Origin, object StartRow, object DataType, XlTextQualifier TextQualifier,
            object ConsecutiveDelimiter, object Tab, object Semicolon, object Comma, object Space, object Other, object OtherChar,
            object FieldInfo, object TextVisualLayout, object DecimalSeparator, object ThousandsSeparator, object TrailingMinusNumbers, object Local)
        {
            // Only the delimiter flags, StartRow and the file name are used here. DataType,
            // TextQualifier, ConsecutiveDelimiter, FieldInfo and the separators are ignored, so
            // quote marks stay in the cell text and two delimiters in a row leave an empty column.
            // Excel applies all of those arguments.
            List<char> delimiters = new List<char>();
            if (On(Tab, true)) delimiters.Add('\t');
            if (On(Semicolon, false)) delimiters.Add(';');
            if (On(Comma, false)) delimiters.Add(',');
            if (On(Space, false)) delimiters.Add(' ');
            if (On(Other, false) && OtherChar is string && ((string)OtherChar).Length > 0) delimiters.Add(((string)OtherChar)[0]);
            Worksheet sheet = new Worksheet(Path.GetFileNameWithoutExtension((string)Filename));
            int first = StartRow == null || StartRow == Missing.Value ? 1 : Convert.ToInt32(StartRow);
            string[] lines = File.ReadAllLines((string)Filename, Encoding.Default);
            for (int r = first - 1; r < lines.Length; r++)
            {
                // With every delimiter flag off, the empty array makes Split cut at white space,
                // whereas Excel would keep each line in one cell.
                string[] cells = lines[r].Split(delimiters.ToArray());
                for (int c = 0; c < cells.Length; c++)
                    if (cells[c].Length > 0) sheet.Set(r - first + 2, c + 1, cells[c]);
            }
            m_books.Add(new Workbook(sheet));
        }

        public void Close() { m_books.Clear(); }
    }

    public class Workbook
    {
        readonly Worksheet m_sheet;
        internal Workbook(Worksheet sheet) { m_sheet = sheet; }
        public object ActiveSheet { get { return m_sheet; } }

        public void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended,
            object CreateBackup, XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage,
            object TextVisualLayout, object Local)
        {
            // FileFormat and every other argument is ignored, so the file is always written as an
            // XML Spreadsheet 2003 document, whatever format Excel would take from FileFormat.
            using (XmlWriter w = XmlWriter.Create((string)Filename, new XmlWriterSettings { Indent = true }))
                m_sheet.Write(w);
        }
    }

    public class Worksheet
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, string>> Rows = new SortedDictionary<int, SortedDictionary<int, string>>();
        internal bool HeaderFormatted;

        internal Worksheet(string name) { Name = name; Cells = new Range(this, 1, 1, 1, 1); }

        public string Name { get; set; }
        public Range Cells { get; private set; }

        /// <summary>
        /// This range always starts at A1 here, while Excel's UsedRange starts at the first used
        /// cell.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                int rows = 0, cols = 0;
                foreach (var row in Rows) { rows = Math.Max(rows, row.Key); foreach (int c in row.Value.Keys) cols = Math.Max(cols, c); }
                return new Range(this, 1, 1, Math.Max(rows, 1), Math.Max(cols, 1));
            }
        }

        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = (Range)Cell1, b = Cell2 as Range ?? a;
            return new Range(this, a.Row, a.Column, b.Row, b.Column);
        }

        internal void Set(int row, int col, string value)
        {
            SortedDictionary<int, string> cells;
            if (!Rows.TryGetValue(row, out cells)) Rows[row] = cells = new SortedDictionary<int, string>();
            cells[col] = value;
        }

        internal void Write(XmlWriter w)
        {
            const string ns = "urn:schemas-microsoft-com:office:spreadsheet";
            w.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
            w.WriteStartElement("Workbook", ns);
            w.WriteAttributeString("xmlns", "ss", null, ns);
            w.WriteStartElement("Styles", ns);
            w.WriteStartElement("Style", ns); w.WriteAttributeString("ID", ns, "h");
            w.WriteStartElement("Font", ns); w.WriteAttributeString("Bold", ns, "1");
            w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement();
            w.WriteStartElement("Worksheet", ns); w.WriteAttributeString("Name", ns, Name);
            w.WriteStartElement("Table", ns);
            foreach (var row in Rows)
            {
                w.WriteStartElement("Row", ns); w.WriteAttributeString("Index", ns, row.Key.ToString());
                foreach (var cell in row.Value)
                {
                    double number;
                    bool isNumber = double.TryParse(cell.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
                    w.WriteStartElement("Cell", ns); w.WriteAttributeString("Index", ns, cell.Key.ToString());
                    if (HeaderFormatted && row.Key == 1) w.WriteAttributeString("StyleID", ns, "h");
                    w.WriteStartElement("Data", ns); w.WriteAttributeString("Type", ns, isNumber ? "Number" : "String");
                    w.WriteString(cell.Value);
                    w.WriteEndElement(); w.WriteEndElement();
                }
                w.WriteEndElement();
            }
            w.WriteEndElement(); w.WriteEndElement(); w.WriteEndElement();
        }
    }

    public class Range
    {
        readonly Worksheet m_sheet;
        readonly int m_count;
        internal readonly int Row, Column, LastRow, LastColumn;

        internal Range(Worksheet sheet, int row, int col, int lastRow, int lastCol, int count = 0)
        {
            m_sheet = sheet; Row = row; Column = col; LastRow = lastRow; LastColumn = lastCol; m_count = count;
        }

        public Range this[object RowIndex, object ColumnIndex]
        {
            get { int r = Row + Convert.ToInt32(RowIndex) - 1, c = Column + Convert.ToInt32(ColumnIndex) - 1; return new Range(m_sheet, r, c, r, c); }
        }

        public Range Rows { get { return new Range(m_sheet, Row, Column, LastRow, LastColumn, LastRow - Row + 1); } }
        public Range Columns { get { return new Range(m_sheet, Row, Column, LastRow, LastColumn, LastColumn - Column + 1); } }
        public int Count { get { return m_count > 0 ? m_count : (LastRow - Row + 1) * (LastColumn - Column + 1); } }

        // The classic table format sets the range's first row (the titles) in bold.
        public object AutoFormat(XlRangeAutoFormat Format, object Number, object Font, object Alignment, object Border, object Pattern, object Width)
        {
            // Only a range that starts at row 1 changes anything here, and then only row 1 of the
            // sheet turns bold. Excel applies the whole Classic 1 format, with fonts, borders and
            // widths, to the range's own title row and body.
            if (Row == 1) m_sheet.HeaderFormatted = true;
            return true;
        }
    }
}
