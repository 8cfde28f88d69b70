/*
 * Sends an HTTP POST to a URL and returns the reply, choosing a text path or a binary path from
 * the runtime type of the payload. HttpWebResponse_Post_Object is the only public entry. A string
 * goes to the text path, which encodes the body with the caller's encoding, asks for gzip or
 * deflate, and decodes the reply with that same encoding. A byte array goes to the binary path,
 * which sends the bytes unchanged and copies the raw reply into an array through
 * CopyStream_ToByte. Both paths use the proxy in GlobalInfo.g_oWebProxy. They report failure as a
 * false result plus the exception message instead of throwing, and log the exception through
 * Program.g_HSLog.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.IO;
using GarriRel.library;

namespace TraderClient
{
    internal class HttpConnect
    { 
        /// <summary>
        /// Returns a new instance on every call; the class has no fields, so instances carry no
        /// state from one request to the next.
        /// </summary>
        public static HttpConnect Instance()
        {
            return new HttpConnect();
        }

        /// <summary>
        /// Dispatches on the runtime type of indata. Any type other than string or byte[] sends
        /// nothing and returns true with outdata left null.
        /// </summary>
        public bool HttpWebResponse_Post_Object(string url, object indata, Encoding encode, out object outdata, out string strErrMessage)
        {
            outdata = null;
            strErrMessage = string.Empty;
            bool bRet = true;

            if (indata is string)
            {
                string strOut = string.Empty;
                // On failure outdata is an empty string, not null, because the text path presets
                // it to string.Empty.
                bRet = HttpWebResponse_Post_String(url, indata.ToString(), encode, out strOut, out strErrMessage);
                outdata = strOut;
            }
            else if (indata is byte[])
            {
                outdata = null;
                byte[] outbinarydata = null;
                // On failure outdata is null, because the binary path assigns it only after the
                // whole reply has been read.
                bRet = HttpWebResponse_Post_Binary(url, indata as byte[], out outbinarydata, out strErrMessage);
                outdata = outbinarydata;
            }

            return bRet;
        }

        private bool HttpWebResponse_Post_String(string url, string indata, Encoding encode, out string outdata, out string strErrMessage)
        {
            outdata = string.Empty;
            strErrMessage = string.Empty;
            bool bRet = true;
            Stream requestStream = null;
            Stream responseStream = null;
            HttpWebResponse response = null;
            HttpWebRequest request = null;
            try
            {
                // The text is encoded before the request is built, so ContentLength below is the
                // byte count, not the character count; for example, two CJK characters under UTF-8
                // give 6 bytes.
                byte[] data = encode.GetBytes(indata);
                request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Proxy = GlobalInfo.g_oWebProxy;
                request.AllowAutoRedirect = true; 
                request.Method = "POST";
                // BodyName supplies the charset label for the header, for example "utf-8" for
                // Encoding.UTF8.
                request.ContentType = "text/plain;charset=" + encode.BodyName;
                request.ContentLength = data.Length;
                // Both gzip and deflate responses are decoded below.
                request.Headers.Add("accept-encoding", "gzip,deflate");

                // The body is written and the stream closed before GetResponse, because its length
                // was declared in advance and the request is not sent until the body is complete.
                requestStream = request.GetRequestStream();
                requestStream.Write(data, 0, data.Length);
                requestStream.Close();

                response = (HttpWebResponse)request.GetResponse();

                responseStream = response.GetResponseStream();
                // ContentEncoding is lowered before the match, so a header of "GZIP" also selects
                // gzip; when neither value matches, the raw stream is read as is.
                if (response.ContentEncoding.ToLower().Contains("gzip"))
                {
                    // The decompressing wrapper replaces responseStream, so the finally block
                    // closes the wrapper, and by default that also closes the inner stream.
                    responseStream = new System.IO.Compression.GZipStream(responseStream, System.IO.Compression.CompressionMode.Decompress);
                }
                else if (response.ContentEncoding.ToLower().Contains("deflate"))
                {
                    responseStream = new System.IO.Compression.DeflateStream(responseStream, System.IO.Compression.CompressionMode.Decompress);
                }

                // The reply is decoded with the request's encoding, not with any charset named in
                // the response headers.
                using (StreamReader sReader = new StreamReader(responseStream, encode))
                {
                    outdata = sReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                // Failures of any kind end here: a bad URL, a network error, an error status
                // thrown by GetResponse, or a decoding error. Whatever outdata held before the
                // throw is kept.
                bRet = false;
                strErrMessage = ex.Message;
                Program.g_HSLog.Write(ex);
            }
            finally
            { 
                // The streams are closed again here to cover a throw between opening them and the
                // Close calls above; calling Close or Dispose again on a closed stream is
                // permitted.
                if (requestStream != null)
                {
                    requestStream.Close();
                    requestStream.Dispose();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }

                if (response != null)
                {
                    // Closing the response frees its connection even when the reply stream was
                    // never read.
                    response.Close();
                } 
            }

            return bRet;
        }

        /// <summary>
        /// Sends the bytes unchanged and asks for no compression, so the reply is copied without
        /// any decoding.
        /// </summary>
        private bool HttpWebResponse_Post_Binary(string url, byte[] indata, out byte[] outdata, out string strErrMessage)
        {
            outdata = null;
            strErrMessage = string.Empty;
            bool bRet = true;
            Stream requestStream = null;
            Stream responseStream = null;
            HttpWebResponse response = null;
            HttpWebRequest request = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(new Uri(url));
                request.Proxy = GlobalInfo.g_oWebProxy;
                request.AllowAutoRedirect = true; 
                request.Method = "POST";
                request.ContentType = "binary";
                request.ContentLength = indata.Length;
                // This turns off the Expect: 100-continue handshake, so the body goes out with the
                // headers. The setting lives on the ServicePoint, which is shared by requests to
                // the same host, so later posts there use it too.
                request.ServicePoint.Expect100Continue = false;

                requestStream = request.GetRequestStream();
                requestStream.Write(indata, 0, Convert.ToInt32(indata.Length));
                requestStream.Close();

                response = (HttpWebResponse)request.GetResponse();

                responseStream = response.GetResponseStream();

                // Reads until the stream reports its end, so the whole reply is held in memory.
                outdata = CopyStream_ToByte(responseStream);
            }
            catch (Exception ex)
            {
                bRet = false;
                strErrMessage = ex.Message;
                Program.g_HSLog.Write(ex);
            }
            finally
            { 
                if (requestStream != null)
                {
                    requestStream.Close();
                    requestStream.Dispose();
                }

                if (responseStream != null)
                {
                    responseStream.Close();
                    responseStream.Dispose();
                }

                if (response != null)
                {
                    response.Close();
                } 
            }

            return bRet;
        }

        private MemoryStream CopyStream(Stream source)
        {
            MemoryStream ret = new MemoryStream();
            MemoryStream tmpStream = new MemoryStream();

            int readBytes = 1024;
            do
            {
                byte[] tmpbyte = new byte[readBytes];
                readBytes = source.Read(tmpbyte, 0, tmpbyte.Length);

                tmpStream.Write(tmpbyte, 0, readBytes);
            }
            while (readBytes > 0);

            tmpStream.WriteTo(ret);
            ret.Seek(0, SeekOrigin.Begin);

            return tmpStream;
        }

        /// <summary>
        /// The count returned by each read also sets the size of the next buffer, and the loop
        /// stops only when Read returns 0 at the end of the stream. Example: a 2500-byte reply read
        /// as 1024, 1024, 452 and then 0 uses buffers of 1024, 1024, 1024 and 452 bytes, and
        /// returns all 2500 bytes.
        /// </summary>
        private byte[] CopyStream_ToByte(Stream source)
        {
            byte[] buf = null;

            using (MemoryStream ret = new MemoryStream())
            {
                int readBytes = 1024;
                do
                {
                    byte[] tmpbyte = new byte[readBytes];
                    readBytes = source.Read(tmpbyte, 0, tmpbyte.Length);

                    ret.Write(tmpbyte, 0, readBytes);
                }
                while (readBytes > 0);

                // ToArray copies only the bytes written, not the spare capacity of the buffer.
                buf = ret.ToArray();
            }

            return buf;
        }
    }
}
