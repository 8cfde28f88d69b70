/*
 * Wraps common file and directory operations (rename, delete, create, copy and read) so that
 * callers get a bool or a value back instead of an exception. Most methods first check whether the
 * target exists, then run one System.IO call inside try/catch and turn any exception into a
 * message in the out or ref parameter. The methods share no state and can be called in any order.
 * GetFilePath and ImageToBytes are plain helpers, and CreateImageFile relies on ImageToBytes for
 * its bytes.
 */
using System;
using System.IO;
using System.Text;

namespace TraderClient
{
	public class FileManager
	{
         /// <summary>
         /// Joins the two strings as they are, adding or normalizing no separator, so the result
         /// depends entirely on how path is written.
         /// </summary>
         public static string GetFilePath(string path)
        {
            return System.AppDomain.CurrentDomain.BaseDirectory + path;  
        }

		/// <summary>
        /// 重命名目录
        /// </summary>
        /// <param name="dirPath">目录的绝对路径</param>
        /// <param name="newdirPath">重命名后的目录的绝对路径</param>
        /// <param name="erMess">输出的错误信息</param>
        public static bool RenameDirectory(string dirPath,string newdirPath,out string erMess)
        {
            erMess = string.Empty;
            if (!Directory.Exists(dirPath))
            {
                erMess = "该目录不存在";
                return false;
            }
            // MoveTo does the rename, so a new path in another folder moves the directory rather
            // than only renaming it.
            DirectoryInfo dinfo = new DirectoryInfo(dirPath);
            try
            {
                dinfo.MoveTo(newdirPath);
                return true;
            }
            catch(Exception e)
            {
                erMess = "重命名目录失败：" + e.Message;
                return false;
            }
        }

		/// <summary>
        /// 删除目录及目录下所有文件
        /// </summary>
        /// <param name="dirPath">目录的绝对路径</param>
        public static bool DeleteDirectory(string dirPath,out string erMess)
        {
            erMess = string.Empty;
            if (!Directory.Exists(dirPath))
            {
                erMess = "该目录不存在";
                return false;
            }
            try
            {
                // Passing true deletes all files and subdirectories as well, not just an empty
                // folder.
                Directory.Delete(dirPath, true);
                return true;
            }
            catch (Exception e)
            {
                erMess = "删除目录失败：" + e.Message;
                return false;
            }
        }

		/// <summary>
        /// 创建文件，，，如果对应的目录不存，则创建相应的目录
        /// </summary>
        /// <param name="filepath">文件所在的绝对路径</param>
        public static bool CreateFile(string str, string filepath, Encoding encoding, out string erMess)
        {
            // On success erMess stays null here, whereas the other methods leave it as an empty
            // string.
            erMess = null;
            string filename = Path.GetFileName(filepath);
            // The folder part is found by removing every occurrence of the file name text from the
            // whole path, so "D:\data\a.txt" gives "D:\data\".
            string dir = filepath.Replace(filename, "");
            // These directory steps run outside the try, so an exception from them reaches the
            // caller instead of being put into erMess.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            try
            {
                byte[] bytes = encoding.GetBytes(str);
                File.WriteAllBytes(filepath, bytes);
                return true;
            }
            catch (Exception e)
            {
                erMess = "创建文件失败：" + e.Message;
            }
            return false;
        }

