/*
 * Reads and writes client settings, exports tables to files, guards two collections with locks,
 * and holds server, account and position data. MyCustomXml loads the custom XML through
 * HSXmlCrypto and copies three values into GlobalInfo.CustomInfo. UpdateSystem writes one of those
 * values back. HSSaveToExcel writes the chosen DataTable columns either straight to a
 * comma-separated file or to a temporary text file that Excel opens and saves as a workbook.
 * MyService keeps its links in a dictionary keyed by id, finds the selected link from per-link
 * flags, and builds page URLs from that link using the run mode. The shown Copy methods each build
 * a new instance field by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Net.Sockets;
using GarriRel.library;
using System.Collections;
using GarriRel;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Drawing;
using System.Data;

namespace TraderClient
{
    class MyCustomXml
    {
        /// <summary>
        /// Each call returns a new instance, so instances share nothing; the loaded values live in
        /// GlobalInfo.CustomInfo.
        /// </summary>
        public static MyCustomXml Instance()
        {
            return new MyCustomXml();
        }

        string m_szSystemFilePath = string.Empty;

        public MyCustomXml()
        {
            // The path is fixed at construction from GlobalInfo.g_szDomainPath. A later change to
            // the domain path does not affect an instance that already exists.
            m_szSystemFilePath = string.Format("{0}\\{1}", GlobalInfo.g_szDomainPath, @"custom\custom.xml");
        }

        /// <summary>
        /// Loads the custom settings into GlobalInfo.CustomInfo. A missing file or an empty loaded
        /// string leaves every field unchanged. A node that is absent leaves its own field
        /// unchanged while the other nodes are still read. Any parse or load exception is logged
        /// and swallowed, so callers cannot tell a failed load from a missing file.
        /// </summary>
        public void LoadCustom()
        {
            try
            {
                if (File.Exists(m_szSystemFilePath))
                {
                    // The file is read through HSXmlCrypto and not directly, and UpdateSystem
                    // saves it through the same class. That keeps both directions in the same
                    // on-disk form.
                    string strxml = HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);
                    if (!string.IsNullOrEmpty(strxml))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strxml);

                        //公司
                        XmlNode node_mn = doc.SelectSingleNode("custom/membername");
                        if (node_mn != null)
                        {
                            // InnerText takes the node's text content only, without markup, so
                            // nested elements would be flattened into one string.
                            GlobalInfo.CustomInfo.m_szMemberName = node_mn.InnerText;
                        }

                        //公司编号
                        XmlNode node_mnub = doc.SelectSingleNode("custom/membernumber");
                        if (node_mnub != null)
                        {
                            GlobalInfo.CustomInfo.m_szMemberNumber = node_mnub.InnerText;
                        }

                        //行情显示模式
                        XmlNode node_qvo = doc.SelectSingleNode("custom/quotevieworder");
                        if (node_qvo != null)
                        {
                            GlobalInfo.CustomInfo.m_szQuoteViewOrder = node_qvo.InnerText;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Writes only the quote view order back to the file. The other two values loaded by
        /// LoadCustom are never saved. Nothing happens unless the file already exists and loads to
        /// a non-empty string, so this method never creates the file.
        /// </summary>
        public void UpdateSystem()
        {
            try
            {
                if (File.Exists(m_szSystemFilePath))
                {
                    string strxml = HSXmlCrypto.Instance().LoadXmlFile(m_szSystemFilePath);

                    if (!string.IsNullOrEmpty(strxml))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(strxml);

                        //行情显示模式
                        XmlNode node_qvo = doc.SelectSingleNode("custom/quotevieworder");
                        // When the element exists its text is replaced. Otherwise a new element is
                        // created and appended, so one call adds at most one quotevieworder node.
                        if (node_qvo != null)
                        {
                            node_qvo.InnerText = GlobalInfo.CustomInfo.m_szQuoteViewOrder;
                        }
                        else
                        {
                            XmlElement myelement = doc.CreateElement("quotevieworder");
                            myelement.InnerText = GlobalInfo.CustomInfo.m_szQuoteViewOrder;
                            // This assumes a custom root element. If it is missing,
                            // SelectSingleNode returns null and the resulting exception is logged
                            // by the catch below, so nothing is saved.
                            doc.SelectSingleNode("custom").AppendChild(myelement);
                        }

                        // Saves the whole document as its InnerXml, so all other nodes in the file
                        // are written back as they were read.
                        HSXmlCrypto.Instance().SaveXmlFile(m_szSystemFilePath, doc.InnerXml);
                    }
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
            }
        }
    }

    class HSSaveToExcel
    {
        /// <summary>
        /// Returns a new instance on each call; the class has no fields.
        /// </summary>
        public static HSSaveToExcel Instance()
        {
            return new HSSaveToExcel();
        }

        /// <summary>
        /// Returns true on success. Existing output at filepath is deleted first; if that delete
        /// throws, the method logs and returns false before anything is written. The col dictionary
        /// both picks and names the columns: only DataTable columns whose ColumnName is a key are
        /// written, in DataTable column order, under the dictionary's value as header. Any later
        /// exception is logged and turns the result to false.
        /// </summary>
        public bool SaveToExcel_EX(string filepath, string sheetname, DataTable dt, Dictionary<string, string> col)
        {
            bool hr = true;

            try
            {
                FileInfo file = new FileInfo(filepath);

                if (file.Exists)
                {
                    try
                    {
                        file.Delete();
                    }
                    catch (Exception ex)
                    {
                        Program.g_HSLog.Write(ex);
                        return false;
                    }

                    file = new FileInfo(filepath);
                }

                // GetTempFileName creates an empty uniquely named file. That file then receives
                // the tab-separated text that Excel reads in TextToExcel.
                string strBuildPath = System.IO.Path.GetTempFileName();

                // This uses the Visual Basic file-number API with the fixed number 1 for Output
                // mode. FileClose(1) further down must run before Excel opens the file, or the
                // text may not be fully written.
                Microsoft.VisualBasic.FileSystem.FileOpen(1, strBuildPath, Microsoft.VisualBasic.OpenMode.Output, Microsoft.VisualBasic.OpenAccess.Default, Microsoft.VisualBasic.OpenShare.Default, -1);

                string strLine = string.Empty;

                //添加标题
                foreach (DataColumn dc in dt.Columns)
                {
                    // The header line ends with a trailing tab. For columns A, B, C with col =
                    // {A:"Code", C:"Price"}, the header is "Code\tPrice\t".
                    if (col.ContainsKey(dc.ColumnName))
                    {
                        strLine += col[dc.ColumnName] + "\t";
                    }
                }
                Microsoft.VisualBasic.FileSystem.PrintLine(1, strLine);

                int colIndex = 0;

                foreach (DataRow dr in dt.Rows)
                {
                    // colIndex is reset for each row and advanced for every column, selected or
                    // not. That keeps dr[colIndex] aligned with dc. With the col above and row
                    // values 1, x, "1,200.5", the line is "1\t1200.5\t".
                    colIndex = 0;

                    strLine = string.Empty;

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (col.ContainsKey(dc.ColumnName))
                        {
                            // DBNull cells become empty strings. Other cells go through
                            // FormatCell, which strips commas.
                            strLine += (Microsoft.VisualBasic.Information.IsDBNull(dr[colIndex]) ? string.Empty : FormatCell(dr[colIndex])) + "\t";
                        }

                        colIndex++;
                    }

                    Microsoft.VisualBasic.FileSystem.PrintLine(1, strLine);
                }

                Microsoft.VisualBasic.FileSystem.FileClose(1);

                //写到excel中
                TextToExcel(strBuildPath, filepath, sheetname);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                hr = false;
            }
            finally
            {

            }

            return hr;
        }

        /// <summary>
        /// Converts any cell to its string form and removes every comma. For example, "1,234.50"
        /// becomes "1234.50". Without this, a comma inside a value would split it into two columns
        /// in the comma-separated output.
        /// </summary>
        private string FormatCell(object cell)
        {
            string s = Convert.ToString(cell);

            return s.Replace(",", string.Empty);
        }

        /// <summary>
        /// Opens the text file pFileName in Excel, renames the active sheet, applies an auto
        /// format, saves to filepath and shuts Excel down. The thread culture is switched to en-US
        /// for the Excel calls and put back at the end.
        /// </summary>
        private void TextToExcel(string pFileName, string filepath, string sheetname)
        {
            System.Globalization.CultureInfo currentCI = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The previous culture is saved in currentCI so the last line can restore it for the
            // rest of the thread's work.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

            // Open the text file in Excel
            Microsoft.Office.Interop.Excel.ApplicationClass excel = new Microsoft.Office.Interop.Excel.ApplicationClass();

            // Opens the file as delimited text starting at row 1 with no text qualifier. Opening a
            // text file makes it the active workbook, which the next lines use.
            excel.Workbooks.OpenText(pFileName, System.Reflection.Missing.Value, 1, // No concept of fixed width format in most text files
                Microsoft.Office.Interop.Excel.XlTextParsingType.xlDelimited,
                Microsoft.Office.Interop.Excel.XlTextQualifier.xlTextQualifierNone,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, true,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value);

            Microsoft.Office.Interop.Excel.Workbook workbook = excel.ActiveWorkbook;

            Microsoft.Office.Interop.Excel.Worksheet currentSheet = (Microsoft.Office.Interop.Excel.Worksheet)workbook.ActiveSheet;
            // The sheet name comes straight from the caller. Excel limits sheet names in length
            // and characters, and an invalid name throws here, which SaveToExcel_EX logs as a
            // failure.
            currentSheet.Name = sheetname;

            // The range runs from cell (1,1) to the last used row and column. A failed auto format
            // is logged but does not stop the save.
            try
            {

                //自动调整列宽
                currentSheet.get_Range(currentSheet.Cells[1, 1], currentSheet.Cells[currentSheet.UsedRange.Rows.Count, currentSheet.UsedRange.Columns.Count])
                    .AutoFormat(Microsoft.Office.Interop.Excel.XlRangeAutoFormat.xlRangeAutoFormatClassic1, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value, System.Reflection.Missing.Value,
                System.Reflection.Missing.Value, System.Reflection.Missing.Value);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                currentSheet.get_Range(currentSheet.Cells[1, 1], currentSheet.Cells[currentSheet.UsedRange.Rows.Count, currentSheet.UsedRange.Columns.Count]);
            }

            string filefullname = System.IO.Path.GetTempFileName();

            pFileName = filefullname.Replace("tmp", "xls");

            System.IO.File.Delete(pFileName);

            // The target is deleted just before SaveAs, so Excel never meets an existing file
            // there.
            if (System.IO.File.Exists(filepath))
            {
                System.IO.File.Delete(filepath);
            }

            excel.ActiveWorkbook.SaveAs(filepath, 1,
                                null, null, null, null,
                                Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, null, null, null, null, null);

            // Closing the workbooks before Quit lets Excel exit without asking about unsaved
            // workbooks.
            excel.Workbooks.Close();

            // COM references are released from the innermost object outward: sheet, then workbook,
            // then the application after Quit. Each variable is set to null so no managed
            // reference keeps the runtime callable wrapper alive.
            if (System.Runtime.InteropServices.Marshal.IsComObject(currentSheet)) System.Runtime.InteropServices.Marshal.ReleaseComObject(currentSheet);
            currentSheet = null;

            if (System.Runtime.InteropServices.Marshal.IsComObject(workbook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(workbook);
            workbook = null;

            excel.Quit();
            if (System.Runtime.InteropServices.Marshal.IsComObject(excel)) System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
            excel = null;

            // Collect, wait for finalizers, then collect again. This finalizes any remaining COM
            // wrappers, such as the Workbooks and UsedRange objects made in passing, so the Excel
            // process can end.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            System.Threading.Thread.CurrentThread.CurrentCulture = currentCI;
        }


        /// <summary>
        /// Writes the chosen columns as comma-separated lines in the system default encoding and
        /// returns true on success. Unlike SaveToExcel_EX, a failure to delete an existing file is
        /// ignored here; the StreamWriter then overwrites the file, and if the file is locked the
        /// constructor throws and the method returns false. Excel is not involved, and the
        /// sheetname parameter is not read.
        /// </summary>
        public bool SaveToExcel_CSV(string filepath, string sheetname, DataTable dt, Dictionary<string, string> col)
        {
            bool hr = true;

            try
            {
                if (File.Exists(filepath))
                {
                    try
                    {
                        File.Delete(filepath);
                    }
                    catch
                    {
                    }
                }

                // The append argument is false, so any content left at filepath is replaced.
                using (System.IO.StreamWriter w = new System.IO.StreamWriter(filepath, false, Encoding.Default))
                {
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();

                    foreach (DataColumn dc in dt.Columns)
                    {
                        if (col.ContainsKey(dc.ColumnName))
                        {
                            sb.Append(col[dc.ColumnName]).Append(",");
                        }
                    }

                    // TrimEnd removes all trailing commas, not just the last separator. The header
                    // "Code,Price," becomes "Code,Price".
                    w.WriteLine(sb.ToString().TrimEnd(new char[] { ',' }));

                    foreach (DataRow dr in dt.Rows)
                    {
                        // i counts every column, selected or not, so dr[i] stays aligned with dc
                        // in the same way as colIndex in SaveToExcel_EX.
                        int i = 0;
                        System.Text.StringBuilder sbs = new StringBuilder();

                        foreach (DataColumn dc in dt.Columns)
                        {
                            if (col.ContainsKey(dc.ColumnName))
                            {
                                sbs.Append(Microsoft.VisualBasic.Information.IsDBNull(dr[i]) ? string.Empty : FormatCell(dr[i])).Append(",");
                            }
                            i++;
                        }

                        // Because TrimEnd drops every trailing comma, a row whose last selected
                        // cells are empty gets fewer fields. Values 1, empty, empty give "1,,,"
                        // before trimming and "1" after.
                        w.WriteLine(sbs.ToString().TrimEnd(new char[] { ',' }));
                    }

                    w.Flush();
                    w.Close();
                }
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                hr = false;
            }
            finally
            {

            }

            return hr;
        }
    }
    /// <summary>
    /// Holds colour settings for a grid, with white, silver and white-smoke defaults. It has no
    /// behaviour of its own.
    /// </summary>
    public class DataGridViewSkin
    {
        public System.Drawing.Color m_cBackgroundColor = System.Drawing.Color.White; //背景色
        public System.Drawing.Color m_cAlternatingRowsBackColor = System.Drawing.Color.White;//隔行行背景色
        public System.Drawing.Color m_cGridColor = System.Drawing.Color.Silver; //网格线颜色
        public System.Drawing.Color m_cRowsDefaultBackColor = System.Drawing.Color.White;//行背景色
        public System.Drawing.Color m_cSelectionRowsBackColor = System.Drawing.Color.WhiteSmoke;//选中行背景色
        public System.Drawing.Color m_cSelectionRowsForeColor = System.Drawing.Color.Black;//选中行字体颜色
    }

    /// <summary>
    /// Only DequeueLock and EnqueueLock take the lock. The inherited Enqueue, Dequeue, Count and
    /// enumeration stay unsynchronised, so every thread sharing a queue must use the Lock methods.
    /// </summary>
    public class SafetyQueue<T> : Queue<T>//线程安全的Queue集合
    {

        public T DequeueLock()
        {
            // SyncRoot of Queue<T> returns an object private to this queue, so both Lock methods
            // lock on the same object for a given instance.
            object sync = ((System.Collections.ICollection)this).SyncRoot;

            Monitor.Enter(sync);
            try
            {
                if (this.Count > 0)
                    return this.Dequeue();
                // An empty queue returns default(T) instead of throwing. For reference types that
                // is null, and for a value type such as int it is 0, which cannot be told apart
                // from a queued 0.
                return default(T);
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }
        public void EnqueueLock(T t1)
        {
            object sync = ((System.Collections.ICollection)this).SyncRoot;
            Monitor.Enter(sync);
            try
            {
                Enqueue(t1);
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }
    }

    /// <summary>
    /// Every element is expected to be an HSMessageStruct with a non-null Sign. The loops cast with
    /// as and then read Sign, so any other element stops the lookup with an exception. Each public
    /// method holds the list's SyncRoot lock for the whole scan, while inherited ArrayList members
    /// remain unlocked.
    /// </summary>
    public class MessageArrayList : System.Collections.ArrayList//线程安全的ArrayList集合
    {
        #region 加锁
        /// <summary>
        /// 加锁
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public bool ContainLock(string key)
        {
            bool containKey = false;

            object sync = (this as System.Collections.IList).SyncRoot;

            Monitor.Enter(sync);
            try
            {
                // This is a linear scan that stops at the first element whose Sign equals key, so
                // the cost grows with the list length.
                for (int i = 0; i < Count; i++)
                {
                    HSMessageStruct ms = this[i] as HSMessageStruct;
                    if (ms.Sign.Equals(key))
                    {
                        containKey = true;
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(sync);
            }
            return containKey;
        }
        #endregion
        #region 未加锁
        /// <summary>
        /// 未加锁
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private bool ContainNoLock(string key)
        {
            bool containKey = false;

            for (int i = 0; i < Count; i++)
            {
                HSMessageStruct ms = this[i] as HSMessageStruct;
                if (ms.Sign.Equals(key))
                {
                    containKey = true;
                    break;
                }
            }
            return containKey;
        }
        #endregion

        /// <summary>
        /// Returns what the first matching element's Copy method produces, or null when no Sign
        /// matches. The element stored in the list is never handed out.
        /// </summary>
        public HSMessageStruct GetLock(string key)
        {
            HSMessageStruct ms = null;

            object sync = (this as System.Collections.IList).SyncRoot;

            Monitor.Enter(sync);

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    HSMessageStruct m = this[i] as HSMessageStruct;
                    if (m.Sign.Equals(key))
                    {
                        ms = m.Copy();
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(sync);
            }
            return ms;
        }

        /// <summary>
        /// Removes only the first element whose Sign matches. If the key is absent, nothing
        /// changes.
        /// </summary>
        public void RemoveLock(string key)
        {
            object sync = (this as System.Collections.IList).SyncRoot;

            Monitor.Enter(sync);

            try
            {
                for (int i = 0; i < Count; i++)
                {
                    HSMessageStruct ms = this[i] as HSMessageStruct;
                    if (ms.Sign.Equals(key))
                    {
                        RemoveAt(i);
                        break;
                    }
                }
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }

        /// <summary>
        /// The duplicate check and the Add happen under one lock, so two threads cannot both add
        /// the same Sign. When additions go only through this method, each Sign appears at most
        /// once, and an object whose Sign is already present is silently dropped.
        /// </summary>
        public void AddLock(HSMessageStruct obj)
        {
            object sync = (this as System.Collections.IList).SyncRoot;

            Monitor.Enter(sync);

            try
            {
                if (!ContainNoLock(obj.Sign))
                {
                    Add(obj);
                }
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }


        public void ClearLock()
        {
            object sync = (this as System.Collections.IList).SyncRoot;

            Monitor.Enter(sync);

            try
            {
                Clear();
            }
            finally
            {
                Monitor.Exit(sync);
            }
        }
    }


    public class MyRegex
    {
        public MyRegex()
        {
        }

        /// <summary>
        /// The pattern takes one CJK ideograph, letter, digit or underscore, then 0 to 30 word
        /// characters, so it allows 1 to 31 characters in total.
        /// </summary>
        public static string Regex_string_1 = @"^[\u4e00-\u9fa5a-zA-Z0-9_]\w{0,30}$";//用户名正则表达式，可以由中文、字母、数字、下划线
        /// <summary>
        /// The pattern takes one ASCII letter, digit or underscore, then up to 20 word characters,
        /// so it allows 1 to 21 characters.
        /// </summary>
        public static string Regex_string_2 = @"^[a-zA-Z0-9_]\w{0,20}$";//用户名正则表达式，可以由 字母、数字、下划线
        /// <summary>
        /// The pattern takes one leading character plus 5 to 20 more, so it allows 6 to 21
        /// characters. "abc12" has 5 characters and fails, while "abc123" passes.
        /// </summary>
        public static string Regex_string_3 = @"^[a-zA-Z0-9_]\w{5,20}$"; //密码正则表达式，可以由字母、数字、下划线
        /// <summary>
        /// The star allows zero digits, so an empty string also matches.
        /// </summary>
        public static string Regex_number = "^[0-9]*$";//数字
        public static string Regex_email = @"^\w+([-+.]\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$"; //e-mail正则表达式
        public static string Regex_telephone = @"^(\(\d{3,4}-\)|\d{3,4})?\d{7,8}$";//电话正则表达式
        public static string Regex_mobile = @"^(86)*0*1\d{10}$"; //手机正则表达式
        public static string Regex_peoplecard = @"^\d{15}|\d{18}$"; //省份证正则表达式
        /// <summary>
        /// Matches six digits whose first digit is 1 to 9. "100000" passes and "012345" fails.
        /// </summary>
        public static string Regex_zipcode = @"^[1-9]\d{5}(?!\d)$";//邮编正则表达式
        public static string Regex_Decimal_4 = @"^(0|[1-9]\d*)$|^(0|[1-9]\d*)\.(\d{0})$";
        /// <summary>
        /// Matches an integer without leading zeros, optionally followed by a dot and any number of
        /// digits. "0", "12.5" and "12." pass, while "012" and ".5" fail.
        /// </summary>
        public static string Regex_Decimal = @"^(0|[1-9]\d*)$|^(0|[1-9]\d*)\.(\d*?)$";
    }

    /// <summary>
    ///字典集合
    /// </summary>
    public class MyDictionary<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// Looks up key and converts the stored value to T with Convert.ChangeType. A missing key
        /// or a null value gives default(T) without logging. A failed conversion is logged and also
        /// gives default(T). For example, a stored "12" read as int gives 12, and a stored "abc"
        /// gives 0 plus a log entry.
        /// </summary>
        public T GetTypeData<T>(TKey key)
        {
            T t = default(T);
            try
            {
                TValue obj = default(TValue);
                // A null key makes TryGetValue throw ArgumentNullException. The outer catch logs
                // it and default(T) is returned.
                if (base.TryGetValue(key, out obj))
                {
                    if (obj != null)
                    {
                        try
                        {
                            t = (T)System.Convert.ChangeType(obj, typeof(T));
                        }
                        catch (System.Exception convertEx)
                        {
                            Program.g_HSLog.Write(convertEx);
                            t = default(T);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Program.g_HSLog.Write(ex);
            }
            finally
            {
            }

            return t;
        }
    }

    #region 客户端用户服务器信息
    /// <summary>
    /// 客户端用户服务器信息
    /// </summary>
    public class MyService
    {
        /// <summary>
        /// Copies field by field into a new MyService. m_dirLinks is a reference, so the copy and
        /// the source share one link dictionary and its MyServiceLink objects. Changing a link's
        /// selection through either object is seen by both. m_szFundOutInServlet and
        /// m_szFundOutInTranServlet are not copied and keep their initial values in the copy.
        /// </summary>
        public MyService Copy()
        {
            MyService ms = new MyService();

            ms.m_lId = this.m_lId;
            ms.m_szName = this.m_szName;
            ms.m_bSelect = this.m_bSelect;
            ms.m_oEncoding = this.m_oEncoding;
            ms.m_szTradeHttpServlet = this.m_szTradeHttpServlet;
            ms.m_szWebSocketServlet = this.m_szWebSocketServlet;
            ms.m_szHelpServlet = this.m_szHelpServlet;
            ms.m_enRunModeType = this.m_enRunModeType;
            ms.m_dirLinks = this.m_dirLinks;
            ms.m_szBankServlet = this.m_szBankServlet;
            ms.m_bIsSimulationFlag = this.m_bIsSimulationFlag;

            return ms;
        }


        /// <summary>
        /// 服务器标识
        /// </summary>
        public long m_lId = -1;
        /// <summary>
        /// 服务器名字
        /// </summary>
        public string m_szName = string.Empty;
        /// <summary>
        /// httpClient地址
        /// </summary>
        public string m_szTradeHttpServlet = "tradeweb/tradeHttpServlet";

        public string m_szFundOutInServlet = @"tradeweb/client/dist/client_operate/client_operate.html";

        /// <summary>
        /// 充值提现中转页面地址路径
        /// </summary>
        public string m_szFundOutInTranServlet = string.Empty;

        /// <summary>
        /// webSocket地址
        /// </summary>
        public string m_szWebSocketServlet = "tradeweb/tradeWebSocketServlet?hs_sid_t=";
        /// <summary>
        /// 帮助地址
        /// </summary>
        public string m_szHelpServlet = "help/traderclient/index.html";

        /// <summary>
        /// 银行地址
        /// </summary>
        public string m_szBankServlet = string.Empty;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool m_bSelect = false;
        /// <summary>
        /// 编码格式
        /// </summary>
        public Encoding m_oEncoding = Encoding.UTF8;
        /// <summary>
        /// 连接类型
        /// </summary>
        public enServiceRunMode m_enRunModeType = enServiceRunMode.Http;

        /// <summary>
        /// 是否模拟账户
        /// </summary>
        public bool m_bIsSimulationFlag = false;

        /// <summary>
        /// 列表
        /// </summary>
        public Dictionary<long, MyServiceLink> m_dirLinks = new Dictionary<long, MyServiceLink>();

        /// <summary>
        /// The getter returns the first link whose m_bSelect is true, in dictionary enumeration
        /// order, or -1 if no link is selected. The setter first records the choice through
        /// MyServiceXml.UpdateLinkCheck with the server and link ids as strings. Only when that
        /// call returns true are the in-memory flags changed, so a failed save leaves the selection
        /// as it was.
        /// </summary>
        public long CurSelLinkId
        {
            get
            {
                long selId = -1;

                foreach (long id in m_dirLinks.Keys)
                {
                    if (m_dirLinks[id].m_bSelect)
                    {
                        selId = id;
                        break;
                    }
                }

                return selId;
            }
            set
            {
                // After a successful save, the matching id becomes the only selected link. If
                // value is not a key, every link ends up unselected, and the getter then returns
                // -1.
                if (MyServiceXml.Instance().UpdateLinkCheck(m_lId.ToString(), value.ToString()))
                {
                    foreach (long id in m_dirLinks.Keys)
                    {
                        if (id == value)
                        {
                            m_dirLinks[id].m_bSelect = true;
                        }
                        else
                        {
                            if (m_dirLinks[id].m_bSelect)
                            {
                                m_dirLinks[id].m_bSelect = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 前置机地址，交易用，用户类型为方便
        /// </summary>
        public string CurSelLink_FullUrl_TradeHttp
        {
            get
            {
                string url = "";
                // When no link is selected the id is -1, the lookup finds nothing and "" is
                // returned. A mode other than Http or Https yields "".
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}/{2}", msl.m_szUrl, msl.m_iPort, m_szTradeHttpServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", msl.m_szUrl, msl.m_iSafePort, m_szTradeHttpServlet);
                    }
                }

                return url;
            }
        }

        /// <summary>
        /// 充值提现主页面地址，用户类型为方便
        /// </summary>
        public string CurSelLink_FullUrl_FundOutIn
        {
            // Uses the same selected-link lookup and port choice as CurSelLink_FullUrl_TradeHttp,
            // with m_szFundOutInServlet as the path. No selected link, or a mode other than Http
            // or Https, gives "".
            get
            {
                string url = "";
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}/{2}", msl.m_szUrl, msl.m_iPort, m_szFundOutInServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", msl.m_szUrl, msl.m_iSafePort, m_szFundOutInServlet);
                    }
                }

                return url;
            }
        }

        /// <summary>
        /// 充值提现资金转账页面地址，用户类型为方便
        /// </summary>
        public string CurSelLink_FullUrl_FundOutInTrans
        {
            get
            {
                string url = "";
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}{2}", msl.m_szUrl, msl.m_iPort, m_szFundOutInTranServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}{2}", msl.m_szUrl, msl.m_iSafePort, m_szFundOutInTranServlet);
                    }
                }

                return url;
            }
        }

        /// <summary>
        /// 行情地址
        /// </summary>
        public string CurSelLink_FullUrl_WebSocket
        {
            get
            {
                string url = "";
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    // Always uses the http scheme and m_iPort, whatever m_enRunModeType is. The
                    // default path ends in "hs_sid_t=", so any text appended to the result becomes
                    // that parameter's value.
                    url = string.Format("http://{0}:{1}/{2}", msl.m_szUrl, msl.m_iPort, m_szWebSocketServlet);
                }

                return url;
            }
        }


        /// <summary>
        /// 帮助地址
        /// </summary>
        public string CyrSelLink_FullUrl_Help
        {
            get
            {
                string url = "";
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    if (m_enRunModeType == enServiceRunMode.Http)
                    {
                        url = string.Format("http://{0}:{1}/{2}", msl.m_szUrl, msl.m_iPort, m_szHelpServlet);
                    }
                    else if (m_enRunModeType == enServiceRunMode.Https)
                    {
                        url = string.Format("https://{0}:{1}/{2}", msl.m_szUrl, msl.m_iSafePort, m_szHelpServlet);
                    }
                }

                return url;
            }
        }


        /// <summary>
        /// 银行地址
        /// </summary>
        public string CyrSelLink_FullUrl_Bank
        {
            get
            {
                string url = "";
                MyServiceLink msl;
                m_dirLinks.TryGetValue(CurSelLinkId, out msl);
                if (msl != null)
                {
                    // Like the WebSocket URL, this always uses http and m_iPort. With the default
                    // empty m_szBankServlet, the result ends in "host:8080/".
                    url = string.Format("http://{0}:{1}/{2}", msl.m_szUrl, msl.m_iPort, m_szBankServlet);
                }

                return url;
            }
        }

        /// <summary>
        /// 获取下一个连接Id
        /// </summary>
        /// <returns></returns>
        public long GetNextLinkId()
        {
            long Id = -1;

            if (m_dirLinks != null && m_dirLinks.Count > 0)
            {
                long l0 = -1;
                long l1 = -1;
                foreach (long idd in m_dirLinks.Keys)
                {
                    // l1 is set only on the first pass, so it always holds the first key, which is
                    // the wrap-around answer.
                    if (l1 < 0)
                    {
                        l1 = idd;
                    }

                    // This check comes before the selection test. The key after the selected one
                    // is therefore returned on the next pass, not the selected key itself.
                    if (l0 >= 0)
                    {
                        Id = idd;
                        break;
                    }

                    if (m_dirLinks[idd].m_bSelect)
                    {
                        l0 = idd;
                    }
                }
                if (Id < 0)
                {
                    Id = l1;
                }
            }
            return Id;
        }
    }

    /// <summary>
    /// 前置机信息
    /// </summary>
    public class MyServiceLink
    {
        /// <summary>
        /// Copies all seven fields into a new MyServiceLink. The strings are shared, and since
        /// strings are immutable, changes to the copy never reach the source.
        /// </summary>
        public MyServiceLink Copy()
        {
            MyServiceLink msl = new MyServiceLink();
            msl.m_lId = this.m_lId;
            msl.m_szName = this.m_szName;
            msl.m_szUrl = this.m_szUrl;
            msl.m_iPort = this.m_iPort;
            msl.m_iSafePort = this.m_iSafePort;
            msl.m_bSelect = this.m_bSelect;
            msl.m_szUrlAlia = this.m_szUrlAlia;

            return msl;
        }

        /// <summary>
        /// 前置机标识
        /// </summary>
        public long m_lId = -1;
        /// <summary>
        /// 前置机名字
        /// </summary>
        public string m_szName = string.Empty;
        /// <summary>
        /// 前置机地址
        /// </summary>
        public string m_szUrl = string.Empty;
        /// <summary>
        /// 非安全端口
        /// </summary>
        public int m_iPort = -1;
        /// <summary>
        /// 安全端口
        /// </summary>
        public int m_iSafePort = -1;
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool m_bSelect = false;

        //URL别名
        public string m_szUrlAlia = string.Empty;
    }

    public class ErrMsg
    {
        public long ErrCode
        {
            get { return this.m_lErrCode; }
            set { this.m_lErrCode = value; }
        }

        public string ErrMessage
        {
            get { return this.m_szErrMessage; }
            set { this.m_szErrMessage = value; }
        }

        public string FormatErrMessage
        {
            get
            {
                // Puts the message first and the code in brackets. For example, code 5 with
                // message "Login failed" gives "Login failed [5]".
                return string.Format("{0} [{1}]", this.m_szErrMessage, this.m_lErrCode);
            }
        }

        /// <summary>
        /// Builds a new ErrMsg with the same code and message. Both fields are value or immutable
        /// types, so the copy is fully independent.
        /// </summary>
        public ErrMsg Copy()
        {
            ErrMsg tc = new ErrMsg();
            tc.ErrCode = this.ErrCode;
            tc.ErrMessage = this.m_szErrMessage;

            return tc;
        }

        private long m_lErrCode = 0;// 错误码
        private string m_szErrMessage = string.Empty;// 错误信息
    }

    /// <summary>
    /// 交易信息存储类对象
    /// </summary>
    public class LoginInfo
    {
        /// <summary>
        /// m_oTraderInfo is copied with AccountInfo.Copy and not by reference, so changing the
        /// copy's account fields leaves the original's untouched. The remaining fields are values
        /// or strings.
        /// </summary>
        public LoginInfo Copy()
        {
            LoginInfo li = new LoginInfo();

            li.m_oTraderInfo = this.m_oTraderInfo.Copy();
            li.m_dtLoginTime = this.m_dtLoginTime;
            li.m_szSession = this.m_szSession;
            li.m_bIsLogin = this.m_bIsLogin;
            li.m_iUpdateFlag = this.m_iUpdateFlag;
            li.m_szUpdateUrl = this.m_szUpdateUrl;
            li.m_szPreLoginTime = this.m_szPreLoginTime;
            li.m_szPreLoginIp = this.m_szPreLoginIp;
            li.m_iIsFocusModifyPassWord = this.m_iIsFocusModifyPassWord;

            return li;
        }

        public AccountInfo m_oTraderInfo = new AccountInfo();// 账户信息
        public DateTime m_dtLoginTime = DateTime.MinValue;// 登录时间
        public String m_szSession = string.Empty;// Session
        public bool m_bIsLogin = false;// 是否已登录

        /// <summary>
        /// 客户端升级标志
        /// 0不升级，
        /// 1提示升级，
        /// 2强制升级
        /// </summary>
        public int m_iUpdateFlag = 2;

        /// <summary>
        /// 客户端升级地址
        /// </summary>
        public string m_szUpdateUrl = string.Empty;

        //登录前时间
        public string m_szPreLoginTime = string.Empty;

        //登录前IP
        public string m_szPreLoginIp = string.Empty;

        //是否强制修改密码
        public int m_iIsFocusModifyPassWord = 2;

    }

    public class AccountInfo
    {
        /// <summary>
        /// This is an overload and not an override of object.Equals. Collections and ==, which use
        /// object.Equals or reference comparison, do not call it. It reads obj's fields directly,
        /// so a null argument throws, and each string field of this instance must be non-null for
        /// its Equals call. m_lDid, m_arrPassWord and m_enAccountType take no part in the
        /// comparison.
        /// </summary>
        public bool Equals(AccountInfo obj)
        {
            bool DataIsTheSame = false;
            if (this.m_lUid == obj.m_lUid &&
                this.m_szAccount == obj.m_szAccount &&
                this.m_szLoginPassWord.Equals(obj.m_szLoginPassWord) &&
                this.m_szQueryPassWord.Equals(obj.m_szQueryPassWord) &&
                this.m_szPhonePassWord.Equals(obj.m_szPhonePassWord) &&
                this.m_szMoneyPassWord.Equals(obj.m_szMoneyPassWord) &&
                this.m_enStatus.Equals(obj.m_enStatus) &&
                this.m_szName.Equals(obj.m_szName) &&
                this.m_szGroupName.Equals(obj.m_szGroupName) &&
                this.m_szCategoryName.Equals(obj.m_szCategoryName) &&
                this.m_szCreatDate.Equals(obj.m_szCreatDate) &&
                this.m_szValidDate.Equals(obj.m_szValidDate) &&
                this.m_szValidStartDate.Equals(obj.m_szValidStartDate) &&
                this.m_szClientTicket.Equals(obj.m_szClientTicket) &&
                this.m_szServerTicket.Equals(obj.m_szServerTicket) &&
                this.m_iEncryptionType.Equals(obj.m_iEncryptionType) &&
                this.m_szClientPassWord.Equals(obj.m_szClientPassWord) &&
                this.m_szDescript.Equals(obj.m_szDescript) &&
                this.m_Telephone.Equals(obj.m_Telephone) &&
                this.m_iDealerType.Equals(obj.m_iDealerType) &&
                this.m_szDlealerCode.Equals(obj.m_szDlealerCode)
               )
            {
                DataIsTheSame = true;
            }
            return DataIsTheSame;
        }

        /// <summary>
        /// Copies the same fields that Equals compares. m_lDid, m_arrPassWord and m_enAccountType
        /// are left at their defaults (-1, a new zeroed 16-byte array, Trader) in the copy, so a
        /// copy compares equal under Equals even when those three fields differ.
        /// </summary>
        public AccountInfo Copy()
        {
            AccountInfo ai = new AccountInfo();

            ai.m_lUid = this.m_lUid;
            ai.m_szAccount = this.m_szAccount;
            ai.m_szLoginPassWord = this.m_szLoginPassWord;
            ai.m_szQueryPassWord = this.m_szQueryPassWord;
            ai.m_szPhonePassWord = this.m_szPhonePassWord;
            ai.m_szMoneyPassWord = this.m_szMoneyPassWord;
            ai.m_enStatus = this.m_enStatus;
            ai.m_szName = this.m_szName;
            ai.m_szGroupName = this.m_szGroupName;
            ai.m_szCategoryName = this.m_szCategoryName;
            ai.m_szCreatDate = this.m_szCreatDate;
            ai.m_szValidDate = this.m_szValidDate;
            ai.m_szValidStartDate = this.m_szValidStartDate;
            ai.m_szClientTicket = this.m_szClientTicket;
            ai.m_szServerTicket = this.m_szServerTicket;
            ai.m_iEncryptionType = this.m_iEncryptionType;
            ai.m_szDescript = this.m_szDescript;
            ai.m_szClientPassWord = this.m_szClientPassWord;
            ai.m_Telephone = this.m_Telephone;
            ai.m_iDealerType = this.m_iDealerType;
            ai.m_szDlealerCode = this.m_szDlealerCode;

            return ai;
        }

        /// <summary>
        /// 用户标识
        /// </summary>
        public long m_lUid = -1;
        /// <summary>
        /// 经纪人标识
        /// </summary>
        public long m_lDid = -1;
        /// <summary>
        /// 账户
        /// </summary>
        public string m_szAccount = string.Empty;
        /// <summary>
        /// 客户端传来的经过md5加密的数据
        /// </summary>
        public byte[] m_arrPassWord = new byte[16];
        /// <summary>
        /// 登陆密码（服务器存储时加密）
        /// </summary>
        public string m_szLoginPassWord = string.Empty;
        /// <summary>
        /// 查询密码（服务器存储时加密）
        /// </summary>
        public string m_szQueryPassWord = string.Empty;
        /// <summary>
        /// 短信密码
        /// </summary>
        public string m_szPhonePassWord = string.Empty;
        /// <summary>
        /// 资金密码
        /// </summary>
        public string m_szMoneyPassWord = string.Empty;
        /// <summary>
        /// 账户状态
        /// </summary>
        public enAccountStatus m_enStatus = enAccountStatus.Normal;
        /// <summary>
        /// 账户类型
        /// </summary>
        public enAccountType m_enAccountType = enAccountType.Trader;
        /// <summary>
        /// 姓名
        /// </summary>
        public string m_szName = string.Empty;

        /// <summary>
        /// 组别
        /// </summary>
        public string m_szGroupName = string.Empty;

        /// <summary>
        /// 类别
        /// </summary>
        public string m_szCategoryName = string.Empty;
        /// <summary>
        /// 创造日期
        /// </summary>
        public string m_szCreatDate = string.Empty;
        /// <summary>
        /// 有效日期
        /// </summary>
        public string m_szValidDate = string.Empty;
        /// <summary>
        /// 有效起始日期
        /// </summary>
        public string m_szValidStartDate = string.Empty;
        /// <summary>
        /// 描述
        /// </summary>
        public string m_szDescript = string.Empty;
        /// <summary>
        /// 客户端ticket
        /// </summary>
        public string m_szClientTicket = string.Empty;

        /// <summary>
        /// 服务器ticket
        /// </summary>
        public string m_szServerTicket = string.Empty;

        /// <summary>
        /// 账户的加密方式，从登陆信息包中传入
        /// </summary>
        public int m_iEncryptionType = 0;
        /// <summary>
        /// 客户端登录密码，3des密钥
        /// </summary>
        public string m_szClientPassWord = string.Empty;
        /// <summary>
        /// 座机
        /// </summary>
        public string m_Telephone = string.Empty;

        /// <summary>
        /// 交易员类型
        /// </summary>
        public int m_iDealerType = -1;

        /// <summary>
        /// 交易商代码
        /// </summary>
        public string m_szDlealerCode = string.Empty;
    }

    public class AccountLocalSystemInfo
    {
        /// <summary>
        /// The getter joins m_listHideContract with commas and trims commas from both ends, so
        /// ["a","b"] gives "a,b". The setter only adds entries and never clears the list. Setting
        /// "b,c" on ["a","b"] gives ["a","b","c"]. Setting "" adds an empty-string entry, because
        /// splitting "" yields one empty element.
        /// </summary>
        public string HideContractString
        {
            get
            {
                string hideContract = string.Empty;
                foreach (string contractId in m_listHideContract)
                {
                    hideContract += contractId.ToString();
                    hideContract += ",";
                }
                return hideContract.Trim(new char[] { ',' });
            }
            set
            {
                string[] arrayContract = value.Split(new char[] { ',' });
                foreach (string contract in arrayContract)
                {
                    // The Contains check keeps the list free of duplicates when entries are added
                    // through this setter.
                    if (!m_listHideContract.Contains(contract))
                    {
                        m_listHideContract.Add(contract);
                    }
                }
            }
        }
        public string LoginInfo
        {
            get
            {
                string loginInfo = string.Empty;

                if (m_bIsSavePassWord && m_iPassWordLengh > 0)
                {

                    // The format is "1", then the length, then the stored password (32 hex
                    // characters of MD5), so the length is whatever lies between them.
                    loginInfo = Convert.ToByte(m_bIsSavePassWord).ToString() + m_iPassWordLengh.ToString() + m_szPassWord;
                }
                return loginInfo;
            }
            set
            {

                // Only a leading "1" marks a saved password. The characters before the last 32
                // must be digits, taken as the length, and the last 32 become m_szPassWord.
                // Otherwise the fields are left as they were. A null value throws.
                if (value.Length > 0)
                {
                    if (value.Substring(0, 1).Equals("1"))
                    {
                        // A value shorter than 33 characters, such as "1", makes Substring throw.
                        if (int.TryParse(value.Substring(1, value.Length - 33), out m_iPassWordLengh))
                        {
                            m_bIsSavePassWord = true;
                            m_szPassWord = value.Substring(value.Length - 32);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 用户标识
        /// </summary>
        public long m_lId = -1;

        /// <summary>
        /// 账户
        /// </summary>
        public string m_szAccount = string.Empty;

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool m_bSelect = true;

        /// <summary>
        /// 公告最后看的Id
        /// </summary>
        public long m_lLastBulletinId = 0;

        /// <summary>
        /// 是否自动锁屏
        /// </summary>
        public bool m_bIsAutoLockApp = true;

        /// <summary>
        /// 自动锁屏时间,单位分钟
        /// </summary>
        public long m_lAutoLockTime = 60;

        /// <summary>
        /// 是否下单预确认
        /// </summary>
        public bool m_bIsOrderPreConfirm = true;

        /// <summary>
        /// 是否下单回报确认
        /// </summary>
        public bool m_bIsOrderBackConfirm = true;

        /// <summary>
        /// 是否自动切换服务器
        /// </summary>
        public bool m_bIsAutoSwitchLink = true;

        /// <summary>
        /// 报价表格字体
        /// </summary>
        public Font m_fGridViewDefaultCellFont = GlobalInfo.g_fSystemCustomFont;

        /// <summary>
        /// 保存要交易史要隐藏合约列表
        /// </summary>
        public List<string> m_listHideContract = new List<string>();

        /// <summary>
        /// 客户端登录密码，3des密钥
        /// </summary>
        public string m_szPassWord = string.Empty;

        /// <summary>
        /// 客户端登录密码长度
        /// </summary>
        public int m_iPassWordLengh = 0;

        /// <summary>
        /// 是否保存登录密码
        /// </summary>
        public bool m_bIsSavePassWord = false;
        /// <summary>
        /// 出库申请是否保存联系电话
        /// </summary>
        public bool m_bIsOutStorageSavePhone = false;
    }

    /// <summary>
    /// Holds one position's price, profit and margin figures. m_lOrderId is worked out from
    /// m_strOrderNumber each time it is read.
    /// </summary>
    public class HoldFloatInfo
    {
        public string m_strOrderNumber = string.Empty;
        /// <summary>
        /// Parses the order number on every read. "123" gives 123, while "" or any non-numeric text
        /// gives -1.
        /// </summary>
        public long m_lOrderId { get { long id; return long.TryParse(m_strOrderNumber, out id) ? id : -1; } }
        public long m_lTradeRivalFid = -1;
        public long m_lContractId = -1;
        //持仓均价
        public decimal m_dbHoldPrice = 0;
        //收盘均价
        public decimal m_dbClosePrice = 0;
        //浮动盈亏
        public decimal m_dbFloat = 0;
        //浮动盈亏（实际）
        public decimal m_dbFloat_ShiJi = 0;
        //浮动盈亏（结算）
        public decimal m_dbFloat_JieSuan = 0;
        //数量
        public decimal m_dbQty = 0;
        //1买0卖
        public int m_iBSType = 1;
        //汇率
        public decimal m_dbRnfactor = 0;
        //多方跌损价格
        public decimal m_dbSLPrice = 0;
        //空方迭损价格
        public decimal m_dbSPPrice = 0;
        //浮动盈亏百分比
        public decimal m_dbFloatPercent = 0;
        //保证金
        public decimal m_dbMarketfund = 0;
    }

    /// <summary>
    /// Holds the totals for one contract and side. It has only fields and no behaviour.
    /// </summary>
    public class HoldTotalInfo
    {
        public long m_lContractId = -1;//合约id
        public decimal m_dbTotalHoldPrice = 0;//持仓均价 
        public decimal m_dbTotalOpenPrice = 0;//收盘均价
        public decimal m_dbTotalQty = 0;//持仓总手数
        public decimal m_dbTotalFZQty = 0;//冻结总手数
        public int m_iBSType = 1;//1买,0卖
    }
    #endregion

    /// <summary>
    /// Holds only public fields with no behaviour. Numeric fields start at -1 and string fields at
    /// empty.
    /// </summary>
    public class Head_resp
    {
        /// <summary>
        /// 0:数据没有压缩(Json)
        /// 1:数据压缩(Json)
        /// 2:数据没有压缩(加密)
        /// 3:数据压缩(加密)
        /// </summary>
        public int pi = -1;
        public string si = string.Empty;
        public int sq = -1;
        public int rid = -1;
        public string rmsg = string.Empty;
    }
}
