/*
 * A Windows Forms control that arranges MyListNode child controls as an indented tree inside an
 * inner panel and scrolls it with its own scroll bars. Root nodes are kept in an ArrayList, and
 * each node's subtree gets the tree's stored handler delegates, so node events come back here to
 * be raised again as tree events or to trigger DrawTree. DrawTree walks the expanded nodes
 * depth-first through DrawSubTree. Each XYc record it builds adds to static height and width
 * totals. It then moves, removes or adds node controls to match. Selection is kept single across
 * the whole tree by tree_SelectedChanged.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJControlLibrary.HJUserListC
{
	/// <summary>
	/// MyTreeList 的摘要说明。
	/// </summary>
	public class MyTreeList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The scroll bars move nodePanel by setting its Left or Top to the negated scroll value;
		/// CheckSizeForSB decides when each one is shown.
		/// </summary>
		private System.Windows.Forms.HScrollBar hSB;
		private System.Windows.Forms.VScrollBar vSB;
		/// <summary>
		/// nodePanel hosts every laid-out node control; scrolling is done by giving it negative
		/// Left/Top.
		/// </summary>
		private System.Windows.Forms.Panel nodePanel;
		/// <summary>
		/// panel_c fills the corner square between the two scroll bars and is shown whenever either
		/// bar is.
		/// </summary>
		private System.Windows.Forms.Panel panel_c;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only first-level nodes are stored here; deeper nodes are reached through each parent's
		/// Nodes.
		/// </summary>
		private ArrayList nodes;
		/// <summary>
		/// Vertical gap added between consecutive rows, but not before the first row.
		/// </summary>
		private int lheight = 0;

		private int lwidth = 0;//根节点缩进
		private int lwidth2 = 0;//子节点占的宽度——缩进宽度

		/// <summary>
		/// The one node the tree treats as selected; set by tree_SelectedChanged and the drag
		/// handlers, and cleared by node deletion, removeNode and ClearAll.
		/// </summary>
		private MyListNode selectedNode;

		private Color mouseOverColor;
		private Color selectedColor;

		/// <summary>
		/// When false, drops onto the tree or onto a group node do not move any node.
		/// </summary>
		private bool canDrag;
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.hSB = new System.Windows.Forms.HScrollBar();
			this.vSB = new System.Windows.Forms.VScrollBar();
			this.nodePanel = new System.Windows.Forms.Panel();
			this.panel_c = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// hSB
			// 
			this.hSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.hSB.Location = new System.Drawing.Point(0, 319);
			this.hSB.Name = "hSB";
			this.hSB.Size = new System.Drawing.Size(134, 17);
			this.hSB.TabIndex = 0;
			// 
			// vSB
			// 
			this.vSB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vSB.Location = new System.Drawing.Point(134, 0);
			this.vSB.Name = "vSB";
			this.vSB.Size = new System.Drawing.Size(16, 319);
			this.vSB.TabIndex = 1;
			// 
			// nodePanel
			// 
			this.nodePanel.AllowDrop = true;
			this.nodePanel.Location = new System.Drawing.Point(2, 2);
			this.nodePanel.Name = "nodePanel";
			this.nodePanel.Size = new System.Drawing.Size(108, 20);
			this.nodePanel.TabIndex = 2;
			// 
			// panel_c
			// 
			this.panel_c.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_c.BackColor = System.Drawing.SystemColors.ScrollBar;
			this.panel_c.Location = new System.Drawing.Point(133, 318);
			this.panel_c.Name = "panel_c";
			this.panel_c.Size = new System.Drawing.Size(18, 19);
			this.panel_c.TabIndex = 3;
			// 
			// MyTreeList
			// 
			this.AllowDrop = true;
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.panel_c);
			this.Controls.Add(this.hSB);
			this.Controls.Add(this.vSB);
			this.Controls.Add(this.nodePanel);
			this.Name = "MyTreeList";
			this.Size = new System.Drawing.Size(150, 336);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>一个绘制节点的坐标点结构</summary>
		class XYc
		{
			//整个树的预算高度
			public static int height = 0;
			/// <summary>
			/// Static copies of the tree's spacing settings, written by initVars and the
			/// Lheight/Lwidth/Lwidth2 setters; being static, they are shared by every MyTreeList
			/// instance.
			/// </summary>
			public static int lheight = 0;//高度
			//整个树的预算宽度
			public static int width = int.MinValue;
			public static int lwidth = 0;//宽度
			public static int lwidth2 = 0;
			/// <summary>
			/// Per-record data: the node and the Top/Left it is to be placed at inside nodePanel.
			/// </summary>
			public MyListNode mln = null;
			public int Top = 0;
			public int Left = 0;
			/// <summary>
			/// Smallest (node Left − lwidth) seen in the current pass; it is the origin from which
			/// the width is measured.
			/// </summary>
			private static int MinLeft = int.MaxValue;
			/// <summary>
			/// Each construction adds one row to the running totals. With row heights 20 and 20 and
			/// lheight 1, height goes 0 → 20 → 41.
			/// </summary>
			public XYc(MyListNode mln,int top,int left)
			{
				this.mln = mln;
				this.Top = top;
				this.Left = left;
				// This reads the node control's current Left, not the left argument.
				if(MinLeft>mln.Left-lwidth)
				{
					MinLeft = mln.Left - lwidth;
				}
				if(height>0)
					height = height + this.mln.Height+lheight;
				else
				 	height = height+this.mln.Height;
				// Right edge of this row relative to MinLeft, e.g. left 26, MinLeft 0, Width 100
				// gives 126; width keeps the largest such edge.
				int w = Left - MinLeft+mln.Width;
				if(width<w)
					width = w;
			}
			/// <summary>
			/// Must run before each layout pass because the totals are static and only accumulate;
			/// width starts at int.MinValue so the first row always sets it.
			/// </summary>
			public static void reset()
			{
				height = 0;
				width = int.MinValue;
				MinLeft = int.MaxValue;
			}
		}

		/// <summary>选中项发生改变的事件</summary>
		/// <param name="ListNode">代表此改变的节点</param>
		public delegate void SelectedChangedHander(MyListNode sender);
		/// <summary>节点被点击的事件</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="ClickNode">被点击的节点</param>
		public delegate void ClickNodeHander(object sender, MyListNode clickNode);//激活并显示内容	
		/// <summary>被双击时发生的事件</summary>
		/// <param name="ClickNode">被点击的节点</param>
		public delegate void DoubleClickHander(MyTreeList sender,MyListNode clickNode);
		/// <summary>当控件上发生Drop时引发的事件。</summary>
		/// <param name="DragInNode">被Drop的节点，如果该值为空，控件上Drop的是该控件以外的东西。</param>
		/// <param name="dea">用来Drop的数据</param>
		public delegate void DragInHander(MyTreeList sender,MyListNode DragInNode,DragEventArgs dea);
		/// <summary>收缩节点或展开节点时发生的事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="expendNode">收缩或展开的节点。</param>
		public delegate void ExpandChandedHander(MyTreeList sender,MyListNode expendNode);
		/// <summary>鼠标略过某节点时发生的事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="OverNode">触发此消息的节点。</param>
		/// <param name="onImage">如果为真，在触发此事件时，光标是否略过节点上的图片。</param>
		public delegate void MouseOverHander(MyTreeList sender,MyListNode OverNode,bool onImage);
		/// <summary>在组件或节点上发生的 MouseUp 事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="MouseUpNode">引发 MouseUp 事件的节点，如果为空，事件由控件引发。</param>
		/// <param name="mea">鼠标按键与否，鼠标所在坐标，鼠标点击数和滚轮是否滚动等信息。</param>
		public delegate void MouseUpHander(MyTreeList sender, MyListNode MouseUpNode, MouseEventArgs mea);

		#region 事件
		/// <summary>
		/// The delegates are built once in initNodeEvents and kept in fields, so the same instances
		/// are attached in addAddedNodeEvent and detached in delNodeEvent.
		/// </summary>
		private MyListNode.SelectedChangedHander _sch = null;
		private MyListNode.ClickNodeHander _cnh = null;
		private MyListNode.DoubleClickHander _dch = null;
		private MyListNode.AddedNodeHander _adh = null;
		private MyListNode.DeletedNodeHander _dnh = null;
		private MyListNode.ClickExpandHander _ceh = null;
		private MyListNode.ExpandChandedHander _ech = null;
		private EventHandler _sc = null;
		private MyListNode.DragInHander _dih = null;
		private MyListNode.MouseOverHander _moh = null;
		private MyListNode.MouseUpHander _muh = null;
		private KeyEventHandler _kdh = null;
		private KeyEventHandler _kuh = null;
		#endregion

		#region 树引发的事件
		/// <summary>收缩节点或展开节点时发生的事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="expendNode">收缩或展开的节点。</param>
		public event ExpandChandedHander ExpandChanded;
		
		/// <summary>在组件或节点上发生的 MouseUp 事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="MouseUpNode">引发 MouseUp 事件的节点，如果为空，事件由控件引发。</param>
		/// <param name="mea">鼠标按键与否，鼠标所在坐标，鼠标点击数和滚轮是否滚动等信息。</param>
		public event MouseUpHander MouseUp;

		/// <summary>节点被双击时发生的事件</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="ClickNode">被点击的节点</param>
		public event DoubleClickHander DoubleClick;

		/// <summary>鼠标略过某节点时发生的事件。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="OverNode">触发此消息的节点。</param>
		/// <param name="onImage">如果为真，在触发此事件时，光标是否略过节点上的图片。</param>
		public event MouseOverHander MouseOver;

		/// <summary>当控件上发生Drop时引发的事件。</summary>
		/// <param name="DragInNode">被Drop的节点，如果该值为空，控件上Drop的是该控件以外的东西。</param>
		/// <param name="dea">用来Drop的数据</param>
		public event DragInHander DragIn;

		/// <summary>节点被点击时发生的消息。</summary>
		/// <param name="sender">触发此消息的组件，一般是MyTreeList或MyListNode</param>
		/// <param name="clickNode">触发此消息的节点。</param>
		public event ClickNodeHander	ClickNode;

		/// <summary>当节点的状态发生改变（指选中状态）时，就会发生该消息。</summary>
		public event SelectedChangedHander SelectedChange;
		#endregion

		/// <summary>
		/// Node key-up events also arrive here through node_KeyUp.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e) { base.OnKeyUp (e); }

		#region 树的属性

		[Browsable(true)]
		[Description("选中色")]
		public Color SelectedColor
		{
			get { return this.selectedColor; }
			set
			{
				// A new colour is pushed only when it differs, and it is then written into every
				// node of the tree recursively.
				if(!selectedColor.Equals(value))
				{
					this.selectedColor = value;
					setNodeSelectedColor(this.Nodes);
				}
			}
		}

		[Browsable(true)]
		[Description("鼠标略过色")]
		public Color MouseOverColor
		{
			get { return this.mouseOverColor; }
			set
			{
				if(!this.mouseOverColor.Equals(value))
				{
					this.mouseOverColor = value;
					setNodeMouseOverColor(this.Nodes);
				}
			}
		}

		[Browsable(true)]
		[Description("是否允许默认拖拽")]
		public bool CanDrag
		{
			get { return canDrag; }
			set { canDrag = value; }
		}

		/// <summary>获取或设置当前选中的节点</summary>
		public MyListNode SelectedNode
		{
			get {return selectedNode;}
			// Assigning null does nothing; a non-null node only gets Selected = true, and
			// selectedNode itself is updated in tree_SelectedChanged.
			set { if(value != null)value.Selected = true;}
		}

		/// <summary>获取该树的第一级节点</summary>
		public MyListNode[] Nodes { get{ return (MyListNode[])nodes.ToArray(typeof(MyListNode));}}

		/// <summary>节点行距</summary>
		[Browsable(true)]
			[Description("节点行距")]
		public int Lheight
		{
			get{return lheight;}
			set
			{
				// Each spacing setter stores the value, mirrors it into XYc's statics and lays the
				// tree out again at once.
				lheight = value;
				XYc.lheight = value;
				DrawTree();
			}
		}

		/// <summary>根节点的左缩进</summary>
		[Browsable(true)]
			[Description("原始左缩进")]
		public int Lwidth
		{
			get{return lwidth;}
			set
			{
				lwidth = value;
				XYc.lwidth = value;
				DrawTree();
			}
		}

		/// <summary>子节点的缩进</summary>
		[Browsable(true)]
			[Description("子节点缩进")]
		public int Lwidth2
		{
			get{return lwidth2;}
			set
			{
				lwidth2 = value;
				XYc.lwidth2 = value;
				DrawTree();
			}
		}
		#endregion
	
		#region init 初始化
		/// <summary>
		/// InitializeComponent must run first, because initVars resizes nodePanel and initEvents
		/// subscribes to the scroll bars.
		/// </summary>
		public MyTreeList()
		{
			InitializeComponent();
			initVars();
			initEvents();
			initSelf();
		}
		private void initVars()
		{
			// Defaults: root indent 10, per-level indent 16 and a 1-pixel row gap, mirrored into
			// XYc.
			this.nodes = new ArrayList();
			this.lwidth = 10;
			this.lwidth2 = 16;
			this.lheight = 1;
			// nodePanel starts empty at the origin, and DrawTree sizes it later.
			this.nodePanel.Top = 0;
			this.nodePanel.Left = 0;
			this.nodePanel.Height = 0;
			this.nodePanel.Width = 0;
			XYc.lheight = this.lheight;
			XYc.lwidth = this.lwidth;
			XYc.lwidth2 = this.lwidth2;
			canDrag = true;
			this.mouseOverColor = Color.FromArgb(230,230,230) ;
			this.selectedColor = Color.FromArgb(200,200,230);
		}

		private void initSelf()
		{
			// The scroll bars and the corner panel stay hidden until CheckSizeForSB finds the tree
			// larger than the control.
			this.vSB.Visible 
				= this.hSB.Visible = false;
			this.panel_c.Visible = false;
			this.AllowDrop = true;
		}

		private void initEvents()
		{
			this.vSB.Scroll += new ScrollEventHandler(vSB_Scroll);
			this.hSB.Scroll += new ScrollEventHandler(hSB_Scroll);
			this.BackColorChanged += new EventHandler(MyTreeList_BackColorChanged);
			this.Resize += new EventHandler(MyTreeList_Resize);
			this.DragEnter += new DragEventHandler(MyTreeList_DragEnter);
			this.DragDrop += new DragEventHandler(MyTreeList_DragDrop);
			this.ForeColorChanged += new EventHandler(MyTreeList_ForeColorChanged);
			this.Click+=new EventHandler(MyTreeList_Click);
			this.initNodeEvents();
		}

        private void MyTreeList_Click(object sender, EventArgs e) 
        { 
            // Clicking the control's own area takes focus so that OnKeyDown receives arrow keys.
            Focus(); 
        }

        #region  鼠标事件
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // A null node marks a mouse-up on the control itself; base.OnMouseUp is not called
            // here.
            if (MouseUp != null) MouseUp(this, null, e);
        }
        #endregion

        #region 初始化节点事件
        private void initNodeEvents()
		{
			_sch = new MyListNode.SelectedChangedHander(this.tree_SelectedChanged);		
			_cnh = new MyListNode.ClickNodeHander(this.node_ClickNode);
			_dch = new MyListNode.DoubleClickHander(this.node_DoubleClick);
			_adh = new MyListNode.AddedNodeHander(this.node_AddedNode);
			_dnh = new MyListNode.DeletedNodeHander(this.node_DeleteNode);
			_ceh = new MyListNode.ClickExpandHander(this.node_ClickExpand);
			_ech = new MyListNode.ExpandChandedHander(this.node_ExpandChanded);
			_sc = new EventHandler(this.node_SizeChanged);
			_dih = new MyListNode.DragInHander(this.node_DragIn);
			_moh = new MyListNode.MouseOverHander(this.node_MouseOver);
			_muh = new MyListNode.MouseUpHander(this.node_MouseUp);
			_kdh = new KeyEventHandler(this.node_KeyDown);
			_kuh = new KeyEventHandler(this.node_KeyUp);
		}

		#endregion

		/// <summary>
		/// Only direct children other than the scroll bars get the colour, meaning nodePanel and
		/// panel_c; node controls get BackColor when they are added.
		/// </summary>
		private void MyTreeList_BackColorChanged(object sender,EventArgs e)
		{
			foreach(Control c in this.Controls)
				if(!c.Equals(this.vSB)&&!c.Equals(this.hSB))
					c.BackColor = this.BackColor;
		}

		//滚动条事件
		private void hSB_Scroll(object sender, ScrollEventArgs e)
		{
			// A scroll value of 30 places the panel at −30, revealing content 30 pixels further
			// along.
			this.nodePanel.Left = - e.NewValue;
		}

		private void vSB_Scroll(object sender, ScrollEventArgs e)
		{
			this.nodePanel.Top = - e.NewValue;
		}

		//键盘控制事件
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Only Up changes the selection: it selects the previous sibling, or the parent when
			// the selected node is a first child. A first root node, or a node not found (index
			// −1), leaves the selection as it is.
			switch(e.KeyCode)
			{
				case Keys.Up://向上一个项目
					if(SelectedNode != null)
					{
						MyListNode [] fatherNodes;
						if(SelectedNode.parent!=null)
							fatherNodes = SelectedNode.parent.Nodes;
						else
							fatherNodes = this.Nodes;
						int index = Array.IndexOf(fatherNodes,SelectedNode);
						if(index>0)
							fatherNodes[index-1].Selected = true;
						else if(index==0&&selectedNode.parent!=null)
							selectedNode.parent.Selected = true;
					}
					break;
				case Keys.Down:
					break;
				case Keys.Left:
					break;
				case Keys.Right:
					break;
				default:
					break;
			}
			// The base handler runs after the selection move, whichever key was pressed.
			base.OnKeyDown (e);
		}

		#endregion

		#region 树事件

		private void MyTreeList_ForeColorChanged(object sender,EventArgs e)
		{
			// Applies the control's ForeColor to every node, including all descendants.
			this.SetForeColor(this.ForeColor,this.Nodes,true);
		}

		private void MyTreeList_DragDrop(object sender, DragEventArgs e)
		{
			// Only MyListNode payloads are moved; any other data yields null and only DragIn is
			// raised.
			MyListNode mln = (MyListNode)e.Data.GetData(typeof(MyListNode));
			if(mln != null)
			{
				// A root node dropped on the empty area is already at top level, so the method
				// returns before DragIn is raised.
				if(mln.parent==null)//第一级节点
					return;
				else
				{
					if(this.canDrag)
					{
						// The node is detached from its parent, then AddNode re-adds it as a root,
						// recolouring it, redrawing and attaching handlers.
						mln.parent.removeNode(mln);
						AddNode(mln);
						// node_DeleteNode clears selectedNode when the deleted node was selected;
						// this restores it if the moved node is still selected.
						if(selectedNode == null && mln.Selected)selectedNode = mln;
					}
				}
			}
			// The node argument is null because the drop landed on the control rather than on a
			// node.
			if(DragIn!=null)this.DragIn(this,null,e);
		}

		private void MyTreeList_DragEnter(object sender, DragEventArgs e)
		{
			// Every drag entering the control is accepted as a move, whatever its data.
			e.Effect
				 = DragDropEffects.Move;
		}

		private void MyTreeList_Resize(object sender, EventArgs e)
		{
			DrawTree();
		}
		#endregion

		#region nodeEvent
		//节点的键盘事件
		private void node_KeyUp(object sender, KeyEventArgs e)
		{
			// Node key events are routed to the tree's own handlers, so arrow-key navigation works
			// while a node has focus.
			this.OnKeyUp(e);
		}
		private void node_KeyDown(object sender, KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		//节点鼠标事件
		private void node_MouseUp(MyListNode sender, MouseEventArgs e)
		{
			if (MouseUp != null) MouseUp(this, sender, e);
		}

		private void node_MouseOver(MyListNode sender,bool onImage)
		{
			if(MouseOver!=null)MouseOver(this,sender,onImage);
		}

		//节点Drop节点事件
		private void node_DragIn(MyListNode sender,DragEventArgs DragData)
		{
			MyListNode mln = (MyListNode)DragData.Data.GetData(typeof(MyListNode));
			if(mln != null)//Drop一个节点
			{
				// Only group nodes accept a dropped node; on other nodes DragIn is still raised
				// below.
				if(sender.Group)//能Drop节点的才行
				{
					// isParents(mln, sender) is true when the dragged node is an ancestor of the
					// target, so dropping a node into its own subtree is refused; this return
					// skips DragIn.
					if(isParents(mln,sender))//给子节点或自己的子节点之一Drop
					{
						return;
					}
					else if(mln.parent!=null&&mln.parent.Equals(sender))//给自己的父节点Drop
					{
						return;
					}
					else
					{
						// With dragging disabled the method returns here, and DragIn is not
						// raised.
						if(!this.canDrag)return;
						if(mln.parent!=null)//不是第一级节点，先从父节点中remove掉
							mln.parent.removeNode(mln);
						else                //第一级节点，从树中remove掉
							this.removeNode(mln);
						sender.addNode(mln);
						if(selectedNode == null && mln.Selected)
							selectedNode = mln;
					}
				}
				if(DragIn!=null)DragIn(this,sender,DragData);
			}
			else if(DragIn!=null)DragIn(this,sender,DragData);
		}

		//节点Sizechenged仅处理节点展开事件
		private void node_SizeChanged(object sender,EventArgs e)
		{
			// Any node size change leads to a full layout pass.
			DrawTree();
		}

		//收缩节点或展开节点时发生的事件
		private void node_ExpandChanded(MyListNode sender)
		{
			DrawTree();
			if(ExpandChanded!=null)ExpandChanded(this,sender);
		}

		//节点单击事件
		//每次单击展开按钮都将引发该事件
		private void node_ClickExpand(MyListNode sender)
		{
			// Only the Expand flag is flipped here.
			sender.Expand = !sender.Expand;
		}
		
		//节点的DeleteNodes事件
		private void node_DeleteNode(MyListNode sender,MyListNode deltedNode)
		{
			// Handlers are detached from the deleted node's whole subtree. The tree is redrawn
			// only when the parent is expanded, because a collapsed parent's children are not laid
			// out.
			delNodeEvent(deltedNode);
			if(sender.Expand)
				DrawTree();
			if(selectedNode!=null && selectedNode.Equals(deltedNode))
				selectedNode = null;
		}

		//节点的AddNodes事件
		private void node_AddedNode(MyListNode sender,MyListNode addNode)
		{
			// A node already selected keeps its current colours; only unselected nodes take the
			// tree's colours.
			if(!addNode.Selected)//不是选中颜色
			{
				setNodeBackGroupColor(new MyListNode[]{addNode});
				setNodeMouseOverColor(new MyListNode[]{addNode});
				setNodeSelectedColor(new MyListNode[]{addNode});
			}
			// New subtrees get the tree's handlers so their events are routed back here.
			addAddedNodeEvent(addNode);
			if(sender.Expand)
				DrawTree();
		}

		//节点双击事件
		private void node_DoubleClick(MyListNode sender)
		{
			if(DoubleClick != null)DoubleClick(this,sender);
		}

		//节点被点击
		private void node_ClickNode(MyListNode sender)
		{
			if(ClickNode!=null)
				ClickNode(this,sender);
		}

		//节点中某项目的Selected发生变化，在全树上实现单选
		private void tree_SelectedChanged(MyListNode sender)
		{
			//处理树上的选中状态
			if(sender.Selected)
			{
				// Single selection: the previously selected node is deselected before the new one
				// is stored. If that node raises SelectedChanged in turn, this handler runs again
				// with a non-selected sender and only raises SelectedChange.
				if(selectedNode!=null)
					selectedNode.Selected = false;
				selectedNode = sender;
			}
			//提醒程序员方便关联
			if(SelectedChange!=null) SelectedChange(sender);	
		}
		#endregion
		#region 事件程序
		/// <summary>
		/// Attaches every stored handler to the node and recursively to its descendants; a null
		/// Nodes ends the recursion. Calling it twice on the same node attaches each handler twice.
		/// </summary>
		private void addAddedNodeEvent(MyListNode node)
		{
			node.SelectedChanged +=_sch;
			node.ClickNode		 +=_cnh;
			node.DoubleClick	 +=_dch;
			node.AddedNode		 +=_adh;
			node.DeleteNode		 +=_dnh;
			node.ClickExpand	 +=_ceh;
			node.ExpandChanded	 +=_ech;
			node.SizeChanged	 +=_sc;
			node.DragIn			 +=_dih;
			node.MouseOver		 +=_moh;
			node.MouseUp		 +=_muh;
			node.KeyDown		 +=_kdh;
			node.KeyUp			 +=_kuh;
			//遍历添加子节点的事件
			MyListNode [] subNodes = node.Nodes;
			if (subNodes == null)return;
			if(subNodes.Length>0)
			{
				for(int i=0;i<subNodes.Length;i++)
					addAddedNodeEvent(subNodes[i]);
			}
		}

		/// <summary>
		/// This is the inverse of addAddedNodeEvent; removing a handler that is not attached has no
		/// effect in C# events.
		/// </summary>
		private void delNodeEvent(MyListNode node)
		{
			node.SelectedChanged -=_sch;
			node.ClickNode		 -=_cnh;
			node.DoubleClick	 -=_dch;
			node.AddedNode		 -=_adh;
			node.DeleteNode		 -=_dnh;
			node.ClickExpand	 -=_ceh;
			node.ExpandChanded	 -=_ech;
			node.SizeChanged	 -=_sc;
			node.DragIn			 -=_dih;
			node.MouseOver		 -=_moh;
			node.MouseUp		 -=_muh;
			node.KeyUp			 -=_kuh;
			node.KeyDown		 -=_kdh;
			//遍历删除子节点的事件
			MyListNode [] subNodes = node.Nodes;
			if (subNodes == null)return;
			if(subNodes.Length>0)
			{
				for(int i=0;i<subNodes.Length;i++)
					delNodeEvent(subNodes[i]);
			}
		}
		#endregion
	
		#region 方法
		/// <summary>
		/// Sets BackColor on the given nodes and all their descendants.
		/// </summary>
		private void setNodeBackGroupColor(MyListNode[] nodes)
		{
			for(int i=0;i<nodes.Length;i++)
			{
				nodes[i].BackColor =this.BackColor;
				if(nodes[i].Nodes.Length>0)
					this.setNodeBackGroupColor(nodes[i].Nodes);
			}
		}

		private void setNodeSelectedColor(MyListNode[] nodes)
		{
			for(int i=0;i<nodes.Length;i++)
			{
				nodes[i].SelectedBackColor = selectedColor;
				if(nodes[i].Nodes.Length>0)
					this.setNodeSelectedColor(nodes[i].Nodes);
			}
		}

		private void setNodeMouseOverColor(MyListNode[] nodes)
		{
			for(int i=0;i<nodes.Length;i++)
			{
				nodes[i].MouseOverColor = this.mouseOverColor;
				if(nodes[i].Nodes.Length>0)
					this.setNodeMouseOverColor(nodes[i].Nodes);
			}
		}

		//根据当前树重新绘制滚动条
		private void CheckSizeForSB()
		{
			int treeH = 0;//树本身的总高度（包含隐藏的）
			int treeW = 0;//树本身的总宽度（包含隐藏的）
			int tLeft = 0;//树的隐藏的左边宽度
			int tTop = 0;//树的隐藏的上边高度
			// The hidden left and top amounts are the negated panel offsets, i.e. the current
			// scroll positions.
			tLeft = -this.nodePanel.Left;
			tTop = -this.nodePanel.Top;
			treeH = XYc.height; 
			treeW = XYc.width;
			//当前树区域的垂直显示框能够显示的大小
			if(treeW>this.Width)this.hSB.Visible = true;
			else this.hSB.Visible = false;

			// A vertical bar is needed when the tree is taller than the control, or, with the
			// horizontal bar shown, taller than the area above that bar.
			if(treeH>this.Height)this.vSB.Visible = true;
			else
				if(hSB.Visible)
			{
				if(treeH>this.hSB.Top)this.vSB.Visible = true;
			}
			else 
				this.vSB.Visible = false;
			// Showing the vertical bar narrows the visible area, so the width is checked again
			// against vSB.Left.
			if(!hSB.Visible && vSB.Visible)
				if(treeW>this.vSB.Left) hSB.Visible = true;

			if(this.hSB.Visible)
			{
				this.hSB.Minimum = 0;
				// Maximum is the overflow beyond the visible width plus 10, e.g. treeW 300 and
				// vSB.Left 134 give 176; Value is clamped so the current offset stays in range.
				this.hSB.Maximum =  treeW- vSB.Left+10;//10为滚动速度
				//如果位置超出右边的界限
				this.hSB.Value = tLeft>this.hSB.Maximum?this.hSB.Maximum:tLeft;
			}
			else
				this.nodePanel.Left = 0;
			if(vSB.Visible)
			{
				this.vSB.Minimum = 0;
				// Same as the horizontal case: overflow below hSB.Top plus 10, with the current
				// offset clamped to it.
				this.vSB.Maximum = treeH-hSB.Top+10;//10为滚动速度
				//如果位置超出下边的界限
				this.vSB.Value = tTop>this.vSB.Maximum? this.vSB.Maximum:tTop;
			}
			else
				this.nodePanel.Top = 0;

			if(this.hSB.Visible || this.vSB.Visible)this.panel_c.Visible = true; 
			else this.panel_c.Visible = false;
		}

		//检查mln1是否是mln2的祖先节点
		private bool isParents(MyListNode mln1, MyListNode mln2)
		{
			// Walks up from mln2 through its parents and returns true if mln1 is met; mln2 itself
			// does not count as its own ancestor.
			if(mln2.parent!=null)
				if(!mln2.parent.Equals(mln1))
					return isParents(mln1,mln2.parent);
				else return true;
			else
				return false;
		}


		//绘制内部树
		private void DrawSubTree(MyListNode[] nodes, int leftn,ref ArrayList xycs)
		{
			// Depth-first preorder layout. Each row's top is the running height plus lheight,
			// except the first: 20-pixel rows with lheight 1 get tops 0, 21, 42. Children of
			// expanded nodes are indented lwidth2 further, e.g. 10 then 26.
			for(int i=0;i<nodes.Length;i++)
			{
				//本级节点
				MyListNode mln = nodes[i];
				int tn;
				if(XYc.height>0)
					tn = XYc.height + this.lheight;
				else
					tn = XYc.height;
				XYc xyc = new XYc(mln,tn,leftn);
				xycs.Add(xyc);
				if(mln.Expand && mln.Nodes.Length>0)
					//子节点
					DrawSubTree(mln.Nodes,leftn+lwidth2,ref xycs);
			}
		}

		//如果xycs集合中含有某相应的节点，则返回其索引，否则返回-1
		private int IndexOfXYcs(ArrayList xycs,Control c)
		{
			// Linear search by Equals.
			for(int i=0;i<xycs.Count;i++)
				if(((XYc)xycs[i]).mln.Equals(c) )
					return i;
			return -1;
		}

		//重绘节点
		private void DrawTree()
		{
			// The static totals must be cleared first or each pass would add onto the last one.
			XYc.reset();
			ArrayList xycs = new ArrayList();
			DrawSubTree(this.Nodes,this.lwidth,ref xycs);
			// With no nodes the width stays int.MinValue, so it is clamped to 0.
			this.nodePanel.Width = XYc.width>0?XYc.width:0; 
			this.nodePanel.Height = XYc.height;
			ArrayList al = new ArrayList();
			// Controls already in the panel are moved in place and dropped from xycs; controls
			// that are no longer laid out, such as collapsed or removed nodes, are collected.
			foreach(Control c in this.nodePanel.Controls)
			{
				//如果是本来有的节点件，重绘该节点
				int k = IndexOfXYcs(xycs,c);
				if(k!=-1)
				{
					((MyListNode)c).Top = ((XYc)xycs[k]).Top;
					((MyListNode)c).Left = ((XYc)xycs[k]).Left;
					xycs.RemoveAt(k);
				}
				else
					al.Add(c);
			}

			// Removal happens after the loop so that nodePanel.Controls is not changed while it is
			// being enumerated.
			for(int i=0;i<al.Count;i++)
				this.nodePanel.Controls.Remove((Control)al[i]);
			
			//绘制新增节点
			if(xycs.Count>0)
			{
				// Whatever is left in xycs is a newly visible node that has to be added to the
				// panel.
				for(int i=0;i<xycs.Count;i++)
				{
					XYc xyc = (XYc) xycs[i];
					nodePanel.Controls.Add(xyc.mln);
					xyc.mln.Top = xyc.Top;
					xyc.mln.Left = xyc.Left;
				}
			}
		}
		#endregion
		#region 增加删除
		//添加节点
		public void AddNode(MyListNode node) 
		{
			// Order: store, colour, lay out, then attach handlers; there is no check for
			// duplicates.
			this.nodes.Add(node);
			setNodeMouseOverColor(new MyListNode[]{node});
			setNodeSelectedColor(new MyListNode[]{node});
			if(!node.Selected)//不是选中颜色
			{
				setNodeBackGroupColor(new MyListNode[]{node});
			}
			DrawTree();
			addAddedNodeEvent(node);
		}
		public void AddNode(string text)
		{
			MyListNode mln = new MyListNode();
			mln.Text = text;
			AddNode(mln);
		}
		public void AddNode(string text, Image image)
		{
			MyListNode mln = new MyListNode();
			mln.Text = text;
			mln.setImage(image);
			AddNode(mln);
		}

		//清空树
		public void ClearAll()
		{
			// delNodeEvent recurses, so the handlers of whole subtrees are detached; DrawTree then
			// removes the stale controls from the panel.
			for(int i=0;i < this.nodes.Count;i++)
				delNodeEvent((MyListNode)this.nodes[i]);
			this.nodes.Clear();
			this.selectedNode = null;
			DrawTree();
		}

		//删除节点
		public void removeNode(MyListNode node)
		{
			// Handlers are detached first; non-root nodes are handed to their parent's removeNode,
			// while root nodes are removed from the list here.
			delNodeEvent(node);
			if(node.parent!=null)
				node.parent.removeNode(node);
			else
			{
				this.nodes.Remove(node);
				if(this.selectedNode != null && this.selectedNode.Equals(node))
				{
					this.selectedNode = null;
					// When dragging is disabled, a removed root node that was selected is also
					// deselected.
					if(!this.canDrag)
						node.Selected = false;
				}
				DrawTree();
			}
		}

		#endregion
		#region 控制改变属性
		//设置字体颜色
		public void SetForeColor(Color foreColor,MyListNode[] nodes,bool SetSubNode)
		{
			// With SetSubNode false, only the given array is coloured, not their descendants.
			for(int i=0;i<nodes.Length;i++)
			{
				nodes[i].ForeColor = foreColor;
				if(SetSubNode && nodes[i].Nodes.Length>0)
					this.SetForeColor(foreColor,nodes[i].Nodes,SetSubNode);
			}
		}
		#endregion

		#region 移动节点
		//移动节点
		public void moveNodesTo(MyListNode[] nodes,MyListNode toNode)
		{
			for(int i=0;i<nodes.Length;i++)
			{
				//先从旧父节点中移除该节点
				if(nodes[i].parent!=null)
					nodes[i].parent.removeNode(nodes[i]);
				else
				{
					// A root node is detached and unlisted directly, without removeNode's redraw
					// or selection handling.
					delNodeEvent(nodes[i]);
					this.nodes.Remove(nodes[i]);
				}
				//添加到新父节点
				nodes[i].parent = toNode;
				// A null target makes the node a root through AddNode, which recolours it, redraws
				// and attaches handlers again.
				if(toNode!=null)//给新父节点加上该节点
					toNode.addNode(nodes[i]);
				else
					this.AddNode(nodes[i]);
				// Restores selectedNode if deleting the node from its old parent cleared it while
				// the node is still selected.
				if(selectedNode == null && nodes[i].Selected)
					selectedNode = nodes[i];
			}
		}
		#endregion

		#region 剔除
		/// <summary>
		/// A null comparer leaves the order as it is. Children are sorted first through each node's
		/// SortMyListNode, then the roots are exchange-sorted: comparefun(a, b) returning true
		/// swaps them. With "a &gt; b" and values 3,1,2 the order becomes 1,3,2 and then 1,2,3.
		/// </summary>
		public void SortMyListNode(MyListNode.CompareMyListNodeHander comparefun )
		{
			if(comparefun == null) return;
			//先处理子节点
			if(nodes.Count>0)foreach(MyListNode node in this.Nodes)node.SortMyListNode(comparefun);
			//再处理本身节点
			for(int i=0;i<nodes.Count;i++)
			{
				for(int j=i+1;j<nodes.Count;j++)
					if(comparefun((MyListNode)nodes[i],(MyListNode)nodes[j]))
					{
						MyListNode mln = ((MyListNode)nodes[i]);
						nodes[i] = nodes[j];
						nodes[j] = mln;
					}
			}
			DrawTree();
		}
		#endregion
	}
}
