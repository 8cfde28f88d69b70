using System;
using System.Text;

namespace TraderClient
{
    /// <summary>
    /// 金额转中文大写，如 1015.3 元 → 壹仟零壹拾伍元叁角
    /// </summary>
    public static class NumToChinese
    {
        /// <summary>
        /// 金额单位，值为相对"分"的十的幂
        /// </summary>
        public enum NumLevel
        {
            Cent = 0,
            Chiao = 1,
            Yuan = 2
        }

        private static readonly string[] m_szDigits = { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
        private static readonly string[] m_szUnits = { "", "拾", "佰", "仟" };
        private static readonly string[] m_szGroups = { "", "万", "亿", "万亿" };

        /// <summary>
        /// 是否以拾开头：整数部分的最高位是"拾"位(含万、亿的拾位)且为1，如 12、150000
        /// </summary>
        public static bool IsStartOfTen(double value)
        {
            string sz = ((long)Math.Abs(value)).ToString();
            return sz.Length % 4 == 2 && sz[0] == '1';
        }

        /// <summary>
        /// 转换金额
        /// </summary>
        /// <param name="value">金额，单位由level给出</param>
        /// <param name="level">金额单位</param>
        /// <param name="withZheng">没有"分"时是否以"整"结尾</param>
        /// <param name="startOfTen">以拾开头时省去开头的"壹"(拾伍元)</param>
        public static string CalculateChineseSign(double value, NumLevel level, bool withZheng, bool startOfTen)
        {
            long cents = (long)Math.Round(Math.Abs(value) * Math.Pow(10, (int)level));
            long yuan = cents / 100;
            int jiao = (int)(cents / 10 % 10), fen = (int)(cents % 10);
            StringBuilder sb = new StringBuilder(value < 0 && cents > 0 ? "负" : "");
            if (yuan > 0)
            {
                string sz = yuan.ToString();
                bool zero = false, group = false;
                for (int i = 0; i < sz.Length; i++)
                {
                    int d = sz[i] - '0', pos = sz.Length - 1 - i;
                    if (d == 0)
                    {
                        zero = true;
                    }
                    else
                    {
                        if (zero)
                            sb.Append(m_szDigits[0]);
                        zero = false;
                        group = true;
                        if (!(i == 0 && d == 1 && pos % 4 == 1 && startOfTen))
                            sb.Append(m_szDigits[d]);
                        sb.Append(m_szUnits[pos % 4]);
                    }
                    if (pos % 4 == 0)
                    {
                        if (group)
                            sb.Append(m_szGroups[pos / 4]);
                        group = false;
                    }
                }
                sb.Append("元");
            }
            if (jiao > 0)
                sb.Append(m_szDigits[jiao]).Append("角");
            else if (yuan > 0 && fen > 0)
                sb.Append(m_szDigits[0]);
            if (fen > 0)
                sb.Append(m_szDigits[fen]).Append("分");
            if (cents == 0)
                sb.Append("零元");
            if (fen == 0 && withZheng)
                sb.Append("整");
            return sb.ToString();
        }
    }
}
