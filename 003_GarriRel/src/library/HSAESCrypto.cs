/*
 * Encrypts and decrypts byte arrays with AES in CBC mode and ISO 10126 padding, using a key passed
 * in by the caller and an IV fixed in the code. String overloads wrap the byte methods in UTF-8
 * and Base64. EncryptAsBytes and DecryptAsBytes each build a fresh RijndaelManaged with the same
 * settings, so ciphertext decrypts only when both sides pass the same key bytes. The string
 * overloads pair up: EncryptAsString output goes to DecryptAsString(string), while
 * DecryptAsString(byte[]) takes raw ciphertext such as EncryptAsBytes output.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace GarriRel.library
{
    /// <summary>
    ///  加密和解密
    ///  加密算法: AES-CBC-ISO10126
    ///  实例创建
    ///  静态创建：HSAESCrypto autoEncrypt=HSAESCrypto.Instance();
    ///  实例创建：HSAESCrypto autoEncrypt = new HSAESCrypto();
    ///  
    ///  详细调用方法如下：
    ///  HSAESCrypto aesCrypt = HSAESCrypto.Instance();
    ///  string key = "YOUR_KEY";//密钥不可以超过32字节
    ///  byte[] bKey = System.Text.Encoding.Unicode.GetBytes(key);
    /// 
    ///  string plaintext = "需要加密的明文";
    /// 
    ///  byte[] bytesEncrypt = aesCrypt.EncryptAsBytes(System.Text.Encoding.UTF8.GetBytes(plaintext), bKey);//明文转二进制数组返回加密内容
    ///  string strEncryt=aesCrypt.EncryptAsString(System.Text.Encoding.UTF8.GetBytes(plaintext), bKey);// 明文转二进制数组返回加密字符串 
    /// 
    ///  byte[] bytesDecrypt = aesCrypt.DecryptAsBytes(bytesEncrypt, bKey);//解密
    /// 
    ///  string strPlaintText = aesCrypt.DecryptAsString(strEncryt, bKey);//解密返回字符串
    /// </summary>
    public class HSAESCrypto
    {
        /// <summary>
        /// Returns a new instance on each call; the class holds no state, so any instance behaves
        /// the same.
        /// </summary>
        public static HSAESCrypto Instance()
        {
            return new HSAESCrypto();
        }

        #region 加密
        public string EncryptAsString(string toEncrypt,byte[] key)
        {
            return Convert.ToBase64String(EncryptAsBytes(System.Text.Encoding.UTF8.GetBytes(toEncrypt), key));
        }
        public string EncryptAsString(byte[] toEncrypt, byte[] key)
        {
            return Convert.ToBase64String(EncryptAsBytes(toEncrypt, key));
        }
        /// <summary>
        /// Output length is the input rounded up to the next 16-byte block, and a whole padding
        /// block is added when the input already fills its blocks: 20 bytes give 32, 16 give 32 and
        /// 0 give 16.
        /// </summary>
        public byte[] EncryptAsBytes(byte[] toEncryptArray, byte[] key)
        {
            //填充算法 ISO10126
            RijndaelManaged rm = new RijndaelManaged();
            
            // Rijndael accepts only 16, 24 or 32 key bytes; any other length throws here.
            rm.Key = key;
            rm.Mode = System.Security.Cryptography.CipherMode.CBC; //选择CBC模式
            rm.Padding = System.Security.Cryptography.PaddingMode.ISO10126;
            // The IV must be 16 bytes to match the default 128-bit block, and it must equal the IV
            // in DecryptAsBytes.
            rm.IV = Encoding.UTF8.GetBytes("1!@23#%^87zhqJIY");
            ICryptoTransform cTransform = rm.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            rm.Dispose();
            return resultArray;
        }
        #endregion
        #region 解密
        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecryptBase64">解密的字段</param>
        /// <param name="key">密钥</param>
        public string DecryptAsString(string toDecryptBase64, byte[] key)
        {
            return  Encoding.UTF8.GetString(DecryptAsBytes(Convert.FromBase64String(toDecryptBase64), key));
        }
        public string DecryptAsString(byte[] toDecrypt, byte[] key)
        {
            return Encoding.UTF8.GetString(DecryptAsBytes(toDecrypt, key));
        }
        /// <summary>
        /// Ciphertext length must be a multiple of 16; a wrong key or damaged data can make
        /// TransformFinalBlock throw or return garbled bytes.
        /// </summary>
        public byte[] DecryptAsBytes(byte[] toDecrypt, byte[] key)
        {
            //填充算法 ISO10126
            RijndaelManaged rm = new RijndaelManaged();
            rm.Key = key;
            rm.Mode = System.Security.Cryptography.CipherMode.CBC; //选择CBC模式
            rm.Padding = System.Security.Cryptography.PaddingMode.ISO10126;

            rm.IV = Encoding.UTF8.GetBytes("1!@23#%^87zhqJIY");
            ICryptoTransform cTransform = rm.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
            rm.Dispose();
            return resultArray;
        }
        #endregion
    }
}
