using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using TorlaNia;

namespace TraderClient
{
    public class GlobalFunc
    {
        #region 函数

        /// <summary>
        /// 字符串转换为Unicode的字符串
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string String2Unicode(string source)
        {
            byte[] bytes = System.Text.Encoding.Unicode.GetBytes(source);
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i += 2)
                stringBuilder.AppendFormat("\\u{0:x2}{1:x2}", bytes[i + 1], bytes[i]);
            return stringBuilder.ToString();
        }
        #endregion
    }
}
