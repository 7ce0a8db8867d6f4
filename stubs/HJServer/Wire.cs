// Stand-in for the vendor's LS/FS wire protocol: one message = '$' + <M><C>code;args</C><D><R><F>..</F></R></D></M> + '^', UTF-8,
// as the client's 006_HJCommunication (XMLParse, MsgParse) reads and writes it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace HJServer
{
    /// <summary>One message: command code, its ';' arguments and its records (each a list of fields).</summary>
    public class Msg
    {
        public string Code;
        public string[] Args = new string[0];
        public List<List<string>> Rows = new List<List<string>>();

        public Msg(string code, params object[] args)
        {
            Code = code;
            Args = args.Select(a => a == null ? "" : a.ToString()).ToArray();
        }

        public Msg Row(IEnumerable<string> fields) { Rows.Add(fields.ToList()); return this; }

        /// <summary>Argument i, or "" when the client sent fewer.</summary>
        public string A(int i) { return i < Args.Length ? Args[i] : ""; }

        public override string ToString()
        {
            var sb = new StringBuilder("<M><C>").Append(Esc(Code));
            foreach (var a in Args) sb.Append(';').Append(Esc(a));
            sb.Append("</C>");
            if (Rows.Count > 0)
            {
                sb.Append("<D>");
                foreach (var r in Rows)
                {
                    sb.Append("<R>");
                    foreach (var f in r) sb.Append("<F>").Append(Esc(f)).Append("</F>");
                    sb.Append("</R>");
                }
                sb.Append("</D>");
            }
            return sb.Append("</M>").ToString();
        }

        /// <summary>The framed bytes sent to the client; '$' and '^' never appear inside a frame.</summary>
        public byte[] Frame() { return Encoding.UTF8.GetBytes("$" + ToString() + "^"); }

        static string Esc(string s)
        {
            return (s ?? "").Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("$", "&#36;").Replace("^", "&#94;");
        }

        /// <summary>Reads one frame body. The client does not escape what it sends, so a body that is not XML is read by pattern.</summary>
        public static Msg Parse(string body)
        {
            string c; var rows = new List<List<string>>();
            try
            {
                var doc = new XmlDocument { XmlResolver = null };
                doc.LoadXml(body);
                c = doc.SelectSingleNode("/M/C").InnerText;
                foreach (XmlNode r in doc.SelectNodes("/M/D/R"))
                    rows.Add(r.SelectNodes("F").Cast<XmlNode>().Select(f => f.InnerText).ToList());
            }
            catch (Exception)
            {
                var mc = Regex.Match(body, "<C>(.*?)</C>", RegexOptions.Singleline);
                if (!mc.Success) return null;
                c = mc.Groups[1].Value;
                foreach (Match r in Regex.Matches(body, "<R>(.*?)</R>", RegexOptions.Singleline))
                    rows.Add(Regex.Matches(r.Groups[1].Value, "<F>(.*?)</F>", RegexOptions.Singleline).Cast<Match>().Select(f => f.Groups[1].Value).ToList());
            }
            int i = c.IndexOf(';');
            var m = new Msg(i < 0 ? c.Trim() : c.Substring(0, i).Trim());
            if (i >= 0) m.Args = c.Substring(i + 1).Split(';');
            m.Rows = rows;
            return m;
        }
    }
}
