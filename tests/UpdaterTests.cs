/*
 * Tests for the AutoUpdate updater at two levels. The unit tests build an UpdateForm, set its
 * private fields by reflection to update lists written into a fresh temporary folder, and check
 * what CompareUpdateFile returns and records; another calls the private static CheckInFolder
 * directly. The whole-run tests use Updater to lay out an app folder holding version 1 files and a
 * temp folder holding a version 2 list. They then start AutoUpdate.exe under mono against a local
 * server from Serve, or a raw TCP listener that cuts a download short, and check what is left in
 * the app folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using AutoUpdate;
using Xunit;

namespace Tests
{
    public class UpdaterTests
    {
        /// <summary>
        /// Each call gives a new folder named by a GUID, so tests running side by side never write
        /// into the same place.
        /// </summary>
        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "updtest_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// nameVer is read in name/version pairs, so its length must be even or nameVer[i + 1]
        /// throws; List("Main.exe", "a.dll", "1") gives one File element with Name "a.dll" and Ver
        /// "1". AppPath "client" matches the /client/ prefix that the full run serves and expects
        /// in the downloaded text.
        /// </summary>
        static string List(string mainApp, params string[] nameVer)
        {
            string files = "";
            for (int i = 0; i < nameVer.Length; i += 2)
                files += string.Format("<File Name=\"{0}\" Ver=\"{1}\" />", nameVer[i], nameVer[i + 1]);
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><AutoUpdater><Application><Version>2</Version><MainApp>" + mainApp
                + "</MainApp><AppPath>client</AppPath></Application><Files>" + files + "</Files></AutoUpdater>";
        }

        /// <summary>
        /// Only non-public instance fields are found; a misspelt name makes GetField return null
        /// and the SetValue call throw.
        /// </summary>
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
                // Old list a1, b1, c1 against new list a2, b1, d1: a.dll has a new version and
                // d.dll is new, so an update is reported.
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "old.xml"));
                Set(form, "m_oOldUpdateXml", new XmlFiles(Path.Combine(dir, "old.xml")));
                Set(form, "m_oNewUpdateXml", new XmlFiles(Path.Combine(dir, "new.xml")));
                Assert.True(form.CompareUpdateFile());
                // With the old list's path pointing at a file that does not exist, an update is
                // still reported, though the parsed old list set above is unchanged.
                Set(form, "m_szOldUpdateXmlFile", Path.Combine(dir, "missing.xml"));
                Assert.True(form.CompareUpdateFile());
                // Comparing the new list with itself leaves nothing to update, so the result is
                // false.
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
                // b.dll keeps version 1 and is left out; a.dll is listed because its version
                // changed, and c.dll because it is absent from the old list, in the new list's
                // order.
                Assert.Equal(new[] { "a.dll:2", "c.dll:1" }, list.ConvertAll(f => f.m_szName + ":" + f.m_szVersion).ToArray());
            }
        }

        [Fact]
        public void CheckInFolder_RefusesAPathOutsideTheFolder()
        {
            MethodInfo check = typeof(UpdateForm).GetMethod("CheckInFolder", BindingFlags.NonPublic | BindingFlags.Static);
            string dir = NewDir();
            Assert.Equal(Path.Combine(dir, "a.dll"), check.Invoke(null, new object[] { dir, Path.Combine(dir, "a.dll") }));
            // Reflection's Invoke wraps what the method throws, so the IOException for a path that
            // climbs out of the folder is found as the inner exception.
            var ex = Assert.Throws<TargetInvocationException>(() => check.Invoke(null, new object[] { dir, Path.Combine(dir, "../evil.dll") }));
            Assert.IsType<IOException>(ex.InnerException);
        }

        // The whole job as a user starts it: the updater downloads the changed files from a local
        // HTTP server, replaces the ones beside it and starts MainApp.
        [Fact]
        public void Updater_DownloadsAndReplacesChangedFiles()
        {
            string root = NewDir(), app = Path.Combine(root, "app"), temp = Path.Combine(root, "temp");
            string url;
            // Any path under /client/ is answered with "new " plus that path, so each installed
            // file shows which URL it came from; anything else gets a 404.
            HttpListener http = Serve(path => path.StartsWith("/client/") ? System.Text.Encoding.UTF8.GetBytes("new " + path) : null, out url);
            try
            {
                using (Process p = Updater(root, url, "b.txt"))
                {
                    // The updater is killed after 90 seconds if still running, so a stuck run
                    // fails the test instead of leaving a process behind.
                    bool exited = p.WaitForExit(90000);
                    if (!exited) p.Kill();
                    Assert.True(exited, "the updater did not finish");
                    Assert.Equal(0, p.ExitCode);
                }
                Assert.Equal("new /client/a.txt", File.ReadAllText(Path.Combine(app, "a.txt")));
                Assert.Equal("new /client/b.txt", File.ReadAllText(Path.Combine(app, "b.txt")));
                Assert.Contains("Ver=\"2\"", File.ReadAllText(Path.Combine(app, "UpdateList.xml")));
                // A finished run leaves the new list in the app folder and removes the temp folder
                // that held it.
                Assert.False(Directory.Exists(temp));
            }
            finally
            {
                // Stopping the listener makes the pending GetContext in Serve's thread throw, and
                // that thread's catch ends it.
                http.Stop();
            }
        }

        // A download whose connection ends before the length it announced is not installed: the file stays as it was.
        [Fact]
        public void Updater_ShortDownload_IsNotInstalled()
        {
            string root = NewDir();
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint when
            // the updater is started.
            TcpListener tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            ManualResetEvent served = new ManualResetEvent(false);
            new Thread(() =>
            {
                using (TcpClient c = tcp.AcceptTcpClient())
                using (StreamReader r = new StreamReader(c.GetStream()))
                {
                    while (r.ReadLine() != "") { }
                    // The headers announce 100 bytes but only the five of "new a" follow before
                    // the connection closes, so the download ends short.
                    byte[] reply = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 100\r\nConnection: close\r\n\r\nnew a");
                    c.GetStream().Write(reply, 0, reply.Length);
                }
                served.Set();
            }) { IsBackground = true }.Start();
            try
            {
                using (Process p = Updater(root, "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port))
                {
                    Assert.True(served.WaitOne(60000), "no download asked for");
                    // The exit code is not checked here; only the file left in place matters.
                    if (!p.WaitForExit(10000)) p.Kill();
                }
                // Updater wrote "old " plus the first character of the name, so "a.txt" starts as
                // "old a" and must still hold it.
                Assert.Equal("old a", File.ReadAllText(Path.Combine(root, "app", "a.txt")));
            }
            finally
            {
                tcp.Stop();
            }
        }

        // the updater started as the client starts it, in root/app beside a.txt (and each of also) at version 1, with
        // root/temp's new UpdateList.xml naming them at version 2 for download from url
        static Process Updater(string root, string url, params string[] also)
        {
            string app = Path.Combine(root, "app"), temp = Path.Combine(root, "temp");
            Directory.CreateDirectory(app);
            Directory.CreateDirectory(temp);
            // The test's DLLs and every AutoUpdate.exe file are copied beside the data files, so
            // the updater runs from the folder it updates.
            foreach (string f in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.*"))
                if (f.EndsWith(".dll") || Path.GetFileName(f).StartsWith("AutoUpdate.exe"))
                    File.Copy(f, Path.Combine(app, Path.GetFileName(f)));
            List<string> old = new List<string>(), now = new List<string>();
            foreach (string name in new[] { "a.txt" }.Concat(also))
            {
                File.WriteAllText(Path.Combine(app, name), "old " + name[0]);
                old.AddRange(new[] { name, "1" });
                now.AddRange(new[] { name, "2" });
            }
            // /bin/true as MainApp exits at once with code 0, so starting it changes nothing the
            // test reads.
            File.WriteAllText(Path.Combine(app, "UpdateList.xml"), List("/bin/true", old.ToArray()));
            File.WriteAllText(Path.Combine(temp, "UpdateList.xml"), List("/bin/true", now.ToArray()));
            // The updater gets the server URL and the folder holding the new list; its working
            // directory is the app folder, which is where the replaced files are checked.
            ProcessStartInfo psi = new ProcessStartInfo("mono", string.Format("AutoUpdate.exe {0} {1}", url, temp));
            psi.WorkingDirectory = app;
            psi.UseShellExecute = false;
            // MONO_IOMAP=all makes mono accept paths whose case or separators differ from the
            // files on disk.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(psi);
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
                        // A null body and an empty one both become a 404 with no content.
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
