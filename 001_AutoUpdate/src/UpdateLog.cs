/*
 * Stamps log messages with the local time and appends them to a daily UTF-8 text file in an
 * updatelog folder under the application base directory, without blocking the caller on file I/O.
 * Write formats each message and queues it. A thread-pool worker started in the constructor drains
 * the queue every 200 ms and writes each line through a StreamWriter that it opens on first use.
 * The queue also serves as the lock for queue access and for closing the writer. Dispose sets the
 * close flag, closes the writer and clears the queue, and the worker then leaves its loop and
 * closes again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AutoUpdate
{
    class UpdateLog : IDisposable
    {
        private Queue<string> m_MsgQueue;
        private string m_szPath;
        private bool m_bClose;
        /// <summary>
        /// Recomputed on every access, so the file name follows the local date when the day
        /// changes.
        /// </summary>
        private string LogPath { get { return m_szPath + string.Format("\\{0}.txt", DateTime.Now.ToString("yyyyMMdd")); } }
        private StreamWriter m_Writer;

        public UpdateLog()
        {
            m_szPath = System.AppDomain.CurrentDomain.BaseDirectory+"\\updatelog\\";
            if (m_MsgQueue == null)
            {
                m_MsgQueue = new Queue<string>();
            }
            // The worker runs until Dispose sets m_bClose.
            WaitCallback waitCallback = new WaitCallback(Woke);
            ThreadPool.QueueUserWorkItem(waitCallback, null);
        }
       

        private void Woke(object state)
        {
            while (!m_bClose)            //通过控制m_bClose来控制这个线程的退出
            {
                while (m_MsgQueue.Count > 0)             //有消息，就连续不停的写
                {
                    string msg = null;

                    lock (m_MsgQueue)
                    {
                        // Count is checked again under the lock because Dispose may clear the
                        // queue after the outer check, and Dequeue on an empty queue throws.
                        if (m_MsgQueue.Count > 0)
                        {
                            msg = m_MsgQueue.Dequeue();
                        }
                    }

                    if (msg != null)
                    {
                        // Writing outside the lock keeps callers of Write from waiting on disk
                        // I/O.
                        FileWrite(msg);
                    }

                }

                Thread.Sleep(200);

            }

            FileClose();
        }

        private void FileWrite(string msg)
        {
            try
            {
                if (m_Writer == null)
                {
                    FileOpen();
                }
                else if (!System.IO.File.Exists(LogPath))
                {
                    // When the day changes, or the file is removed, the old writer is closed and a
                    // new one creates the file at LogPath.
                    FileClose();
                    FileOpen();
                }

                m_Writer.WriteLine(msg);
                m_Writer.Flush();
            }
            catch
            {
            }
        }

        private void FileOpen()
        {
            string dir = Path.GetDirectoryName(LogPath);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // Opening with append set to true lets a restarted process add to the same day's file.
            m_Writer = new StreamWriter(LogPath, true, System.Text.Encoding.UTF8);
        }

        private void FileClose()
        {
            // Both the worker and Dispose call this. The lock serialises them, and the null check
            // turns the second call into a no-op.
            lock (m_MsgQueue)
            {
                if (m_Writer != null)
                {
                    try
                    {
                        m_Writer.Flush();
                        m_Writer.Close();
                        m_Writer.Dispose();
                    }
                    catch
                    {
                    }
                    m_Writer = null;
                }
            }
        }

        public void Write(string msg)
        {
            try
            {
                if (msg != null)
                {
                    // Only one leading line break is kept before the timestamp, so "\r\n\r\nx"
                    // becomes "\r\n[time] x".
                    if (msg.StartsWith("\r\n"))
                    {
                        msg = "\r\n" + string.Format("[{0}] {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg.TrimStart('\r', '\n'));
                    }
                    else
                    {
                        msg = string.Format("[{0}] {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg);
                    }


                    AddToQueue(msg);
                }
            }
            catch
            {
            }
        }

        private void AddToQueue(string msg)
        {
            // After Dispose, new messages are discarded.
            if (m_bClose)
            {
                return;
            }

            lock (m_MsgQueue)
            {
                m_MsgQueue.Enqueue(msg);
            }

        }

        public void Dispose()
        {
            if (m_bClose)
            {
                return;
            }

            // The flag is set first so that AddToQueue rejects new messages and the worker's loop
            // ends. Clearing the queue drops messages that have not yet been written.
            m_bClose = true;
            FileClose();
            lock (m_MsgQueue)
            {
                m_MsgQueue.Clear();
            }
        }
    }
}
