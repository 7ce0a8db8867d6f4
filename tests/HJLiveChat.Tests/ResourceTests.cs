/*
 * Checks the embedded resources through two singletons: HJResourceManager looks up string keys,
 * formats arguments into them and returns XML menus and images by file name, while ProjectResource
 * exposes the main menu as an already parsed XmlDocument.
 */
using System.Xml;
using Resource.CalmeVan;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>011's embedded resources: the string table, the menus and the images, read the way 010 reads them.</summary>
    public class ResourceTests
    {
        [Fact]
        public void GetStringFindsAKeyInTheTable()
        {
            Assert.Equal("提示", HJResourceManager.Instance.GetString("SCommonMessageBoxInformationTitle"));
        }

        [Fact]
        public void GetStringOfAnUnknownKeyIsEmpty()
        {
            // An unknown key comes back as the empty string, not as null and not as an exception.
            Assert.Equal("", HJResourceManager.Instance.GetString("NoSuchKey"));
        }

        [Fact]
        public void GetStringFillsTheFormatArguments()
        {
            // The "200" argument is formatted into the placeholder of the table entry, so the
            // whole sentence comes back with the size in it.
            Assert.Equal("文件大小不能超过 200KB。", HJResourceManager.Instance.GetString("SMainUIMaxFileSize", "200"));
        }

        [Fact]
        public void MainMenuLoadsAndEveryItemNamesACommand()
        {
            XmlDocument doc = ProjectResource.Instance.MainMenuDocument;
            Assert.Equal("MyState", doc.DocumentElement.SelectSingleNode("MenuItem[@Key='MyState']").Attributes["Key"].Value);
            Assert.Equal("HJMainUI.Pattens.HelpCommand.ManualCommand",
                doc.SelectSingleNode("//MenuItem[@Key='Manual']").Attributes["AssemblyName"].Value);
            // The XPath keeps only leaf items (no child MenuItem) that are not separators (Text
            // "-"). Each of them must name a type under HJMainUI.Pattens.
            foreach (XmlNode leaf in doc.SelectNodes("//MenuItem[not(MenuItem)][@Text!='-']"))
                Assert.StartsWith("HJMainUI.Pattens.", leaf.Attributes["AssemblyName"].Value);
        }

        [Fact]
        public void TrayAndContextMenusLoad()
        {
            Assert.NotNull(HJResourceManager.Instance.GetXmlDocument("NotifyIconMenu.xml").SelectSingleNode("//MenuItem[@Key='Tools']"));
            // ChildNodes counts every child node of the root item, so eight means eight nodes of
            // any kind.
            Assert.Equal(8, HJResourceManager.Instance.GetXmlDocument("VisitorMonitorContextMenu.xml")
                .SelectSingleNode("//MenuItem[@Key='VisitorMonitorContextMenu']").ChildNodes.Count);
        }

        [Fact]
        public void ImagesDecode()
        {
            Assert.Equal(16, HJResourceManager.Instance.GetImage("icon_fkjk.gif").Width);
            Assert.NotNull(HJResourceManager.Instance.GetBitmap("favicon.ico"));
        }
    }
}
