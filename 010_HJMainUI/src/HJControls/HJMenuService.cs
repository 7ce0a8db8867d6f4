/*
 * Builds an Infragistics toolbar menu from an XML document whose top element's children describe
 * menu entries through attributes such as Visible, Key, Text, ShortCut, AssemblyName, Popedoms,
 * MenuType and ImageName. XmlDc must be set before CreateMainMenu, which walks the tree
 * recursively, registers each tool with the manager and then drops the document. A separator entry
 * creates no tool; instead the key of the next item is stored so SetSpliter, called afterwards,
 * can mark that item as starting a group. A click resolves the tool's type name into a cached
 * ICommand and executes it.
 */
using System;
using System.Xml;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using HJCommon;
using System.Collections;
using System.Windows.Forms;
using Resource.CalmeVan;
using HJMainUI.CommonClass;
using HJCommon.Helper;

using Infragistics.Win; 
using HJMainUI.HJControls;
using HJMainUI; 
namespace HJMainUI.HJControls 
{ 
    /// <summary> 
    /// HJMenuService 菜单服务程序类，用于创建动态生成菜单。 
    /// </summary> 
    public class HJMenuService 
    { 

        public System.Xml.XmlDocument XmlDc
        {
            set { xmlDc = value; }
        } 
        /// <summary>
        /// Keys of items that follow a '-' separator entry. CreateMenuItems fills it and nothing
        /// here clears it, so keys from earlier builds remain.
        /// </summary>
        private System.Collections.ArrayList _keyList = new System.Collections.ArrayList(); 
        private System.Xml.XmlDocument xmlDc = null; 

       
        /// <summary> 
        /// 创建主菜单 
        /// </summary> 
         public void CreateMainMenu(UltraToolbar mainMenu,UltraToolbarsManager toolBarsManager) 
         { 
             toolBarsManager.ToolClick+=new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(toolBarsManager_ToolClick);
             // Each child of the document element needs Visible and Key attributes, or reading
             // them throws NullReferenceException. Only children whose Visible is 'true', ignoring
             // case and surrounding spaces, become top-level items, and the others are skipped
             // along with their subtrees.
             XmlElement _docElement =xmlDc.DocumentElement;             
             mainMenu.Tools.Clear();        
             for (int i = 0; i < _docElement.ChildNodes.Count; i++)             
                 if (_docElement.ChildNodes[i].Attributes["Visible"].Value.ToLower().Trim()=="true")             
             { 
                 HJTopMenuItem tempTopMenuItem = CreateTopMenuItem(_docElement.ChildNodes[i]);
                 // The item keyed 'MyState' is also handed to MainUIManageCenter.
                 if (_docElement.ChildNodes[i].Attributes["Key"].Value.ToString().Equals("MyState"))
                 {
                     MainUIManageCenter.Instance.StateMenuItem = tempTopMenuItem;
                 }
                 // The tool is registered with the manager first; nested popups are later placed
                 // into menus by key through AddTool.
                 toolBarsManager.Tools.Add(tempTopMenuItem);                     
                 mainMenu.Tools.Add(tempTopMenuItem);                 
                 if (_docElement.ChildNodes[i].ChildNodes.Count > 0) 
                     CreateMenuItems(tempTopMenuItem, _docElement.ChildNodes[i],toolBarsManager); 
             }

             // The document is released after one build, so another call without setting XmlDc
             // again throws when reading DocumentElement.
             xmlDc = null;
         } 


