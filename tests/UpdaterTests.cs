using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using AutoUpdate;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "updtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string List(string mainApp, params string[] nameVer)
        {
            string files = "";
            for (int i = 0; i < nameVer.Length; i += 2)
                files += string.Format("<File Name=\"{0}\" Ver=\"{1}\" />", nameVer[i], nameVer[i + 1]);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><AutoUpdater><Application><Version>2</Version><MainApp>" + mainApp
                + "</MainApp><AppPath>client</AppPath></Application><Files>" + files + "</Files></AutoUpdater>";
        }

        static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        [Fact]
        public void CompareUpdateFile_ListsOnlyFilesWhoseNameAndVersionAreNew()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "old.xml"), List("Main.exe", "a.dll", "1", "b.dll", "1", "c.dll", "1"));
            File.WriteAllText(Path.Combine(dir, "new.xml"), List("Main.exe", "a.dll", "2", "b.dll", "1", "d.dll", "1"));
            using (UpdateForm form = new UpdateForm("http://127.0.0.1", dir))
            {
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "old.xml"));
                Set(form, "m_oOldUpdateXml", new XmlFiles(Path.Combine(dir, "old.xml")));
                Set(form, "m_oNewUpdateXml", new XmlFiles(Path.Combine(dir, "new.xml")));
                Assert.True(form.CompareUpdateFile());
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "missing.xml"));
                Assert.True(form.CompareUpdateFile());
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "new.xml"));
                Set(form, "m_oOldUpdateXml", new XmlFiles(Path.Combine(dir, "new.xml")));
                Assert.False(form.CompareUpdateFile());
            }
        }

        [Fact]
        public void CompareUpdateFile_NamesTheChangedFiles()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "old.xml"), List("Main.exe", "a.dll", "1", "b.dll", "1"));
            File.WriteAllText(Path.Combine(dir, "new.xml"), List("Main.exe", "a.dll", "2", "b.dll", "1", "c.dll", "1"));
            using (UpdateForm form = new UpdateForm("http://127.0.0.1", dir))
            {
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "old.xml"));
                Set(form, "m_oOldUpdateXml", new XmlFiles(Path.Combine(dir, "old.xml")));
                Set(form, "m_oNewUpdateXml", new XmlFiles(Path.Combine(dir, "new.xml")));
                form.CompareUpdateFile();
                var list = (System.Collections.Generic.List<UpdateFileInfo>)typeof(UpdateForm)
                    .GetField("m_oUpdateFileList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(new[] { "a.dll:2", "c.dll:1" }, list.ConvertAll(f => f.m_szName + ":" + f.m_szVersion).ToArray());
            }
        }

        [Fact]
        public void CheckInFolder_RefusesAPathOutsideTheFolder()
        {
            MethodInfo check = typeof(UpdateForm).GetMethod("CheckInFolder", BindingFlags.NonPublic | BindingFlags.Static);
            string dir = NewDir();
            Assert.Equal(Path.Combine(dir, "a.dll"), check.Invoke(null, new object[] { dir, Path.Combine(dir, "a.dll") }));
            var ex = Assert.Throws<TargetInvocationException>(() => check.Invoke(null, new object[] { dir, Path.Combine(dir, "../evil.dll") }));
            Assert.IsType<IOException>(ex.InnerException);
        }

        // The whole job as a user starts it: the updater downloads the changed files from a local
        // HTTP server, replaces the ones beside it and starts MainApp.
        [Fact]
        public void Updater_DownloadsAndReplacesChangedFiles()
        {
            string root = NewDir(), app = Path.Combine(root, "app"), temp = Path.Combine(root, "temp");
            Directory.CreateDirectory(app);
            Directory.CreateDirectory(temp);
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.*"))
                if (f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("AutoUpdate.exe"))
                    File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(app, "UpdateList.xml"), List("/bin/true", "a.txt", "1", "b.txt", "1"));
            File.WriteAllText(Path.Combine(app, "a.txt"), "old a");
            File.WriteAllText(Path.Combine(app, "b.txt"), "old b");
            File.WriteAllText(Path.Combine(temp, "UpdateList.xml"), List("/bin/true", "a.txt", "2", "b.txt", "2"));

            string url;
            HttpListener http = Serve(path => path.StartsWith("/client/") ? System.Text.Encoding.UTF8.GetBytes("new " + path) : null, out url);
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("AutoUpdate.exe {0} {1}", url, temp));
                psi.WorkingDirectory = app;
                psi.UseShellExecute = false;
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                using (Process p = Process.Start(psi))
                {
                    bool exited = p.WaitForExit(90000);
                    if (!exited) p.Kill();
                    Assert.True(exited, "the updater did not finish");
                    Assert.Equal(0, p.ExitCode);
                }
                Assert.Equal("new /client/a.txt", File.ReadAllText(Path.Combine(app, "a.txt")));
                Assert.Equal("new /client/b.txt", File.ReadAllText(Path.Combine(app, "b.txt")));
                Assert.Contains("Ver=\"2\"", File.ReadAllText(Path.Combine(app, "UpdateList.xml")));
                Assert.False(Directory.Exists(temp));
            }
            finally
            {
                http.Stop();
            }
        }

        // a local HTTP server on a free port (its address in url): each request answered with file(path), 404 where that is null
        public static HttpListener Serve(Func<string, byte[]> file, out string url)
        {
            url = "http://127.0.0.1:" + ClientFixture.FreePort();
            HttpListener http = new HttpListener();
            http.Prefixes.Add(url + "/");
            http.Start();
            new Thread(() =>
            {
                try
                {
                    while (http.IsListening)
                    {
                        HttpListenerContext c = http.GetContext();
                        byte[] body = file(c.Request.Url.AbsolutePath) ?? new byte[0];
                        c.Response.StatusCode = body.Length > 0 ? 200 : 404;
                        c.Response.ContentLength64 = body.Length;
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return http;
        }
    }
}
