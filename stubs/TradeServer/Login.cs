// Stand-in trade server: verify code, login (it ends the account's other sessions and names the update to a client of
// another version), logout and the HTTP heartbeat.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    partial class Server
    {
        class VerifyCode { public string Code; public DateTime Made; }
        readonly Dictionary<string, VerifyCode> Codes = new Dictionary<string, VerifyCode>();
        static string Version, UpdateUrl;   // --version, --update-url: a client of another version is sent to the update

        // 10003: a new 4-character code drawn into a PNG; the code is kept until it is used or 10 minutes old
        [Msg((int)enHsMsgId.CheckCodeRequest, Open = true)]
        JToken GetVerifyCode(Req r)
        {
            foreach (string old in Codes.Where(x => (DateTime.Now - x.Value.Made).TotalMinutes > 10).Select(x => x.Key).ToList()) Codes.Remove(old);
            const string chars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
            string code = new string(Enumerable.Range(0, 4).Select(i => chars[Rnd.Next(chars.Length)]).ToArray()), id = NewId();
            Codes[id] = new VerifyCode { Code = code, Made = DateTime.Now };
            Log("verify code " + id + " = " + code);
            return new JObject { { MyKeys.DataPacket_body_id, id }, { "img", CodeImage(code) } };
        }

        static string CodeImage(string code)
        {
            using (Bitmap bmp = new Bitmap(80, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 15, FontStyle.Bold))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.WhiteSmoke);
                for (int i = 0; i < 6; i++)
                    using (Pen pen = new Pen(Color.FromArgb(Rnd.Next(120, 220), Rnd.Next(120, 220), Rnd.Next(120, 220))))
                        g.DrawLine(pen, Rnd.Next(80), Rnd.Next(30), Rnd.Next(80), Rnd.Next(30));
                for (int i = 0; i < code.Length; i++)
                    using (Brush b = new SolidBrush(Color.FromArgb(Rnd.Next(0, 120), Rnd.Next(0, 120), Rnd.Next(0, 120))))
                        g.DrawString(code[i].ToString(), font, b, 3 + i * 19, Rnd.Next(0, 6));
                bmp.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        // 10001: cd = Base64(AES(key = hexbytes(MD5x3("an_pwd")), UTF8("an|lt"))), as LoginForm builds it
        [Msg((int)enMessageID.Authentication_Req, Open = true)]
        JToken Login(Req r)
        {
            string an = r.Str(MyKeys.LoginInfo_req_account) ?? "", vi = r.Str(MyKeys.LoginInfo_req_verifycodeid) ?? "";
            VerifyCode vc;
            if (!Codes.TryGetValue(vi, out vc)) throw new Refused(-100101, "验证码已失效,请重新获取");
            Codes.Remove(vi);
            if (!vc.Code.Equals(r.Str(MyKeys.LoginInfo_req_verifycode) ?? "", StringComparison.OrdinalIgnoreCase)) throw new Refused(-100102, "验证码错误");
            Account a;
            string plain = null;
            if (Accounts.TryGetValue(an, out a))
                try { plain = HSAESCrypto.Instance().DecryptAsString(r.Str(MyKeys.LoginInfo_req_password), HSMD5.Instance().StringToHexbyte(a.Pwd)); }
                catch (Exception) { }
            if (plain == null || plain != an + "|" + r.Str(MyKeys.LoginInfo_req_logintime)) throw new Refused(-100103, "账号或密码错误");
            foreach (Session old in Sessions.Values.Where(x => x.Acc == a).ToList()) { EndSession(old); Log("session " + old.Si + " of " + an + " ended by a new login"); }
            Session s = new Session { Si = NewId(), Acc = a, Seen = DateTime.Now };
            Sessions[s.Si] = s;
            string ticket = NewId();   // client ticket: 32 hex digits, so it can serve as an AES key
            bool update = Version != null && Version != r.Str(MyKeys.LoginInfo_req_version);
            JObject bd = new JObject
            {
                { MyKeys.LoginInfo_sessionid, s.Si }, { MyKeys.LoginInfo_uid, a.Uid },
                { MyKeys.LoginInfo_clientticket, HSAESCrypto.Instance().EncryptAsString(ticket + "|" + r.Str(MyKeys.LoginInfo_req_logintime), HSMD5.Instance().StringToHexbyte(a.Pwd)) },
                { MyKeys.LoginInfo_EncryptionType, 0 }, { MyKeys.LoginInfo_serverticket, NewId() }, { MyKeys.LoginInfo_did, a.Did },
                { MyKeys.LoginInfo_name, a.Name }, { MyKeys.LoginInfo_UpdateFlag, update ? 1 : 2 }, { MyKeys.LoginInfo_UpdateUrl, update ? UpdateUrl : "" },
                { MyKeys.LoginInfo_PreLoginTime, a.LastTime }, { MyKeys.LoginInfo_PreLoginIp, a.LastIp }, { MyKeys.LoginInfo_IsFocusModifyPassWord, 2 },
                { MyKeys.LoginInfo_Tel, a.Tel }, { MyKeys.LoginInfo_drctid, a.Drctid }, { MyKeys.LoginInfo_drcode, a.Drcode }
            };
            a.LastTime = Now(); a.LastIp = r.Ip;
            Log("login " + an + " session " + s.Si);
            return bd;
        }

        // 10002: the session ends; its sockets get no more pushes
        [Msg((int)enMessageID.UnAuthentication_Req, Open = true)]
        JToken Logout(Req r)
        {
            if (r.Sess != null) { EndSession(r.Sess); Log("logout " + r.Acc.An); }
            return null;
        }

        // 3101: keeps the session alive (Handle refreshes its time)
        [Msg((int)enWebSiteServices.Heart)]
        JToken Heart(Req r) { return HeartBody(); }
    }
}
