/*
 * Plays sound files one after another on a background thread through the winmm PlaySound function.
 * The public PlaySound(file, count) queues a request and starts a worker only when none is
 * running. The worker drains the shared queue and plays each existing file the requested number of
 * times. One lock on the queue guards both the queue and the m_bIsPlaying flag, so at most one
 * worker plays at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace GarriRel.library
{
    public class HSSoundPlayer
    {
        static object m_oLock = "";
        static Queue<SoundInfo> m_SoundQueue = new Queue<SoundInfo>();
        static bool m_bIsPlaying = false;

        public enum PlaySoundFlags : int
        {
            SND_SYNC = 0x0000,     // 默认值
            SND_ASYNC = 0x0001,
            SND_NODEFAULT = 0x0002,
            SND_MEMORY = 0x0004,
            SND_LOOP = 0x0008,
            SND_NOSTOP = 0x0010,
            SND_NOWAIT = 0x00002000,
            SND_ALIAS = 0x00010000,
            SND_ALIAS_ID = 0x00110000,
            SND_FILENAME = 0x00020000,
            SND_RESOURCE = 0x00040004
        }
        [DllImport("winmm")]
        public static extern bool PlaySound(string szSound, IntPtr hMod, PlaySoundFlags flags);

        public static void PlaySound(string file, int count)
        {
            try
            {

                //把需要播放的音频文件路径放入列表
                SoundInfo vSound = new SoundInfo();
                vSound.m_szSoundFile = file;
                vSound.m_iPlayCount = count;
              
                lock (m_SoundQueue)
                {
                    //放入队列
                    m_SoundQueue.Enqueue(vSound);

                    try
                    {
                        //如果当前状态不播放
                        if (!m_bIsPlaying)
                        {
                            // Set inside the lock before the worker starts, so a second call made
                            // before the worker runs does not start another worker.
                            m_bIsPlaying = true;
                            //开一个线程播放，防止阻塞主线程，导致界面无响应
                            WaitCallback PlaySoundThread = new WaitCallback(PlaySound);
                            ThreadPool.QueueUserWorkItem(PlaySoundThread);
                        }
                    }
                    catch
                    { }

                }
            }
            catch
            { }
            
        }


        //为了生成一个线程，传入的第一个参数必须是一个对象
        private static void PlaySound(object state)
        {
            try
            {
                while (true)
                {
                    SoundInfo vSound = null;
                    lock (m_SoundQueue)
                    {
                        // The flag is cleared under the same lock that PlaySound(file, count)
                        // takes, so a request queued at this moment is either seen by this loop or
                        // starts a new worker.
                        if (m_SoundQueue.Count == 0)
                        {
                            m_bIsPlaying = false;
                            break;
                        }
                        vSound = m_SoundQueue.Dequeue();
                    }

                    if (vSound != null)
                    {
                        if (File.Exists(vSound.m_szSoundFile))
                        {
                            for (int i = 0; i < vSound.m_iPlayCount; i++)
                            {
                                // Without SND_ASYNC the call blocks until the sound ends. A false
                                // return is retried every second with no limit; files that do not
                                // exist are skipped, and a count of zero or less plays nothing.
                                while (!PlaySound(vSound.m_szSoundFile, IntPtr.Zero, PlaySoundFlags.SND_NOSTOP))
                                {
                                    Thread.Sleep(1000);//重试间隔 1秒
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Resetting the flag lets the next request start a fresh worker; items still in
                // the queue wait until then.
                lock (m_SoundQueue)
                {
                    m_bIsPlaying = false;
                }
            }
        }



    }
}
