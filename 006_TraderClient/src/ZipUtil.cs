/*
 * Wraps GZip compression for byte arrays, and for strings by encoding them with a caller-chosen
 * Encoding and carrying the compressed bytes as Base64. Null or empty input throws, while a
 * failure during compression or decompression returns null.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Compression;

namespace TraderClient
{
    public class ZipUtil
    {
        #region Zip压缩/解压缩数据

        public static byte[] CompressBytes(byte[] buffers)
        {
            if (buffers == null || buffers.Length < 1)
            {
                throw new Exception("压缩数据为空！");
            }
            MemoryStream outms = new MemoryStream();
            GZipStream gzip = null;
            byte[] fbuffer = null;
            try
            {
                // leaveOpen is true so the memory stream survives gzip.Close. That Close must come
                // first to flush the last block and the GZip trailer before ToArray, which still
                // works on a closed MemoryStream.
                gzip = new GZipStream(outms, CompressionMode.Compress, true);
                gzip.Write(buffers, 0, buffers.Length);
                gzip.Close();
                outms.Close();
                fbuffer = outms.ToArray();
            }
            catch { }
            return fbuffer;
        }

        public static string CompressString(string str, Encoding coding)
        {
            //压缩数据字节流
            Byte[] inputBytes = coding.GetBytes(str);
            // An empty string encodes to no bytes, so CompressBytes throws and the exception
            // reaches the caller.
            inputBytes = CompressBytes(inputBytes);
            if (inputBytes != null)
            {
                //返回压缩后字节流的Base64编码
                return Convert.ToBase64String(inputBytes);
            }
            return null;
        }

        public static string DecompressBytesToString(byte[] buffers, Encoding coding)
        {
            Byte[] outBytes = DecompressBytes(buffers);
            if (outBytes != null)
            {
                //返回解压后的字节流字符串
                return coding.GetString(outBytes);
            }
            return null;
        }

        public static byte[] DecompressBytes(byte[] buffers)
        {
            if (buffers == null || buffers.Length < 1)
            {
                throw new Exception("压缩数据为空！");
            }
            MemoryStream inms = new MemoryStream(buffers);
            MemoryStream outms = null;
            GZipStream gzip = null;
            byte[] fbuffer = null;
            try
            {
                gzip = new GZipStream(inms, CompressionMode.Decompress, true);
                outms = new MemoryStream();
                // Output is copied in 40960-byte chunks until Read returns 0, so the decompressed
                // size is not needed in advance.
                byte[] rebuffer = new byte[40960];
                int rcount = 0;
                while ((rcount = gzip.Read(rebuffer, 0, rebuffer.Length)) > 0)
                {
                    outms.Write(rebuffer, 0, rcount);
                }
                inms.Close();
                gzip.Close();
                outms.Close();
                fbuffer = outms.ToArray();
            }
            catch { }
            return fbuffer;
        }

        public static string DecompressString(string str, Encoding coding)
        {
            // Input that is not valid Base64 throws here, outside any catch. Decode with the same
            // Encoding that was used to compress.
            Byte[] inputBytes = Convert.FromBase64String(str);
            inputBytes = DecompressBytes(inputBytes);
            if (inputBytes != null)
            {
                return coding.GetString(inputBytes);
            }
            return null;
        }

        #endregion
    }
}
