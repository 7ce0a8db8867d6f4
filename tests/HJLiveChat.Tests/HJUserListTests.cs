// Tests of 007 HJControlLibrary.HJUserListC.HJUserList (the operator list of OperatorListControl).
// WinForms controls: run under Xvfb.
using System.Xml;
using HJControlLibrary.HJUserListC;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>
    /// Each test builds its own HJUserList, so no test shares state with another; nodes are keyed
    /// by their data strings, and group keys are looked up apart from user keys.
    /// </summary>
    public class HJUserListTests
    {
        [Fact]
        public void UsersAndGroups_AreKeptApart_AndStateIsShown()
        {
            var list = new HJUserList();
            list.AddUser("1", "admin");
            list.AddUser("2", "alice");
            list.AddGroup("____g0", "售前");

            Assert.Equal(2, list.User.Count);
            Assert.Equal(new[] { "____g0" }, list.getKeysOfGroups());
            // getNodeByKey searches users by default, and passing true searches groups instead, so
            // user 2 is not found as a group while the group key is.
            Assert.Same(list.User["2"], list.getNodeByKey("2"));
            Assert.Null(list.getNodeByKey("2", true));
            Assert.NotNull(list.getNodeByKey("____g0", true));

            // A new user is offline; the server's C (online) shows it online.
            Assert.Equal("offline", list.getNodeByKey("2").NowState);
            list.setUserState("2", "online");
            Assert.Equal("online", list.getNodeByKey("2").NowState);

            // Adding a known key only renames it.
            list.AddUser("2", "Alice");
            // The count stays at two, so the second AddUser with key 2 reused the existing node
            // rather than adding one.
            Assert.Equal(2, list.User.Count);
            Assert.Equal("Alice", list.getNodeByKey("2").Text);

            list.DelUser("1");
            Assert.Null(list.getNodeByKey("1"));
        }

        [Fact]
        public void Sort_PutsGroupsFirst_ThenOnlineUsers()
        {
            var list = new HJUserList();
            list.AddUser("1", "a-offline");
            list.AddUser("2", "b-online");
            list.AddGroup("g", "group");
            list.setUserState("2", "online");
            list.Sort();

            MyListNode[] nodes = list.Nodes;
            // After Sort the top-level order is group g, then online user 2, then offline user 1,
            // although user 1 was added first and its name sorts first.
            Assert.Equal("g", nodes[0]._data);
            Assert.Equal("2", nodes[1]._data);
            Assert.Equal("1", nodes[2]._data);
        }

        [Fact]
        public void Composition_SavesAndRestoresTheGrouping()
        {
            var list = new HJUserList();
            list.AddUser("1", "admin");
            list.AddUser("2", "alice");
            MyListNode group = list.AddGroup("____g0", "售前");
            // The user is taken off the top level before it goes under the group, so it ends up
            // with a single parent.
            list.removeNode(list.getNodeByKey("2"));
            group.addNode(list.getNodeByKey("2"));
            string saved = list.getUserComposition();

            var doc = new XmlDocument();
            doc.LoadXml(saved);
            // The saved composition is XML with a UserList root, Group elements carrying a Key
            // attribute, and User children that also carry a Key.
            Assert.Equal("2", doc.SelectSingleNode("/UserList/Group[@Key='____g0']/User").Attributes["Key"].Value);

            // A fresh list (the next start) takes the saved grouping.
            var restored = new HJUserList();
            restored.setUserComposition(saved);
            // The fresh list had no users added, yet both 1 and 2 are found afterwards; 2 sits
            // under the group, and 1 stays at the top with a null parent.
            Assert.Equal("____g0", restored.getNodeByKey("2").parent._data);
            Assert.Null(restored.getNodeByKey("1").parent);

            // Deleting the group with mode 0 keeps its members at the top level.
            restored.DelGroup("____g0", 0);
            Assert.Empty(restored.getKeysOfGroups());
            Assert.Null(restored.getNodeByKey("2").parent);
            // The top level then holds just the two users, since the group node is gone.
            Assert.Equal(2, restored.Nodes.Length);
        }
    }
}
