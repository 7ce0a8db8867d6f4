// Tests of 010's shared base: menu commands, ControlCommandCenter and FrmMainBase's paging.
// Run under Xvfb (WinForms).
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.UltraWinToolbars;
using HJMainUI;
using HJMainUI.CommonClass;
using HJMainUI.HJControls;
using HJMainUI.Pattens;
using Xunit;

namespace HJLiveChat.Tests
{
    /// <summary>A command that records that it ran.</summary>
    public class RecordingCommand : ICommand
    {
        /// <summary>
        /// Static, so the test can read it after calling Execute through the cache's reference.
        /// </summary>
        public static object LastSender;
        public void Execute(object sender) { LastSender = sender; }
    }

    public class CommandTests
    {
        [Fact]
        public void CommandCache_ReturnsTheCachedCommand_AndExecuteIsReached()
        {
            // The cache is a single shared instance; clearing it first keeps a command of the same
            // type from an earlier test out of the result.
            CommandCache.Instance.ClearCache();
            var command = new RecordingCommand();
            CommandCache.Instance.AddCommandObject(command);

            // The key is the type's full name, as Type.ToString gives it.
            ICommand cached = CommandCache.Instance.GetCommandObject(typeof(RecordingCommand).ToString());
            // Assert.Same proves the cache hands back the stored instance and not a new one.
            Assert.Same(command, cached);

            var sender = new object();
            cached.Execute(sender);
            Assert.Same(sender, RecordingCommand.LastSender);
        }

        [Fact]
        public void MenuItemClick_RunsTheCommandNamedByItsAssemblyName()
        {
            // One top menu with one item whose AssemblyName is a command of HJMainUI.
            var doc = new XmlDocument();
            // Only the inner item names a command; the top item has an empty AssemblyName.
            doc.LoadXml("<MainMenu><MenuItem Key='SystemMenu' Text='系统' ShortCut='' Visible='true' Popedoms='123' AssemblyName='' Section='' ImageName='' MenuType='normal'>" +
                "<MenuItem Key='Online' Text='在线' ShortCut='' Visible='true' Popedoms='123' AssemblyName='HJMainUI.Pattens.OnLineStateCommand' Section='' ImageName='' MenuType='normal' />" +
                "</MenuItem></MainMenu>");
            var manager = new UltraToolbarsManager();
            var mainMenu = new UltraToolbar("MainMenu");
            manager.Toolbars.Add(mainMenu);
            var service = new HJMenuService();
            // XmlDc is set before CreateMainMenu, which builds the tools from it.
            service.XmlDc = doc;
            service.CreateMainMenu(mainMenu, manager);

            // The tool is looked up by the Key of its XML item.
            ToolBase item = manager.Tools["Online"];
            Assert.NotNull(item);
            // Set to another code first, so the change to "C" shows.
            HJCommon.HJSession.Instance.WorkingStateCode = "D";
            // A plain (non-state) menu item: OnLineStateCommand stores the online code "C".
            typeof(ToolBase).GetMethod("OnItemClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(item, null);
            // OnItemClick is non-public, so the click is raised by reflection on the tool itself.
            Assert.Equal("C", HJCommon.HJSession.Instance.WorkingStateCode);
        }
    }

    public class ControlCommandCenterTests
    {
        [Fact]
        public void ChangeControlState_DisablesButtonsWhoseFunctionIsNotGranted()
        {
            // A comma-separated list of granted function numbers: 38 and 40 here.
            HJCommon.HJSession.Instance.FunctionParm = "38,40";
            var add = new HJAddEditButton();
            var save = new HJAddEditButton();
            var edit = new HJAddEditButton { AddEdit = false };

            // 38 is granted, so add stays enabled; 39 and 41 are not, so edit is disabled and save
            // is hidden. The state argument picks which property is changed.
            ControlCommandCenter.Instance.ChangeControlState(add, ControlStateEnum.Enabled, 38);
            ControlCommandCenter.Instance.ChangeControlState(edit, ControlStateEnum.Enabled, 39);
            ControlCommandCenter.Instance.ChangeControlState(save, ControlStateEnum.Visible, 41);

            Assert.True(add.Enabled);
            Assert.False(edit.Enabled);
            Assert.False(save.Visible);
        }

        [Fact]
        public void AddEditButton_RaisesAddOrEditByItsState()
        {
            var button = new HJAddEditButton { AddText = "添加", EditText = "保存修改" };
            int adds = 0, edits = 0;
            button.AddClicked += delegate { adds++; };
            button.EditClicked += delegate { edits++; };

            // In add mode the first click raises AddClicked; setting AddEdit to false switches the
            // text to EditText, and the next click raises EditClicked.
            button.PerformClick();
            button.AddEdit = false;
            Assert.Equal("保存修改", button.Text);
            button.PerformClick();

            // Exactly one of each shows that a click raises only the event of the current mode.
            Assert.Equal(1, adds);
            Assert.Equal(1, edits);
        }
    }

    /// <summary>A view over a bound table, with the base's paging buttons.</summary>
    public class PagingView : FrmMainBase
    {
        public HJRichDataGrid Grid = new HJRichDataGrid();
        public HJBaseButton Next = new HJBaseButton("下一条");
        public HJBaseButton Previous = new HJBaseButton("上一条");
        public PagingView()
        {
            Grid.TableName = "MonitorPage";   // its columns from DataViewConfig.xml, as the views set it
            Controls.Add(Grid);
            Controls.Add(Next);
            Controls.Add(Previous);
            // The base's paging works on these three properties, so the grid and both buttons are
            // assigned to them here.
            DataGrid = Grid;
            NextButton = Next;
            PrivouseButton = Previous;
        }
    }

    public class FrmMainBaseTests
    {
        [Fact]
        public void NextAndPrevious_MoveThroughTheBoundRows()
        {
            var ds = new DataSet();
            // Named to match the grid's TableName.
            var table = ds.Tables.Add("MonitorPage");
            table.Columns.Add("PageId");
            table.Columns.Add("PageName");
            table.Columns.Add("PageUrl");
            // Three rows, at indexes 0 to 2.
            for (int i = 0; i < 3; i++) table.Rows.Add(i.ToString(), "p" + i, "/p" + i + ".html");

            using (var view = new PagingView())
            {
                // The view gets a top-level window and is shown before the data source is set.
                view.TopLevel = true;
                view.Show();
                view.Grid.DataSource = ds;

                view.Next.PerformClick();   // no current row → the first
                Assert.Equal(0, view.Grid.ActiveRow.Index);
                view.Next.PerformClick();
                // From row 0, two more clicks end on the last row, 2.
                view.Next.PerformClick();
                Assert.Equal(2, view.Grid.ActiveRow.Index);
                // The buttons' Enabled values are read only after ChangeControlState has set them
                // from the active row.
                view.ChangeControlState();
                Assert.False(view.Next.Enabled);   // last row
                view.Previous.PerformClick();
                // Previous from row 2 gives row 1, a middle row, where both buttons are enabled.
                Assert.Equal(1, view.Grid.ActiveRow.Index);
                view.ChangeControlState();
                Assert.True(view.Next.Enabled);
                Assert.True(view.Previous.Enabled);
            }
        }
    }
}
