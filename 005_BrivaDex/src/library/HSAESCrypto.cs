/*
 * Encrypts and decrypts data with Rijndael in CBC mode with ISO 10126 padding, at the default
 * 128-bit block size. Every overload passes its data to either EncryptAsBytes or DecryptAsBytes.
 * The string overloads use UTF-8 for plain text and Base64 for ciphertext. The object holds no
 * state: the key is passed on every call and the IV is a fixed literal used by both directions.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace BrivaDex.library
{
    public class HSAESCrypto
    {
         public static  HSAESCrypto Instance()
        {
            return new HSAESCrypto();
        }
 
       
        public string EncryptAsString(string toEncrypt, byte[] key)
        {
            return Convert.ToBase64String(EncryptAsBytes(Encoding.UTF8.GetBytes(toEncrypt), key));
        }
 
       
        public string EncryptAsString(byte[] toEncrypt, byte[] key)
        {
            return Convert.ToBase64String(EncryptAsBytes(toEncrypt, key));
        }
 
        
        /// <summary>
        /// Output is always a whole number of 16-byte blocks with at least one padding byte, so 20
        /// input bytes give 32 output bytes (44 Base64 characters) and 16 give 32. The key must be
        /// 16, 24 or 32 bytes, or assigning it throws.
        /// </summary>
        public byte[] EncryptAsBytes(byte[] toEncryptArray, byte[] key)
        {
            using (RijndaelManaged rDel = new RijndaelManaged())
            {
 
                
                rDel.Key = key;
                rDel.Mode = CipherMode.CBC;
                rDel.Padding = PaddingMode.ISO10126;
               
                // This literal must match the one in DecryptAsBytes byte for byte, or the first
                // decrypted block comes out garbled.
                rDel.IV = UTF8Encoding.UTF8.GetBytes("1!@23#%^87zhqJIY");
                
                ICryptoTransform cTransform = rDel.CreateEncryptor();
 
               
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
                
                return resultArray;
            }
        }
 
 
        public string DecryptAsString(string toDecryptBase64, byte[] key)
        {
            return Encoding.UTF8.GetString(DecryptAsBytes(Convert.FromBase64String(toDecryptBase64), key));
        }
 
       
        public string DecryptAsString(byte[] toDecrypt, byte[] key)
        {
            return Encoding.UTF8.GetString(DecryptAsBytes(toDecrypt, key));
        }
 
       
        public byte[] DecryptAsBytes(byte[] toDecrypt, byte[] key)
        {
            using (RijndaelManaged rDel = new RijndaelManaged())
            {
  
                
                rDel.Key = key;
                
                rDel.Mode = CipherMode.CBC;
                rDel.Padding = PaddingMode.ISO10126;
                
                
                rDel.IV = UTF8Encoding.UTF8.GetBytes("1!@23#%^87zhqJIY");
                
                ICryptoTransform cTransform = rDel.CreateDecryptor();
 
                
                // Input whose length is not a multiple of 16, or that was produced with another
                // key, throws a CryptographicException rather than returning data.
                byte[] resultArray = cTransform.TransformFinalBlock(toDecrypt, 0, toDecrypt.Length);
                
                return resultArray;
            }
        }
    }
}
