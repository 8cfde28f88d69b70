/*
 * Keeps a table of translated UI strings, loaded from a gzip-compressed XML file in the program's
 * folder, and looks strings up by key for the current language. LoadLanguage fills the shared
 * table and sets the language. GetString then reads the column named after that language. It falls
 * back to the caller's default whenever the table, the language column, the key or the translation
 * is missing.
 */
using System;
using System.Data;

namespace TraderClient
{
    public class HSLanguage
    {
        private static DataTable m_dtLanguage = null;
        private static string m_szlanguagePath = "FiveLuckyLanguage.dll";
        private static enLanguageType m_enLanguageType = enLanguageType.china_s;
        /// <summary>
        /// True only when the loaded table has a column named after the current language; GetString
        /// skips every lookup while it is false.
        /// </summary>
        private static bool m_bCurLanguage = false;

        public static enLanguageType CurLanguageType
        {
            get
            {
                return m_enLanguageType;
            }
            set
            {
                m_enLanguageType = value;
                // m_dtLanguage must be non-null here, so set this property only after LoadLanguage
                // has run.
                m_bCurLanguage = m_dtLanguage.Columns.Contains(m_enLanguageType.ToString());
            }
        }

        /// <summary>
        /// 加载语言包
        /// </summary>
        public static void LoadLanguage(enLanguageType type)
        {
            try
            {
                //  1) 加载新默认语言
                string szPath = GlobalInfo.g_szDomainPath + m_szlanguagePath;
                if (System.IO.File.Exists(szPath))
                {
                    using (System.IO.FileStream oFileStream = new System.IO.FileStream(szPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
                    {
                        using (System.IO.Compression.GZipStream oCompressStream = new System.IO.Compression.GZipStream(oFileStream, System.IO.Compression.CompressionMode.Decompress))
                        {
                            //  2) 将 XML 文件加载到 DataSet 中
                            DataSet setXml = new DataSet();
                            setXml.ReadXml(oCompressStream);
                            // If the file has no table named language, nothing changes here, and
                            // the finally block still guarantees at least an empty table.
                            if (setXml.Tables.Contains("language"))
                            {
                                m_dtLanguage = setXml.Tables["language"].Copy();
                                CurLanguageType = type;
                            }
                        }
                    }
                }
            }
            catch { }
            finally
            {
                if (m_dtLanguage == null)
                {
                    m_dtLanguage = new DataTable();
                }
            }
        }

        public static string GetString(string key, string defautvalue)
        {
            string szValue = defautvalue;
            try
            {
                if (m_bCurLanguage)
                {
                    // Single quotes are doubled for the filter syntax, so the key it's becomes
                    // key='it''s'; a null key searches for the empty key.
                    DataRow[] drs = m_dtLanguage.Select(string.Format("key='{0}'", (key ?? string.Empty).Replace("'", "''")));
                    if (drs != null && drs.Length > 0)
                    {
                        // Only the first matching row is used; an empty or DBNull cell keeps the
                        // default value.
                        string szTmp = drs[0][m_enLanguageType.ToString()].ToString();
                        if (!string.IsNullOrEmpty(szTmp))
                        {
                            szValue = szTmp;
                        }
                    }
                }
            }
            catch 
            { }
            return szValue;
        }
    }
}
