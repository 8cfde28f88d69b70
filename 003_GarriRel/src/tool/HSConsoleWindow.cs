/*
 * Opens a console window for the process, titled with m_strTitle, and removes the Close command
 * from its system menu. WriteLine then prints timestamped lines to it and can be called from any
 * thread. The constructor allocates and sets up the window, and FreeConsoleWindow detaches the
 * process from it.
 */
using System;
using System.Runtime.InteropServices;
 
namespace GarriRel.tool
{
    public class HSConsoleWindow
    {
        //窗口风格
        private const int GWL_EXSTYLE = -20;
        /// <summary>
        /// Assigned as the whole extended style in closebtn, replacing any other extended style
        /// bits; a tool window gets no taskbar button.
        /// </summary>
        private const long WS_EX_TOOLWINDOW = 0x00000080;
        /// <summary>
        /// Shared lock, so lines from concurrent WriteLine calls do not interleave.
        /// </summary>
        private static readonly object obj = new object();
 
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        static extern bool AllocConsole();
 
        [DllImport("kernel32", CharSet = CharSet.Auto)]
        static extern bool FreeConsole();
 
 
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        private static extern uint SendMessage(IntPtr hWnd, int Msg, uint wParam, uint lParam);
 
        [DllImport("user32.dll")]
        static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
 
        [DllImport("user32.dll")]
        static extern IntPtr GetSystemMenu(IntPtr hWnd, IntPtr bRevert);
 
        [DllImport("user32.dll")]
        static extern IntPtr RemoveMenu(IntPtr hMenu, uint uPosition, uint uFlags);
 
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong32(int hwnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Truncates the 64-bit style value to the 32-bit int the API takes; unchecked avoids an
        /// overflow exception for large values.
        /// </summary>
        public static int SetWindowLong(int hwnd, int nIndex, long dwNewLong)
        {
            return SetWindowLong32(hwnd, nIndex, unchecked((int)dwNewLong));
        }
 
        private string m_strTitle = "日志输出控制台(1.0.0.0)";
 
        public HSConsoleWindow()
        {
            // The title must be set before closebtn, because closebtn finds the window by this
            // exact title.
            AllocConsole();
            Console.Title = m_strTitle;
            closebtn();
        }
 
        public void FreeConsoleWindow()
        {
            FreeConsole();
        }
 
        /// <summary>
        /// 显示一条信息
        /// </summary>
        /// <param name="text">string 要显示的文字信息</param>
        public static void WriteLine(string text)
        { 
            lock (obj)
            {
                try
                { 
                    // Prints lines such as "[14:03:07:042] started"; any exception from writing is
                    // discarded, so logging never throws to the caller.
                    Console.WriteLine(string.Format("[{0}] {1}", DateTime.Now.ToString("HH:mm:ss:fff"), text));
                }
                catch
                {
                     
                }
            }
        }
 
        /// <summary>
        /// 禁用Console的关闭按钮
        /// </summary>
        private void closebtn()
        {
            IntPtr windowHandle = FindWindow(null, m_strTitle);
            IntPtr closeMenu = GetSystemMenu(windowHandle, IntPtr.Zero);
            // SC_CLOSE is the system command for Close; removing it by command (flags 0 means
            // MF_BYCOMMAND) disables the window's close button.
            uint SC_CLOSE = 0xF060;
            RemoveMenu(closeMenu, SC_CLOSE, 0x0);
            SetWindowLong(windowHandle.ToInt32(), GWL_EXSTYLE, WS_EX_TOOLWINDOW);
        }
 
    }
}
