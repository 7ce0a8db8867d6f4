// Stand-in for the vendor's LS/FS command handling: each command the client sends, answered from the in-memory Store
// (reply = request code, broadcast to the company's other operators = code + 1), plus the visitors' side typed as commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace HJServer
{
    public class Dispatcher
    {
        /// <summary>A visitor on a page (the browser side the real server talks to).</summary>
        public class Visitor
        {
            // State: of the page it is on; ChatState: of its chat window (1 asking, 2 chatting)
            public string Snid, PageId, Url, Name, Ip = "127.0.0.1", Enter, State = "0", ChatState = "0", Target = "", ServOp = "", Req = "", Talk = "", Left = "", Nick = "", Note = "", ModBy = "", ModTime = "", GroupId, Invited;
        }

        /// <summary>A chat group: one visitor, its operators and monitoring operators, and its lines.</summary>
        public class Group
        {
            public string Id, Start, Page;   // Page: the visitor's chat window, a page of its own ("PAGE…", the visitor's member id); none for an operator chat
            public bool Invited;
            public Visitor V;
            public List<string> Ops = new List<string>(), Monitors = new List<string>(), Audio = new List<string>(), Lines = new List<string>();
        }

        public readonly Store S;
        readonly List<Conn> conns = new List<Conn>();
        readonly Dictionary<string, string> idents = new Dictionary<string, string>();
        public readonly Dictionary<string, Visitor> Visitors = new Dictionary<string, Visitor>();
        readonly Dictionary<string, Group> groups = new Dictionary<string, Group>();
        long seq = (long)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalMilliseconds;   // from the clock: no id comes again after a restart
        object gate { get { return this; } }   // one lock for TCP, visitor input and HTTP (Web locks the Dispatcher)

        public Dispatcher(Store s) { S = s; }

        string Next() { return (++seq).ToString(); }
        static string Now() { return Store.Now(); }
        static string U(string s) { return HttpUtility.UrlEncode(s ?? "", Encoding.UTF8); }
        string[] Co { get { return S["company"].Rows[0]; } }
        string CoGet(string col) { return S["company"].Get(Co, col); }
        string Ver(string table) { return S[table].Version.ToString(); }
        static IEnumerable<string> Lines(Store.Table t, IEnumerable<string[]> rows) { return rows.Select(t.Line); }
        string OpName(string id) { var r = S["operator"].Find(id); return r == null ? id : S["operator"].Get(r, "Name"); }
        string StatusId(string code) { var r = S["status"].Where("Code", code).FirstOrDefault(); return r == null ? "" : r[0]; }

        IEnumerable<Conn> Online { get { return conns.Where(c => c.OpId != null).ToList(); } }
        Conn ConnOf(string opId) { return Online.FirstOrDefault(c => c.OpId == opId); }
        void Others(Conn from, Msg m) { foreach (var c in Online) if (c != from) c.Send(m); }
        void All(Msg m) { Others(null, m); }
        void To(string opId, Msg m) { var c = ConnOf(opId); if (c != null) c.Send(m); }

        public void Closed(Conn c)
        {
            lock (gate)
            {
                conns.Remove(c);
                if (c.OpId == null || ConnOf(c.OpId) != null) return;
                var op = S["operator"].Find(c.OpId);
                if (op != null)
                {
                    S["operator"].Set(op, "Logout", Now());
                    S["operator"].Set(op, "Onlinetime", ((int)(DateTime.Now - c.LoginTime).TotalMinutes).ToString());
                    S["operator"].Set(op, "Status", StatusId("A")); S["operator"].Version++;
                }
                foreach (var g in groups.Values.Where(g => g.Ops.Contains(c.OpId)).ToList()) LeaveGroup(g, c.OpId);
                All(new Msg("9008", c.OpId, StatusId("A")));
            }
        }

        /// <summary>Checks the company record: "" when usable, else the ErrorIDEnum code.</summary>
        string CompanyError()
        {
            DateTime exp;
            if (!DateTime.TryParse(CoGet("Expire"), CultureInfo.InvariantCulture, DateTimeStyles.None, out exp)) return "3";
            return exp.Date < DateTime.Today ? "4" : "";
        }

        static string Md5(string s)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }

        public void Handle(Conn c, Msg m)
        {
            lock (gate)
            {
                if (!conns.Contains(c)) conns.Add(c);
                try { Dispatch(c, m); }
                catch (Exception e) { Console.WriteLine("error in " + m.Code + ": " + e); }
            }
        }

        void Dispatch(Conn c, Msg m)
        {
            Func<string, object[], Msg> R = (code, a) => new Msg(code, a);
            Action<object[]> reply = a => c.Send(new Msg(m.Code, a));
            Action<object[]> others = a => Others(c, new Msg((int.Parse(m.Code) + 1).ToString(), a));
            var op = S["operator"]; var dep = S["department"]; var od = S["operdept"];
            string me = c.OpId;

            switch (m.Code)
            {
                #region login and reference data
                case "9000":
                    {
                        string err = m.A(0) == CoGet("CompanyName") || m.A(0) == CoGet("CompanyID") ? CompanyError() : "2";
                        if (err != "") { reply(new object[] { err }); break; }
                        string ident = Guid.NewGuid().ToString("N").Substring(0, 12);
                        idents[ident] = CoGet("CompanyID");
                        reply(new object[] { "0", "127.0.0.1", Program.Port, ident });
                        break;
                    }
                case "9001":
                    {
                        string user = m.A(0), pwd = m.A(1);
                        string err = !idents.ContainsKey(m.A(2)) || (m.A(3) != CoGet("CompanyName") && m.A(3) != CoGet("CompanyID")) ? "0025" : CompanyError();
                        var o = op.Where("Username", user).FirstOrDefault();
                        if (err == "" && o == null) err = "0019";
                        if (err == "" && op.Get(o, "Password") != pwd && !string.Equals(Md5(op.Get(o, "Password")), pwd, StringComparison.OrdinalIgnoreCase)
                            && !string.Equals(Md5(pwd), op.Get(o, "Password"), StringComparison.OrdinalIgnoreCase)) err = "7";
                        if (err == "" && op.Get(o, "Active") != "N") err = "0012";
                        if (err == "" && ConnOf(o[0]) != null) err = "0011";
                        int max; int.TryParse(CoGet("MaxOperators"), out max);
                        if (err == "" && Online.Count() >= max) err = "0015";
                        if (err != "") { reply(new object[] { err }); break; }
                        c.OpId = o[0]; c.LoginTime = DateTime.Now;
                        op.Set(o, "Login", Now());
                        reply(new object[] { "0", CoGet("CompanyID"), o[0], Ver("operator"), Ver("department"), Ver("page"), Ver("status"), Ver("operdept"), Ver("provision"), Ver("domain"),
                            CoGet("CoType"), CoGet("InviteNum"), CoGet("InviteUsed"), CoGet("WatchNum"), CoGet("WatchUsed"), CoGet("HasTel") });
                        // The chat pages of visitors asking or chatting, with the whole visitor record (9074, as `accept` sends it), before the
                        // pages: the client then knows these visitors. A 9072 of a visitor it does not know yet fills in blank visitor data
                        // and is replayed on its UI thread while its message thread handles the 9070 answer for the same visitor.
                        foreach (var g in groups.Values.Where(g => g.V != null)) c.Send(new Msg("9074", "0", g.Id).Row(PageRecord(g.V, g.Page).Concat(Extras(g.V))));
                        foreach (var v in Visitors.Values) c.Send(new Msg("9070", "0").Row(PageRecord(v)));   // the visitors already on the site, as `visit` sends them
                        break;
                    }
                case "9002": c.Send(R("9002", new object[] { "0", Ver("operator") }).Row(Lines(op, op.Rows))); break;
                case "9003": c.Send(R("9003", new object[] { "0", Ver("department") }).Row(Lines(dep, dep.Rows))); break;
                case "9004": c.Send(R("9004", new object[] { "0", S.P("PageNameType") }).Row(S["page"].Rows.Select(r => r[0] + ";" + U(r[1]) + ";" + r[2]))); break;
                case "9005": c.Send(R("9005", new object[] { "0", Ver("status") }).Row(Lines(S["status"], S["status"].Rows))); break;
                case "9006": c.Send(R("9006", new object[] { "0", Ver("operdept") }).Row(Lines(od, od.Rows))); break;
                case "9008":
                case "9009":
                    {
                        string opId = m.Code == "9008" ? me : m.A(0), st = m.Code == "9008" ? m.A(0) : m.A(1);
                        var o = op.Find(opId);
                        if (o == null || S["status"].Find(st) == null) { reply(new object[] { "0019" }); break; }
                        op.Set(o, "Status", st); op.Version++;
                        All(new Msg("9008", opId, st));
                        break;
                    }
                case "9911": c.WebCode = Guid.NewGuid().ToString("N"); reply(new object[] { "0", c.WebCode }); break;
                case "9950":
                    {
                        var o = op.Find(m.A(1));
                        bool ok = m.A(0) == CoGet("CompanyID") && o != null && CompanyError() == "" && op.Get(o, "Active") == "N" && (ConnOf(o[0]) == null || ConnOf(o[0]) == c);
                        if (ok) { c.OpId = o[0]; c.LoginTime = DateTime.Now; }
                        reply(new object[] { ok ? "0" : "0011" });
                        break;
                    }
                case "9999": Closed(c); break;
                #endregion

                #region operators and departments
                case "9015": c.Send(R("9015", new object[] { "0" }).Row(op.Rows.Select(r => r[0] + ";" + op.Get(r, "Login") + ";" + op.Get(r, "Logout") + ";" + op.Get(r, "Onlinetime")))); break;
                case "9190":
                    {
                        int max; int.TryParse(CoGet("MaxOperators"), out max);
                        if (op.Rows.Count >= max) { reply(new object[] { "1903" }); break; }
                        if (op.Where("Username", m.A(1)).Any()) { reply(new object[] { "1001" }); break; }
                        var o = op.Add(m.A(1), m.A(2), m.A(3), m.A(4), m.A(5), "N", CoGet("CompanyID")); op.Set(o, "Status", StatusId("A"));
                        var links = m.Rows.Select(r => od.Add(o[0], r.ElementAtOrDefault(0), r.ElementAtOrDefault(1), CoGet("CompanyID"))).ToList();
                        var rows = links.Select(l => new[] { l[2], l[3], l[0] }).ToList();
                        var rep = R("9190", new object[] { "0", o[0], Ver("operator"), Ver("operdept") });
                        var bc = R("9191", new object[] { o[0], m.A(1), m.A(2), m.A(3), m.A(4), m.A(5), Ver("operator"), Ver("operdept") });
                        rows.ForEach(r => { rep.Row(r); bc.Row(r); });
                        c.Send(rep); Others(c, bc);
                        break;
                    }
                case "9192":
                    {
                        var o = op.Find(m.A(0));
                        if (o == null) { reply(new object[] { "0019" }); break; }
                        string[] cols = { "Username", "Name", "Email", "Password", "Type", "Active" };
                        for (int i = 0; i < cols.Length; i++) op.Set(o, cols[i], m.A(i + 1));
                        op.Version++;
                        // Rows: DepID;Admin;ID;BusinessFlag (0 add, 1 new Admin, 2 remove), answered the same with the added ID.
                        var rows = m.Rows.Select(r => r.Concat(Enumerable.Repeat("", 4)).Take(4).ToArray()).ToList();
                        foreach (var r in rows)
                            if (r[3] == "0") r[2] = od.Add(o[0], r[0], r[1], CoGet("CompanyID"))[0];
                            else if (r[3] == "1" && od.Find(r[2]) != null) { od.Set(od.Find(r[2]), "Admin", r[1]); od.Version++; }
                            else if (r[3] == "2") od.Delete(r[2]);
                        var rep = R("9192", new object[] { "0", o[0], Ver("operator"), Ver("operdept") });
                        var bc = R("9193", m.Args.Take(7).Concat(new[] { Ver("operator"), Ver("operdept") }).ToArray<object>());
                        rows.ForEach(r => { rep.Row(r); bc.Row(r); });
                        c.Send(rep); Others(c, bc);
                        break;
                    }
                case "9194":
                    {
                        string id = m.A(1);
                        if (op.Find(id) == null) { reply(new object[] { "0019" }); break; }
                        if (ConnOf(id) != null) { reply(new object[] { "1944" }); break; }
                        op.Delete(id);
                        od.Rows.RemoveAll(r => r[1] == id); od.Version++;
                        reply(new object[] { "0", id, Ver("operator"), Ver("operdept") });
                        others(new object[] { id, m.A(2), m.A(3), Ver("operator"), Ver("operdept") });
                        break;
                    }
                case "9250":
                    {
                        var o = op.Find(m.A(0));
                        if (o == null) { reply(new object[] { "0019" }); break; }
                        op.Set(o, "Hello", m.A(1)); op.Set(o, "Bey", m.A(2));
                        reply(new object[] { "0", o[0], m.A(1), m.A(2) });
                        break;
                    }
                case "9254":
                    {
                        var o = op.Find(m.A(0));
                        if (o == null) { reply(new object[] { "0019" }); break; }
                        string[] cols = { "Name", "Email", "Password", "Mobile", "Tel", "Duty", "Remark" };
                        for (int i = 0; i < cols.Length; i++) op.Set(o, cols[i], m.A(i + 1));
                        op.Version++;
                        reply(new object[] { "0" }.Concat(m.Args.Take(8)).ToArray());
                        break;
                    }
                case "9180":
                    {
                        var d = dep.Add(m.A(0), m.A(1), m.A(2), m.A(3), m.A(4));
                        reply(new object[] { "0", d[0], Ver("department") });
                        others(new object[] { d[0], m.A(1), m.A(2), m.A(3), m.A(4), Ver("department") });
                        break;
                    }
                case "9182":
                    {
                        var d = dep.Find(m.A(0));
                        if (d == null) { reply(new object[] { "1000" }); break; }
                        for (int i = 1; i < 6; i++) d[i] = m.A(i);
                        dep.Version++;
                        foreach (var r in m.Rows) { var l = od.Find(r.ElementAtOrDefault(1)); if (l != null) l[3] = r[0]; }
                        od.Version++;
                        var rep = R("9182", new object[] { "0", d[0], Ver("department") });
                        var bc = R("9183", new object[] { d[0], m.A(2), m.A(3), m.A(4), m.A(5), Ver("department") });
                        foreach (var r in m.Rows) { rep.Row(r); bc.Row(r); }
                        c.Send(rep); Others(c, bc);
                        break;
                    }
                case "9184":
                    {
                        if (!dep.Delete(m.A(0))) { reply(new object[] { "1000" }); break; }
                        foreach (var l in od.Where("DepID", m.A(0))) l[2] = m.A(1);
                        od.Version++;
                        reply(new object[] { "0", m.A(0), Ver("department") });
                        others(new object[] { m.A(0), Ver("department") });
                        break;
                    }
                #endregion

                #region monitored pages, domains, filters, greetings, company, usage, parameters
                case "9170": case "9172": case "9174":
                case "9200": case "9202": case "9204":
                case "9210": case "9212": case "9214":
                    Crud(c, m);
                    break;
                case "9176": S.Params["PageNameType"] = m.A(0); reply(new object[] { "0", m.A(0) }); break;
                case "9010": c.Send(R("9010", new object[] { "0", Ver("domain") }).Row(Lines(S["domain"], S["domain"].Rows))); break;
                case "9011": c.Send(R("9011", new object[] { "0", Ver("filter") }).Row(Lines(S["filter"], S["filter"].Rows))); break;
                case "9012": c.Send(R("9012", new object[] { "0", Ver("hello") }).Row(Lines(S["hello"], S["hello"].Rows))); break;
                case "9220":
                    {
                        var h = S["hello"].Add(m.A(0), m.A(1), m.A(2), m.A(3), m.A(4));
                        reply(h.Concat(new[] { Ver("hello") }).ToArray<object>().Prepend2("0"));
                        break;
                    }
                case "9222":
                    {
                        var h = S["hello"].Find(m.A(0));
                        if (h == null) { reply(new object[] { "1000", m.A(0), m.A(5) }); break; }
                        for (int i = 1; i < 6; i++) h[i] = m.A(i);
                        S["hello"].Version++;
                        reply(h.Concat(new[] { Ver("hello") }).ToArray<object>().Prepend2("0"));
                        others(h.Concat(new[] { Ver("hello") }).ToArray<object>());
                        break;
                    }
                case "9221": reply(new object[] { S["hello"].Delete(m.A(0)) ? "0" : "1000", m.A(0), m.A(1) }); break;
                case "9224":
                    {
                        var t = S["hello"];
                        t.Rows.RemoveAll(r => r[1] == m.A(0) && r[2] == m.A(1) && r[5] == m.A(2));
                        var added = m.Rows.SelectMany(r => r).Select(f => f.Split(';')).Select(f => t.Add(m.A(0), m.A(1), f[0], f.ElementAtOrDefault(1) ?? "", m.A(2))).ToList();
                        c.Send(R("9224", new object[] { "0", m.A(0), m.A(1), m.A(2), Ver("hello") }).Row(added.Select(h => h[0] + ";" + h[3] + ";" + h[4])));
                        break;
                    }
                case "9019": reply(Co.Take(19).ToArray<object>().Prepend2("0")); break;
                case "9253":
                    for (int i = 1; i < 18; i++) Co[i] = m.A(i);
                    reply(Co.Take(18).ToArray<object>().Prepend2("0"));
                    break;
                case "9020": reply(new object[] { "0", CoGet("Expire"), CoGet("Trial"), CoGet("Start"), CoGet("MaxOperators") }); break;
                case "9022": reply(new object[] { S.P("VersionNo"), S.P("VersionName"), S.P("Functions") }); break;
                case "9118": reply(new object[] { "0", S.P("MovePrompt"), S.P("PageNameType"), S.P("AutoDistribute") }); break;
                case "9119": S.Params["MovePrompt"] = m.A(0); reply(new object[] { "0" }); others(new object[] { m.A(0) }); break;
                case "9121": S.Params["AutoDistribute"] = m.A(0); reply(new object[] { "0" }); others(new object[] { m.A(0) }); break;
                case "9255": S.Params["TipsTime"] = m.A(0); reply(new object[] { "0", m.A(0) }); break;
                case "9256": c.Send(R("9256", new object[] { "0", "" }).Row(new[] { "c_timeparameter;" + S.P("TipsTime") })); break;
                case "9508": c.Send(R("9508", new object[] { "0" }).Row(Lines(S["bulletin"], S["bulletin"].Rows))); break;
                #endregion

                #region visitor monitoring and block list
                case "9070":
                    {
                        Visitor v;
                        if (!Visitors.TryGetValue(m.A(1), out v)) break;
                        c.Send(R("9070", new object[] { "0", "x" }).Row(new[] { v.Snid, "" }.Concat(Extras(v))));
                        break;
                    }
                case "9101":
                    {
                        Visitor v;
                        if (!Visitors.TryGetValue(m.A(2), out v) || v.State == "3" || v.PageId != m.A(3)) { c.Send(new Msg("9101", "1011", m.A(3))); break; }
                        if (v.Invited != null || v.GroupId != null) { c.Send(new Msg("9101", "1012", m.A(3))); break; }
                        v.Invited = me;
                        State(v, "4", me, Now());
                        Console.WriteLine("visitor " + v.Snid + " invited by " + OpName(me) + ": " + HttpUtility.UrlDecode(m.A(4)) + "  (answer: accept|refuse " + v.Snid + ")");
                        break;
                    }
                case "9305": { Visitor v; if (Visitors.TryGetValue(m.A(0), out v) && v.Invited == me) { v.Invited = null; State(v, "0", "", Now()); } break; }
                case "9104":
                    {
                        Visitor v;
                        if (!Visitors.TryGetValue(m.A(4), out v) || v.GroupId != m.A(1) || !groups.ContainsKey(v.GroupId)) break;
                        var g = groups[v.GroupId];
                        if (g.Ops.Count > 0) break;
                        if (m.A(0) == "0") StartChat(g, me);
                        // 拒绝请求 (1): the visitor is told, and the request ends as its group does
                        else if (m.A(0) == "1") { Console.WriteLine("visitor " + v.Snid + " refused by " + OpName(me)); EndGroup(g); }
                        break;
                    }
                case "9230":
                    {
                        int days; int.TryParse(m.A(3), out days);
                        var b = S["block"].Add(m.A(2), DateTime.Now.AddDays(days).ToString("yyyy-MM-dd HH:mm:ss"), m.A(1), "", m.A(4), Now(), "1900-01-01 00:00:00", m.A(5), m.A(6), m.A(7));
                        reply(new object[] { "0", b[0], b[1], b[6], b[2], b[5], Ver("block"), b[8], b[9], b[10] });
                        others(new object[] { b[0], b[3], b[1], b[6], b[2], b[5], Ver("block"), b[8], b[9], b[10] });
                        Visitor v; if (Visitors.TryGetValue(m.A(2), out v)) Leave(v);
                        break;
                    }
                case "9232":
                    {
                        var b = S["block"].Find(m.A(0));
                        if (b == null) { reply(new object[] { "1000" }); break; }
                        b[4] = m.A(1); b[7] = Now(); b[2] = b[7]; S["block"].Version++;
                        reply(new object[] { "0", b[0], b[7], Ver("block") });
                        others(new object[] { b[0], b[4], b[7], Ver("block") });
                        break;
                    }
                case "9013": c.Send(R("9013", new object[] { "0", Ver("block") }).Row(Lines(S["block"], S["block"].Rows))); break;
                case "9300":
                    {
                        Visitor v;
                        // 9300;snid;opUid;control;…: the answer reports the control asked for (1 nick/note, 4 the operator's card)
                        if (!Visitors.TryGetValue(m.A(0), out v)) { c.Send(new Msg("9301", m.A(0), m.A(2), "1000", "", "", "", "")); break; }
                        c.Send(new Msg("9301", v.Snid, m.A(2), "0", v.Nick, v.Note, v.ModBy, v.ModTime));
                        break;
                    }
                #endregion

                #region chat
                case "9105":
                    {
                        Group g; if (!groups.TryGetValue(m.A(0), out g)) break;
                        g.Lines.Add(Now() + " " + OpName(m.A(2)) + ": " + HttpUtility.UrlDecode(m.A(4)));
                        foreach (var o in g.Ops.Concat(g.Monitors).Where(o => o != me && (m.A(1) == "0" || o == m.A(3)))) To(o, m);
                        if (g.V != null && (m.A(1) == "0" || m.A(3) == g.Page)) Console.WriteLine("[" + g.V.Snid + " sees] " + OpName(m.A(2)) + ": " + HttpUtility.UrlDecode(m.A(4)));
                        break;
                    }
                case "9107":
                    {
                        Group g; if (!groups.TryGetValue(m.A(0), out g)) break;
                        foreach (var o in g.Ops.Concat(g.Monitors).Where(o => o != me)) To(o, m);
                        if (g.V != null && (m.A(1) == "0" || m.A(1) == "1")) Console.WriteLine("[" + g.V.Snid + " gets " + (m.A(1) == "0" ? "file" : "page") + "] " + HttpUtility.UrlDecode(m.A(4)));
                        break;
                    }
                case "9106": { Group g; if (groups.TryGetValue(m.A(0), out g)) LeaveGroup(g, me); break; }
                case "9108":
                    {
                        Group g; if (!groups.TryGetValue(m.A(0), out g)) break;
                        foreach (var o in m.A(1).Split(',').Where(o => o != "" && !g.Ops.Contains(o) && ConnOf(o) != null))
                        {
                            g.Ops.Add(o);
                            To(o, GroupInit("9112", g, o));
                            foreach (var x in g.Ops.Where(x => x != o)) To(x, new Msg("9111", g.Id, "0", o, OpName(o)));
                        }
                        break;
                    }
                case "9116":
                    {
                        Group g;
                        if (!groups.TryGetValue(m.A(0), out g)) { reply(new object[] { "1161" }); break; }
                        if (m.A(1) == "1") { g.Monitors.Remove(me); reply(new object[] { "0" }); break; }
                        if (!g.Monitors.Contains(me)) g.Monitors.Add(me);
                        reply(new object[] { "0" });
                        c.Send(GroupInit("9117", g, me));
                        break;
                    }
                case "9310": case "9308": case "9319": case "9317":
                    {
                        Group g; if (!groups.TryGetValue(m.A(0), out g)) break;
                        var f = m.Code == "9310" && m.A(3) != "-1" ? new Msg(m.Code, m.A(0), m.A(1), me, m.A(3)) : m;   // an answer names the operator who answered
                        foreach (var o in g.Ops.Where(o => o != me)) To(o, f);
                        break;
                    }
                case "999801":
                    {
                        if (m.A(1) == me || ConnOf(m.A(1)) == null) break;
                        var g = new Group { Id = Next() };   // an operator chat: the two operators, no visitor
                        g.Ops.Add(me); g.Ops.Add(m.A(1)); groups[g.Id] = g;
                        foreach (var o in g.Ops) To(o, GroupInit("9112", g, o));
                        break;
                    }
                case "9311":
                    {
                        Group g; if (!groups.TryGetValue(m.A(0), out g)) break;
                        bool join = m.A(1) == "1";
                        if (join && !g.Audio.Contains(me)) g.Audio.Add(me); else if (!join) g.Audio.Remove(me);
                        foreach (var o in g.Ops.Where(o => o != me)) To(o, new Msg("9311", g.Id, join ? "0" : "1", me));
                        foreach (var o in g.Audio) To(o, new Msg("9312", g.Id, m.A(0)).Row(new[] { string.Join(",", g.Audio) }));
                        break;
                    }
                case "1010": case "9041": case "5004": break;
                #endregion

                #region chat records
                case "9152": reply(new object[] { S["chatrecord"].Delete(m.A(0)) ? "0" : "1000", m.A(0) }); break;
                case "9154":
                    {
                        var r = S["chatrecord"].Find(m.A(0));
                        if (r == null) { reply(new object[] { "1000", m.A(0) }); break; }
                        S["chatrecord"].Set(r, "Note", m.A(1)); S["chatrecord"].Set(r, "RemarkFile", m.A(2)); S["chatrecord"].Set(r, "RemarkDate", Now());
                        reply(new object[] { "0", r[0], Now(), Ver("chatrecord") });
                        break;
                    }
                case "9156":
                    reply(new object[] { S["chatrecord"].Find(m.A(1)) != null ? "0" : "1000", m.A(0), m.A(1), U(Web.Url("/data/chatrecord/" + m.A(1) + ".html")) });
                    break;
                case "9157": reply(new object[] { "0", Web.Url("/data/chatpack/" + (m.A(1) == "0" ? "all" : m.A(1)) + ".html") }); break;
                #endregion

                #region leave words
                case "9249": reply(new object[] { "0", S["leaveword"].Where("Status", "0").Count(r => S["leaveword"].Get(r, "RecvOp") == "" || S["leaveword"].Get(r, "RecvOp") == "0" || S["leaveword"].Get(r, "RecvOp") == me) }); break;
                case "9240": case "9241": case "9243": case "9244": case "9246": case "9247":
                    {
                        var t = S["leaveword"]; var r = t.Find(m.A(0));
                        if (r == null) { reply(new object[] { "1000", m.A(0) }); break; }
                        if (m.Code == "9240") { t.Set(r, "Reader", m.A(1)); t.Set(r, "Status", "1"); reply(new object[] { "0", r[0] }); }
                        if (m.Code == "9241") { t.Set(r, "RecvOp", m.A(2)); t.Set(r, "MoveOp", m.A(1)); t.Set(r, "Remark", m.A(3)); reply(new object[] { "0", r[0], m.A(2) }); others(new object[] { r[0], m.A(1), m.A(2), m.A(3) }); }
                        if (m.Code == "9243") reply(new object[] { "0", r[0], U(ReadFile(t.Get(r, "File"))) });
                        if (m.Code == "9244") { t.Set(r, "RespDate", Now()); t.Set(r, "Remark", m.A(2)); reply(new object[] { "0", r[0], Now(), m.A(2) }); others(new object[] { r[0], m.A(1), Now(), m.A(2) }); }
                        if (m.Code == "9246") { t.Delete(r[0]); reply(new object[] { "0", r[0] }); }
                        if (m.Code == "9247") { t.Set(r, "Remark", m.A(1)); t.Set(r, "Status", m.A(3)); reply(new object[] { "0", r[0] }); }
                        t.Version++;
                        break;
                    }
                case "9260":
                    {
                        if (S["leaveword"].Find(m.A(0)) == null) { reply(new object[] { "1000" }); break; }
                        var r = S["lwresp"].Add(m.A(0), m.A(1), Now(), m.A(2), m.A(3));
                        S["leaveword"].Set(S["leaveword"].Find(m.A(0)), "RespDate", r[3]); S["leaveword"].Set(S["leaveword"].Find(m.A(0)), "Status", "2");
                        reply(new object[] { "0", r[0], m.A(0), r[3], m.A(2), m.A(3) });
                        Others(c, new Msg("9262", r[0], m.A(0), m.A(1), m.A(2), m.A(3)));
                        break;
                    }
                case "9261":
                    c.Send(R("9261", new object[] { "0", m.A(0) }).Row(S["lwresp"].Where("LeaveWordID", m.A(0)).Select(r => r[0] + ";" + r[2] + ";" + r[3] + ";" + r[4] + ";" + r[5])));
                    break;
                #endregion

                #region client info
                case "9400":
                case "9404":
                    {
                        var t = S["client"];
                        IEnumerable<string[]> rows = t.Rows;
                        if (m.Code == "9404") rows = rows.Where(r => t.Get(r, "SNID") == m.A(1));
                        else
                        {
                            string[] f = { "Country", "Prov", "City", "CrName", "UpName" };   // 创建人/修改人 come as names
                            for (int i = 0; i < f.Length; i++) { int k = i; if (m.A(k) != "" && m.A(k) != "0") rows = rows.Where(r => HttpUtility.UrlDecode(t.Get(r, f[k])) == m.A(k)); }
                            DateTime b, e;
                            string col = m.A(5) == "1" ? "Updated" : "Created";
                            if (DateTime.TryParse(m.A(6), out b)) rows = rows.Where(r => { DateTime d; return DateTime.TryParse(t.Get(r, col), out d) && d >= b; });
                            if (DateTime.TryParse(m.A(7), out e)) rows = rows.Where(r => { DateTime d; return DateTime.TryParse(t.Get(r, col), out d) && d <= e.AddDays(1); });
                        }
                        c.Send(R("9400", new object[] { "0", m.Code == "9404" ? m.A(2) : m.A(8) }).Row(Lines(t, rows)));   // the client reads both as 9400
                        break;
                    }
                case "9401":
                    {
                        var t = S["client"]; string now = Now();
                        // GroupId;Co;User;Real;Addr;URL;snid;Sex;Duty;Country;Prov;City;Post;Tel1;Tel2;Fax;Email;MSN;QQ;Remark;Nick;CoName
                        var r = t.Add(m.A(1), (t.Rows.Count + 1).ToString(), now, m.A(2), U(OpName(m.A(2))), now, m.A(2), U(OpName(m.A(2))), m.A(21), m.A(3), m.A(4), m.A(5), m.A(13),
                            m.A(6), m.A(7), m.A(8), m.A(9), m.A(10), m.A(11), m.A(12), m.A(13), m.A(14), m.A(15), m.A(16), m.A(17), m.A(18), m.A(19), m.A(20));
                        reply(new object[] { "0", m.A(0), t.Get(r, "RecId"), now });
                        break;
                    }
                case "9402":
                case "9405":
                    {
                        var t = S["client"]; var r = t.Find(m.A(0)); string tag = m.Args.Last();   // the client reads both as 9402, module tag last
                        if (r == null) { c.Send(new Msg("9402", "1000", tag)); break; }
                        // 9405 (VisiterEP): ID;Co;Created;Updated;UpId;UpName;CoName;Real;Addr;URL;SNID;Sex;Duty;Country;Prov;City;Post;Tel1;Tel2;Fax;Email;MSN;QQ;Remark;tag
                        string[] cols = m.Code == "9402" ? t.Cols.Skip(1).Take(27).ToArray() : new[] { "Co", "Created", "Updated", "UpId", "UpName", "CoName", "Real", "Addr", "URL", "SNID", "Sex", "Duty", "Country", "Prov", "City", "Post", "Tel1", "Tel2", "Fax", "Email", "MSN", "QQ", "Remark" };
                        for (int i = 0; i < cols.Length; i++) t.Set(r, cols[i], m.A(i + 1));
                        t.Set(r, "Updated", Now()); t.Set(r, "UpId", me); t.Set(r, "UpName", U(OpName(me))); t.Set(r, "Tel", t.Get(r, "Tel1"));   // 电话 is the phone field, as 9401 stores it (9402's 14th field is the client's Assignor)
                        var a = r.Take(28).ToArray(); a[8] = OpName(me);   // the client shows the answer's UpName as received
                        c.Send(new Msg("9402", a.Concat(new[] { tag }).ToArray<object>().Prepend2("0")));
                        break;
                    }
                case "9403": reply(new object[] { S["client"].Delete(m.A(0)) ? "0" : "1000", m.A(0) }); break;
                #endregion

                #region canned (provision) messages
                case "9160":
                case "9162":
                    {
                        var t = S["provision"];
                        int o = m.Code == "9162" ? 1 : 0;
                        var r = o == 1 ? t.Find(m.A(0)) : t.Add();
                        if (r == null) { reply(new object[] { "1621", m.A(6 + o) }); break; }
                        for (int i = 1; i <= 7; i++) r[i] = m.A(i - 1 + o);
                        r[8] = r[7]; r[7] = Now(); t.Version++;   // stored as ID;Co;Op;Dept;Status;Subj;Content;ModDate;Type
                        reply(new object[] { "0", r[8], r[0], r[7] });   // 客户端把第4项当作修改时间 (ModifyDate)
                        others(r.Take(9).Concat(new[] { Ver("provision") }).ToArray<object>());
                        break;
                    }
                case "9164":
                    {
                        bool ok = S["provision"].Delete(m.A(0));
                        reply(new object[] { ok ? "0" : "1621", m.A(1), m.A(0) });
                        if (ok) others(new object[] { m.A(0), Ver("provision") });
                        break;
                    }
                #endregion

                #region SMS binding
                case "9700": case "9701":
                    {
                        var t = S["sms"];
                        var r = t.Where("OpID", m.A(1)).FirstOrDefault() ?? t.Add(m.A(1));
                        for (int i = 2; i < 9; i++) r[i] = m.A(i);
                        reply(new object[] { "0" });
                        break;
                    }
                case "9702": S["sms"].Rows.RemoveAll(r => r[1] == m.A(1)); reply(new object[] { "0" }); break;
                case "9704":
                    {
                        var r = S["sms"].Where("OpID", m.A(0)).FirstOrDefault();
                        reply(r == null ? new object[] { "0", "0", "", "0", "0", "0", "0", "0", "0" } : new object[] { "0", r[0] }.Concat(r.Skip(2)).ToArray());
                        break;
                    }
                #endregion

                #region telephone
                case "9803":
                    c.Send(R("9803", new object[] { "0" }).Row(Lines(S["voipoper"], S["voipoper"].Rows)).Row(S["voiptel"].Rows.Select(r => string.Join(";", r.Skip(1).Take(4)))));
                    break;
                case "9800":
                    {
                        int max; int.TryParse(CoGet("VoipSeats"), out max);
                        if (S["voipoper"].Rows.Count >= max) { reply(new object[] { "8004", "" }); break; }
                        var r = S["voipoper"].Add(m.A(0), m.A(1));
                        reply(new object[] { "0", r[0] }); Others(c, new Msg("9804", r));
                        break;
                    }
                case "9801":
                    {
                        var r = S["voipoper"].Find(m.A(0));
                        if (r == null) { reply(new object[] { "1000" }); break; }
                        r[1] = m.A(1); r[2] = m.A(2);
                        reply(new object[] { "0" }); Others(c, new Msg("9805", r));
                        break;
                    }
                case "9802": { bool ok = S["voipoper"].Delete(m.A(0)); reply(new object[] { ok ? "0" : "1000", m.A(0) }); if (ok) Others(c, new Msg("9806", m.A(0))); break; }
                case "9820":
                    {
                        var t = S["voiptel"]; int max; int.TryParse(CoGet("VoipTels"), out max);
                        if (t.Rows.Count >= max) { reply(new object[] { "8204" }); break; }
                        if (t.Where("Phone", m.A(0)).Any()) { reply(new object[] { "1001" }); break; }
                        var r = t.Add("4008" + (100000 + t.Rows.Count + 1), m.A(0), m.A(1), Now(), me);
                        reply(new object[] { "0", r[1], r[4] });
                        others(new object[] { me, r[1], r[2], r[4] });
                        break;
                    }
                case "9822":
                    {
                        var t = S["voiptel"]; var r = t.Where("No800", m.A(1)).FirstOrDefault();
                        if (r == null) { reply(new object[] { "1000", m.A(1) }); break; }
                        r[2] = m.A(0); r[3] = m.A(2); r[4] = Now(); r[5] = me;
                        reply(new object[] { "0", r[4] });
                        others(new object[] { me, r[1], r[2], r[4] });
                        break;
                    }
                case "9824":
                    {
                        bool ok = S["voiptel"].Rows.RemoveAll(r => r[1] == m.A(0)) > 0;
                        reply(new object[] { ok ? "0" : "1000" }); if (ok) others(new object[] { m.A(0) });
                        break;
                    }
                case "9814":
                case "9815":
                    {
                        var t = S["voiprecord"]; int o = m.Code == "9814" ? 2 : 0;
                        DateTime b, e; IEnumerable<string[]> rows = t.Rows;
                        var tel = S["voiptel"].Where("No800", m.A(1)).FirstOrDefault();   // query type 1: the calls of the phone with this 800 number (OpTel)
                        if (m.Code == "9814" && m.A(0) == "1") rows = rows.Where(r => tel != null && r[10] == tel[2]);
                        else if (m.Code == "9814" && m.A(1) != "") rows = rows.Where(r => r[8] == m.A(1) || r[3] == m.A(1));
                        if (DateTime.TryParse(m.A(o), out b)) rows = rows.Where(r => DateTime.Parse(r[4]) >= b);
                        if (DateTime.TryParse(m.A(o + 1), out e)) rows = rows.Where(r => DateTime.Parse(r[4]) < e.AddDays(1));
                        c.Send(R("9816", new object[] { "0" }).Row(Lines(t, rows)));
                        break;
                    }
                #endregion

                default: Console.WriteLine("unhandled command " + m.Code); break;
            }
        }

        /// <summary>
        /// Add/modify/delete of the page, domain and filter tables: 917x/920x/921x; reply code = request, broadcast = request + 1
        /// with the row and the table version. Domains get no reply, so their broadcast also goes to the sender.
        /// </summary>
        void Crud(Conn c, Msg m)
        {
            int code = int.Parse(m.Code), kind = code % 10;   // 0 add, 2 modify, 4 delete
            string name = code < 9200 ? "page" : code < 9210 ? "domain" : "filter";
            var t = S[name];
            string[] r;
            if (kind == 0) r = t.Add(m.Args);
            else
            {
                r = t.Find(m.A(0));
                if (r == null) { if (name != "domain") c.Send(new Msg(m.Code, "1000", m.A(0))); return; }
                if (kind == 2) { for (int i = 1; i < r.Length; i++) r[i] = m.A(i); t.Version++; }
                else t.Delete(r[0]);
            }
            string ver = t.Version.ToString(), bc = (code + 1).ToString();
            if (name != "domain") c.Send(name == "filter" && kind == 0 ? new Msg(m.Code, "0", r[0]) : new Msg(m.Code, "0", r[0], ver));
            var row = name == "page" ? new[] { r[0], U(r[1]), r[2] } : r;
            var b = kind == 4 ? new Msg(bc, r[0], ver) : new Msg(bc, row.Concat(new[] { ver }).ToArray<object>());
            if (name == "domain") All(b); else Others(c, b);
        }

        #region visitors and chat groups
        /// <summary>The 22 page fields of a visitor, as 9070/9072/9074 carry them.</summary>
        List<string> PageRecord(Visitor v, string chatPage = null)
        {
            string url = chatPage == null ? v.Url : "";   // a chat window has no address (the client marks it _chatpage)
            var page = S["page"].Rows.FirstOrDefault(p => url.StartsWith(p[1], StringComparison.OrdinalIgnoreCase));
            return new List<string> { v.Snid, chatPage ?? v.PageId, chatPage == null ? v.State : v.ChatState, v.Target, v.ServOp, v.Ip, "", U(url), "Mozilla", "", "0", "", "", "1", v.Enter,
                page == null ? "" : page[2], "1024", "768", v.Enter, chatPage == null ? "" : v.Req, chatPage == null ? "" : v.Talk, chatPage == null ? "" : v.Left };   // the chat times only in the chat page's record
        }
        List<string> Extras(Visitor v) { return new List<string> { "zh-cn", "Windows", v.Name, v.Nick, v.Note, v.Enter, "0", v.ModTime, v.ModBy }; }

        void State(Visitor v, string st, string p3, string time, string page = null) { if (page == null) v.State = st; else v.ChatState = st; All(new Msg("9071", v.Snid, page ?? v.PageId, st, p3, time)); }

        Msg GroupInit(string code, Group g, string receiver)
        {
            var members = g.Ops.Concat(g.Monitors.Contains(receiver) && !g.Ops.Contains(receiver) ? new[] { receiver } : new string[0])
                .Select(o => o + "," + OpName(o) + "~" + (S["operator"].Find(o) == null ? "" : S["operator"].Get(S["operator"].Find(o), "WorkNo"))).Concat(g.V == null ? new string[0] : new[] { g.Page + "," + g.V.Name });
            return new Msg(code, "0", g.Id, g.V == null ? "-1" : g.V.Snid, g.Ops.Count + (g.V == null ? 0 : 1)).Row(members).Row(new[] { "" }).Row(g.Lines.Select(U));   // then the sound users and the chat so far
        }

        void StartChat(Group g, string opId)
        {
            var v = g.V;
            g.Ops.Add(opId); g.Start = Now();
            v.ServOp = opId; v.Talk = g.Start; v.Invited = null;
            To(opId, GroupInit("9112", g, opId));
            State(v, "2", opId, v.Talk, g.Page);
            Console.WriteLine("visitor " + v.Snid + " now chats with " + OpName(opId) + " in group " + g.Id);
        }

        void LeaveGroup(Group g, string opId)
        {
            g.Ops.Remove(opId); g.Monitors.Remove(opId); g.Audio.Remove(opId);
            foreach (var o in g.Ops.Concat(g.Monitors)) To(o, new Msg("9111", g.Id, "1", opId, OpName(opId)));
            if (g.Ops.Count == 0) EndGroup(g);
        }

        /// <summary>Closes a group and keeps its lines as a chat record (served by the web service lists).</summary>
        void EndGroup(Group g)
        {
            if (!groups.Remove(g.Id) || g.V == null) return;
            g.V.GroupId = null;
            All(new Msg("9071", g.V.Snid, g.Page, "3", "", Now()));   // the chat window closes
            if (g.Start == null) return;
            string op = g.V.ServOp, depId = S["operdept"].Where("OperID", op).Select(r => r[2]).FirstOrDefault() ?? "";
            S["chatrecord"].Add(g.Start, Now(), g.V.Snid, U(g.V.Name), op, depId, g.V.Snid, g.Invited ? "1" : "0", "", "", U(string.Join("\n", g.Lines)), "", "", g.Id);
        }

        /// <summary>
        /// Writes what is known of the visitor who left leave-word id to uploads/leaveword/&lt;id&gt;.txt (the File column, whose content 9243 answers):
        /// CRLF lines, three parts split by a dashed line: visitor lines (FrmLeaveWord/HJVisiterInfo read lines 1,2,4-9,11-14),
        /// system lines, page track (HJBrowserTrack.ParseVisitorTrace1: two heading lines, then url^&amp;*name^&amp;*enter^&amp;*left).
        /// </summary>
        string VisitorFile(string id, string snid, Visitor v)
        {
            var page = v == null ? null : S["page"].Rows.FirstOrDefault(p => v.Url.StartsWith(p[1], StringComparison.OrdinalIgnoreCase));
            string url = v == null ? "" : v.Url, enter = v == null ? "" : v.Enter, dash = "\r\n" + new string('-', 69) + "\r\n";
            string info = string.Join("\r\n", "访客信息", "访客ID:\t\t" + snid, "访客昵称:\t" + (v == null ? snid : v.Name), "", "备注:\t\t" + (v == null ? "" : v.Note),
                "来源网页:" + url, "搜索引擎:\t", "关键字:\t", "IP:\t\t" + (v == null ? "" : v.Ip), "所在地区:\t", "", "浏览次数:\t1", "首次浏览:" + enter, "上次浏览:" + enter,
                "交谈次数:\t" + S["chatrecord"].Where("SNID", snid).Count());
            string sys = v == null ? "" : "操作系统:\tWindows\r\n浏览器:\t\tMozilla\r\n语言:\t\tzh-cn\r\n屏幕分辨率:\t1024 x 768";
            string track = "\r\n浏览轨迹\r\n" + (v == null ? "" : url + "^&*" + (page == null ? "" : page[2]) + "^&*" + enter + "^&*" + v.Left + "\r\n");
            string name = "leaveword/" + id + ".txt", file = Path.Combine(S.Folder, "uploads", name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, info + dash + sys + dash + track);
            return name;
        }
        string ReadFile(string name) { string f = Path.Combine(S.Folder, "uploads", name); return name != "" && File.Exists(f) ? File.ReadAllText(f) : ""; }

        void Leave(Visitor v)
        {
            Group g;
            if (v.GroupId != null && groups.TryGetValue(v.GroupId, out g))
            {
                foreach (var o in g.Ops.Concat(g.Monitors)) To(o, new Msg("9111", g.Id, "1", g.Page, v.Name));
                EndGroup(g);
            }
            v.Left = Now();
            State(v, "3", "", v.Left);
            Visitors.Remove(v.Snid);
        }

        /// <summary>
        /// One visitor command: visit &lt;snid&gt; [url] [name] · ask &lt;snid&gt; [text] · accept|refuse &lt;snid&gt; · say &lt;snid&gt; &lt;text&gt;
        /// · type &lt;snid&gt; &lt;text&gt; · leave &lt;snid&gt; · word &lt;snid&gt; &lt;email&gt; &lt;subject&gt; &lt;text&gt; · bulletin &lt;title&gt; &lt;text&gt; · list. Returns the answer line.
        /// </summary>
        public string Command(string line)
        {
            var p = (line ?? "").Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (p.Length == 0) return "";
            string cmd = p[0].ToLowerInvariant(), rest = p.Length > 1 ? p[1] : "";
            var a = rest.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string snid = a.Length > 0 ? a[0] : "", text = a.Length > 1 ? a[1] : "";
            lock (gate)
            {
                Visitor v = null;
                if (cmd != "visit" && cmd != "list" && cmd != "bulletin" && cmd != "word" && !Visitors.TryGetValue(snid, out v)) return "error: no visitor " + snid;
                Group g = v != null && v.GroupId != null && groups.ContainsKey(v.GroupId) ? groups[v.GroupId] : null;
                switch (cmd)
                {
                    case "visit":
                        {
                            if (snid == "") return "error: visit <snid> [url] [name]";
                            var blk = S["block"].Where("SNID", snid).FirstOrDefault(b => DateTime.Parse(b[2]) > DateTime.Now);
                            if (blk != null) return "refused: " + snid + " is blocked until " + blk[2];
                            var t = text.Split(new[] { ' ' }, 2);
                            string url = t[0] != "" ? t[0] : S["page"].Rows.Select(r => r[1]).FirstOrDefault() ?? "http://127.0.0.1/";
                            if (!Visitors.TryGetValue(snid, out v)) Visitors[snid] = v = new Visitor { Snid = snid, Name = t.Length > 1 ? t[1] : snid };
                            else State(v, "3", "", Now());   // the page it was on is left
                            v.PageId = Next(); v.Url = url; v.Enter = Now(); v.State = "0"; v.Left = "";
                            All(new Msg("9070", "0").Row(PageRecord(v)));
                            return "ok " + snid + " page " + v.PageId;
                        }
                    case "ask":
                        {
                            if (g != null) return "error: already in group " + g.Id;
                            g = new Group { Id = Next(), V = v, Page = "PAGE" + Next() };
                            groups[g.Id] = g; v.GroupId = g.Id; v.Req = Now(); v.Talk = ""; v.ChatState = "1";   // a new request, not yet taken
                            All(new Msg("9072", "0", g.Id).Row(PageRecord(v, g.Page)));
                            All(new Msg("9103", v.Snid, g.Page, g.Id, U(text)));
                            State(v, "1", "0", v.Req, g.Page);
                            return "ok group " + g.Id;
                        }
                    case "accept":
                    case "refuse":
                        {
                            if (v.Invited == null) return "error: " + snid + " has no invitation";
                            string op = v.Invited;
                            To(op, new Msg("9102", "0", v.PageId, cmd == "accept" ? "1" : "0"));
                            v.Invited = null;
                            State(v, "0", "", Now());
                            if (cmd == "refuse") return "ok refused";
                            g = new Group { Id = Next(), V = v, Invited = true, Page = "PAGE" + Next() };
                            groups[g.Id] = g; v.GroupId = g.Id; v.Req = Now(); v.ChatState = "0";   // the request time of an invited chat is its acceptance
                            All(new Msg("9074", "0", g.Id).Row(PageRecord(v, g.Page).Concat(Extras(v))));
                            StartChat(g, op);
                            return "ok group " + g.Id;
                        }
                    case "say":
                        {
                            if (g == null) return "error: " + snid + " is not chatting";
                            g.Lines.Add(Now() + " " + v.Name + ": " + text);
                            foreach (var o in g.Ops.Concat(g.Monitors)) To(o, new Msg("9105", g.Id, "0", g.Page, "-1", U(text)));
                            return "ok";
                        }
                    case "type":
                        if (g == null) return "error: " + snid + " is not chatting";
                        foreach (var o in g.Ops.Concat(g.Monitors)) To(o, new Msg("9109", g.Id, text));
                        return "ok";
                    case "leave": Leave(v); return "ok";
                    case "word":
                        {
                            var w = text.Split(new[] { ' ' }, 3);
                            if (snid == "" || w.Length < 3) return "error: word <snid> <email> <subject> <text>";
                            Visitors.TryGetValue(snid, out v);
                            var lw = S["leaveword"];
                            var r = lw.Add(snid, "0", S["department"].Rows.Select(d => d[0]).FirstOrDefault() ?? "", w[0], w[2], "", "", Now(), "", "", "", "0", "0", "", "",
                                v == null ? snid : v.Name, w[1], "");
                            lw.Set(r, "File", VisitorFile(r[0], snid, v));
                            var push = (string[])r.Clone();   // 9248 carries the content URL-encoded twice, attachment, subject and tel once
                            push[5] = U(U(r[5])); push[15] = U(r[15]); push[17] = U(r[17]); push[18] = U(r[18]);
                            All(new Msg("9248", push));
                            return "ok leaveword " + r[0];
                        }
                    case "bulletin":
                        {
                            var t = text == "" ? new[] { snid, "" } : new[] { snid, text };
                            var r = S["bulletin"].Add(t[0], t[1], "HJServer", Now(), "1", Now(), "0");
                            All(new Msg("9506", "0").Row(new[] { S["bulletin"].Line(r) }));
                            return "ok bulletin " + r[0];
                        }
                    case "list":
                        return string.Join(" | ", Visitors.Values.Select(x => x.Snid + " page " + x.PageId + " state " + x.State + (x.GroupId != null ? " group " + x.GroupId + " chat " + x.ChatState : "") + (x.Invited != null ? " invited" : "")))
                            + " || operators online: " + string.Join(",", Online.Select(o => OpName(o.OpId)));
                    default: return "error: unknown command " + cmd;
                }
            }
        }
        #endregion
    }

    static class Ext
    {
        public static object[] Prepend2(this object[] a, object first) { return new[] { first }.Concat(a).ToArray(); }
    }
}
