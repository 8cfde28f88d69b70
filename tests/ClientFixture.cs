using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using Xunit.Abstractions;

// One test at a time: the client's threads and the hub's pool callbacks would otherwise compete for the machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
// The client's tests last: its log and its processes then can't meet those of the other tests.
[assembly: TestCollectionOrderer("Tests.ClientLast", "Tests")]

namespace Tests
{
    // The stand-in trade server runs as a process of its own; the client runs as the program itself does,
    // from TraderClient.exe in an application domain of its own (its entry assembly and base folder), and
    // logs in through its own login window. What the login window showed on the way is kept for the start
    // test. Tests reach the client's objects with Run(...): the code runs inside the client's domain, so
    // it may not capture locals and gives back plain values. Every test that needs the client belongs to
    // the collection "client".
    public class ClientFixture : IDisposable
    {
        public readonly int Port;
        public readonly List<string> ServerLines = new List<string>();
        public readonly ClientAgent Agent;
        public int ServiceCount;
        public bool CaptchaShown;
        public string EmptyPasswordNotice, WrongCaptchaNotice, WrongPasswordNotice;
        public int[] FirstChart;   // the chart document opened at login, seen before a test replaces it (ChartClientTests)
        readonly Process server;

        public ClientFixture()
        {
            Port = FreePort();
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            string services = dir + "config/services.xml";
            XmlDocument doc = new XmlDocument();
            doc.Load(services);
            foreach (XmlElement link in doc.SelectNodes("//Link"))
                link.SetAttribute("port", Port.ToString());
            doc.Save(services);
            if (Directory.Exists(dir + "userconfig"))
                Directory.Delete(dir + "userconfig", true);

            ProcessStartInfo psi = new ProcessStartInfo("mono", "TradeServer.exe --port " + Port);
            psi.WorkingDirectory = dir + "server";
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardInput = true;
            server = Process.Start(psi);
            server.OutputDataReceived += (s, e) => { if (e.Data != null) lock (ServerLines) ServerLines.Add(e.Data); };
            server.BeginOutputReadLine();
            ClientAgent.Wait(() => ServerSaid("listening") != null, 120, "the trade server did not start");

            Agent = Start("client");
            ServiceCount = Agent.Run(() => ClientAgent.Ui("LoginForm", f => ((System.Data.DataTable)ClientAgent.Get(ClientAgent.Get(f, "hscb_service"), "DataSourceTable")).Rows.Count));
            CaptchaShown = Agent.Run(() => ClientAgent.Ui("LoginForm", f => ((PictureBox)ClientAgent.Get(f, "pb_code")).Image != null));
            EmptyPasswordNotice = Agent.TryLogin("trader01", "", Code(Agent), true);
            WrongCaptchaNotice = Login("trader01", "123456", "0000");
            WrongPasswordNotice = Login("trader01", "badpwd", Code(Agent));
            Agent.TryLogin("trader01", "123456", Code(Agent), false);
            ClientAgent.Wait(() => Agent.LoggedIn(), 60, "no main window after login");
            try { FirstChart = Agent.Run(() => ChartClientTests.FirstChart()); } catch (Exception) { }
        }

