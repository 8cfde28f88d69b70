/*
 * Sends a string to another process's main window as a WM_COPYDATA message. The process is looked
 * up by name, and the search stops at the first window that accepts the data.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;

namespace GarriRel.library
{
    public class HSWinSendMessage
    {
        public const int WM_COPYDATA = 0x004A;
        [DllImport("User32.dll")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        [DllImport("User32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, IntPtr wParam, ref CopyDataStruct lParam);

        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="destProcessName">特定进程的名称</param>
        /// <param name="tradeID">发送的内容</param>
        /// <param name="fromWindowHandler">发送进程的Windows句柄</param>
        /// <returns>成功否</returns>
        public static bool SendMessageByProcessName(string destProcessName, string tradeID, IntPtr fromWindowHandler)
        {
            bool bln = false;
            try
            {
                // A null tradeID or any exception yields false.
                if (tradeID != null)
                {
                    Process[] arrayProcess = Process.GetProcessesByName(destProcessName);
                    foreach (Process destProcess in arrayProcess)
                    {
                        //获取要发送进程
                        int destWindowHandler = destProcess.MainWindowHandle.ToInt32();
                        // Processes without a main window have handle zero and are skipped, and so
                        // is the current process's own window.
                        if (destWindowHandler != 0)
                        {
                            Process CurrentProcess = Process.GetCurrentProcess();
                            if (destWindowHandler == CurrentProcess.MainWindowHandle.ToInt32())
                            {
                                continue;
                            }
                            //需要发送的数据
                            CopyDataStruct copydatastruct;
                            copydatastruct = new CopyDataStruct();
                            // The message id is fixed at 1; the length counts the text's bytes in
                            // Encoding.Default plus one for a terminating zero.
                            copydatastruct.m_iMsgId = (IntPtr)1;
                            copydatastruct.m_szContent = tradeID;
                            copydatastruct.m_iLengh = System.Text.Encoding.Default.GetBytes(tradeID).Length + 1;

                            // SendMessage is synchronous, so this waits for the target window to
                            // process the data. A result of 1 counts as accepted and ends the
                            // search; any other value moves on to the next process.
                            int result = SendMessage(destWindowHandler, WM_COPYDATA, fromWindowHandler, ref copydatastruct);

                            if (result == 1)
                            {
                                bln = true;
                                break;
                            }

                        }

                    }
                }
            }
            catch (Exception)
            {
                bln = false;
            }

            return bln;
        }
    }
}
