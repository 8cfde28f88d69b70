namespace PririNor
{
    #region SymbolInfo
    /// <summary>
    /// Plain holder of one instrument's code, id, name and quote precision; nothing in these files
    /// reads it.
    /// </summary>
    public class SymbolInfo
    {
        /// <summary>
        /// 品种代码
        /// </summary>
        public string m_szSymbolCode = string.Empty;
        /// <summary>
        /// 品种ID
        /// </summary>
        public string m_szSymbolId = string.Empty;
        /// <summary>
        /// 品种名
        /// </summary>
        public string m_szSymbolName = string.Empty;
        /// <summary>
        /// 报价小数位数
        /// </summary>
        public int m_iPriceDigits;
    }
    #endregion
}
