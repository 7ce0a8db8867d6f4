/*
 * Manages a two-level contact list on MyTreeList. Groups sit at the top level, and users sit
 * either at the top level or inside one group. Two hash tables map keys to user and group nodes
 * and must stay in step with the tree, so every add, delete and move goes through these methods.
 * Status images, sorting and the XML save and restore all work from those tables and each node's
 * NowState.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

namespace HJControlLibrary.HJUserListC
{
	/// <summary>
	/// 客服列表：在 MyTreeList 上按用户(客服)和组管理节点。
	/// 用户节点的 _data 是用户KEY，组节点的 _data 是组KEY；
	/// 分组情况可以用 getUserComposition/setUserComposition 以XML保存和还原。
	/// </summary>
	public class HJUserList : MyTreeList
	{
		/// <summary>节点显示方式</summary>
		public enum ShowType
		{
			/// <summary>按组显示，组在前，用户在后</summary>
			Group
		}

		/// <summary>拖拽完成的事件</summary>
		/// <param name="formn">被拖拽的节点</param>
		/// <param name="ton">目标节点，不一定是组；为空时拖到了列表的空白处</param>
		public delegate void DragToNodeHandler(MyListNode formn, MyListNode ton);
		/// <summary>节点被双击的事件</summary>
		public delegate void DoubleClickNodeHandler(HJUserList sender, MyListNode ClickNode);

		public event DragToNodeHandler DragToNode;
		public event DoubleClickNodeHandler DoubleClickNode;

		/// <summary>在线状态的名字</summary>
		public const string StateOffline = "offline";
		public const string StateOnline = "online";

		/// <summary>
		/// Group and user keys live in separate tables, so one key may name both a user and a
		/// group; the one-argument getNodeByKey then returns the user.
		/// </summary>
		private Hashtable user;				//用户KEY -> MyListNode
		private Hashtable groups;			//组KEY -> MyListNode
		/// <summary>
		/// Images registered here are copied to every user node, existing and new, so that a state
		/// can later be overlaid by name.
		/// </summary>
		private Hashtable appendImages;		//状态 -> 附加图片
		private Image userImage;
		private ShowType showNodeType = ShowType.Group;

		public HJUserList()
		{
			user = new Hashtable();
			groups = new Hashtable();
			appendImages = new Hashtable();
			userImage = Resource.CalmeVan.HJResourceManager.Instance.GetImage("chatwin_v4_ppl_online.gif");
			this.DoubleClick += new MyTreeList.DoubleClickHander(HJUserList_DoubleClick);
			this.DragIn += new MyTreeList.DragInHander(HJUserList_DragIn);
		}

		#region 属性
		/// <summary>所有用户节点(KEY -> MyListNode)，不含组</summary>
		public Hashtable User
		{
			get { return user; }
		}

		/// <summary>列表背景色</summary>
		public Color BackGroupColor
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>选中节点的背景色</summary>
		public Color SelectedNodeColor
		{
			get { return this.SelectedColor; }
			set { this.SelectedColor = value; }
		}

		public ShowType ShowNodeType
		{
			get { return showNodeType; }
			set { showNodeType = value; }
		}
		#endregion

		#region 用户
		/// <summary>
		/// 添加用户，新用户放在第一级、离线状态；KEY已存在时只改名字，位置不变
		/// </summary>
		public MyListNode AddUser(string key, string text)
		{
			MyListNode mln = (MyListNode)user[key];
			if (mln != null)
			{
				mln.Text = text;
				return mln;
			}
			// A new user is placed at the top level and then set offline, which gives it the gray
			// image and records NowState.
			mln = NewUserNode(key, text);
			AddNode(mln);
			setUserState(key, StateOffline);
			return mln;
		}

		/// <summary>
		/// Registers the key in the user table but does not put the node in the tree; callers place
		/// it afterwards with AddNode or MoveTo.
		/// </summary>
		private MyListNode NewUserNode(string key, string text)
		{
			MyListNode mln = new MyListNode();
			mln.Group = false;
			mln._data = key;
			mln.Text = text;
			mln.setImage(userImage);
			foreach (DictionaryEntry de in appendImages)
				mln.AddAppendImageList((string)de.Key, (Image)de.Value);
			user[key] = mln;
			return mln;
		}

		/// <summary>删除用户</summary>
		public void DelUser(string key)
		{
			MyListNode mln = (MyListNode)user[key];
			if (mln == null)
				return;
			user.Remove(key);
			removeNode(mln);
		}

		/// <summary>
		/// 设置用户状态：offline 显示灰色图片，其它状态显示彩色图片，
		/// 有同名附加图片(AddAppendImageList)的状态再叠加该图片
		/// </summary>
		public void setUserState(string key, string state)
		{
			MyListNode mln = (MyListNode)user[key];
			if (mln == null)
				return;
			mln.setImage(state != StateOffline);
			// States without a registered image keep only the base image. NowState is still
			// recorded, because Sort ranks users by it.
			if (appendImages.ContainsKey(state))
				mln.AppendImage(state);
			mln.NowState = state;
		}

		/// <summary>为某状态加一个附加图片，现有和以后的用户节点都用它</summary>
		public bool AddAppendImageList(string key, Image image)
		{
			if (key == null || key == "" || image == null || appendImages.ContainsKey(key))
				return false;
			appendImages.Add(key, image);
			foreach (MyListNode mln in user.Values)
				mln.AddAppendImageList(key, image);
			return true;
		}
		#endregion

		#region 组
		public MyListNode AddGroup(string key, string text)
		{
			return AddGroup(key, text, false);
		}

		/// <summary>
		/// 添加组(第一级)，KEY已存在时返回原来的组
		/// </summary>
		/// <param name="rename">为真时添加后立即进入改名状态</param>
		public MyListNode AddGroup(string key, string text, bool rename)
		{
			MyListNode mln = (MyListNode)groups[key];
			if (mln == null)
			{
				mln = new MyListNode();
				mln.Group = true;
				mln._data = key;
				mln.Text = text;
				mln.AllowDrag = false;
				mln.Expand = true;
				groups[key] = mln;
				AddNode(mln);
			}
			// rename applies to existing groups too, so passing an existing key with rename set to
			// true starts editing that group.
			if (rename)
				mln.renameNode();
			return mln;
		}

		/// <summary>
		/// 删除组
		/// </summary>
		/// <param name="mode">0：组内成员移到第一级；其它：组内成员一起删除</param>
		public void DelGroup(string key, int mode)
		{
			MyListNode group = (MyListNode)groups[key];
			if (group == null)
				return;
			MyListNode[] members = group.Nodes;
			// Mode 0 detaches each member and re-adds it at the top level, so users keep their
			// table entries and stay findable.
			if (mode == 0)
			{
				foreach (MyListNode mln in members)
				{
					Detach(mln);
					MoveTo(mln, null);
				}
			}
			else
			{
				foreach (MyListNode mln in members)
				{
					// Other modes drop member keys from the user table before removing the nodes,
					// so getNodeByKey no longer finds them.
					if (mln._data != null)
						user.Remove(mln._data);
					group.removeNode(mln);
				}
			}
			groups.Remove(key);
			removeNode(group);
		}

		public string[] getKeysOfGroups()
		{
			// Returns a separate array, so callers such as setUserComposition can delete groups
			// while looping over it without touching the hash table's enumeration.
			string[] keys = new string[groups.Count];
			groups.Keys.CopyTo(keys, 0);
			return keys;
		}
		#endregion

		/// <summary>把节点从树中(第一级或组内)拿下</summary>
		private void Detach(MyListNode mln)
		{
			if (mln.parent != null)
				mln.parent.removeNode(mln);
			else
				removeNode(mln);
		}

		/// <summary>放进组，组为空时放在第一级；节点须先拿下</summary>
		private void MoveTo(MyListNode mln, MyListNode group)
		{
			if (group != null)
				group.addNode(mln);
			else
				AddNode(mln);
		}

		#region 查找
		/// <summary>按KEY找用户或组</summary>
		public MyListNode getNodeByKey(string key)
		{
			MyListNode mln = (MyListNode)user[key];
			if (mln == null)
				mln = (MyListNode)groups[key];
			return mln;
		}

		/// <param name="isGroup">为真时只找组，否则只找用户</param>
		public MyListNode getNodeByKey(string key, bool isGroup)
		{
			return (MyListNode)(isGroup ? groups[key] : user[key]);
		}
		#endregion

		#region 排序
		/// <summary>组在前(按名字)，用户按在线、忙碌、离线，再按名字</summary>
		public void Sort()
		{
			SortMyListNode(new MyListNode.CompareMyListNodeHander(CompareNode));
		}

		/// <summary>
		/// Online ranks 0, offline or unset ranks 2, and any other state ranks 1.
		/// </summary>
		private static int StateOrder(MyListNode mln)
		{
			if (mln.NowState == StateOnline)
				return 0;
			if (mln.NowState == StateOffline || mln.NowState == null)
				return 2;
			return 1;
		}

		/// <summary>mln1 应排在 mln2 之后时返回真</summary>
		private bool CompareNode(MyListNode mln1, MyListNode mln2)
		{
			// For a group and a user, this returns true exactly when mln2 is the group, so groups
			// always come first. For example, user A against group B gives true, putting A after
			// B.
			if (mln1.Group != mln2.Group)
				return mln2.Group;
			// Two users of different rank compare by rank alone; for example, offline (2) against
			// online (0) gives true. Groups, and users of equal rank, fall through to a
			// culture-aware comparison of names.
			if (!mln1.Group && StateOrder(mln1) != StateOrder(mln2))
				return StateOrder(mln1) > StateOrder(mln2);
			return string.Compare(mln1.Text, mln2.Text, StringComparison.CurrentCulture) > 0;
		}
		#endregion

		#region 分组信息的保存与还原
		/// <summary>
		/// 当前分组：&lt;UserList&gt;&lt;Group Key Text Expand&gt;&lt;User Key Text/&gt;…&lt;/Group&gt;&lt;User …/&gt;&lt;/UserList&gt;
		/// </summary>
		public string getUserComposition()
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("UserList");
			doc.AppendChild(root);
			WriteNodes(doc, root, this.Nodes);
			return doc.OuterXml;
		}

		private void WriteNodes(XmlDocument doc, XmlElement parent, MyListNode[] nodes)
		{
			foreach (MyListNode mln in nodes)
			{
				// Groups are written with their members nested inside, and users become leaf
				// elements.
				XmlElement e = doc.CreateElement(mln.Group ? "Group" : "User");
				e.SetAttribute("Key", (string)mln._data);
				e.SetAttribute("Text", mln.Text);
				if (mln.Group)
				{
					e.SetAttribute("Expand", mln.Expand ? "1" : "0");
					WriteNodes(doc, e, mln.Nodes);
				}
				parent.AppendChild(e);
			}
		}

		/// <summary>
		/// 按保存的分组重排：原有的组被删除，用户移到保存时所在的组；
		/// 没有的用户按保存的名字加入，保存中没有的用户放在第一级
		/// </summary>
		public void setUserComposition(string composition)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				// Text that is not well-formed XML leaves the list unchanged, because parsing
				// happens before any group is deleted.
				doc.LoadXml(composition);
			}
			catch (XmlException)
			{
				return;
			}
			// All groups are removed first with mode 0, which moves every user to the top level;
			// ReadNodes then moves the saved users back into rebuilt groups.
			foreach (string key in getKeysOfGroups())
				DelGroup(key, 0);
			ReadNodes(doc.DocumentElement, null);
		}

		private void ReadNodes(XmlElement parent, MyListNode group)
		{
			foreach (XmlNode xn in parent.ChildNodes)
			{
				XmlElement e = xn as XmlElement;
				if (e == null)
					continue;
				string key = e.GetAttribute("Key");
				// Group elements are honoured only at the top level; a Group nested inside another
				// group is skipped along with its contents.
				if (e.Name == "Group" && group == null)
				{
					MyListNode g = AddGroup(key, e.GetAttribute("Text"));
					ReadNodes(e, g);
					// Expansion is applied after the members are added, and a group stays expanded
					// unless the attribute is exactly 0.
					g.Expand = e.GetAttribute("Expand") != "0";
				}
				else if (e.Name == "User")
				{
					MyListNode mln = (MyListNode)user[key];
					if (mln == null)
					{
						// A saved user that is not in the list is created offline with the gray
						// image, without going through setUserState.
						mln = NewUserNode(key, e.GetAttribute("Text"));
						mln.NowState = StateOffline;
						mln.setImage(false);
					}
					else
						Detach(mln);
					MoveTo(mln, group);
				}
			}
		}
		#endregion

		#region 事件
		private void HJUserList_DoubleClick(MyTreeList sender, MyListNode clickNode)
		{
			if (DoubleClickNode != null)
				DoubleClickNode(this, clickNode);
		}

		/// <summary>
		/// MyTreeList 只把节点放进组；拖到用户上时放进该用户所在的组(或第一级)
		/// </summary>
		private void HJUserList_DragIn(MyTreeList sender, MyListNode DragInNode, DragEventArgs dea)
		{
			MyListNode mln = (MyListNode)dea.Data.GetData(typeof(MyListNode));
			if (mln == null)
				return;
			// When the drop target is a user, the dragged node joins that user's parent group, or
			// the top level when that parent is null. This is skipped when it is the same node or
			// already has that parent.
			if (DragInNode != null && !DragInNode.Group && mln != DragInNode && mln.parent != DragInNode.parent)
			{
				Detach(mln);
				MoveTo(mln, DragInNode.parent);
			}
			// DragToNode fires for every drop that carries a MyListNode, including drops on a
			// group or empty space, after any move above.
			if (DragToNode != null)
				DragToNode(mln, DragInNode);
		}
		#endregion
	}
}
