/*
 * Keeps a grid view's name and the columns to hide, parsed from a comma-separated string, and
 * answers whether a given column is among them.
 */
using System;
using System.Collections.Generic;
using GarriRel;
using System.Windows.Forms;


namespace TraderClient
{
    public class DataGridViewSetting
    {
        public string m_szGridViewName = string.Empty;
        List<string> m_listHideColumns = new System.Collections.Generic.List<string>();
        public string m_szHideColumns
        {
            set
            {
                //隐藏列格式名称,名称,……,
                m_listHideColumns = new System.Collections.Generic.List<string>();
                string szCol = value;
                if (string.IsNullOrEmpty(szCol) == false)
                {
                    // Empty entries are kept, so "A,B," yields A, B and an empty name.
                    string[] arrColnames = szCol.Split(',');
                    m_listHideColumns.AddRange(arrColnames);
                }
            }
        }

        public bool IsContainColumn(string colname)
        {
            return m_listHideColumns.Contains(colname);
        }
    }


}
