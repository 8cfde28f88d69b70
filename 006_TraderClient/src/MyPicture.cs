/*
 * Loads images by name from two places: this program's own Properties resources, and the embedded
 * resources of HSPicture.dll. The DLL is loaded from GlobalInfo.g_szDomainPath when an instance is
 * built. Each HSPicture getter builds the manifest name HSPicture.Resources.{name}.{ext} for one
 * extension. It returns null when the resource is absent or fails to load, and logs the failure.
 * Only PNG lookups are cached, per instance, in m_dicPNG.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;

namespace TraderClient
{
    class MyPicture
    {
        private System.Reflection.Assembly m_oAssembly = null;

        public MyPicture()
        {
            // Assembly.LoadFrom throws if the DLL cannot be found, so the constructor fails
            // instead of leaving m_oAssembly null.
            m_oAssembly = System.Reflection.Assembly.LoadFrom(GlobalInfo.g_szDomainPath + "HSPicture.dll");
        }

        /// <summary>
        /// Reads from this program's resource table, not from HSPicture.dll; a missing name, or a
        /// resource that is not an Image, gives null through the as cast.
        /// </summary>
        public Image GetBackground(string name)
        {
            Assembly oAssembly = Assembly.GetExecutingAssembly();
            ResourceManager manager = new ResourceManager("TraderClient.Properties.Resources", oAssembly);
            return manager.GetObject(name) as Image;
        }

        public Image GetBmp(string name)
        {
            Image retImage = null;

            try
            {
                //加载嵌入式资源文件
                Stream myStream = m_oAssembly.GetManifestResourceStream(String.Format("HSPicture.Resources.{0}.bmp", name));
                // A null stream means there is no resource with exactly that name; manifest names
                // are case-sensitive, so "Logo" and "logo" are different resources.
                if (myStream != null) retImage = Image.FromStream(myStream);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                retImage = null;
            }

            return retImage;
        }

        // One image per name: the quote grid sets its arrow cell while painting, and under Mono a
        // cell given a new image repaints its row, which then sets a new image again.
        private System.Collections.Generic.Dictionary<string, Image> m_dicPNG = new System.Collections.Generic.Dictionary<string, Image>();

        public Image GetPNG(string name)
        {
            Image retImage = null;

            try
            {
                // The lock covers only the dictionary, so two threads that both miss the cache
                // will each load the image, and the later write wins.
                lock (m_dicPNG)
                    if (m_dicPNG.TryGetValue(name, out retImage)) return retImage;
                //加载嵌入式资源文件
                Stream myStream = m_oAssembly.GetManifestResourceStream(String.Format("HSPicture.Resources.{0}.png", name));
                if (myStream != null) retImage = Image.FromStream(myStream);
                // A missing resource is cached as null too, so later calls for that name return
                // null at once without another lookup.
                lock (m_dicPNG)
                    m_dicPNG[name] = retImage;
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                // A load that throws is not cached, so the next call for the same name tries
                // again.
                retImage = null;
            }

            return retImage;
        }

        public Image GetJPG(string name)
        {
            Image retImage = null;

            try
            {
                //加载嵌入式资源文件
                Stream myStream = m_oAssembly.GetManifestResourceStream(String.Format("HSPicture.Resources.{0}.jpg", name));
                if (myStream != null) retImage = Image.FromStream(myStream);
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                retImage = null;
            }

            return retImage;
        }

        public Image GetGif(string name)
        {
            Image retImage = null;

            try
            {
                //加载嵌入式资源文件
                Stream myStream = m_oAssembly.GetManifestResourceStream(String.Format("HSPicture.Resources.{0}.gif", name));
                if (myStream != null) retImage = Image.FromStream(myStream); 
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                retImage = null;
            }

            return retImage;
        }

        /// <summary>
        /// Uses the same lookup as the image getters but builds an Icon from the .ico resource.
        /// </summary>
        public Icon GetIcon(string name)
        {
            Icon retIcon = null;

            try
            {
                //加载嵌入式资源文件
                Stream myStream = m_oAssembly.GetManifestResourceStream(String.Format("HSPicture.Resources.{0}.ico", name));
                if (myStream != null) retIcon = new Icon(myStream); 
            }
            catch (Exception ex)
            {
                Program.g_HSLog.Write(ex);
                retIcon = null;
            }

            return retIcon;
        }
    }
}
