using flashCommunication;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>The XML that Flash's ExternalInterface hands to the host, parsed by 001's Parameter.</summary>
    public class FlashParameterTests
    {
        [Fact]
        public void ParsesExternalInterfaceArguments()
        {
            Parameter p = Parameter.ParseToParameter("<arguments><string>upload</string><number>3</number></arguments>");
            Assert.Equal("array", p.Type);
            Assert.Equal(2, p.Length);
            Parameter[] args = (Parameter[])p.Data;
            Assert.Equal("upload", args[0].Data);
            Assert.Equal("string", args[0].Type);
        }
    }
}
