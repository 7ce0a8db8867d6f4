/*
 * Builds the operator list panel: an explorer bar that hosts an HJUserList whose nodes are
 * operators and named groups. At construction it loads the saved grouping, adds each operator from
 * the local operator table with its current state, drops stale entries while keeping groups, and
 * saves the result. After that, business broadcasts and the main UI's operator-changed event add,
 * remove, rename and re-mark nodes. Dragging and the group menu items enable save and restore
 * until the grouping is saved or restored. Hovering over a node's image drives two timers that
 * show and hide a user-info window.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.UltraWinExplorerBar;
using HJControlLibrary.HJUserListC;
using MyTimer;
using HJMainUI.HJOutLook;
using Resource.CalmeVan;
using HJCommon.Helper;
using HJCommon.Communication;
using static HJCommon.DataAccess.DataSetOperator;
using static HJCommon.DataAccess.DataSetOperDept;
using Timer = MyTimer.Timer;

namespace HJMainUI.SectionVisitorMonitor
{
	public class OperatorListControl : SectionControl
	{
		VisitorMonitorSubject subject;
		
		public override IOutLookSubject Subject
		{
			set
			{
				base.Subject = value;
				// The 'as' cast leaves this field null if the assigned subject is not a
				// VisitorMonitorSubject.
				subject = (value as VisitorMonitorSubject);
			}
		}
		
		private HJControlLibrary.HJUserListC.HJUserList OperationList;
		private HJMainUI.HJOutLook.ControlExplorerBar controlExplorerBar1;
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
		private OperatorDataTable operatorList;
		/// <summary>
		/// 客服列表菜单1，为BarNode设置
		/// </summary>
		private ContextMenu opCM1;
		/// <summary>
		/// 客服列表菜单2，为ListNode（组）设置
		/// </summary>
		private ContextMenu opCM2;
		/// <summary>
		/// 添加新组菜单
		/// </summary>
		private MenuItem MI1 = new MenuItem("添加新组");
		/// <summary>
		/// 删除该组菜单
		/// </summary>
		private MenuItem MI2 = new MenuItem("删除该组");
		/// <summary>
		/// 组重命名菜单
		/// </summary>
		private MenuItem MI3 = new MenuItem("给组重命名");
		/// <summary>
		/// 保存分组信息
		/// </summary>
		private MenuItem MI4 = new MenuItem("保存当前分组信息");
		/// <summary>
		/// 还原分组信息
		/// </summary>
		private MenuItem MI5 = new MenuItem("还原分组信息");
		
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The delegates are kept in fields so that DelEnterLeftEvent can unsubscribe the same
		/// instances that AddEnterLeftEvent subscribed.
		/// </summary>
		MyListNode.MouseOverHander enterEVE;
		MyListNode.MouseOutHander leaveEVE;
		/// <summary>
		/// The show timer delays the info popup after a hover, and the hide timer delays closing it
		/// after the pointer leaves; each timer's path stops the other one.
		/// </summary>
		Timer showUserInfoTimer;
		Timer hideUserInfoTimer;
		public OperatorListControl()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			controlExplorerBar1.ViewStyle = UltraExplorerBarViewStyle.Office2003;
			controlExplorerBar1.Style = UltraExplorerBarStyle.ExplorerBar;
			// Places the user list inside the explorer bar's only group container.
			this.ultraExplorerBarContainerControl1.Controls.Add(this.OperationList);
			
			// Order matters: InitVars creates the hover delegates that InitSelf uses and loads the
			// operatorList that SetDefault reads, and InitMenu builds opCM2, which SetDefault
			// attaches to groups through setListMenu.
			InitVars();
			InitEvents();
			InitMenu();
			SetDefault();
			InitSelf();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
			this.OperationList = new HJControlLibrary.HJUserListC.HJUserList();
			this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
			((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
			this.controlExplorerBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraExplorerBarContainerControl1
			// 
			this.ultraExplorerBarContainerControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraExplorerBarContainerControl1.Location = new System.Drawing.Point(4, 30);
			this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
			this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(200, 333);
			this.ultraExplorerBarContainerControl1.TabIndex = 0;
			// 
			// OperationList
			// 
			this.OperationList.BackGroupColor = System.Drawing.SystemColors.Window;
			this.OperationList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OperationList.Lheight = 1;
			this.OperationList.Location = new System.Drawing.Point(0, 0);
			this.OperationList.Lwidth = 10;
			this.OperationList.MouseOverColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(230)), ((System.Byte)(230)));
			this.OperationList.Name = "OperationList";
			this.OperationList.SelectedNode = null;
			this.OperationList.SelectedNodeColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(230)));
			this.OperationList.ShowNodeType = HJControlLibrary.HJUserListC.HJUserList.ShowType.Group;
			this.OperationList.Size = new System.Drawing.Size(206, 374);
			this.OperationList.TabIndex = 0;
			// 
			// controlExplorerBar1
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.controlExplorerBar1.Appearance = appearance1;
			this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
			this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
			ultraExplorerBarGroup1.Settings.ContainerHeight = 333;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Bottom = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Left = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Right = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaInnerMargins.Top = 3;
			ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Bottom = 0;
			ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Left = 0;
			ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Right = 0;
			ultraExplorerBarGroup1.Settings.ItemAreaOuterMargins.Top = 0;
			ultraExplorerBarGroup1.Text = "客服列表";
			this.controlExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
																										   ultraExplorerBarGroup1});
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.controlExplorerBar1.GroupSettings.AppearancesSmall.Appearance = appearance2;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.controlExplorerBar1.GroupSettings.AppearancesSmall.HeaderAppearance = appearance3;
			this.controlExplorerBar1.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this.controlExplorerBar1.GroupSpacing = 5;
			this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
			this.controlExplorerBar1.Margins.Bottom = 0;
			this.controlExplorerBar1.Margins.Left = 1;
			this.controlExplorerBar1.Margins.Right = 1;
			this.controlExplorerBar1.Margins.Top = 2;
			this.controlExplorerBar1.Name = "controlExplorerBar1";
			this.controlExplorerBar1.ShowDefaultContextMenu = false;
			this.controlExplorerBar1.Size = new System.Drawing.Size(208, 368);
			this.controlExplorerBar1.SupportThemes = false;
			this.controlExplorerBar1.TabIndex = 0;
			this.controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2003;
			// 
			// OperatorListControl
			// 
			this.Controls.Add(this.controlExplorerBar1);
			this.Name = "OperatorListControl";
			this.Size = new System.Drawing.Size(208, 368);
			((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
			this.controlExplorerBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void InitSelf()
		{
			// Attaches hover handlers to the nodes that exist once SetDefault has filled the list.
			foreach(HJControlLibrary.HJUserListC.MyListNode mln in this.OperationList.User.Values)
			{
				AddEnterLeftEvent(mln);
			}
		}

		void AddEnterLeftEvent(HJControlLibrary.HJUserListC.MyListNode mln)
		{
			mln.MouseOver+=enterEVE;
			mln.MouseOut+=leaveEVE;
		}

		void mln_MouseOver(MyListNode sender, bool onImage)
		{
			// Only a hover over the node's image schedules the popup. Restarting the show timer
			// means it fires only after the pointer rests there. The node's screen origin and
			// _data are stored for the tick.
			if(onImage)
			{
				showUserInfoTimer.Stop();
				Point p = sender.PointToScreen(new Point(0,0));
				this.showUserInfoTimer.Parames = new object[3]{p.X,p.Y,sender._data};

				showUserInfoTimer.Start();
			}
		}

		void mln_MouseOut(MyListNode sender)
		{
			// Leaving cancels any pending popup and schedules the hide.
			hideUserInfoTimer.Start();
			showUserInfoTimer.Stop();
		}

		private void hideUserInfoTimer_Tick(Timer timer)
		{
			UserInfoWin.hide();
		}

		private void showUserInfoTimer_Tick(Timer timer)
		{
			// Stops any pending hide so that an earlier mouse-out does not close the popup opened
			// here. Parames must hold two ints and a string, as set in mln_MouseOver.
			hideUserInfoTimer.Stop();
			UserInfoWin.show((int)((object[])timer.Parames)[0],(int)((object[])timer.Parames)[1],(string)((object[])timer.Parames)[2]);
		}

		void DelEnterLeftEvent(HJControlLibrary.HJUserListC.MyListNode mln)
		{
			mln.MouseOver-=enterEVE;
			mln.MouseOut-=leaveEVE;
		}

		private void InitEvents()
		{
			this.OperationList.DragToNode += new HJControlLibrary.HJUserListC.HJUserList.DragToNodeHandler(OperationList_DragToNode);
			OperationList.DoubleClickNode += new HJControlLibrary.HJUserListC.HJUserList.DoubleClickNodeHandler(OperationList_DoubleClickNode);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ClientStateChanged += new HJCommon.HJBusiness.ClientStateChangedHandler(IhjBusinessControl_ClientStateChanged);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BoradCastOperatorDelete += new HJCommon.HJBusiness.BoradCastOperatorDeleteEventHandler(IhjBusinessControl_BoradCastOperatorDelete);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastOperatorAdded += new HJCommon.HJBusiness.BroadCastOperatorAddedEventHandler(IhjBusinessControl_BroadCastOperatorAdded);
			BusinessHelper.BusinessHelperInstance.IhjBusinessControl.BroadCastOperatorModify += new HJCommon.HJBusiness.BroadCastOperatorModifyEventHandler(IhjBusinessControl_BroadCastOperatorModify);
			HJMainUI.MainUIManageCenter.Instance.OperatorChanged+=new  OperatorChangedEventHandler(Instance_OperatorChanged);
		}

		void Instance_OperatorChanged(OperatorRow operRow, EnumOperatorChangedType changedType)
		{
			// Add, delete and modify are handled; any other change type has no effect.
			if(changedType==EnumOperatorChangedType.添加)
			{
				this.OperationList.AddUser(operRow.ID,operRow.Name);
				return;
			}
			else if(changedType==EnumOperatorChangedType.删除)
			{
				this.OperationList.DelUser(operRow.ID);
				return;
			}
			else if(changedType==EnumOperatorChangedType.修改)
			{
				string OPID =operRow.ID;
				// Renames only operators already in the list; an unknown ID is ignored.
				if(this.OperationList.User[OPID]!=null)
				{
					((MyListNode)this.OperationList.User[OPID]).Text=operRow.Name;
				}
				return;
			}
		}

		private void IhjBusinessControl_BroadCastOperatorModify(OperatorRow operRow, OperDeptRow[] operDeptRow)
		{
			string OPID =operRow.ID;
			if(this.OperationList.User[OPID]!=null)
			{
				((MyListNode)this.OperationList.User[OPID]).Text=operRow.Name;
			}
		}

		private void IhjBusinessControl_BroadCastOperatorAdded(OperatorRow operRow, OperDeptRow[] operDeptRow)
		{
			this.OperationList.AddUser(operRow.ID,operRow.Name);
		}

		private void IhjBusinessControl_BoradCastOperatorDelete(string delOperID, string transferDeptID, string transferOperID)
		{
			this.OperationList.DelUser(delOperID);
		}

		private void IhjBusinessControl_ClientStateChanged(string OPID,string stateID)
		{
			// When the change is to the signed-in operator's own state, the main window caption is
			// also refreshed.
			if(OPID==HJCommon.HJSession.Instance.Credential.UserId)
			{
				MainUIManageCenter.Instance.MainForm.SetCaption();
			}
			ClientStateChangedF(OPID,stateID);
			// Re-sorting after each change keeps the list order in step with the new states.
			this.OperationList.Sort();
		}

		private void ClientStateChangedF(string OPID,string stateID)
		{
			// Maps state codes to the list's state keys: A and B both show offline, C shows
			// online, and D shows the onlineNotTalk image registered in InitVars. Any other code
			// is logged and the node is left unchanged.
			switch(stateID)
			{
				case "A":
					this.OperationList.setUserState(OPID,"offline");
					return;
				case "B":
					this.OperationList.setUserState(OPID,"offline");
					return;
				case "C":
					this.OperationList.setUserState(OPID,"online");
					return;
				case "D":
					this.OperationList.setUserState(OPID,"onlineNotTalk");
					return;
			}
			HJCommon.Helper.LogHelp.Loghelp.trace("错误的客服状态！["+stateID+"]");
		}

		#region 双击处理

		private void OperationList_DoubleClickNode(HJControlLibrary.HJUserListC.HJUserList sender,HJControlLibrary.HJUserListC.MyListNode ClickNode)
		{
			// Double-clicking a group toggles it open or closed. Double-clicking another operator
			// who is not offline sends the server a command message carrying the company ID and
			// that operator's ID.
			if(ClickNode.Group)
			{
				ClickNode.Expand = !(ClickNode.Expand);
			}
			else if(ClickNode.NowState != "offline" && ClickNode.NowState != "B" && (string)ClickNode._data != HJCommon.HJSession.Instance.Credential.UserId)
			{//点击自己不发送999801
				MsgPack Rmsg = new MsgPack();
				Rmsg.commandCode = _999801.SendCommandCode;

				Rmsg.commandArgs = new string[2]{
													HJCommon.HJSession.Instance.Credential.CompanyId,
													(string)ClickNode._data
													};
				CommunicationHelper.IXmlParse.SendMsg(HJCommon.HJSession.Instance.ServerKey.ToString(), Rmsg.toStringPack(CommunicationHelper.IXmlParse));
			}

			// Double-clicking your own node opens the personal information command.
			if(HJCommon.HJSession.Instance.Credential.UserId.Equals((string)ClickNode._data))//如果是当前用户
			{
				Pattens.PersonalSetting.PersonalInforCommand command = new HJMainUI.Pattens.PersonalSetting.PersonalInforCommand();
				command.Execute(null);
			}
		}

		#endregion

		#region 拖拽处理

		/// <summary>
		/// 拖拽操作完成
		/// </summary>
		/// <param name="formn"></param>
		/// <param name="ton">目标节点，不一定是组</param>
		private void OperationList_DragToNode(HJControlLibrary.HJUserListC.MyListNode formn, HJControlLibrary.HJUserListC.MyListNode ton)
		{
			// Dragging changes the grouping without saving it, so save and restore become
			// available.
			MI4.Enabled = MI5.Enabled = true;
			this.OperationList.Sort();
		}
		#endregion

		#region 右键操作处理

		/// <summary>
		/// 设置右键菜单
		/// </summary>
		private void InitMenu()
		{
			opCM1 = new ContextMenu();
			opCM2 = new ContextMenu();
			MI1.Click += new EventHandler(MI1_Click);
			MI2.Click += new EventHandler(MI2_Click);
			MI3.Click += new EventHandler(MI3_Click);
			MI4.Click += new EventHandler(MI4_Click);
			MI5.Click += new EventHandler(MI5_Click);
			// opCM1 is the list-wide menu for adding a group and for saving or restoring. opCM2
			// holds the group-only delete and rename items and is attached to each group node.
			opCM1.MenuItems.AddRange(new MenuItem[]{MI1,MI4,MI5});
			opCM2.MenuItems.AddRange(new MenuItem[]{MI2,MI3});
			OperationList.ContextMenu = opCM1;
		}

		/// <summary>
		/// 重设
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MI5_Click(object sender, EventArgs e)
		{
			// Reloads the last saved grouping, then reattaches opCM2 to every group node before
			// sorting.
			OperationList.setUserComposition(GetOperationList());
			setListMenu();
			OperationList.Sort();
		}

		/// <summary>
		/// 保存当前修改
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MI4_Click(object sender, EventArgs e)
		{
			// After a save there are no pending changes, so save and restore are both disabled.
			SaveOperationList();
			MI4.Enabled = false;
			MI5.Enabled = false;
		}

		private void MI3_Click(object sender, EventArgs e)
		{
			// Acts on the selected node; this item appears only in opCM2, which is attached to
			// group nodes.
			OperationList.SelectedNode.renameNode();
		}
		
		/// <summary>
		/// 删除组
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MI2_Click(object sender, EventArgs e)
		{
			DialogResult result=MessageBox.Show("您真的要删除该组吗？","删除分组",System.Windows.Forms.MessageBoxButtons.YesNo);
			if (result == DialogResult.Yes)
			{
				// The group key is read from the selected node's _data; the deletion stays unsaved
				// until MI4 is used.
				this.OperationList.DelGroup((string)OperationList.SelectedNode._data,0);
				MI5.Enabled = true;
				MI4.Enabled = true;
				OperationList.Sort();
			}
		}

		/// <summary>
		/// 新建组
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MI1_Click(object sender, EventArgs e)
		{
			// A fresh key avoids clashing with existing groups. The new group gets opCM2 so it can
			// be deleted or renamed, and the grouping is marked as unsaved.
			string key=getGroupKey();
			OperationList.Sort();
			OperationList.AddGroup(key,"请输入新组名称",true);
			OperationList.getNodeByKey(key,true).ContextMenu=opCM2;
			MI5.Enabled =true;
			MI4.Enabled = true;
		}

		/// <summary>
		/// 获取唯一的组KEY
		/// </summary>
		/// <returns></returns>
		private string getGroupKey()
		{
			int i;
			// Probes keys upward from zero. For example, if ____g0 and ____g1 exist but ____g2
			// does not, the loop stops at 2 and returns ____g2.
			for(i=0;OperationList.getNodeByKey("____g"+i.ToString(),true)!=null;i++){}
			return "____g"+i.ToString();
		}

		#endregion

		#region 初始化动作

		private void InitVars()
		{
			this.showUserInfoTimer = new Timer(600);
			this.showUserInfoTimer.Tick+=new Timer.TickHandler(showUserInfoTimer_Tick);
			// The hide delay is longer than the show delay. When the pointer moves onto another
			// image, the new show tick fires first and stops the hide, so the popup moves instead
			// of closing and reopening.
			this.hideUserInfoTimer = new Timer(800);
			this.hideUserInfoTimer.Tick+=new Timer.TickHandler(hideUserInfoTimer_Tick);
			this.leaveEVE = new MyListNode.MouseOutHander(mln_MouseOut);
			this.enterEVE = new MyListNode.MouseOverHander(mln_MouseOver);
			// The local operator table from which SetDefault reads IDs, names and statuses.
			operatorList = HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator;
			// Registers the image used for the onlineNotTalk state that ClientStateChangedF sets.
			this.OperationList.AddAppendImageList("onlineNotTalk",HJResourceManager.Instance.GetImage("noTalk.bmp"));
			

		}
		
		private void SetDefault()
		{
			//获取场景客服人员列表设置
			string compStr = GetOperationList();
			
			//设置客服分组
			if(compStr!=null)
				OperationList.setUserComposition(compStr);
			// Collects the keys that the saved grouping put in the list. Any key still here after
			// the loop has no row in the operator table.
			ArrayList oldKeys=new ArrayList();
			foreach(string key in OperationList.User.Keys)
			{
				oldKeys.Add(key);
			}
			for(int i=0;i<operatorList.Rows.Count;i++)
			{
				DataRow row=operatorList.Rows[i];
				// Skips the default row, so it never appears as an operator.
				if(row[operatorList.IDColumn.ColumnName].ToString()==HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.DefaultRowID)
					continue;
				string OPID=row[operatorList.IDColumn.ColumnName].ToString();
				OperationList.AddUser(OPID,row[operatorList.NameColumn.ColumnName].ToString());
				if(oldKeys.IndexOf(OPID)!=-1)
					oldKeys.Remove(OPID);
				string state=BusinessHelper.BusinessHelperInstance.IhjBusinessControl.GetOperatorStateLikeABCDById(row[operatorList.StatusColumn.ColumnName].ToString());
				// An unrecognized status is logged and treated as A, which shows the operator as
				// offline.
				if(state=="Err")
				{
					HJCommon.Helper.LogHelp.Loghelp.trace("用户状态错误？["+row[operatorList.StatusColumn.ColumnName].ToString()+"]设置为默认不在线状态.");
					state="A";
				}
				ClientStateChangedF(OPID,state);
			}
			//移除已不存在的客服，保留分组
			for(int i=0;i<oldKeys.Count;i++)
			{
				// Stale entries are removed, but a stale key that was a group is re-added with its
				// text. Saved groups survive while operators who are no longer listed disappear.
				string key=(string)oldKeys[i];
				MyListNode node=(MyListNode)OperationList.User[key];
				OperationList.DelUser(key);
				if(node.Group)
					OperationList.AddGroup(key,node.Text);
			}
			// The rebuilt list is saved below, so save and restore start out disabled.
			MI4.Enabled=false;
			MI5.Enabled=false;
			setListMenu();
			OperationList.Sort();
			//保存
			SaveOperationList();
		}

		/// <summary>
		/// 设定客户服分组菜单
		/// </summary>
		private void setListMenu()
		{
			// Gives every group node the delete and rename menu; this is needed after each rebuild
			// of the grouping.
			string[] keys = OperationList.getKeysOfGroups();
			for (int i = 0; i < keys.Length; i++)
			{
				OperationList.getNodeByKey(keys[i]).ContextMenu = opCM2;
			}
		}
		
		/// <summary>
		/// 保存客服列表设置
		/// </summary>
		private void SaveOperationList()
		{
			// Serializes the current grouping through the list and stores it as the local operator
			// list setting, which GetOperationList returns on restore and at the next start.
			string compStr = OperationList.getUserComposition();
			HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.SaveOperatorListSetting(compStr);
		}

		/// <summary>
		/// 获取场景客服列表设置
		/// </summary>
		/// <returns></returns>
		private string GetOperationList()
		{
			// SetDefault treats a null result as having no saved grouping.
			return HJCommon.Helper.DataAccessHelper.Instance.AccessCenter.GetLocalOperatorListSetting();
		}



		#endregion

	}
}
