// Stand-in for the trade server of the client (006): JSON over HTTP POST ({"hd":{pi,si,sq},"bd":{..}} on any path) and a
// WebSocket at /tradeweb/tradeWebSocketServlet?hs_sid_t=<si> for pushes, both on 127.0.0.1:<port>. State lives in memory
// (accounts and market settings read from data/ at start); every answer is computed from the requests and that state.
// A handler is a method of `partial class Server` in any file, found at start by its [Msg] attribute (several allowed):
//   [Msg(11005)] JToken OpenOrders(Req r) { ...; return new JObject { { MyKeys.DataPacket_body_openorder, rows } }; }
//   It returns "bd" (null: none). r.Bd is the request "bd" (never null; r.Str/Long/Dec/Int read numbers or strings),
//   r.Acc and r.Sess the caller ([Msg(id, Open = true)]: no session needed). Refuse: throw new Refused(-code, "text").
//   Handlers, [Init] methods (run once at start after the contracts are made; Data = data/market.json) and OnTick
//   actions (every second, after the price step) all run under lock(Sync), so state needs no locks of its own.
// Pushes: Push(pi, bd) to every logged-in socket, Push(pi, bd, did) to one trader's; Notice(pi, did, row) sends
//   {"no":[row]} (pi = enWebSiteMethod.Notice_Deal, ...), NoticeTrade(..) and NoticeMoney(..) fill the rows for you;
//   NoticeBulletin(row) and SetMarketStatus(s) tell everyone. Account, Session and Contract are partial classes:
//   add your fields in your own file. The back office's commands come on standard input (BackOffice.cs, README.md).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using GarriRel.library;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    class MsgAttribute : Attribute { public int Id; public bool Open; public MsgAttribute(int id) { Id = id; } }
    [AttributeUsage(AttributeTargets.Method)]
    class InitAttribute : Attribute { }

    class Refused : Exception { public int Code; public Refused(int code, string msg) : base(msg) { Code = code; } }

    class Req
    {
        public int Pi; public string Si, Ip; public long Sq; public JObject Bd; public Session Sess; public Account Acc;
        public string Str(string k) { JToken t = Bd[k]; return t == null || t.Type == JTokenType.Null ? null : t.ToString(); }
        public long Long(string k, long def = 0) { long v; return long.TryParse(Str(k), out v) ? v : def; }
        public int Int(string k, int def = 0) { int v; return int.TryParse(Str(k), out v) ? v : def; }
        public decimal Dec(string k, decimal def = 0) { decimal v; return decimal.TryParse(Str(k), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : def; }
    }

    partial class Account
    {
        public string An, Pwd, MPwd, Name, Drcode, Tel, LastTime = "", LastIp = "";   // Pwd = MD5x3("an_pwd"), MPwd = MD5x3("drcode_mpwd")
        public long Did, Uid; public int Drctid;
    }

    partial class Session
    {
        public string Si; public Account Acc; public DateTime Seen; public List<WsConn> Socks = new List<WsConn>();
    }

    partial class Server
    {
        public static readonly object Sync = new object();
        public static readonly Random Rnd = new Random();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        public readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        public readonly List<WsConn> Unbound = new List<WsConn>();
        public readonly List<Action> OnTick = new List<Action>();
        public JObject Data = new JObject();
        public int MarketStatus = (int)enMarketStatus.Normal;
        readonly Dictionary<int, Func<Req, JToken>> Handlers = new Dictionary<int, Func<Req, JToken>>();
        readonly HashSet<int> OpenIds = new HashSet<int>();
        const int SessionIdle = 180;

        static void Main(string[] args)
        {
            int port = 8086; string acc = "data/accounts.txt", mkt = "data/market.json";
            for (int i = 0; i + 1 < args.Length; i += 2)
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--accounts") acc = args[i + 1];
                else if (args[i] == "--market") mkt = args[i + 1];
                else if (args[i] == "--version") Version = args[i + 1];
                else if (args[i] == "--update-url") UpdateUrl = args[i + 1];
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Server s = new Server();
            s.LoadAccounts(Find(acc));
            s.Data = JObject.Parse(File.ReadAllText(Find(mkt), Encoding.UTF8));
            s.Start(port);
            for (string line; (line = Console.In.ReadLine()) != null; ) s.Command(line);
            Thread.Sleep(Timeout.Infinite);   // end of input (or none): the server keeps running
        }

        static string Find(string path)
        {
            return File.Exists(path) ? path : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }

        public static string MD5x3(string s) { return HSMD5.Instance().GetMD5(s, 3); }
        public static string NewId() { return Guid.NewGuid().ToString("N"); }
        public static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        public static string TradeDate() { return DateTime.Today.ToString("yyyy-MM-dd"); }
        public static void Log(string s) { Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + s); }

        // accounts file: one per line "account password moneypassword did uid name drctid drcode tel"; '#' starts a comment
        public void LoadAccounts(string file)
        {
            foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
            {
                string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (f.Length < 9 || f[0].StartsWith("#")) continue;
                Account a = new Account { An = f[0], Did = long.Parse(f[3]), Uid = long.Parse(f[4]), Name = f[5], Drctid = int.Parse(f[6]), Drcode = f[7], Tel = f[8] };
                a.Pwd = MD5x3(a.An + "_" + f[1]); a.MPwd = MD5x3(a.Drcode + "_" + f[2]);
                Accounts[a.An] = a;
            }
        }

        public void Start(int port)
        {
            foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (MsgAttribute a in m.GetCustomAttributes(typeof(MsgAttribute), false))
                {
                    if (Handlers.ContainsKey(a.Id)) throw new InvalidOperationException("two handlers for message " + a.Id);
                    Handlers[a.Id] = (Func<Req, JToken>)Delegate.CreateDelegate(typeof(Func<Req, JToken>), this, m);
                    if (a.Open) OpenIds.Add(a.Id);
                }
            }
            lock (Sync)
            {
                InitMarket();
                foreach (MethodInfo m in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (m.IsDefined(typeof(InitAttribute), false)) m.Invoke(this, null);
            }
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            Log("listening on http://127.0.0.1:" + port + "/ , " + Accounts.Count + " accounts, " + Handlers.Count + " message ids");
            new Thread(() => { while (true) { TcpClient c = l.AcceptTcpClient(); new Thread(() => Serve(c)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();
            new Thread(TickLoop) { IsBackground = true }.Start();
        }

        void TickLoop()
        {
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    lock (Sync)
                    {
                        QuoteTick();
                        foreach (Action a in OnTick) a();
                        foreach (Session s in Sessions.Values.Where(x => (DateTime.Now - x.Seen).TotalSeconds > SessionIdle).ToList())
                        {
                            EndSession(s);
                            Log("session " + s.Si + " of " + s.Acc.An + " timed out");
                        }
                    }
                }
                catch (Exception e) { Log("tick: " + e); }
            }
        }

        #region HTTP and WebSocket transport
        void Serve(TcpClient c)
        {
            string ip = ((IPEndPoint)c.Client.RemoteEndPoint).Address.ToString();
            try
            {
                using (c)
                {
                    NetworkStream ns = c.GetStream();
                    BufferedStream inp = new BufferedStream(ns);
                    while (true)
                    {
                        List<string> head = ReadHead(inp);
                        if (head == null || head.Count == 0) return;
                        string[] rl = head[0].Split(' ');
                        Dictionary<string, string> h = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (string line in head.Skip(1)) { int k = line.IndexOf(':'); if (k > 0) h[line.Substring(0, k).Trim()] = line.Substring(k + 1).Trim(); }
                        string v;
                        if (h.TryGetValue("Upgrade", out v) && v.Equals("websocket", StringComparison.OrdinalIgnoreCase))
                        {
                            string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(h["Sec-WebSocket-Key"] + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                            byte[] hs = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                            ns.Write(hs, 0, hs.Length);
                            WebSocketLoop(inp, ns, rl.Length > 1 ? rl[1] : "");
                            return;
                        }
                        if (rl[0] != "POST") { Write(ns, "405 Method Not Allowed", ""); return; }
                        if (h.TryGetValue("Expect", out v) && v.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
                        {
                            byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                            ns.Write(cont, 0, cont.Length);
                        }
                        int len = h.TryGetValue("Content-Length", out v) ? int.Parse(v) : 0;
                        byte[] body = new byte[len];
                        for (int got = 0, n; got < len; got += n) if ((n = inp.Read(body, got, len - got)) <= 0) return;
                        Write(ns, "200 OK", Handle(Encoding.UTF8.GetString(body), ip));
                        if (h.TryGetValue("Connection", out v) && v.Equals("close", StringComparison.OrdinalIgnoreCase)) return;
                    }
                }
            }
            catch (IOException) { }
            catch (Exception e) { Log("connection: " + e.Message); }
        }

        static List<string> ReadHead(Stream s)
        {
            List<string> lines = new List<string>();
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                int b = s.ReadByte();
                if (b < 0) return null;
                if (b == '\n')
                {
                    string line = sb.ToString().TrimEnd('\r'); sb.Clear();
                    if (line.Length == 0) { if (lines.Count > 0) return lines; continue; }
                    lines.Add(line);
                }
                else sb.Append((char)b);
            }
        }

        static void Write(Stream s, string status, string text)
        {
            byte[] body = Encoding.UTF8.GetBytes(text);
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain;charset=utf-8\r\nContent-Length: " + body.Length + "\r\n\r\n");
            s.Write(head, 0, head.Length); s.Write(body, 0, body.Length); s.Flush();
        }

        void WebSocketLoop(Stream inp, Stream outp, string path)
        {
            int q = path.IndexOf("hs_sid_t=");
            string si = q < 0 ? "" : Uri.UnescapeDataString(path.Substring(q + 9).Split('&')[0]);
            WsConn ws = new WsConn(outp);
            lock (Sync) Bind(ws, si);
            Log("websocket open, session " + si + (ws.Sess == null ? " (unknown)" : " of " + ws.Sess.Acc.An));
            try
            {
                MemoryStream msg = new MemoryStream();
                while (true)
                {
                    byte[] h = ReadN(inp, 2);
                    int op = h[0] & 0x0f; long len = h[1] & 0x7f;
                    if (len == 126) { byte[] x = ReadN(inp, 2); len = (x[0] << 8) | x[1]; }
                    else if (len == 127) { byte[] x = ReadN(inp, 8); len = 0; for (int i = 0; i < 8; i++) len = (len << 8) | x[i]; }
                    byte[] mask = (h[1] & 0x80) != 0 ? ReadN(inp, 4) : null;
                    byte[] p = ReadN(inp, (int)len);
                    if (mask != null) for (int i = 0; i < p.Length; i++) p[i] ^= mask[i % 4];
                    if (op == 8) { ws.SendFrame(8, new byte[0]); break; }
                    if (op == 9) { ws.SendFrame(10, p); continue; }
                    if (op == 10) continue;
                    msg.Write(p, 0, p.Length);
                    if ((h[0] & 0x80) == 0) continue;
                    string text = Encoding.UTF8.GetString(msg.ToArray()); msg.SetLength(0);
                    string reply = WsText(ws, text);
                    if (reply != null) ws.Send(reply);
                }
            }
            catch (IOException) { }
            catch (Exception e) { Log("websocket: " + e.Message); }
            finally
            {
                lock (Sync) { Unbound.Remove(ws); if (ws.Sess != null) ws.Sess.Socks.Remove(ws); }
                ws.Drain();
                Log("websocket closed, session " + si);
            }
        }

        public void EndSession(Session s)
        {
            Sessions.Remove(s.Si);
            foreach (WsConn ws in s.Socks) { ws.Sess = null; Unbound.Add(ws); }
            s.Socks.Clear();
        }

        void Bind(WsConn ws, string si)
        {
            Session s;
            if (ws.Sess != null || !Sessions.TryGetValue(si ?? "", out s)) { if (ws.Sess == null && !Unbound.Contains(ws)) Unbound.Add(ws); return; }
            Unbound.Remove(ws); ws.Sess = s; s.Socks.Add(ws);
        }

        static byte[] ReadN(Stream s, int n)
        {
            byte[] b = new byte[n];
            for (int got = 0, k; got < n; got += k) if ((k = s.Read(b, got, n - got)) <= 0) throw new IOException("closed");
            return b;
        }

        // The client sends only its heartbeat on the socket; it is answered with the server time and market status.
        string WsText(WsConn ws, string text)
        {
            JObject o; try { o = JObject.Parse(text); } catch { return null; }
            JObject hd = o[MyKeys.DataPacket_head] as JObject;
            if (hd == null || (int?)hd[MyKeys.DataPacket_head_protocolid] != (int)enWebSiteServices.Heart) return null;
            int rid = 0; string rmsg = ""; JToken bd = null; string si = (string)hd[MyKeys.DataPacket_head_sessionid] ?? "";
            lock (Sync)
            {
                Session s;
                if (Sessions.TryGetValue(si, out s) && (ws.Sess == null || ws.Sess == s)) { Bind(ws, si); s.Seen = DateTime.Now; bd = HeartBody(); }
                else { rid = -260001; rmsg = "会话已失效,请重新登录"; }
            }
            return Reply((int)enWebSiteServices.Heart, si, (long?)hd[MyKeys.DataPacket_head_timestamp] ?? 0, rid, rmsg, bd);
        }
        #endregion

        #region dispatch and pushes
        public string Handle(string text, string ip)
        {
            int pi = 0, rid = 0; string si = "", rmsg = ""; long sq = 0; JToken bd = null;
            try
            {
                JObject o = JObject.Parse(text);
                JObject hd = o[MyKeys.DataPacket_head] as JObject;
                if (hd == null) throw new Refused(-1, "请求数据异常");
                pi = (int)hd[MyKeys.DataPacket_head_protocolid];
                si = (string)hd[MyKeys.DataPacket_head_sessionid] ?? "";
                sq = (long?)hd[MyKeys.DataPacket_head_timestamp] ?? 0;
                Func<Req, JToken> f;
                if (!Handlers.TryGetValue(pi, out f)) throw new Refused(-1, "不支持的请求" + pi);
                Req r = new Req { Pi = pi, Si = si, Sq = sq, Ip = ip, Bd = o[MyKeys.DataPacket_body] as JObject ?? new JObject() };
                lock (Sync)
                {
                    Session s;
                    if (Sessions.TryGetValue(si, out s)) { s.Seen = DateTime.Now; r.Sess = s; r.Acc = s.Acc; }
                    else if (!OpenIds.Contains(pi)) throw new Refused(-260001, "会话已失效,请重新登录");
                    bd = f(r);
                }
            }
            catch (Refused e) { rid = e.Code; rmsg = e.Message; }
            catch (Exception e) { rid = -1; rmsg = "请求处理失败:" + e.Message; Log(e.ToString()); }
            Log("pi " + pi + " sq " + sq + " rid " + rid + (rmsg.Length > 0 ? " " + rmsg : ""));
            return Reply(pi, si, sq, rid, rmsg, bd);
        }

        static string Reply(int pi, string si, long sq, int rid, string rmsg, JToken bd)
        {
            JObject o = new JObject { { MyKeys.DataPacket_head, new JObject {
                { MyKeys.DataPacket_head_protocolid, pi }, { MyKeys.DataPacket_head_sessionid, si }, { MyKeys.DataPacket_head_timestamp, sq },
                { MyKeys.DataPacket_head_retid, rid }, { MyKeys.DataPacket_head_retmsg, rmsg } } } };
            if (bd != null) o[MyKeys.DataPacket_body] = bd;
            return o.ToString(Formatting.None);
        }

        // did 0: every socket of every session
        public void Push(int pi, JToken bd, long did = 0)
        {
            string text = null;
            foreach (Session s in Sessions.Values)
                if (did == 0 || s.Acc.Did == did)
                    foreach (WsConn ws in s.Socks) ws.Send(text ?? (text = Reply(pi, "", 0, 0, "", bd)));
        }

        public void Notice(int pi, long did, JObject row)
        {
            Push(pi, new JObject { { MyKeys.DataPacket_body_noticeinfo, new JArray(row) } }, did);
        }

        // a fill of the trader's order (ocflag 1 open / 2 close, bsflag 1 buy / 2 sell)
        public void NoticeTrade(long did, string orno, string teno, int ocflag, int bsflag, decimal price, decimal qty)
        {
            Notice((int)enWebSiteMethod.Notice_Trade, did, new JObject { { MyKeys.LimitOrder_Trade_did, did }, { MyKeys.LimitOrder_Trade_ordernumber, orno },
                { MyKeys.LimitOrder_Trade_tradenumber, teno }, { MyKeys.LimitOrder_Trade_ocflag, ocflag }, { MyKeys.LimitOrder_Trade_bsflag, bsflag },
                { MyKeys.LimitOrder_Trade_price, price }, { MyKeys.LimitOrder_Trade_time, Now() }, { MyKeys.LimitOrder_Trade_qty, qty } });
        }

        // money moved in or out of the trader's funds (type: the funds-flow code)
        public void NoticeMoney(long did, int type, decimal amount)
        {
            Notice((int)enWebSiteMethod.Notice_MoneyInout, did, new JObject { { MyKeys.MoneyInout_System_did, did }, { MyKeys.MoneyInout_System_type, type },
                { MyKeys.MoneyInout_System_amount, amount }, { MyKeys.MoneyInout_System_deal_time, Now() } });
        }

        public JObject HeartBody()
        {
            return new JObject { { MyKeys.Heart_tradetime, Now() }, { MyKeys.Heart_tedate, TradeDate() }, { MyKeys.Heart_mtstatus, MarketStatus } };
        }

        public void SetMarketStatus(int status)
        {
            MarketStatus = status;
            Notice((int)enWebSiteMethod.Notice_Publish, 0, new JObject { { MyKeys.MarketStatus_status, status }, { MyKeys.MarketStatus_tradedate, TradeDate() } });
        }
        #endregion
    }

    // One WebSocket connection: frames are queued and written by the connection's own thread.
    class WsConn
    {
        readonly Stream Out;
        readonly BlockingCollection<byte[]> Queue = new BlockingCollection<byte[]>();
        readonly Thread Writer;
        public Session Sess;

        public WsConn(Stream s)
        {
            Out = s;
            (Writer = new Thread(() =>
            {
                try { foreach (byte[] f in Queue.GetConsumingEnumerable()) { Out.Write(f, 0, f.Length); Out.Flush(); } }
                catch (Exception) { try { Out.Close(); } catch (Exception) { } }
            }) { IsBackground = true }).Start();
        }

        public void Send(string text) { SendFrame(1, Encoding.UTF8.GetBytes(text)); }

        public void SendFrame(int op, byte[] p)
        {
            if (Queue.IsAddingCompleted) return;
            if (Queue.Count > 2000) { Close(); try { Out.Close(); } catch (Exception) { } return; }
            int ext = p.Length < 126 ? 0 : p.Length < 65536 ? 2 : 8;
            byte[] f = new byte[2 + ext + p.Length];
            f[0] = (byte)(0x80 | op);
            f[1] = (byte)(ext == 0 ? p.Length : ext == 2 ? 126 : 127);
            for (int i = 0; i < ext; i++) f[2 + i] = (byte)((long)p.Length >> (8 * (ext - 1 - i)));
            Buffer.BlockCopy(p, 0, f, 2 + ext, p.Length);
            try { Queue.Add(f); } catch (InvalidOperationException) { }
        }

        public void Close() { Queue.CompleteAdding(); }
        public void Drain() { Close(); Writer.Join(1000); }
    }
}
