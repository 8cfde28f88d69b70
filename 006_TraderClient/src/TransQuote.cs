/*
 * Parses a quote message into Quote objects, splitting records on ';' and fields on '|'.
 * TransToQuoteList returns one Quote for each record that has at least five fields, or null if any
 * field fails to convert.
 */
using System;
using System.Collections.Generic;

namespace TraderClient
{
    /// <summary>
    ///  转换逗号分隔的数据到结构报价数据
    /// </summary>
    public class TransQuote
    {
        /// <summary>
        /// 转换后的数据：
        ///  ContractID; 
        ///  High; 
        ///  Low; 
        ///  LastTradePrice;
        ///  QuotationTime; 
        ///  CurrentVolume; 
        ///  Turnover; 
        ///  HoldVolume;  
        ///  Volume;  
        ///  DataType
        /// </summary>
        private string m_szContent = string.Empty;

        /// <summary>
        /// 由原始数据初始化
        /// </summary>
        /// <param name="content"></param>
        public TransQuote(string content)
        {
            // Stored as given; parsing happens only in TransToQuoteList, and each call parses the
            // text again.
            m_szContent = content;
        }

        /// <summary>
        /// 把数据转换成本地数据格式
        /// </summary>
        /// <returns></returns>
        public List<Quote> TransToQuoteList()
        {
            List<Quote> qtList = new List<Quote>();
            try
            {
                // Null or empty content gives an empty list, not null.
                if (!string.IsNullOrEmpty(m_szContent))
                {
                    //1.根据 ；分成多笔数据的合同报价数据
                    string[] arrRecords = m_szContent.Split(';');
                    foreach (string item in arrRecords)
                    {
                        //2.根据 | 分割成多字段数据
                        string[] arrField = item.Split('|');
                        //文档规定至少要有4个值以上才成功
                        //0.ContractID
                        //1.High
                        //2.Low
                        //3.LastTradePrice
                        //4.QuotationTime
                        if (arrField.Length >= 5)
                        {
                            // Records with fewer than five fields, such as the empty piece after a
                            // trailing ';', are skipped silently.
                            Quote qt = new Quote();

                            // Fields 0 to 3 are converted with Convert, which reads numbers using
                            // the current culture.
                            qt.id = Convert.ToInt64(arrField[0]); //新的数据格式，把合同名称移除了
                            qt.h = Convert.ToDecimal(arrField[1]);
                            qt.l = Convert.ToDecimal(arrField[2]);
                            // The time field that follows must be exactly 14 digits in
                            // yyyyMMddHHmmss form; it is rewritten as yyyy-MM-dd HH:mm:ss, which
                            // sorts by time as text.
                            qt.n = Convert.ToDecimal(arrField[3]);
                            //加上秒
                            qt.qt = DateTime.ParseExact(arrField[4], "yyyyMMddHHmmss", null).ToString("yyyy-MM-dd HH:mm:ss");
                            //20140617154735

                            if (arrField.Length > 5) qt.cv = (decimal)(Convert.ToDouble(arrField[5]));
                            // Like cv above, these optional fields are parsed as double and then
                            // cast to decimal; a record with 6 fields sets cv only and leaves tr
                            // at 0.
                            if (arrField.Length > 6) qt.tr = (decimal)(Convert.ToDouble(arrField[6]));
                            if (arrField.Length > 7) qt.hv = (decimal)(Convert.ToDouble(arrField[7]));
                            if (arrField.Length > 8) qt.v = (decimal)(Convert.ToDouble(arrField[8]));
                            // Field 9 is the type code; missing trailing fields leave their
                            // properties at 0.
                            if (arrField.Length > 9) qt.type = Convert.ToInt32(arrField[9]);

                            qtList.Add(qt);

                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.g_HSLog.Write(e);

                // One bad record discards the whole batch: the exception is logged and null is
                // returned, so callers must handle null as well as an empty list.
                qtList = null;
            }
            return qtList;
        }
    }
}