        // a client started as the program is: TraderClient.exe in an application domain of its own, up to its login window
        public ClientAgent Start(string name)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = dir, ConfigurationFile = dir + "TraderClient.exe.config" };
            AppDomain domain = AppDomain.CreateDomain(name, null, setup);
            ClientAgent agent = (ClientAgent)domain.CreateInstanceAndUnwrap(typeof(ClientAgent).Assembly.FullName, typeof(ClientAgent).FullName);
            Thread ui = new Thread(() => { try { domain.ExecuteAssembly(dir + "TraderClient.exe"); } catch (Exception) { } });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            ClientAgent.Wait(() => agent.LoginCodeId() != null, 60, "no login window with a verify code");
            return agent;
        }

        // a back-office command typed on the server's standard input
        public void BackOffice(string command)
        {
            server.StandardInput.WriteLine(command);
            server.StandardInput.Flush();
        }

        string Login(string account, string password, string code)
        {
            int before = ServerLines.Count;
            string notice = Agent.TryLogin(account, password, code, false);
            ClientAgent.Wait(() => Lines(before).Any(l => l.Contains("pi 10001")), 30, "no login request");
            Thread.Sleep(1000);
            return Agent.Run(() => ClientAgent.Ui("LoginForm", f => ((Control)ClientAgent.Get(f, "l_notice")).Text));
        }

        public string Code(ClientAgent agent)
        {
            string id = null;
            ClientAgent.Wait(() => (id = agent.LoginCodeId()) != null && ServerSaid("verify code " + id) != null, 30, "no verify code");
            return CodeOf(id);
        }

        public string CodeOf(string id)
        {
            return ServerSaid("verify code " + id).Split('=').Last().Trim();
        }

        public string ServerSaid(string text)
        {
            lock (ServerLines) return ServerLines.LastOrDefault(l => l.Contains(text));
        }

        public List<string> Lines(int from)
        {
            lock (ServerLines) return ServerLines.Skip(from).ToList();
        }

        public static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            try { if (!server.HasExited) server.Kill(); } catch (Exception) { }
        }
    }

    // Lives in the client's domain: finds its windows and members and runs test code on its window thread.
    public class ClientAgent : MarshalByRefObject
    {
        public static readonly Assembly Client = Assembly.Load("TraderClient");

        public override object InitializeLifetimeService() { return null; }

        public T Run<T>(Func<T> f)
        {
            try { return f(); }
            catch (Exception ex) { throw new Exception(ex.ToString()); }
        }

        // the same with one plain value handed in (the lambda still captures nothing)
        public T Run<A, T>(Func<A, T> f, A arg) { return Run(() => f(arg)); }

        public string LoginCodeId()
        {
            Form login = OpenForm("LoginForm");
            string id = login == null ? "" : Ui(login, () => (string)Get(login, "m_szVerifyCodeID"));
            return id == "" ? null : id;
        }

        public bool LoggedIn()
        {
            return (bool)Get(Get(T("TraderClient.GlobalInfo"), "g_oLoginInfo"), "m_bIsLogin") && OpenForm("LoginForm") == null && OpenForm("MainForm") != null
                && OpenForm("MainForm").InvokeRequired;   // Load has ended: Invoke now runs on the window thread
        }

        // Fills the login window and presses 登录; a message box on the way is answered and its notice given back.
        public string TryLogin(string account, string password, string code, bool expectBox)
        {
            Form login = OpenForm("LoginForm");
            Ui(login, () =>
            {
                ((Control)Get(login, "tb_account")).Text = account;
                ((Control)Get(login, "tb_password")).Text = password;
                ((Control)Get(login, "tb_checkcode")).Text = code;
                ((Control)Get(login, "l_notice")).Text = "";
                return 0;
            });
            login.BeginInvoke(new Action(() => Call(login, "b_login_Click", null, EventArgs.Empty)));
            if (!expectBox)
                return null;
            Form box = Wait(() => OpenForm("MessageBoxForm"), 30, "no message box");
            box.Invoke(new Action(box.Close));
            Thread.Sleep(300);
            return Ui(login, () => ((Control)Get(login, "l_notice")).Text);
        }

        public static Form OpenForm(string typeName)
        {
            try { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName); }
            catch (InvalidOperationException) { return null; }
        }

        public static T Ui<T>(Control c, Func<T> f) { return (T)c.Invoke(f); }

        public static T Ui<T>(string form, Func<Form, T> f)
        {
            Form target = Wait(() => OpenForm(form), 30, "no window " + form);
            return Ui(target, () => f(target));
        }

        public static T Wait<T>(Func<T> probe, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (true)
            {
                T value = default(T);
                try { value = probe(); } catch (Exception) { }
                bool ok = value != null && !value.Equals(default(T));
                if (ok || DateTime.Now > end)
                {
                    if (!ok) throw new TimeoutException(what + "; open: " + string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)));
                    return value;
                }
                Thread.Sleep(100);
            }
        }

        public static Type T(string name) { return Client.GetType(name, true); }

        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        static MemberInfo Find(object o, string name)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
            {
                MemberInfo m = (MemberInfo)t.GetField(name, All | BindingFlags.DeclaredOnly) ?? t.GetProperty(name, All | BindingFlags.DeclaredOnly);
                if (m != null) return m;
            }
            throw new MissingMemberException(name);
        }

        public static object Get(object o, string name)
        {
            MemberInfo m = Find(o, name);
            object target = o is Type ? null : o;
            return m is FieldInfo ? ((FieldInfo)m).GetValue(target) : ((PropertyInfo)m).GetValue(target, null);
        }

        public static void Set(object o, string name, object value)
        {
            MemberInfo m = Find(o, name);
            object target = o is Type ? null : o;
            if (m is FieldInfo) ((FieldInfo)m).SetValue(target, value);
            else ((PropertyInfo)m).SetValue(target, value, null);
        }

        public static object Call(object o, string name, params object[] args)
        {
            for (Type t = o as Type ?? o.GetType(); t != null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(All | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == args.Length)
                        return m.Invoke(o is Type ? null : o, args);
            throw new MissingMethodException(name);
        }
    }

    public class ClientLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName == "client" ? 1 : 0);
        }
    }

    [CollectionDefinition("client")]
    public class ClientCollection : ICollectionFixture<ClientFixture> { }
}