        /// <summary>
        /// 验证是否有对应权限
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
         private bool CheckPopedom(XmlNode node)
         {            
             // Grants access when the current role number appears anywhere in the Popedoms text.
             // Example: role 2 with Popedoms '1,2,5' gives index 2, so true.
             string popedomStr= node.Attributes["Popedoms"].Value.Trim();
             if (popedomStr.IndexOf(Convert.ToInt32(FunctionUtility.Instance.currUserRole).ToString())>=0)
             {
                 return true;
             }
             return false;
         }
        /// <summary> 
        /// 创建子菜单功能 
        /// </summary> 
        /// <param name="menuItem"></param> 
        /// <param name="node"></param> 
        private void CreateMenuItems(HJTopMenuItem menuItem, XmlNode node,UltraToolbarsManager toolBarsManager) 
        {
            // isFirst records that a separator was seen. The next leaf item at this level has its
            // key stored and clears the flag, while a submenu in between leaves the flag set.
            int i = 0;
            bool isFirst = false;
            for (i = 0; i < node.ChildNodes.Count; i++)
            {                
                    if (node.ChildNodes[i].Attributes["Visible"].Value.ToLower()=="true")
                    {
                        // An entry whose Text is '-' creates no tool and only sets the flag.
                        if (node.ChildNodes[i].Attributes["Text"].Value.Trim() == "-")
                        {
                            isFirst = true;
                        } 
                        else if (node.ChildNodes[i].ChildNodes.Count == 0)
                        {
                            //菜单
                            if (node.ChildNodes[i].Attributes["MenuType"].Value.ToString().ToLower() == "check")
                            {
                                // A leaf entry with MenuType 'check' becomes a state button, and
                                // any other MenuType becomes a plain child item. Both kinds go
                                // into the manager and into this menu.
                                HJStateMenuItem stateMenuItem = CreateStateChildMenuItem(node.ChildNodes[i]);
                                if (isFirst)
                                {
                                    _keyList.Add(stateMenuItem.Key.ToString());
                                    isFirst = false;
                                } 
                                toolBarsManager.Tools.Add(stateMenuItem);
                                menuItem.Tools.Add(stateMenuItem); 
                            }
                            else
                            {
                                HJChildMenuItem childMenuItem = CreateChildMenuItem(node.ChildNodes[i]);
                                if (isFirst)
                                {
                                    _keyList.Add(childMenuItem.Key.ToString());
                                    isFirst = false;
                                } 
                                toolBarsManager.Tools.Add(childMenuItem);
                                menuItem.Tools.Add(childMenuItem); 
                            }
                        }
                        else
                        {
                            // An entry with children becomes a nested popup. It is registered with
                            // the manager, added to this menu by key and then filled by recursion.
                            HJTopMenuItem tempTopMenuItem = CreateTopMenuItem(node.ChildNodes[i]);
                            toolBarsManager.Tools.Add(tempTopMenuItem);
                            menuItem.Tools.AddTool(tempTopMenuItem.Key.ToString());
                            CreateMenuItems(tempTopMenuItem, node.ChildNodes[i],toolBarsManager); 
                        } 
                    }                 
            } 

        } 
        /// <summary> 
        /// 动态生成HJTopMenuItem菜单栏菜单项(相应于 Microsoft CommandBarPopup) 
        /// </summary> 
        /// <param name="node">节点</param> 
        /// <returns>返回HJTopMenuItem</returns> 
        private HJTopMenuItem CreateTopMenuItem(XmlNode node) 
        { 
            // The keys 'MyBottomState' and 'WatchVisitor' are also handed to their respective
            // managers.
            HJTopMenuItem commandMenuItem = new HJTopMenuItem(node.Attributes["Key"].Value.ToString());
            if (node.Attributes["Key"].Value.ToString().Equals("MyBottomState"))
            {
                MainUIManageCenter.Instance.BottomStateMenuItem = commandMenuItem;
            }
            if (node.Attributes["Key"].Value.ToString().Equals("WatchVisitor"))
            {
                SectionVisitorMonitor.VisitorMonitorCenter.Instanc.VisitorListItem = commandMenuItem;
            }
            // A non-empty ShortCut adds a mnemonic suffix, for example Text 'File' with ShortCut
            // 'F' gives the caption 'File(&F)'.
            if (node.Attributes["ShortCut"].Value.Trim() != "")
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim() + "(&" + node.Attributes["ShortCut"].Value.Trim() + ")";
            else
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim();
            // Here the AssemblyName value goes only into Tag and not into SharedProps.Tag, which
            // is what the click handler reads.
            commandMenuItem.Tag = node.Attributes["AssemblyName"].Value.ToString(); 
            // Without permission the item stays visible but is disabled.
            if (!CheckPopedom(node))
            {
                commandMenuItem.SharedProps.Enabled = false;
            }

            return commandMenuItem; 
        } 
        /// <summary> 
        /// 动态生成HJChildMenuItem菜单项(相应于 Microsoft CommandBarPopup) 
        /// </summary> 
        /// <param name="node">节点</param> 
        /// <returns>返回HJChildMenuItem</returns> 
        private HJChildMenuItem CreateChildMenuItem(XmlNode node) 
        { 
            HJChildMenuItem commandMenuItem = null;

            commandMenuItem = new HJChildMenuItem(node.Attributes["Key"].Value.ToString());
            // These three keys take their visibility from permission checks, while other items
            // keep their default visibility.
            if(node.Attributes["Key"].Value.ToString().Equals("快速体验通道"))
            {
                commandMenuItem.SharedProps.Visible = HJMainUI.CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(16);
            }
            else if (node.Attributes["Key"].Value.ToString().Equals("统计报表"))
            {
                commandMenuItem.SharedProps.Visible = HJMainUI.CommonClass.ControlCommandCenter.Instance.SetFunctionPopedom(124);
            }
            else if (node.Attributes["Key"].Value.ToString().Equals("电话设置"))
            {
                commandMenuItem.SharedProps.Visible = HJSession.Instance.HasTelphone && HJSession.Instance.Credential.IsSystemAdministrator;
            }
            if (node.Attributes["ImageName"].Value.Trim() != "")
            {
                Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
                commandMenuItem.SharedProps.AppearancesSmall.Appearance = app;
            }
            if (node.Attributes["ShortCut"].Value.Trim() != "")
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim() + "(&" + node.Attributes["ShortCut"].Value.Trim() + ")";
            else
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim();
            // The type name goes into both Tag and SharedProps.Tag, and the click handler reads
            // SharedProps.Tag.
            commandMenuItem.Tag = node.Attributes["AssemblyName"].Value.ToString();
            commandMenuItem.SharedProps.Tag = node.Attributes["AssemblyName"].Value.ToString();
            if (!CheckPopedom(node))
            {
                commandMenuItem.SharedProps.Enabled = false;
            }
            // Every plain child item is flagged as first in its group here, whereas state items
            // get this flag only through SetSpliter.
            commandMenuItem.InstanceProps.IsFirstInGroup = true;
            return commandMenuItem; 
        }

