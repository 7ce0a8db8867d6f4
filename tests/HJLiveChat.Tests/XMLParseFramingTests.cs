/*
 * Feeds '$'…'^' framed messages to a MsgParse bound to a fake ISocketClient and checks what the
 * XMLParse above it raises through MsgComing. Each test pushes bytes in chosen read sizes, and the
 * handler appends the key and MsgPack to shared lists, so a test can check how many messages were
 * complete after each read. A message's C element splits on ';' into commandCode and commandArgs,
 * and each R under D becomes one RecordItem of F fields.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using HJCommon.Communication;
using HJCommunication;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>006 XMLParse/MsgParse: '$'…'^' frames cut out of the byte stream however the reads fall.</summary>
    public class XMLParseFramingTests
    {
        /// <summary>Stands in for SocketClient: hands the bytes given to it to the parser as one read.</summary>
        class FeedSocket : ISocketClient
        {
            public event ErrorHandler Error;
            public event DataReceivedHandler DataReceived;
            public event SendedHandler Sended;
            public void bindAnSocket(Socket socket) { }
            public bool connect(string ip, int port) { return true; }
            public void startReadFromSocket() { }
            public void Send(byte[] msg) { }
            public void StopSocket() { }

            public void Read(string s) { Read(Encoding.UTF8.GetBytes(s)); }
            /// <summary>
            /// Passes the whole array with its full length as one BuffClip, so each call is exactly
            /// one socket read as the parser sees it.
            /// </summary>
            public void Read(byte[] b) { DataReceived(new BuffClip(b, b.Length, this)); }
        }

        readonly FeedSocket socket = new FeedSocket();
        readonly List<MsgPack> packs = new List<MsgPack>();
        readonly List<string> keys = new List<string>();

        /// <summary>
        /// xUnit creates this class per test, so the lists start empty and the parser holds no
        /// bytes left over from another test.
        /// </summary>
        public XMLParseFramingTests()
        {
            XMLParse xp = new XMLParse();
            MsgParse mp = new MsgParse();
            // Binds with "$" as the frame start and "^" as the end; "FS" is the key every
            // MsgComing event then reports.
            mp.bindToSocketClient(socket, 0, Encoding.UTF8, "$", "^");
            xp.BindToIMsgParse("FS", mp);
            xp.MsgComing += (key, pack) => { keys.Add(key); packs.Add(pack); };
        }

        const string First = "$<M><C>9000;0;127.0.0.1;9001;ID1</C></M>^";
        const string Second = "$<M><C>9005;0;3</C><D><R><F>1;A;离线</F><F>3;C;在线</F></R></D></M>^";

        void AssertBoth()
        {
            Assert.Equal(2, packs.Count);
            Assert.Equal(new[] { "FS", "FS" }, keys.ToArray());
            Assert.Equal("9000", packs[0].commandCode);
            Assert.Equal(new[] { "0", "127.0.0.1", "9001", "ID1" }, packs[0].commandArgs);
            // First has no D element, so its datas stay null rather than empty.
            Assert.Null(packs[0].datas);
            Assert.Equal("9005", packs[1].commandCode);
            Assert.Equal(new[] { "0", "3" }, packs[1].commandArgs);
            Assert.Single(packs[1].datas);
            // Second holds one R with two F fields; index 1 is the second field.
            Assert.Equal(2, packs[1].datas[0].length);
            Assert.Equal("3;C;在线", packs[1].datas[0][1]);
        }

        [Fact]
        public void TwoMessagesInOneRead()
        {
            socket.Read(First + Second);
            AssertBoth();
        }

        [Fact]
        public void OneMessageSplitOverTwoReads()
        {
            byte[] all = Encoding.UTF8.GetBytes(First + Second);
            // cut inside the second message, in the middle of a multi-byte character
            int cut = Encoding.UTF8.GetByteCount(First + "$<M><C>9005;0;3</C><D><R><F>1;A;离") + 1;
            socket.Read(all.Take(cut));
            // Only First is complete after the first read; Second waits for its remaining bytes.
            Assert.Single(packs);
            socket.Read(all.Skip(cut));
            AssertBoth();
        }

        [Fact]
        public void HeartbeatByteBetweenMessages()
        {
            List<byte> b = new List<byte>(Encoding.UTF8.GetBytes(First));
            // A lone zero byte outside any frame must yield no pack and must not disturb the
            // parsing of Second.
            b.Add(0);
            b.AddRange(Encoding.UTF8.GetBytes(Second));
            socket.Read(b.ToArray());
            AssertBoth();
        }

        [Fact]
        public void PackToStringIsReadBack()
        {
            // This parser only serializes; the read-back goes through the instance bound in the
            // constructor, which fills packs.
            XMLParse xp = new XMLParse();
            MsgPack mp = new MsgPack();
            mp.commandCode = "9182";
            mp.commandArgs = new string[] { "7", "CO1", "售后" };
            RecordItem ri = new RecordItem();
            ri.Add("1");
            ri.Add("12");
            mp.datas = new RecordItem[] { ri };
            string s = mp.toStringPack(xp);
            // The serialized form carries no frame marks, so the test adds '$' and '^' before
            // feeding it.
            Assert.Equal("<M><C>9182;7;CO1;售后</C><D><R><F>1</F><F>12</F></R></D></M>", s);
            socket.Read("$" + s + "^");
            Assert.Equal("9182", packs[0].commandCode);
            Assert.Equal(mp.commandArgs, packs[0].commandArgs);
            Assert.Equal("12", packs[0].datas[0][1]);
        }
    }

    static class ByteSlices
    {
        /// <summary>
        /// Take copies the first n bytes and Skip copies the rest from n on, so with the same n the
        /// two pieces rejoin into the original. n must lie between 0 and the array length.
        /// </summary>
        public static byte[] Take(this byte[] b, int n) { byte[] r = new byte[n]; System.Array.Copy(b, r, n); return r; }
        public static byte[] Skip(this byte[] b, int n) { byte[] r = new byte[b.Length - n]; System.Array.Copy(b, n, r, 0, r.Length); return r; }
    }
}
