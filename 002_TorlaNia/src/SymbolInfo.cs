/*
 * Holds a symbol's id, code, display name and price digit count as public fields.
 */
namespace TorlaNia
{
    public class SymbolInfo
    {
        public string m_szSymbolId = string.Empty;
        public string m_szSymbolCode = string.Empty;
        public string m_szSymbolName = string.Empty;
        public int m_iPriceDigits;
    }
}