        /// <summary>
        /// 动态生成HJStateMenuItem复选菜单项
        /// </summary>
        /// <param name="node">节点</param>
        /// <returns>返回HJStateMenuItem</returns>
        private HJStateMenuItem CreateStateChildMenuItem(XmlNode node)
        {
            HJStateMenuItem commandMenuItem = null;

            commandMenuItem = new HJStateMenuItem(node.Attributes["Key"].Value.ToString());
            // State items show the tool image in menus, have no key-specific visibility rules and
            // are not flagged as first in group here.
            commandMenuItem.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
            if (node.Attributes["ImageName"].Value.Trim() != "")
            {
                Infragistics.Win.Appearance app = new Infragistics.Win.Appearance();
                commandMenuItem.SharedProps.AppearancesSmall.Appearance = app;
            }
            if (node.Attributes["ShortCut"].Value.Trim() != "")
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim() + "(&" + node.Attributes["ShortCut"].Value.Trim() + ")";
            else
                commandMenuItem.SharedProps.Caption = node.Attributes["Text"].Value.Trim();
            commandMenuItem.Tag = node.Attributes["AssemblyName"].Value.ToString();
            commandMenuItem.SharedProps.Tag = node.Attributes["AssemblyName"].Value.ToString();
            if (!CheckPopedom(node))
            {
                commandMenuItem.SharedProps.Enabled = false;
            }
            return commandMenuItem;
        } 

        /// <summary> 
        /// 设置菜单分割
        /// </summary> 
        /// <param name="mainMenu"></param> 
        public void SetSpliter(UltraToolbar mainMenu) 
        { 
            // Each top-level tool is cast to PopupMenuTool, so any other tool type throws
            // InvalidCastException. Call this after CreateMainMenu so _keyList is already filled.
            for (int i = 0; i < mainMenu.Tools.Count; i++) 
                this.SetSpliter((PopupMenuTool)mainMenu.Tools[i]); 
        } 

        /// <summary>
        /// 设置菜单选项
        /// </summary> 
        /// <param name="menuItem">菜单项</param> 
        private void SetSpliter(PopupMenuTool menuItem) 
        { 
            for (int i = 0; i < menuItem.Tools.Count; i++) 
            { 
                // Button and state button tools whose keys were recorded after a separator are
                // flagged as first in group. Popups are searched recursively so every level is
                // covered.
                if (menuItem.Tools[i] is ButtonTool || menuItem.Tools[i] is StateButtonTool)
                {
                    foreach (string key in _keyList)
                    {
                        if (key.Equals(menuItem.Tools[i].Key.ToString()))
                        {
                            menuItem.Tools[i].InstanceProps.IsFirstInGroup = true;
                            break;
                        }
                    }
                }
                if (menuItem.Tools[i] is PopupMenuTool) 
                    this.SetSpliter((PopupMenuTool)menuItem.Tools[i]); 
            } 
        } 

        /// <summary> 
        /// 菜单点击 
        /// </summary> 
        private void toolBarsManager_ToolClick(object sender, ToolClickEventArgs e) 
        {
            try
            {
                // SharedProps.Tag must hold a full type name from this assembly. A cached command
                // is reused; otherwise CreateInstance builds one with its parameterless
                // constructor and returns null when no such type exists. The result is cached only
                // if it implements ICommand.
                Assembly assemblyObj = Assembly.GetAssembly(typeof(HJMenuService));
                HJMainUI.Pattens.ICommand commandObj = null;
                commandObj = HJMainUI.Pattens.CommandCache.Instance.GetCommandObject(e.Tool.SharedProps.Tag.ToString());
                if (commandObj == null)
                {
                    commandObj = assemblyObj.CreateInstance(e.Tool.SharedProps.Tag.ToString()) as HJMainUI.Pattens.ICommand;
                    if (commandObj != null)
                        HJMainUI.Pattens.CommandCache.Instance.AddCommandObject(commandObj);
                }
                // A tool whose type is unknown, or is not a command, does nothing when clicked.
                if (commandObj != null)
                    commandObj.Execute(e.Tool);
            }
            catch (Exception ex)
            {
               // Any failure, including a null SharedProps.Tag, is written to the console and
               // shown as a localized error message instead of being passed on.
               System.Console.WriteLine(ex.ToString());
               MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIExcuteMenuFailure"));
            }
        } 
  
    } 
} 
