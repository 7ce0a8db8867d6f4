// Stand-in for the vendor's chat servers: LS (login) and FS (functions) on one TCP port, the HTTP side (web service, update
// service, uploads) and the visitors' side typed as commands. Usage: mono HJServer.exe [port] [httpPort] [visitorPort]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace HJServer
{
    /// <summary>One client connection; OpId is set once the operator has logged in on it.</summary>
    public class Conn
    {
        public TcpClient Tcp;
        public string OpId, WebCode;
        public DateTime LoginTime;

        public void Send(Msg m)
        {
            var b = m.Frame();
            try { lock (this) Tcp.GetStream().Write(b, 0, b.Length); }
            catch (Exception) { }
            Console.WriteLine("> " + OpId + " " + m);
        }
    }

    public static class Program
    {
        public static int Port = 8080, HttpPort = 8081, VisitorPort = 8082;

        public static int Main(string[] args)
        {
            if (args.Length > 0) Port = int.Parse(args[0]);
            HttpPort = args.Length > 1 ? int.Parse(args[1]) : Port + 1;
            VisitorPort = args.Length > 2 ? int.Parse(args[2]) : Port + 2;
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HJServerData");
            var d = new Dispatcher(Store.Load(Path.Combine(dir, "data.xml")));
            new Web(d, HttpPort).Start();

            var ls = new TcpListener(IPAddress.Loopback, Port);
            ls.Start();
            new Thread(() => { while (true) { var t = ls.AcceptTcpClient(); new Thread(() => Serve(d, t)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();

            var vs = new TcpListener(IPAddress.Loopback, VisitorPort);
            vs.Start();
            new Thread(() => { while (true) { var t = vs.AcceptTcpClient(); new Thread(() => Visitor(d, t)) { IsBackground = true }.Start(); } }) { IsBackground = true }.Start();

            Console.WriteLine("HJServer: LS/FS tcp 127.0.0.1:" + Port + ", http 127.0.0.1:" + HttpPort + ", visitor commands on stdin and tcp 127.0.0.1:" + VisitorPort);
            string line;
            while ((line = Console.ReadLine()) != null) Console.WriteLine(d.Command(line));
            Thread.Sleep(Timeout.Infinite);   // stdin closed (run in background): keep serving
            return 0;
        }

        /// <summary>Reads '$'...'^' frames from one client; a bare 0x00 is the client's heartbeat.</summary>
        static void Serve(Dispatcher d, TcpClient t)
        {
            var c = new Conn { Tcp = t };
            var buf = new List<byte>();
            var s = t.GetStream();
            var b = new byte[4096];
            try
            {
                int n;
                while ((n = s.Read(b, 0, b.Length)) > 0)
                {
                    for (int i = 0; i < n; i++)
                    {
                        if (b[i] == (byte)'$') buf.Clear();
                        else if (b[i] == (byte)'^')
                        {
                            var body = Encoding.UTF8.GetString(buf.ToArray());
                            buf.Clear();
                            Console.WriteLine("< " + c.OpId + " " + body);
                            var m = Msg.Parse(body);
                            if (m != null) d.Handle(c, m);
                        }
                        else if (b[i] != 0) buf.Add(b[i]);
                    }
                }
            }
            catch (Exception e) { Console.WriteLine("connection: " + e.Message); }
            d.Closed(c);
            t.Close();
        }

        /// <summary>The visitor side over loopback: one command a line, one answer line back.</summary>
        static void Visitor(Dispatcher d, TcpClient t)
        {
            using (t)
            using (var r = new StreamReader(t.GetStream(), Encoding.UTF8))
            using (var w = new StreamWriter(t.GetStream(), new UTF8Encoding(false)) { AutoFlush = true })
            {
                string line;
                while ((line = r.ReadLine()) != null) w.WriteLine(d.Command(line));
            }
        }
    }
}