		/// <summary>
		/// 创建图照文件
		/// </summary>
		/// <param name="image">images</param>
		/// <param name="filePath">文件路径</param>
		/// <param name="erMess">错误信息</param>
		public static bool CreateImageFile(System.Drawing.Image image,string filePath, out string erMess)
		{
			erMess = string.Empty;
			try
			{
				// An existing file is deleted before writing, and this step is inside the try, so
				// a locked file ends up in erMess.
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}
				string filename = Path.GetFileName(filePath);
				string dir = filePath.Replace(filename, "");
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				byte[] bytes = ImageToBytes(image);
				File.WriteAllBytes(filePath, bytes);
				return true;				
			}
			catch (Exception e)
			{
				// Only the raw exception message is stored, with no prefix, unlike the other
				// methods.
				erMess = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Always encodes as BMP, whatever the image's own format or the target file's extension,
		/// so a ".png" path still receives BMP bytes.
		/// </summary>
		public static byte[] ImageToBytes(System.Drawing.Image image)
		{
			System.Drawing.Imaging.ImageFormat format = image.RawFormat;
			using (MemoryStream ms = new MemoryStream())
			{
				image.Save(ms, System.Drawing.Imaging.ImageFormat.Bmp);
				byte[] buffur = new byte[ms.Length];
				// Save leaves the stream position at the end, so it is rewound before the whole
				// stream, of length ms.Length, is read into the buffer.
				ms.Seek(0, SeekOrigin.Begin);
				ms.Read(buffur, 0, buffur.Length);
				return buffur;
			}
		}		

		/// <summary>
        /// 复制源目录下所有文件到目标目录下
        /// </summary>
        /// <param name="srcDir">　源目录</param>
        /// <param name="tgtDir">目标目录</param>
        public static void CopyDirectory(string srcDir, string tgtDir, ref string erMess)
        {
            try
            {
                DirectoryInfo sDir = new DirectoryInfo(srcDir);
                DirectoryInfo tDir = new DirectoryInfo(tgtDir);
                // Compares full paths case-insensitively, so copying a folder into itself or any
                // folder below it is refused; a sibling whose name starts with the source name is
                // allowed.
                string sFull = sDir.FullName.TrimEnd('\\', '/');
                string tFull = tDir.FullName.TrimEnd('\\', '/');
                if(tFull.Equals(sFull, StringComparison.CurrentCultureIgnoreCase) || tFull.StartsWith(sFull + Path.DirectorySeparatorChar, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception("父目录不能拷贝到子目录！");
                }

                // A missing source returns quietly with erMess unchanged, so the caller cannot
                // tell this case from success.
                if (!sDir.Exists)
                {
                    return;
                }
                if (!tDir.Exists)
                {
                    tDir.Create();
                }

                FileInfo[] files = sDir.GetFiles();
                for (int i = 0; i < files.Length; i++)
                {
                    // Existing target files are overwritten. Paths are joined with a backslash
                    // rather than Path.Combine.
                    File.Copy(files[i].FullName, tDir.FullName + @"\" + files[i].Name, true);
                }

                DirectoryInfo[] dirs = sDir.GetDirectories();
                for (int j = 0; j < dirs.Length; j++)
                {
                    // Each recursive call has its own catch, so a failure in one subfolder only
                    // sets erMess and the loop goes on with the next one. The message left at the
                    // end is the one from the last failure.
                    CopyDirectory(dirs[j].FullName, tDir.FullName + @"\" + dirs[j].Name, ref erMess);
                }
            }
            catch (Exception e)
            {
                // The refusal thrown above for copying into the source itself or a folder below it
                // also lands here, so it is reported only through erMess.
                erMess = "复制文件失败：" + e.Message;
                return;
            }
        }

		/// <summary>
		/// 复制文件
		/// </summary>
		/// <param name="filePath">原文件的绝对路径</param>
		/// <param name="newfilePath">复制后的文件的绝对路径</param>
		public static bool CopyFile(string filePath,string newfilePath, out string erMess)
		{
			erMess = string.Empty;
			if (!File.Exists(filePath))
			{
				erMess = "该文件不存在";
				return false;
			}
			string filename = Path.GetFileName(newfilePath);
			// The target folder is found with the same Replace trick as in CreateFile, and it is
			// created outside the try.
			string dir = newfilePath.Replace(filename, "");
			if (!Directory.Exists(dir))
			{
				Directory.CreateDirectory(dir);
			}
			try
			{
				// Overwrites newfilePath if it already exists.
				File.Copy(filePath, newfilePath, true);
				return true;
			}
			catch (Exception e)
			{
				erMess = "复制文件失败：" + e.Message;
				return false;
			}
		}
		
		/// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath">文件包含绝对路径</param>
		public static bool DeleteFile(string filePath, out string erMess)
        {
            erMess = string.Empty;
            if (!File.Exists(filePath))
            {
                erMess = "该文件不存在";
                return false;
            }
            try
            {
                File.Delete(filePath);
                return true;
            }
            catch (Exception e)
            {
                erMess = "删除文件失败：" + e.Message;
                return false;
            }
        }

 		/// <summary>
        /// 创建目录
        /// </summary>
        /// <param name="dirPath">目录的绝对路径</param>
		public static bool CreateDirectory(string dirPath, out string erMess)
        {
            erMess = string.Empty;
            // An existing directory counts as failure, so a false result does not mean the
            // directory is absent.
            if (Directory.Exists(dirPath))
            {
                erMess = "该目录已存在";
                return false;
            }
            try
            {
                Directory.CreateDirectory(dirPath);
                return true;
            }
            catch (Exception e)
            {
                erMess = "创建目录失败：" + e.Message;
                return false;
            }
        }

		/// <summary>
        /// 读取文件
        /// </summary>
        /// <param name="path">文件的绝对路径</param>
        public static string ReadFile(string path, Encoding encoding, out string errorMsg)
        {
            errorMsg = string.Empty;
            if (!File.Exists(path))
            {
                errorMsg = "该文件不存在";
                // Null is returned both for a missing file and for a read error, so the caller has
                // to check errorMsg to tell the two apart.
                return null;
            }            
            try
            {
                byte[] buffur = File.ReadAllBytes(path);
                // The whole file is read into memory and decoded in one step with the given
                // encoding.
                return encoding.GetString(buffur);
            }
            catch (Exception e)
            {
                errorMsg = "读文件失败：" + e.Message;
                return null;
            }
        }

        public static bool ExistFile(string path,out string errMess)
		{
            errMess = string.Empty;
			try
			{
				if (File.Exists(path))
				{
					return true;
				}
                // A missing file and an exception both give false, and only errMess tells them
                // apart.
                errMess = "文件不存在";
                return false;
			}
			catch (Exception e)
			{
				errMess = "查找文件失败：" + e.Message;
                return false;
			}
		}
	}
}
