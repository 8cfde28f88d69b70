/*
 * Writes log messages to a daily text file on a background thread. The Write overloads wrap their
 * input in a LogMsg and queue it, and a thread-pool worker started by the constructor drains the
 * queue and appends formatted entries. Callers and the worker share the queue, and every enqueue
 * and dequeue takes its lock. Files sit under a log folder beside the application, one per day,
 * and are trimmed once they pass about 100 MB. Dispose sets the close flag, which stops new
 * queueing and ends the worker loop.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;

namespace GarriRel.library
{

    //日志类型
    public class LogMsg
    {
        /// <summary>
        /// Each field is set when the LogMsg is built, so m_szCreatTime records when the message
        /// was created, not when it was written.
        /// </summary>
        public LogType m_LogType = LogType.Other;
        public String m_szCreatTime = DateTime.Now.ToString("HH:mm:ss fff");
        public String m_StackTrace = "";
        public String m_MessageText = "";
    }

    /// <summary>
    /// 文件读写采用StreamWriter的方式，文件不会过大，采用了一个文件最大容量的控制。
    /// 1、程序启动-->文件从正常路径定义中获取；
    /// 2、传入日志内容->打开文件-->检测文件大小-->文件大小正常-->检测日志写入状态-->正常写入；
    ///                                    -->文件大小超出最大容量-->重建文件--检测日志写入状态-->正常写入；
    /// </summary>
    public class HSLog : IDisposable
    {
        #region 私有音量

        /// <summary>
        /// 日志消息队列
        /// </summary>
        Queue<LogMsg> m_MsgQueue;
        /// <summary>
        /// 日志路径
        /// </summary>

        string m_szPath;

        /// <summary>
        /// 素有日志包含路径的文件名（暂时不添加压缩文件尺寸功能）
        /// </summary>
        string LogPath
        {
            get
            {
                // Recomputed on every access, so the path moves to a new year\month\day.txt file
                // as soon as the local date changes; month and day are padded to two digits.
                return m_szPath + string.Format("{0}\\{1:d2}\\{2:d2}.txt",
                    DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            }
        }
        /// <summary>
        /// 日志接受处理线程 退出状态 bool 值
        /// </summary>
        bool m_bClose = false;


        /// <summary>
        /// 日志写入器
        /// </summary>
        StreamWriter m_Writer;
        /// <summary>
        /// 日志文件大小控制
        /// </summary>
        long m_MaxLen = 1024 * 1024 * 100; //大概控制日志文件在100M以内

        #endregion

        #region 接口定义
        /// <summary>
        /// 初始化线程池
        /// </summary>
        public HSLog()
        {

            //初始化日志路径
            m_szPath = AppDomain.CurrentDomain.BaseDirectory + "\\log\\";

            if (m_MsgQueue == null)
            {
                m_MsgQueue = new Queue<LogMsg>();
            }

            // The worker runs until Dispose sets m_bClose; constructing an HSLog always starts
            // one.
            WaitCallback waitCallback = new WaitCallback(Woke);
            ThreadPool.QueueUserWorkItem(waitCallback);

        }
        void Woke(object state)
        {

            while (!m_bClose)
            {
                // Each message is taken under the lock but written outside it, so callers are not
                // blocked while the file is written.
                while (m_MsgQueue.Count > 0 && !m_bClose)
                {
                    LogMsg vMsg = null;

                    lock (m_MsgQueue)
                    {
                        if (m_MsgQueue.Count > 0)
                        {
                            vMsg = m_MsgQueue.Dequeue();
                        }
                    }

                    if (vMsg != null)
                    {
                        //获取日志队列，写入文件
                        FileWrite(vMsg);
                    }

                }
                //写log比较不紧急，这里休眠50毫秒，减少CPU压力
                System.Threading.Thread.Sleep(50);
            }
            FileClose();
        }
        /// <summary>
        /// 文件写入
        /// </summary>
        void FileWrite(LogMsg msg)
        {
            try
            {
                if (m_Writer != null)
                {
                    // When the open file is larger than m_MaxLen, the writer is closed so the file
                    // can be rewritten. The stream seeks reservedsize bytes back from the end,
                    // reads into a buffer, truncates the file and writes the buffer from offset
                    // zero, which drops the older content at the front.
                    if (m_Writer.BaseStream.Length > m_MaxLen)
                    {
                        FileClose();

                        long reservedsize = m_MaxLen / 2;
                        try
                        {
                            using (FileStream fs = new FileStream(LogPath, FileMode.Open, FileAccess.ReadWrite))
                            {
                                long nfilesize = fs.Length;
                                if (reservedsize < nfilesize)
                                {

                                    fs.Seek(-reservedsize, SeekOrigin.End);

                                    byte[] bcontent = new byte[nfilesize - reservedsize];
                                    fs.Read(bcontent, 0, bcontent.Length);
                                    fs.SetLength(0);
                                    fs.Write(bcontent, 0, bcontent.Length);
                                    fs.Close();
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("MyLog-->FileWrite()-->1->" + ex.Message);
                        }
                    }
                }

                //文件被删除
                if (m_Writer == null)
                {
                    // The writer is null on the first message and after a trim, so it is opened
                    // here.
                    FileOpen();
                }
                else
                {
                    // A missing file at LogPath means the file was deleted or the date has rolled
                    // over, so the writer is reopened on the current path.
                    if (!File.Exists(LogPath))
                    {
                        FileClose();
                        FileOpen();

                    }
                }

                // Each entry is a dashed separator line followed by the type tag, the message, the
                // stack trace and two times: when the LogMsg was created and when it was written,
                // so the gap between them shows the queue delay.
                string context = "-------------------------------------------------------------------------------------------\r\n";
                if (msg.m_LogType == LogType.Err)
                {
                    context += string.Format("[Err:][{0}] [{1}] [{2}--{3}]", msg.m_MessageText, msg.m_StackTrace,
                        msg.m_szCreatTime, DateTime.Now.ToString("HH:mm:ss fff"));

                }
                else if (msg.m_LogType == LogType.Log)
                {
                    context += string.Format("[Log:][{0}] [{1}] [{2}--{3}]", msg.m_MessageText, msg.m_StackTrace,
                        msg.m_szCreatTime, DateTime.Now.ToString("HH:mm:ss fff"));
                }
                else
                {

                    context += string.Format("[Other:][{0}] [{1}] [{2}--{3}]", msg.m_MessageText, msg.m_StackTrace,
                        msg.m_szCreatTime, DateTime.Now.ToString("HH:mm:ss fff"));
                }


                // Flushing after every entry keeps the file current; any exception in this method
                // is swallowed and the message is lost.
                m_Writer.WriteLine(context);
                m_Writer.Flush();
            }
            catch (Exception)
            {
            }
        }

        void FileOpen()
        {
            string path = Path.GetDirectoryName(LogPath);

            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);

            }

            m_Writer = new StreamWriter(LogPath, true, Encoding.UTF8);
        }
        void FileClose()
        {
            if (m_Writer != null)
            {
                try
                {
                    m_Writer.Flush();
                    m_Writer.Close();
                    m_Writer.Dispose();
                    m_Writer = null;
                    
                }
                catch (Exception)
                {
                }
            }
        }


        #region 消息写入日志

        /// <summary>
        /// Unlike Write(string), this overload also echoes the text to the console.
        /// </summary>
        public void Write(LogMsg msg)
        {
            try
            {
                if (msg != null)
                {
                    AddToQueue(msg);
                    Console.WriteLine(msg.m_MessageText);
                }

            }
            catch
            { }
        }

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="msg">信息</param>
        public void Write(string msg)
        {
            try
            {
                if (msg != null)
                {
                    AddToQueue(new LogMsg() { m_MessageText = msg });
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 写异常日志
        /// </summary>
        /// <param name="ex">异常对象</param>
        public void Write(Exception ex)
        {
            try
            {
                // A null ex throws on first access and the exception is swallowed, so nothing is
                // queued.
                LogMsg vMsg = new LogMsg();
                vMsg.m_MessageText = ex.Message;
                vMsg.m_StackTrace = ex.StackTrace;
                vMsg.m_LogType = LogType.Err;

                AddToQueue(vMsg);
                Console.WriteLine(ex.Message);
            }
            catch
            { }
        }

        /// <summary>
        /// Messages are dropped after Dispose. When more than 1000 are waiting, the oldest is
        /// discarded first, so the queue holds at most 1001: at 1001 one is removed and one added,
        /// and at 1000 one is simply added.
        /// </summary>
        void AddToQueue(LogMsg msg)
        {
            if (!m_bClose)
            {
                lock (m_MsgQueue)
                {
                    if (m_MsgQueue.Count > 1000)
                    {
                        m_MsgQueue.Dequeue();
                    }
                    m_MsgQueue.Enqueue(msg);

                }
            }
        }
        #endregion


        #endregion

        #region IDisposable 成员

        /// <summary>
        /// The worker may be asleep at this point; it sees m_bClose on its next check and calls
        /// FileClose again, which does nothing because m_Writer is already null. Queued messages
        /// are cleared, not written.
        /// </summary>
        public void Dispose()
        {
            if (!m_bClose)
            {
                m_bClose = true;
                FileClose();
                lock (m_MsgQueue)
                {
                    m_MsgQueue.Clear();
                }
            }

        }

        #endregion
    }
}
