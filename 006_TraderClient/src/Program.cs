/*
 * Sets up logging, a picture resource and the business communication object, then runs MainForm if
 * setup succeeds. Both exception handlers log the error, show it in a dialog and restart the
 * application. After the message loop ends, Main disposes the shared objects and restarts if
 * g_bRestart is set.
 */
using System;
using GarriRel.library;
using System.Threading;

namespace TraderClient
{
    static class Program
    {
		public static HSLog g_HSLog;
		public static BizCommCenter g_BizComm;
		public static SocketConnect g_SocketConnect;

		public static MyPicture g_Picture;

		/// <summary>
		/// When true after the message loop ends, Main restarts the application; setup resets it to
		/// false.
		/// </summary>
		public static bool g_bRestart = false;
		public static bool g_bExceptionExit = false;

		private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if(e.ExceptionObject != null)
			{
				Exception ex = e.ExceptionObject as Exception;
				// Exception objects that are not of type Exception are neither logged nor followed
				// by a restart.
				if(ex != null)
				{
					if(g_HSLog !=null)
						g_HSLog.Write(ex);
					System.Windows.Forms.ThreadExceptionDialog tedialog = new System.Windows.Forms.ThreadExceptionDialog(ex);
					tedialog.ShowDialog();

					g_bExceptionExit = true;
					System.Windows.Forms.Application.Restart();
				}
			}
		}

		private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
		{
			if (e.Exception != null)
			{
				if (g_HSLog != null)
					g_HSLog.Write(e.Exception);
				System.Windows.Forms.ThreadExceptionDialog tedialog = new System.Windows.Forms.ThreadExceptionDialog(e.Exception);
				tedialog.ShowDialog();

				g_bExceptionExit = true;
				System.Windows.Forms.Application.Restart();
			}
		}
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
			// Both handlers are registered before setup, so they also cover exceptions raised
			// later in MainForm's message loop.
			AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
			System.Windows.Forms.Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);


			bool bInit = true;
			try
			{

				g_HSLog						= new GarriRel.library.HSLog();
				try
				{
					g_Picture					= new MyPicture();
				}
				catch
				{
					MessageBoxEx.Show("加载图片资源包失败!");
					// A picture load failure is fatal: BizCommCenter is not created and MainForm
					// never starts.
					bInit = false;
				}

				if (bInit)
				{
					g_BizComm					= new BizCommCenter();

					g_bRestart					= false;
				}



			}
			catch(Exception except)
			{
				MessageBoxEx.Show("系统初始化失败!--->" + except.Message + "--->" + except.StackTrace);
				bInit = false;
			}
			if(bInit)
			{
				System.Windows.Forms.Application.EnableVisualStyles();
				System.Windows.Forms.Application.Run(new MainForm());
			}

			// Disposal runs whether or not MainForm ran; the null checks skip objects that were
			// never created.
			if (g_SocketConnect != null) g_SocketConnect.Dispose();
			if (g_BizComm != null) g_BizComm.Dispose();
			if (g_HSLog != null) g_HSLog.Dispose();

			Thread.Sleep(200);
			if(g_bRestart)
			{
				System.Windows.Forms.Application.Restart();
			}
        }
    }	
}
