/*
 * Round-trips MsgPack through XMLParse. toStringPack writes the wire text with the parser, and the
 * parser's non-public ToPack, reached by reflection, reads an XmlDocument back into a MsgPack. The
 * tests pin the exact wire text, check that markup characters in arguments and fields come back
 * unchanged, and check that a pack with neither arguments nor data writes only the command
 * element.
 */
using System.Reflection;
using System.Xml;
using HJCommon.Communication;
using HJCommunication;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>005's MsgPack/RecordItem written by toStringPack (006's XMLParse) and read back by 006's parser.</summary>
    public class MsgPackTests
    {
        [Fact]
        public void ToStringPackWritesWireFormAndParsesBack()
        {
            RecordItem ri = new RecordItem();
            ri.Add("1;A;离线");
            ri.Add("3;C;在线");
            MsgPack mp = new MsgPack();
            mp.commandCode = "9005";
            mp.commandArgs = new string[] { "0", "3" };
            mp.datas = new RecordItem[] { ri };
            XMLParse parser = new XMLParse();

            string text = mp.toStringPack(parser);
            // The code and arguments are joined with ';' inside C, and each RecordItem becomes an
            // R holding one F per field; code 9005 with arguments 0 and 3 gives 9005;0;3.
            Assert.Equal("<M><C>9005;0;3</C><D><R><F>1;A;离线</F><F>3;C;在线</F></R></D></M>", text);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(text);
            // ToPack is non-public, so it is called by reflection on the same parser.
            MsgPack back = (MsgPack)typeof(XMLParse).GetMethod("ToPack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parser, new object[] { doc });
            Assert.Equal("9005", back.commandCode);
            Assert.Equal(new string[] { "0", "3" }, back.commandArgs);
            Assert.Single(back.datas);
            Assert.Equal(2, back.datas[0].length);
            Assert.Equal("3;C;在线", back.datas[0][1]);
        }

        [Fact]
        public void ValuesWithMarkupCharactersParseBackUnchanged()
        {
            RecordItem ri = new RecordItem();
            ri.Add("R&D <sales>");
            MsgPack mp = new MsgPack();
            mp.commandCode = "9253";
            mp.commandArgs = new string[] { "A&B" };
            mp.datas = new RecordItem[] { ri };
            XMLParse parser = new XMLParse();

            XmlDocument doc = new XmlDocument();
            // LoadXml succeeding shows that toStringPack escaped & and <, since raw ones would not
            // parse.
            doc.LoadXml(mp.toStringPack(parser));
            MsgPack back = (MsgPack)typeof(XMLParse).GetMethod("ToPack", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(parser, new object[] { doc });
            // Equal to the originals, so the escaping is undone on reading.
            Assert.Equal(new string[] { "A&B" }, back.commandArgs);
            Assert.Equal("R&D <sales>", back.datas[0][0]);
        }

        [Fact]
        public void NoArgsAndNoDatasGiveBareCommand()
        {
            MsgPack mp = new MsgPack();
            mp.commandCode = "9911";
            // With commandArgs and datas left unset there are no ';' arguments and no D element.
            Assert.Equal("<M><C>9911</C></M>", mp.toStringPack(new XMLParse()));
        }
    }
}
