/*
 * A Windows Forms control that is one row of a tree-style list: an expand marker, an optional
 * picture and a text label, plus a list of child rows. Mouse, click and drag input on the child
 * controls is turned into the row's own events, which pass the row itself so a container can lay
 * out, select and move rows. Child rows are kept only in `subNodes` with their `parent` field set;
 * they are not added to this control's `Controls`. `Selected`, `ForeColor` and `SelectedBackColor`
 * all recompute the label and back colors from the same three fields. `changeSize` must run after
 * the label or picture changes so that the row's size follows them.
 */
namespace HJControlLibrary.HJUserListC
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    /// <summary>
    /// One tree row. `parent` is the owning row in the tree, while the inherited `Parent` is the
    /// Windows Forms container whose `BackColor` an unselected row takes.
    /// </summary>
    public class MyListNode : UserControl
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Expand/collapse marker. It is hidden until the first child is added and hidden again
        /// when the last one is removed.
        /// </summary>
        private pic Hpic;
        public MyListNode parent;
        /// <summary>
        /// Optional picture to the left of the label. Extra images from `appendImages` are drawn
        /// onto it.
        /// </summary>
        private pic pic;
        private System.Windows.Forms.Label txt;
        /// <summary>
        /// `MouseUp` and `DoubleClick` share names with inherited `Control` events, so they hide
        /// them. Code holding a plain `Control` reference subscribes to the base events instead.
        /// </summary>
        public event MouseUpHander MouseUp;    public event DoubleClickHander DoubleClick;
        public event ClickNodeHander ClickNode;
        public event AddedNodeHander AddedNode;
        public event DeletedNodeHander DeleteNode;
        public event ClickExpandHander ClickExpand;
        public event ExpandChandedHander ExpandChanded;
        public event SelectedChangedHander SelectedChanged;
        public event MouseOverHander MouseOver;
        public event DragInHander DragIn;
        public event MouseOutHander MouseOut;
        /// <summary>
        /// Extra images keyed by string. `AddAppendImageList` fills it, and `AppendImage` draws an
        /// entry onto `pic`.
        /// </summary>
        private System.Collections.Hashtable appendImages;
        /// <summary>
        /// Child rows in display order. `SortMyListNode` reorders it, and `Nodes` returns a copy.
        /// </summary>
        private System.Collections.ArrayList subNodes;
        private bool selected;
        private bool picColor;
        private bool expand;
        private System.Drawing.Color selectedBackColor;
        private System.Drawing.Color foreColor;
        private bool group;
        private System.Drawing.Image _image;
        /// <summary>
        /// Key of the last appended image drawn by `AppendImage`. Any call that replaces the base
        /// picture resets it to null.
        /// </summary>
        private string nowState;
        /// <summary>
        /// Arbitrary caller data attached to the row. This class never reads it.
        /// </summary>
        public object _data;
        public System.Drawing.Color MouseOverColor;
        public bool AllowDrag;

        public string NowState
        {
            get
            {
                return this.nowState;
            }
            set
            {
                this.nowState = value;
            }
        }
        public System.Drawing.Image image
        {
            get
            {
                return this._image;
            }
        }
        public bool Group
        {
            get
            {
                return this.group;
            }
            set
            {
                this.group = value;
            }
        }
        /// <summary>
        /// Hides the inherited `ForeColor`. `Color.Empty` means "automatic": black when unselected,
        /// and the inverse of `selectedBackColor` when selected. With the default (200,200,230),
        /// the selected text is (55,55,25).
        /// </summary>
        public System.Drawing.Color ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                // Only a real change touches the label. The label color is chosen from the same
                // rules that `Selected` applies.
                if (!this.foreColor.Equals(value))
                {
                    this.foreColor = value;
                    if (this.selected)
                    {
                        if (this.foreColor.Equals(System.Drawing.Color.Empty))
                        {
                            this.txt.ForeColor = System.Drawing.Color.FromArgb((0xff - this.selectedBackColor.R), (0xff - this.selectedBackColor.G), (0xff - this.selectedBackColor.B));
                        }
                        else
                        {
                            this.txt.ForeColor = this.foreColor;
                        }
                    }
                    else if (this.foreColor.Equals(System.Drawing.Color.Empty))
                    {
                        this.txt.ForeColor = System.Drawing.Color.Black;
                    }
                    else
                    {
                        this.txt.ForeColor = this.foreColor;
                    }
                }
            }
        }
        /// <summary>
        /// Back color used while selected. When the row is already selected, the new color and the
        /// matching automatic text color are applied at once.
        /// </summary>
        public System.Drawing.Color SelectedBackColor
        {
            get
            {
                return this.selectedBackColor;
            }
            set
            {
                if (!this.selectedBackColor.Equals(value))
                {
                    this.selectedBackColor = value;
                    if (this.selected)
                    {
                        if (!this.foreColor.Equals(System.Drawing.Color.Empty))
                        {
                            this.txt.ForeColor = this.foreColor;
                        }
                        else
                        {
                            this.txt.ForeColor = System.Drawing.Color.FromArgb((0xff - this.selectedBackColor.R), (0xff - this.selectedBackColor.G), (0xff - this.selectedBackColor.B));
                        }
                        this.BackColor = this.selectedBackColor;
                    }
                }
            }
        }

        /// <summary>
        /// Changing the value swaps the marker image ("-.bmp" when expanded, "+.bmp" when
        /// collapsed) and raises `ExpandChanded`. Setting the same value does nothing.
        /// </summary>
        public bool Expand
        {
            get
            {
                return this.expand;
            }
            set
            {
                if (this.expand != value)
                {
                    this.expand = value;
                    if (this.expand)
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("-.bmp"), true);
                    }
                    else
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("+.bmp"), true);
                    }
                    if (this.ExpandChanded != null)
                    {
                        this.ExpandChanded(this);
                    }
                }
            }
        }
        public bool PicColor
        {
            get
            {
                return this.picColor;
            }
            // Stores the flag and passes it straight to the picture control.
            set
            {
                this.picColor = value;
                this.pic.SetImage(this.picColor);
            }
        }
        /// <summary>
        /// Hides the inherited `Text` and reads and writes the label instead.
        /// </summary>
        public string Text
        {
            get
            {
                return this.txt.Text;
            }
            set
            {
                this.txt.Text = value;
            }
        }
        /// <summary>
        /// Builds a new array on each call, so callers and `SortMyListNode` can loop over it while
        /// `subNodes` changes.
        /// </summary>
        public MyListNode[] Nodes
        {
            get
            {
                return (MyListNode[])this.subNodes.ToArray(typeof(MyListNode));
            }
        }
        /// <summary>
        /// Only an actual change has effects. Selecting focuses the row and applies the selected
        /// colors. Deselecting restores the text color and copies the container's `BackColor`;
        /// without a container the back color stays as it was. `SelectedChanged` fires in both
        /// cases.
        /// </summary>
        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                if (this.selected != value)
                {
                    this.selected = value;
                    if (this.selected)
                    {
                        base.Focus();
                        base.Select();
                        this.BackColor = this.selectedBackColor;
                        if (!this.foreColor.Equals(System.Drawing.Color.Empty))
                        {
                            this.txt.ForeColor = this.foreColor;
                        }
                        else
                        {
                            this.txt.ForeColor = System.Drawing.Color.FromArgb((0xff - this.selectedBackColor.R), (0xff - this.selectedBackColor.G), (0xff - this.selectedBackColor.B));
                        }
                    }
                    else
                    {
                        if (!this.foreColor.Equals(System.Drawing.Color.Empty))
                        {
                            this.txt.ForeColor = this.foreColor;
                        }
                        else
                        {
                            this.txt.ForeColor = System.Drawing.Color.Black;
                        }
                        if (base.Parent != null)
                        {
                            this.BackColor = base.Parent.BackColor;
                        }
                    }
                    if (this.SelectedChanged != null)
                    {
                        this.SelectedChanged(this);
                    }
                }
            }
        }
        /// <summary>
        /// Order matters. `initevent` needs the child controls built by `InitializeComponent`, and
        /// `initself` runs last so the picture starts hidden and its visibility handler lays the
        /// label out.
        /// </summary>
        public MyListNode()
        {
            this.InitializeComponent();
            this.initevent();
            this.initVars();
            this.initself();
        }

        private void initself()
        {
            this.pic.Visiblility = false;
        }

        private void initVars()
        {
            this.subNodes = new System.Collections.ArrayList();
            this.appendImages = new System.Collections.Hashtable();
            this.parent = null;
            this.selected = false;
            // Default selected and hover colors. `ForeColor` stays `Color.Empty`, so text color is
            // automatic until set.
            this.selectedBackColor = System.Drawing.Color.FromArgb(200, 200, 230);
            this.MouseOverColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.picColor = false;
            this.expand = false;
            this.AllowDrag = true;
            this.group = true;
        }

        /// <summary>
        /// Wires child-control input into the row's events and the row's own hover handlers. The
        /// picture raises `MouseOver` with `true`; the label and marker raise it with `false`.
        /// `DragDrop` is hooked only on the row itself, while `DragEnter` and `DragLeave` are
        /// hooked on the row, picture and label.
        /// </summary>
        private void initevent()
        {
            this.MouseOut += new MouseOutHander(this.MyListNode_MouseOut);
            this.MouseOver += new MouseOverHander(this.MyListNode_MouseOver);
            this.pic.VisiblilityChanged += new pic.VisiblilityChangedHandler(this.pic_VisibleChanged);
            this.pic.MouseEnter += new EventHandler(this.pic_MouseEnter1);
            this.txt.MouseEnter += new EventHandler(this.pic_MouseEnter2);
            this.pic.MouseLeave += new EventHandler(this.pic_MouseLeave);
            this.txt.MouseLeave += new EventHandler(this.pic_MouseLeave);
            this.txt.MouseUp += new MouseEventHandler(this.txt_MouseUp);
            this.pic.MouseUp += new MouseEventHandler(this.txt_MouseUp);
            this.Hpic.MouseEnter += new EventHandler(this.pic_MouseEnter2);
            this.Hpic.MouseLeave += new EventHandler(this.pic_MouseLeave);
            this.Hpic.Click += new EventHandler(this.Hpic_Click);
            base.MouseLeave += new EventHandler(this.pic_MouseLeave);
            this.pic.MouseMove += new MouseEventHandler(this.MyListNode_MouseMove);
            this.txt.MouseMove += new MouseEventHandler(this.MyListNode_MouseMove);
            this.txt.DoubleClick += new EventHandler(this.txt_DoubleClick);
            this.txt.Click += new EventHandler(this.txt_Click);
            this.pic.Click += new EventHandler(this.txt_Click);
            this.pic.DoubleClick += new EventHandler(this.txt_DoubleClick);
            base.DragEnter += new DragEventHandler(this.MyListNode_DragEnter);
            this.pic.DragEnter += new DragEventHandler(this.MyListNode_DragEnter);
            this.txt.DragEnter += new DragEventHandler(this.MyListNode_DragEnter);
            base.DragLeave += new EventHandler(this.MyListNode_DragLeave);
            this.pic.DragLeave += new EventHandler(this.MyListNode_DragLeave);
            this.txt.DragLeave += new EventHandler(this.MyListNode_DragLeave);
            this.txt.Resize += new EventHandler(this.width_Resize);
            base.DragDrop += new DragEventHandler(this.MyListNode_DragDrop);
            this.pic.KeyDown += new KeyEventHandler(this.pic_KeyDown);
        }

        private void pic_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txt_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.MouseUp != null)
            {
                this.MouseUp(this, e);
            }
        }

        private void txt_DoubleClick(object sender, EventArgs e)
        {
            if (this.DoubleClick != null)
            {
                this.DoubleClick(this);
            }
        }

        /// <summary>
        /// Raises `ClickNode` before selecting, so handlers see the previous `Selected` state.
        /// </summary>
        private void txt_Click(object sender, EventArgs e)
        {
            if (this.ClickNode != null)
            {
                this.ClickNode(this);
            }
            this.Selected = true;
        }

        /// <summary>
        /// Only reports the click. Toggling `Expand` is left to the handler.
        /// </summary>
        private void Hpic_Click(object sender, EventArgs e)
        {
            if (this.ClickExpand != null)
            {
                this.ClickExpand(this);
            }
        }

        private void width_Resize(object sender, EventArgs e)
        {
            this.changeSize();
        }

        /// <summary>
        /// When a row is dropped onto a group row, `DragIn` is raised unless the row was dropped
        /// onto itself. For any other data, or when this row is not a group, `DragIn` is raised
        /// unconditionally.
        /// </summary>
        private void MyListNode_DragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            MyListNode data = e.Data.GetData(typeof(MyListNode)) as MyListNode;
            if ((data != null) && this.group)
            {
                if (!this.Equals(data) && (this.DragIn != null))
                {
                    this.DragIn(this, e);
                }
            }
            else if (this.DragIn != null)
            {
                this.DragIn(this, e);
            }
        }

        /// <summary>
        /// Reuses the mouse-leave path, so the hover highlight clears when a drag passes out.
        /// </summary>
        private void MyListNode_DragLeave(object sender, EventArgs e)
        {
            this.pic_MouseLeave(this, new EventArgs());
        }

        /// <summary>
        /// Any mouse move with the left button held and `AllowDrag` set starts a drag. The row
        /// itself is the drag data, which `MyListNode_DragDrop` reads back.
        /// </summary>
        private void MyListNode_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left) && this.AllowDrag)
            {
                base.DoDragDrop(this, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Accepts the drag as a move and shows the hover highlight as if the mouse entered the
        /// label.
        /// </summary>
        private void MyListNode_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
            this.pic_MouseEnter2(this, new EventArgs());
        }

        private void pic_MouseLeave(object sender, EventArgs e)
        {
            if (this.MouseOut != null)
            {
                this.MouseOut(this);
            }
        }

        private void pic_MouseEnter1(object sender, EventArgs e)
        {
            if (this.MouseOver != null)
            {
                this.MouseOver(this, true);
            }
        }

        private void pic_MouseEnter2(object sender, EventArgs e)
        {
            if (this.MouseOver != null)
            {
                this.MouseOver(this, false);
            }
        }

        /// <summary>
        /// Handler on the row's own `MouseOut`. An unselected row falls back to its container's
        /// `BackColor`.
        /// </summary>
        private void MyListNode_MouseOut(MyListNode sender)
        {
            if (!sender.Selected)
            {
                sender.BackColor = sender.Parent.BackColor;
            }
        }

        /// <summary>
        /// Hover highlight. Selected rows keep their selected color.
        /// </summary>
        private void MyListNode_MouseOver(MyListNode sender, bool onImage)
        {
            if (!sender.Selected)
            {
                sender.BackColor = sender.MouseOverColor;
            }
        }

        /// <summary>
        /// Places the label 2 pixels right of a visible picture, or at the picture's left edge when
        /// it is hidden. With the designer layout, that is x=34 or x=16. The row is then resized.
        /// </summary>
        private void pic_VisibleChanged(object sender, EventArgs e)
        {
            pic mypic = (pic)sender;
            if (mypic.Visiblility)
            {
                this.txt.Left = mypic.Left + mypic.Width + 2;
            }
            else
            {
                this.txt.Left = mypic.Left;
            }
            this.changeSize();
        }

        /// <summary>
        /// Width ends 2 pixels after the label, and height is the taller of label and picture. Each
        /// child is then centered vertically. For example, a 12-pixel label with a 16-pixel picture
        /// gives height 16: label top 2, picture top 0, marker top 3.
        /// </summary>
        private void changeSize()
        {
            base.Width = ((this.txt.Left + this.txt.Width) + 2);
            base.Height = (this.txt.Height > this.pic.Height) ? this.txt.Height : this.pic.Height;
            this.txt.Top = (base.Height - this.txt.Height) / 2;
            this.pic.Top = (base.Height - this.pic.Height) / 2;
            this.Hpic.Top = (base.Height - this.Hpic.Height) / 2;
        }

        private void InitializeComponent()
        {
            this.txt = new System.Windows.Forms.Label();
            this.Hpic = new pic();
            this.pic = new pic();
            base.SuspendLayout();
            // 
            // txt
            // 
            this.txt.AutoSize = true;
            this.txt.BackColor = System.Drawing.Color.Transparent;
            this.txt.Location = new System.Drawing.Point(36, 0);
            this.txt.Name = "txt";
            this.txt.Size = new System.Drawing.Size(23, 12);
            this.txt.TabIndex = 1;
            this.txt.Text = "...";
            this.txt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Hpic
            // 
            this.Hpic.BackColor = System.Drawing.SystemColors.Info;
            this.Hpic.Location = new System.Drawing.Point(3, 3);
            this.Hpic.Name = "Hpic";
            this.Hpic.Size = new System.Drawing.Size(10, 10);
            this.Hpic.TabIndex = 0;
            this.Hpic.Visiblility = false;
            // 
            // pic
            // 
            this.pic.BackColor = System.Drawing.SystemColors.Info;
            this.pic.Location = new System.Drawing.Point(16, 0);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(16, 16);
            this.pic.TabIndex = 0;
            // 
            // MyListNode
            // 
            this.AllowDrop = true;
            this.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.Controls.Add(this.Hpic);
            this.Controls.Add(this.pic);
            this.Controls.Add(this.txt);
            this.Name = "MyListNode";
            this.Size = new System.Drawing.Size(79, 16);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sorts every descendant level first, then this level. For each position i, it swaps i
        /// with each later k for which `comparefun(nodes[i], nodes[k])` returns true. So `(a, b)
        /// =&gt; a &gt; b` yields ascending order. Only `subNodes` is reordered; no control is
        /// moved. A null comparer does nothing.
        /// </summary>
        public void SortMyListNode(CompareMyListNodeHander comparefun)
        {
            if (comparefun != null)
            {
                if (this.subNodes.Count > 0)
                {
                    foreach (MyListNode node in this.Nodes)
                    {
                        node.SortMyListNode(comparefun);
                    }
                }
                for (int i = 0; i < this.subNodes.Count; i++)
                {
                    for (int k = i + 1; k < this.subNodes.Count; k++)
                    {
                        if (comparefun((MyListNode)this.subNodes[i], (MyListNode)this.subNodes[k]))
                        {
                            MyListNode tmp = (MyListNode)this.subNodes[i];
                            this.subNodes[i] = this.subNodes[k];
                            this.subNodes[k] = tmp;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ignored when this row is not a group. The first child makes the marker visible, with an
        /// image matching the current `Expand`. `AddedNode` fires after the child is stored.
        /// </summary>
        public void addNode(MyListNode node)
        {
            if (this.group)
            {
                if (this.subNodes.Count > 0)
                {
                    node.parent = this;
                    this.subNodes.Add(node);
                }
                else
                {
                    node.parent = this;
                    this.subNodes.Add(node);
                    this.Hpic.Visiblility = true;
                    if (!this.expand)
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("+.bmp"), true);
                    }
                    else
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("-.bmp"), true);
                    }
                }
                if (this.AddedNode != null)
                {
                    this.AddedNode(this, node);
                }
            }
        }

        /// <summary>
        /// Creates a child row with the given text under the same rules as `addNode(MyListNode)`.
        /// Returns the new row, or null when this row is not a group.
        /// </summary>
        public MyListNode addNode(string text)
        {
            if (this.group)
            {
                MyListNode node;
                if (this.subNodes.Count > 0)
                {
                    node = new MyListNode();
                    node.Text = text;
                    node.parent = this;
                    this.subNodes.Add(node);
                }
                else
                {
                    node = new MyListNode();
                    node.Text = text;
                    node.parent = this;
                    this.subNodes.Add(node);
                    this.Hpic.Visiblility = true;
                    if (!this.expand)
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("+.bmp"), true);
                    }
                    else
                    {
                        this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("-.bmp"), true);
                    }
                }
                if (this.AddedNode != null)
                {
                    this.AddedNode(this, node);
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Like `addNode(string)`, but it also sets the child's picture before adding. The first
        /// child here always sets the "+.bmp" marker image.
        /// </summary>
        public MyListNode addNode(string text, System.Drawing.Image image)
        {
            if (this.group)
            {
                MyListNode node;
                if (this.subNodes.Count > 0)
                {
                    node = new MyListNode();
                    node.Text = text;
                    node.setImage(image);
                    node.parent = this;
                    this.subNodes.Add(node);
                }
                else
                {
                    node = new MyListNode();
                    node.Text = text;
                    node.setImage(image);
                    node.parent = this;
                    this.subNodes.Add(node);
                    this.Hpic.Visiblility = true;
                    this.Hpic.SetImage(Resource.CalmeVan.HJResourceManager.Instance.GetImage("+.bmp"), true);
                }
                if (this.AddedNode != null)
                {
                    this.AddedNode(this, node);
                }
                return node;
            }
            return null;
        }

        /// <summary>
        /// Rows not in `subNodes` are ignored. `DeleteNode` fires after removal. Removing the last
        /// child clears the `expand` field directly, so neither `ExpandChanded` nor a marker image
        /// change happens, and then hides the marker.
        /// </summary>
        public void removeNode(MyListNode node)
        {
            if (this.subNodes.IndexOf(node) != -1)
            {
                node.parent = null;
                this.subNodes.Remove(node);
                if (this.DeleteNode != null)
                {
                    this.DeleteNode(this, node);
                }
                if (this.subNodes.Count <= 0)
                {
                    this.expand = false;
                    this.Hpic.Visiblility = false;
                }
            }
        }

        /// <summary>
        /// Places a bordered `TextBox` exactly over the label with the current text selected.
        /// Editing ends when the box loses focus, which `rename_ok` handles.
        /// </summary>
        public void renameNode()
        {
            TextBox edit = new TextBox();
            edit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            base.Controls.Add(edit);
            edit.Top = this.txt.Top - 1;
            edit.Left = this.txt.Left;
            edit.Width = this.txt.Width;
            edit.Height = this.txt.Height - 1;
            edit.Text = this.Text;
            edit.LostFocus += new EventHandler(this.rename_ok);
            edit.KeyDown += new KeyEventHandler(this.rename_KeyDown);
            edit.BringToFront();
            edit.Select();
            edit.SelectAll();
        }

        /// <summary>
        /// Enter moves focus back to the row, which triggers the box's `LostFocus` and so commits
        /// the edit.
        /// </summary>
        private void rename_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Return))
            {
                base.Focus();
            }
        }

        /// <summary>
        /// A non-empty edit replaces the text. An empty one is discarded, keeping the old text. The
        /// box is removed either way.
        /// </summary>
        private void rename_ok(object sender, EventArgs e)
        {
            TextBox edit = (TextBox)sender;
            if (edit.Text != "")
            {
                this.Text = edit.Text;
                base.Controls.Remove(edit);
            }
            else
            {
                base.Controls.Remove(edit);
            }
        }

        /// <summary>
        /// Shorthand overloads. Position defaults to (0,0), the color flag to `picColor`, and the
        /// transparent color to `Color.Empty`.
        /// </summary>
        public bool AppendImage(string key)
        {
            return this.AppendImage(key, 0, 0);
        }

        public bool AppendImage(string key, int x, int y)
        {
            return this.AppendImage(key, x, y, this.picColor);
        }

        public bool AppendImage(string key, int x, int y, bool color)
        {
            return this.AppendImage(key, x, y, System.Drawing.Color.Empty, color);
        }

        /// <summary>
        /// Only draws when the picture is visible and the key was registered. The key becomes
        /// `NowState` only if `SetOverImage` reports success.
        /// </summary>
        public bool AppendImage(string key, int x, int y, System.Drawing.Color transparentColor, bool color)
        {
            if (this.pic.Visiblility && this.appendImages.ContainsKey(key))
            {
                Image tmpImage = (Image)this.appendImages[key];
                if (this.pic.SetOverImage(x, y, tmpImage, transparentColor, color))
                {
                    this.nowState = key;
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Rejects null or empty keys, null images and duplicate keys rather than replacing an
        /// entry.
        /// </summary>
        public bool AddAppendImageList(string key, System.Drawing.Image image)
        {
            if (((key != null) && (key != "")) && ((image != null) && !this.appendImages.ContainsKey(key)))
            {
                this.appendImages.Add(key, image);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the removed image so the caller can dispose of it, or null when the key was
        /// absent.
        /// </summary>
        public System.Drawing.Image DelAppendImageList(string key)
        {
            if (this.appendImages.ContainsKey(key))
            {
                Image tmpImage = (Image)this.appendImages[key];
                this.appendImages.Remove(key);
                return tmpImage;
            }
            return null;
        }

        /// <summary>
        /// Has no effect while the picture is hidden. Otherwise it re-applies the picture with the
        /// new color flag and clears the appended-image state.
        /// </summary>
        public void setImage(bool color)
        {
            if (this.pic.Visiblility)
            {
                this.PicColor = color;
                this.nowState = null;
            }
        }

        /// <summary>
        /// A null image hides the picture, and any other image shows it. `NowState` is cleared
        /// because drawing the base picture again discards the appended image. The row is resized
        /// afterwards.
        /// </summary>
        public void setImage(System.Drawing.Image image)
        {
            if (image != null)
            {
                this.pic.SetImage(image, this.picColor);
                this.pic.Visiblility = true;
            }
            else
            {
                this.pic.Visiblility = false;
            }
            this.nowState = null;
            this._image = image;
            this.changeSize();
        }

        /// <summary>
        /// Resizes after the font change because the auto-sized label changes height. With
        /// `allSubNode` set, it recurses through every descendant.
        /// </summary>
        public void SetFont(Font font, bool allSubNode)
        {
            this.txt.Font = font;
            this.changeSize();
            if (allSubNode)
            {
                for (int i = 0; i < this.subNodes.Count; i++)
                {
                    ((MyListNode)this.subNodes[i]).SetFont(font, allSubNode);
                }
            }
        }

        public delegate void AddedNodeHander(MyListNode sender, MyListNode addNode);

        public delegate void ClickExpandHander(MyListNode sender);

        public delegate void ClickNodeHander(MyListNode sender);

        /// <summary>
        /// Returning true makes `SortMyListNode` swap the two rows.
        /// </summary>
        public delegate bool CompareMyListNodeHander(MyListNode mln1, MyListNode mln2);

        public delegate void DeletedNodeHander(MyListNode sender, MyListNode deltedNode);

        public delegate void DoubleClickHander(MyListNode sender);

        public delegate void DragInHander(MyListNode sender, DragEventArgs DragData);

        public delegate void ExpandChandedHander(MyListNode sender);

        public delegate void MouseOutHander(MyListNode sender);

        /// <summary>
        /// `onImage` is true when the pointer entered the picture, and false for the label, the
        /// marker or a drag entering the row.
        /// </summary>
        public delegate void MouseOverHander(MyListNode sender, bool onImage);

        public delegate void MouseUpHander(MyListNode sender, MouseEventArgs e);

        public delegate void SelectedChangedHander(MyListNode sender);
    }
}
