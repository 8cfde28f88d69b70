/*
 * Computes MD5 digests of strings as lowercase hex text or as raw bytes, and can hash a string
 * repeatedly by feeding each hex result back in. Text becomes bytes through Encoding.Default, so
 * digests of non-ASCII text depend on the platform's default encoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace GarriRel.library
{
    public class HSMD5
    {

        public static HSMD5 Instance()
        {
            return new HSMD5();
        }


        /// <summary>
        /// BitConverter gives uppercase pairs joined by dashes; removing the dashes and lowering
        /// the case yields 32 lowercase hex characters.
        /// </summary>
        public string GetMD5(string source)
        {
            string vStrResult = "";
            byte[] vTmpSource = Encoding.Default.GetBytes(source);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] vbt = md5.ComputeHash(vTmpSource);
            vStrResult = System.BitConverter.ToString(vbt).Replace("-", "");

            if (vStrResult == null || !(vStrResult.Length > 0))
            {
                vStrResult = source;
            }

            return vStrResult.ToLower();
        }

        #region 对一个字符串反复进行MD5路计算

        /// <summary>
        /// 对一个字符串反复进行MD5路计算
        /// </summary>
        public string GetMD5(string source, int count)
        {
            // A null or empty source gives an empty string, and a count of zero or less returns
            // the source lowercased. Example: count 2 returns the MD5 of the hex text of
            // MD5(source).
            string vStrResult = "";

            if (!string.IsNullOrEmpty(source) && source.Length > 0)
            {
                vStrResult = source;

                for (int i = 0; i < count; i++)
                {
                    vStrResult = GetMD5(vStrResult);
                }
            }

            return vStrResult.ToLower();
        }
        #endregion 

        public byte[] GetBytesMD5(string source, int count)
        {
            return StringToHexbyte(GetMD5(source, count));
        }

        /// <summary>
        /// Spaces are removed and each pair of hex digits becomes one byte, so "0a ff" gives {0x0A,
        /// 0xFF}; a non-hex pair throws FormatException.
        /// </summary>
        public byte[] StringToHexbyte(string str)
        {
            str = str.Replace(" ", "");

            if (str.Length % 2 != 0)
                str += "";

            byte[] returnBytes = new byte[str.Length / 2];

            for (int i = 0; i < returnBytes.Length; i++)
            {
                returnBytes[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
            }

            return returnBytes;
        }


        #region 返回字符串的md5校验值，以字节数组返回

        public byte[] GetBytesMD5(string source)
        {
            byte[] data = Encoding.Default.GetBytes(source);

            MD5 md5 = new MD5CryptoServiceProvider();

            return md5.ComputeHash(data);
        }
        #endregion 
    }

}
