// Stand-in trade server: login and fund password change, and the bulletins (valid / expired by date, paged); a bulletin
// whose publish time (cedate) is still to come is held back and published, with the bulletin push, when that time comes.
using System;
using System.Collections.Generic;
using System.Linq;
using GarriRel.library;
using Newtonsoft.Json.Linq;
using TraderClient;

namespace TradeServer
{
    partial class Server
    {
        readonly List<JObject> PendingBulletins = new List<JObject>();

        // {pwdty: 2 login / 3 fund, opwd, npwd}, both MD5x3 as the login (an_pwd) and fund (drcode_pwd) passwords are kept
        [Msg(MsgIdDefine.ModifyPassWord)]
        JToken ModifyPassword(Req r)
        {
            Account a = Me(r);
            int t = r.Int(MyKeys.ModifyPassWord_type);
            string o = r.Str(MyKeys.ModifyPassWord_old_pw) ?? "", n = r.Str(MyKeys.ModifyPassWord_new_pw) ?? "";
            if (t != 2 && t != 3) throw new Refused(-400101, "不支持修改该类密码");
            if (n.Length == 0) throw new Refused(-400102, "新密码不能为空");
            if (!o.Equals(t == 2 ? a.Pwd : a.MPwd, StringComparison.OrdinalIgnoreCase)) throw new Refused(-400103, "原密码错误");
            if (t == 2) a.Pwd = n.ToLowerInvariant(); else a.MPwd = n.ToLowerInvariant();
            Log((t == 2 ? "login" : "fund") + " password of " + a.An + " changed");
            return null;
        }

        [Init]
        void InitBulletins()
        {
            PendingBulletins.AddRange(Bulletins.Where(b => string.CompareOrdinal((string)b[MyKeys.Bulletin_Info_time], Now()) > 0));
            Bulletins.RemoveAll(PendingBulletins.Contains);
            OnTick.Add(() =>
            {
                foreach (JObject b in PendingBulletins.Where(x => string.CompareOrdinal((string)x[MyKeys.Bulletin_Info_time], Now()) <= 0).ToList())
                {
                    PendingBulletins.Remove(b);
                    NoticeBulletin(b);
                }
            });
        }

        // valid: not yet expired (vddate 失效日期 empty or later than now); expired: published (cedate) in [bndate, eddate); newest first
        JToken BulletinPage(Req r, bool valid)
        {
            Me(r);
            string now = Now(), bn = r.Str(MyKeys.Bulletin_req_begintime) ?? "", ed = r.Str(MyKeys.Bulletin_req_endtime) ?? "";
            if (!valid && (bn.Length == 0 || ed.Length == 0)) throw new Refused(-400201, "请指定发布日期");
            List<JObject> rows = Bulletins.Where(b =>
            {
                string vd = (string)b[MyKeys.Bulletin_Info_validtime] ?? "", ce = (string)b[MyKeys.Bulletin_Info_time] ?? "";
                bool live = vd.Length == 0 || string.CompareOrdinal(vd, now) > 0;
                return valid ? live : !live && string.CompareOrdinal(ce, bn) >= 0 && string.CompareOrdinal(ce, ed) < 0;
            }).OrderByDescending(b => (long)b[MyKeys.Bulletin_Info_id]).ToList();
            int n = r.Int(MyKeys.View_pagecount, 50), p = r.Int(MyKeys.View_page);
            if (n <= 0) n = 50;
            if (p < 0) p = 0;
            return new JObject { { MyKeys.DataPacket_body_bulletinInfo, new JArray(rows.Skip(p * n).Take(n)) },
                { MyKeys.DataPacket_body_page, new JObject { { MyKeys.View_page, p }, { MyKeys.View_pagecount, n }, { MyKeys.View_totalcount, rows.Count } } } };
        }

        [Msg((int)enMsgSignType.Req_BulletinInfo_A)]
        JToken BulletinsValid(Req r) { return BulletinPage(r, true); }

        [Msg((int)enMsgSignType.Req_BulletinInfo_B)]
        JToken BulletinsExpired(Req r) { return BulletinPage(r, false); }
    }
}
