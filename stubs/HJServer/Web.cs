// Stand-in for the vendor's HTTP side: the web service behind HJCommunicationWeb (SOAP, key/value rows), the update service
// AutoLoad/HJAutoUpload.asmx (SOAP, as the 008 proxy calls it), the upload page vt/upload/screenImagesSave.php, the
// GETs of uploaded files and chat records, and the pages the client opens (security code and check, signature).
// One HttpListener on 127.0.0.1; data from the same Store as the TCP side.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace HJServer
{
    /// <summary>
    /// Listens with one HttpListener on loopback and hands each request to a thread-pool worker,
    /// which routes it by method and path to SOAP handlers for the update and data services,
    /// multipart uploads, security-code and signature pages, chat-record pages or file reads under
    /// /data/. SOAP bodies are unwrapped, the element's local name picks the case, and results are
    /// wrapped in a NameResponse element, or in a fault with status 500 when the handler throws.
    /// Data comes from the Dispatcher's Store, read under a lock on the Dispatcher. A security code
    /// must be issued before a check can pass, and each code passes only once.
    /// </summary>
    public class Web
    {
        public const string Ns = "http://tempuri.org/";
        readonly Dispatcher d;
        readonly HttpListener http = new HttpListener();
        readonly string files, updates;
        const int Chunk = 4096;

        public static string Url(string path) { return "http://127.0.0.1:" + Program.HttpPort + path; }

        public Web(Dispatcher d, int port)
        {
            this.d = d;
            files = Path.Combine(d.S.Folder, "uploads");
            updates = Path.Combine(d.S.Folder, "updates");
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            http.Start();
            new Thread(() => { while (true) { var c = http.GetContext(); ThreadPool.QueueUserWorkItem(_ => Serve(c)); } }) { IsBackground = true }.Start();
        }

        void Serve(HttpListenerContext c)
        {
            string path = c.Request.Url.AbsolutePath;
            Console.WriteLine("http " + c.Request.HttpMethod + " " + c.Request.Url.PathAndQuery);
            try
            {
                if (c.Request.HttpMethod == "POST" && path.EndsWith("/HJAutoUpload.asmx", StringComparison.OrdinalIgnoreCase)) Soap(c, Update);
                else if (c.Request.HttpMethod == "POST" && path == "/services/HJWebService") Soap(c, Service);
                else if (c.Request.HttpMethod == "POST" && (path == "/vt/upload/screenImagesSave.php" || path == "/vt/upload/uploadfilesave.php")) Upload(c);
                else if (path == "/common/securityCode.php" || path == "/common/securityCheck.php" || path == "/code5/emailCode.php") Page(c, path);
                else if (path.StartsWith("/data/chatrecord/") || path.StartsWith("/data/chatpack/")) Text(c, 200, ChatHtml(path), "text/html; charset=utf-8");
                else if (path.StartsWith("/data/"))
                {
                    string f = Path.GetFullPath(Path.Combine(files, HttpUtility.UrlDecode(path.Substring(6))));
                    if (!f.StartsWith(files) || !File.Exists(f)) Text(c, 404, "not found", "text/plain");
                    else { var b = File.ReadAllBytes(f); c.Response.ContentLength64 = b.Length; c.Response.OutputStream.Write(b, 0, b.Length); }
                }
                else Text(c, 404, "not found", "text/plain");
            }
            catch (Exception e) { Console.WriteLine("http error: " + e); try { Text(c, 500, e.Message, "text/plain"); } catch (Exception) { } }
            c.Response.Close();
        }

        static void Text(HttpListenerContext c, int status, string s, string type)
        {
            var b = Encoding.UTF8.GetBytes(s);
            c.Response.StatusCode = status; c.Response.ContentType = type; c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
        }

        #region SOAP 1.1 document/literal, wrapped: <m xmlns="http://tempuri.org/"><p>..</p></m> -> <mResponse><mResult>..</mResult>[out params]</mResponse>
        void Soap(HttpListenerContext c, Func<string, XElement, List<XElement>> method)
        {
            var body = XDocument.Load(c.Request.InputStream).Descendants().First(e => e.Name.LocalName == "Body").Elements().First();
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/", ns = Ns;
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance", xsd = "http://www.w3.org/2001/XMLSchema";
            XElement answer;
            try { answer = new XElement(ns + (body.Name.LocalName + "Response"), method(body.Name.LocalName, body)); }
            catch (Exception e)
            {
                answer = new XElement(soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", e.Message));
                c.Response.StatusCode = 500;
            }
            var env = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XAttribute(XNamespace.Xmlns + "xsi", xsi),
                new XAttribute(XNamespace.Xmlns + "xsd", xsd), new XElement(soap + "Body", answer));
            var b = new UTF8Encoding(false).GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + env.ToString(SaveOptions.DisableFormatting));
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.ContentLength64 = b.Length;
            c.Response.OutputStream.Write(b, 0, b.Length);
        }

        static string P(XElement call, string name) { var e = call.Elements().FirstOrDefault(x => x.Name.LocalName == name); return e == null ? "" : e.Value; }
        static XElement E(string name, object content) { return new XElement(XName.Get(name, Ns), content); }
        static XElement Strings(string name, IEnumerable<string> items) { return E(name, items.Select(s => E("string", s))); }
        #endregion

        #region update service
        /// <summary>updates/&lt;version&gt;/... : each folder holds the files of that version, with their sub-folders.</summary>
        List<string> Versions() { return Directory.Exists(updates) ? Directory.GetDirectories(updates).Select(Path.GetFileName).OrderBy(v => v, StringComparer.Ordinal).ToList() : new List<string>(); }

        /// <summary>Files newer than the local version as "version\relative\path", newest copy of each relative path.</summary>
        List<string> NewFiles(string local)
        {
            var byPath = new Dictionary<string, string>();
            foreach (var v in Versions().Where(v => string.CompareOrdinal(v, local) > 0))
                foreach (var f in Directory.GetFiles(Path.Combine(updates, v), "*", SearchOption.AllDirectories))
                    byPath[f.Substring(Path.Combine(updates, v).Length + 1).Replace('/', '\\')] = v;
            return byPath.Select(p => p.Value + "\\" + p.Key).OrderBy(s => s).ToList();
        }
        string FilePath(string name) { var f = Path.GetFullPath(Path.Combine(updates, name.Replace('\\', '/'))); if (!f.StartsWith(updates) || !File.Exists(f)) throw new FileNotFoundException(name); return f; }

        List<XElement> Update(string m, XElement call)
        {
            string local = P(call, "localVersion"), last = Versions().LastOrDefault() ?? "";
            switch (m)
            {
                case "GetLastVersion": return new List<XElement> { E("GetLastVersionResult", last) };
                case "GetDownLoadSize": return new List<XElement> { E("GetDownLoadSizeResult", Chunk) };
                case "NeedUpdate": return new List<XElement> { E("NeedUpdateResult", last != "" ? "true" : "false") };
                case "NNeedShowInfor": return new List<XElement> { E("NNeedShowInforResult", NewFiles(local).Count) };
                case "GetNewFiles": return new List<XElement> { Strings("GetNewFilesResult", NewFiles(local)) };
                case "GetNeedUpdateFileSize": return new List<XElement> { E("GetNeedUpdateFileSizeResult", NewFiles(local).Sum(f => new FileInfo(FilePath(f)).Length) / 1024.0) };
                case "GetUpdateFilesPath":
                    return new List<XElement> { Strings("GetUpdateFilesPathResult", NewFiles(local).Select(f => { var rel = f.Substring(f.IndexOf('\\') + 1); int i = rel.LastIndexOf('\\'); return i < 0 ? "" : rel.Substring(0, i); })) };
                case "GetLengthByFileName": return new List<XElement> { E("GetLengthByFileNameResult", new FileInfo(FilePath(P(call, "fileName"))).Length) };
                case "GetByteCounts":
                    {
                        long len = new FileInfo(FilePath(P(call, "fileName"))).Length;
                        return new List<XElement> { E("GetByteCountsResult", (len + Chunk - 1) / Chunk), E("fileLength", len) };
                    }
                case "GetStreamByFileName":
                    {
                        var all = File.ReadAllBytes(FilePath(P(call, "fileName")));
                        int idx = int.Parse(P(call, "startIndex")), from = (idx - 1) * Chunk;   // startIndex counts chunks from 1; the caller keeps what we return
                        var part = all.Skip(Math.Max(0, from)).Take(Chunk).ToArray();
                        return new List<XElement> { E("GetStreamByFileNameResult", Convert.ToBase64String(part)), E("startIndex", idx + 1) };
                    }
                default: throw new InvalidOperationException("no method " + m);
            }
        }
        #endregion

        #region web service (HJCommunicationWeb): getData(code, request) -> rows of string2anyTypeMapEntry
        List<XElement> Service(string m, XElement call)
        {
            if (m != "getData") throw new InvalidOperationException("no method " + m);
            var req = call.Descendants().Where(e => e.Name.LocalName == "string2anyTypeMapEntry")
                .ToDictionary(e => P(e, "key"), e => P(e, "value"));
            Func<string, string> q = k => req.ContainsKey(k) ? req[k] : "";
            List<Dictionary<string, string>> rows;
            lock (d) rows = Rows(q);
            XNamespace xsi = "http://www.w3.org/2001/XMLSchema-instance";
            return new List<XElement> { E("getDataResult", rows.Select(r => E("ArrayOfString2anyTypeMapEntry",
                r.Select(kv => E("string2anyTypeMapEntry", new object[] { E("key", kv.Key), E("value", new object[] { new XAttribute(xsi + "type", "xsd:string"), kv.Value }) }))))) };
        }

        static bool InDays(string date, string from, string to)
        {
            DateTime d, f, t;
            if (!DateTime.TryParse(date, out d)) return true;
            if (DateTime.TryParse(from, out f) && d < f.Date) return false;
            if (DateTime.TryParse(to, out t) && d >= t.Date.AddDays(1)) return false;
            return true;
        }
        static IEnumerable<T> Page<T>(IEnumerable<T> rows, Func<string, string> q)
        {
            int skip, take;
            if (int.TryParse(q("startRow"), out skip)) rows = rows.Skip(skip);
            return int.TryParse(q("endRow"), out take) && take > 0 ? rows.Take(take) : rows;
        }
        static string U(string s) { return HttpUtility.UrlEncode(s ?? "", Encoding.UTF8); }

        List<Dictionary<string, string>> Rows(Func<string, string> q)
        {
            var S = d.S;
            switch (q("type"))
            {
                case "1":
                case "2":
                    {
                        var t = S["leaveword"]; var deps = q("departList").Split(',', ';').Where(x => x != "").ToList();
                        var rows = t.Rows.Where(r => deps.Count == 0 || deps.Contains("0") || deps.Contains(t.Get(r, "Dept")))
                            .Where(r => q("depId") == "" || q("depId") == "0" || t.Get(r, "Dept") == q("depId"))
                            .Where(r => InDays(t.Get(r, "Date"), q("startTime"), q("endTime")))
                            .Where(r => q("title") == "" || t.Get(r, "Subject").Contains(q("title")))
                            .Where(r => q("isReply") == "" || t.Get(r, "Status") == q("isReply"))
                            .OrderByDescending(r => t.Get(r, "Date")).ToList();
                        if (q("type") == "1") return new List<Dictionary<string, string>> { new Dictionary<string, string> { { "count", rows.Count.ToString() } } };
                        return Page(rows, q).Select(r => new Dictionary<string, string> {
                            { "li_id", r[0] }, { "li_snid", t.Get(r, "SNID") }, { "li_dep_id", t.Get(r, "Dept") }, { "li_op_id", t.Get(r, "RecvOp") },
                            { "li_class", t.Get(r, "RecvType") }, { "li_name", t.Get(r, "Name") }, { "li_tel", t.Get(r, "Tel") }, { "li_email", t.Get(r, "Email") },
                            { "li_title", t.Get(r, "Subject") }, { "li_content", U(t.Get(r, "Content")) }, { "li_audio_file_url", U(t.Get(r, "Sound")) },
                            { "li_attach_url", U(t.Get(r, "Attach")) }, { "li_send_time", t.Get(r, "Date") }, { "li_file_url", U(t.Get(r, "File")) },
                            { "li_memo", t.Get(r, "Remark") }, { "li_view_op_id", t.Get(r, "Reader") }, { "li_company_name", S["company"].Get(S["company"].Rows[0], "CompanyName") },
                            { "li_replydate", t.Get(r, "RespDate") }, { "li_status", t.Get(r, "Status") } }).ToList();
                    }
                case "3":
                    {
                        var t = S["provision"]; var deps = q("departList").Split(',', ';').Where(x => x != "").ToList();
                        return t.Rows.Where(r => deps.Count == 0 || deps.Contains("0") || deps.Contains(t.Get(r, "Dept")) || t.Get(r, "Dept") == "0")
                            .Select(r => new Dictionary<string, string> {
                                { "ca_id", r[0] }, { "ca_company", t.Get(r, "Co") }, { "ca_operator", t.Get(r, "Op") }, { "ca_department", t.Get(r, "Dept") },
                                { "ca_status", t.Get(r, "Status") }, { "ca_subject", t.Get(r, "Subject") }, { "ca_msg", t.Get(r, "Content") }, { "ca_type", t.Get(r, "Type") },
                                { "ca_docurl", t.Get(r, "DocUrl") }, { "ca_count", t.Get(r, "Count") == "" ? "0" : t.Get(r, "Count") }, { "ca_date_mt", t.Get(r, "ModDate") } }).ToList();
                    }
                case "4":
                case "5":
                case "7":
                case "8":
                    {
                        var t = S["chatrecord"]; var ops = q("operatorIdList").Split(',', ';').Where(x => x != "" && x != "0").ToList();
                        IEnumerable<string[]> rows = t.Rows;
                        if (q("type") == "7") rows = rows.Where(r => t.Get(r, "SNID") == q("snid"));
                        else rows = rows.Where(r => ops.Count == 0 || ops.Contains(t.Get(r, "OpID")))
                            .Where(r => InDays(t.Get(r, "Start"), q("startTime"), q("endTime")))
                            .Where(r => q("inviteType") == "" || q("inviteType") == "-1" || t.Get(r, "ChatType") == q("inviteType"))
                            .Where(r => q("keyword") == "" || HttpUtility.UrlDecode(t.Get(r, "Content")).Contains(q("keyword")))
                            .Where(r => q("nickname") == "" || HttpUtility.UrlDecode(t.Get(r, "Nickname")).Contains(q("nickname")));
                        var list = rows.OrderByDescending(r => t.Get(r, "Start")).ToList();
                        if (q("type") == "4") return new List<Dictionary<string, string>> { new Dictionary<string, string> { { "count", list.Count.ToString() } } };
                        return (q("type") == "5" ? Page(list, q) : list).Select(r => new Dictionary<string, string> {
                            { "cr_id", r[0] }, { "cr_chat_start_time", t.Get(r, "Start") }, { "cr_chat_end_time", t.Get(r, "End") }, { "cr_snid", t.Get(r, "SNID") },
                            { "cr_nickname", t.Get(r, "Nickname") }, { "cr_op_id", t.Get(r, "OpID") }, { "cr_op_dep_id", t.Get(r, "DepID") }, { "cr_user_id", t.Get(r, "UserID") },
                            { "cr_chat_type", t.Get(r, "ChatType") }, { "cr_note", t.Get(r, "Note") }, { "cr_op_remark", t.Get(r, "Remark") },
                            { "cr_chat_content", HttpUtility.UrlDecode(t.Get(r, "Content")) }, { "cr_company", S["company"].Get(S["company"].Rows[0], "CompanyID") } }).ToList();
                    }
                case "6":
                    {
                        Store.Table t;
                        return new List<Dictionary<string, string>> { new Dictionary<string, string> { { "version", S.Tables.TryGetValue(q("tableName"), out t) ? t.Version.ToString() : "0" } } };
                    }
                default: return new List<Dictionary<string, string>> { new Dictionary<string, string> { { "error", "unknown type " + q("type") } } };
            }
        }
        #endregion

        #region web pages the client opens: security code and check (MakePwdUrl, CommonCheckUrl), signature (SPSign)
        readonly HashSet<string> issued = new HashSet<string>();   // "com|MD5" of each security code given out, until it is used
        static readonly Dictionary<string, string> Asked = new Dictionary<string, string> { { "code5", "生成代码" }, { "report", "统计报表" }, { "chatWindow", "对话窗口按钮设置" }, { "tip", "访客端提示语" }, { "voip", "电话设置" } };

        /// <summary>
        /// securityCode.php?com= : "|" + a 6-character code (the client reads the 6 characters after '|', or the text without '|').
        /// securityCheck.php?com=&amp;opid=&amp;pwd=&amp;mid= : pwd must be MD5(com + salts + code) in upper-case hex, as the client's MakePassword
        /// computes it from the code given out; then a page naming what mid asks for and the company. emailCode.php?company=&amp;opid= : the signature.
        /// </summary>
        void Page(HttpListenerContext c, string path)
        {
            var q = c.Request.QueryString;
            lock (d)
            {
                var co = d.S["company"].Rows[0]; string coId = d.S["company"].Get(co, "CompanyID"), coName = d.S["company"].Get(co, "CompanyName");
                var op = d.S["operator"].Find(q["opid"] ?? "");
                if ((q["com"] ?? q["company"]) != coId || (path != "/common/securityCode.php" && op == null)) { Text(c, 403, "unknown company or operator", "text/plain"); return; }
                if (path == "/common/securityCode.php")
                {
                    string code = Guid.NewGuid().ToString("N").Substring(0, 6).ToUpperInvariant();
                    issued.Add(coId + "|" + Md5(coId + "SALT_PREFIX_PLACEHOLDER" + code + "SALT_SUFFIX_PLACEHOLDER"));
                    Text(c, 200, "|" + code, "text/html; charset=utf-8");
                    return;
                }
                string opName = d.S["operator"].Get(op, "Name"), html;
                if (path == "/code5/emailCode.php")
                    html = "<h3>个人签名档</h3><p>" + SecurityElement.Escape(opName + " · " + coName) + "</p><textarea cols=\"60\" rows=\"5\">" + SecurityElement.Escape(opName + "<br>" +
                        d.S["operator"].Get(op, "Duty") + "<br>" + coName + "<br>" + d.S["operator"].Get(op, "Tel") + "<br><a href=\"mailto:" + d.S["operator"].Get(op, "Email") + "\">" + d.S["operator"].Get(op, "Email") + "</a>") + "</textarea>";
                else if (!issued.Remove(coId + "|" + (q["pwd"] ?? "").ToUpperInvariant())) { Text(c, 403, "security check failed", "text/plain"); return; }
                else
                {
                    string what = Asked.ContainsKey(q["mid"] ?? "") ? Asked[q["mid"]] : q["mid"];
                    html = "<h3>" + SecurityElement.Escape(what) + "</h3><p>" + SecurityElement.Escape(coName + " (" + coId + ") · " + opName) + "</p>";
                }
                Text(c, 200, "<html><head><meta charset=\"utf-8\"></head><body>" + html + "</body></html>", "text/html; charset=utf-8");
            }
        }
        static string Md5(string s) { using (var m = MD5.Create()) return string.Concat(m.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("X2"))); }
        #endregion

        #region uploads and chat record pages
        /// <summary>WebClient.UploadFile: multipart/form-data, one file part. ft=3 (预存文件) goes to data/presavefile under the name asked for, ft=1 to data/screenimages, else data/files.</summary>
        void Upload(HttpListenerContext c)
        {
            string name = Path.GetFileName(c.Request.QueryString["filename"] ?? "");
            string folder = c.Request.QueryString["ft"] == "3" ? "presavefile" : c.Request.QueryString["ft"] == "1" ? "screenimages" : "files";
            var ms = new MemoryStream(); c.Request.InputStream.CopyTo(ms);
            var all = ms.ToArray();
            var boundary = Encoding.ASCII.GetBytes("--" + c.Request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"'));
            int start = IndexOf(all, Encoding.ASCII.GetBytes("\r\n\r\n"), IndexOf(all, boundary, 0)) + 4;
            int end = IndexOf(all, boundary, start) - 2;
            if (name == "" || start < 4 || end < start) { Text(c, 200, "error", "text/plain"); return; }
            // 预存文件的快捷键存的是客户端所要的文件名 (已含公司、工号和时间)，所以按这个名字存放
            string stored = folder == "presavefile" ? name : DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + name;
            Directory.CreateDirectory(Path.Combine(files, folder));
            File.WriteAllBytes(Path.Combine(files, folder, stored), all.Skip(start).Take(end - start).ToArray());
            // 截图 (ft=1) 的回答直接作为 <img src> 插入对话，预存文件 (ft=3) 的回答存为文件地址 (查看、发给访客)，所以都给出完整地址
            Text(c, 200, folder != "files" ? Url("/data/" + folder + "/" + stored) : stored, "text/plain");
        }
        static int IndexOf(byte[] a, byte[] p, int from)
        {
            for (int i = Math.Max(0, from); i <= a.Length - p.Length; i++)
            {
                int j = 0; while (j < p.Length && a[i + j] == p[j]) j++;
                if (j == p.Length) return i;
            }
            return -1;
        }

        /// <summary>/data/chatrecord/&lt;id&gt;.html (9156) and /data/chatpack/&lt;date|all&gt;.html (9157): the chat lines as a page.</summary>
        string ChatHtml(string path)
        {
            string key = Path.GetFileNameWithoutExtension(path);
            lock (d)
            {
                var t = d.S["chatrecord"];
                var rows = path.StartsWith("/data/chatrecord/") ? t.Rows.Where(r => r[0] == key) : t.Rows.Where(r => key == "all" || t.Get(r, "Start").StartsWith(key));
                return "<html><head><meta charset=\"utf-8\"></head><body>" + string.Concat(rows.Select(r =>
                    "<h3>" + SecurityElement.Escape(t.Get(r, "Start") + " " + HttpUtility.UrlDecode(t.Get(r, "Nickname"))) + "</h3><pre>" +
                    SecurityElement.Escape(HttpUtility.UrlDecode(t.Get(r, "Content"))) + "</pre>" + (t.Get(r, "Note") == "" ? "" : "<br>" + SecurityElement.Escape(t.Get(r, "Note"))))) + "</body></html>";
            }
        }
        #endregion
    }
}
