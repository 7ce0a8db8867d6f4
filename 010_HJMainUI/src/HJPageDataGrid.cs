/*
 * A user control that places a grid above a caption bar holding five numbered page links, previous
 * and next links, and a page number box with a Go link. It keeps only counts, never rows:
 * DataCount and PageSize give PageCount, and UpdateCaption writes the totals text and shows one
 * numbered link per page, up to five. Setting CurrentIndex clamps the page and calls UpdateLabels,
 * which renumbers the five links as a sliding window and marks the current one red. Every click
 * path goes through CurrentIndex and raises SelectedPageChanged only when the clamped page
 * changed; nothing here fills hjRichDataGrid1. Set DataCount, or call UpdateCaption, before
 * CurrentIndex, because both the clamp and the window read PageCount.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI
{
	/// <summary>
	/// HJPageDataGrid 分页Datagrid
	/// </summary>
	public class HJPageDataGrid : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		public HJMainUI.HJControls.HJRichDataGrid hjRichDataGrid1;
		private HJMainUI.HJControls.PanelCaption panelCaption1;
		private System.Windows.Forms.LinkLabel lblGo;
		private System.Windows.Forms.TextBox txtPage;
		private System.Windows.Forms.LinkLabel lkpage1;
		private System.Windows.Forms.LinkLabel lkpage2;
		private System.Windows.Forms.LinkLabel lkpage3;
		private System.Windows.Forms.LinkLabel lkpage4;
		private System.Windows.Forms.LinkLabel lkpage5;
		private System.Windows.Forms.LinkLabel lkProvious;
		private System.Windows.Forms.LinkLabel lkNest;
		private System.Windows.Forms.Label lblPageCaption;
		#region 事件申明
		/// <summary>
		/// 选择的页面发生改变，事件委托
		/// </summary>
		public delegate void SelectedPageChangedEventHanlder(int pageindex);
		/// <summary>
		/// Private backing event. The public SelectedPageChanged forwards add and remove to it, so
		/// code in this class can null-check it and invoke it directly, as OnSelectedPageChange,
		/// lkProvious_Click and lkNest_Click do.
		/// </summary>
		private event SelectedPageChangedEventHanlder m_SelectedPageChanged;
		/// <summary>
		/// 事件公开接口
		/// </summary>
		public event SelectedPageChangedEventHanlder SelectedPageChanged
		{
			add 
			{
				m_SelectedPageChanged += value;
			}
			remove 
			{
				m_SelectedPageChanged -= value;
			}
		}
		#endregion
		/// <summary>
		/// 页数
		/// </summary>
		public int PageCount
		{
			get
			{
				try
				{
					// Rounds the division up: DataCount 101 and PageSize 50 give 2.02, so 3 pages,
					// and DataCount 0 gives 0 pages. With PageSize 0 the double division yields
					// infinity or NaN, whose text int.Parse rejects, so the catch returns 1.
					return int.Parse(Math.Ceiling(1.0 * datacount / pagesize).ToString());
				}
				catch { return 1; }
			}
		}
		private int pagesize = 50;
		[System.ComponentModel.Browsable(true), System.ComponentModel.Description("页面大小")]
		public int PageSize
		{
			get { return pagesize; }
			// Changing the page size alone does not refresh the caption or the links; call
			// UpdateCaption afterwards, or pass the size to UpdateCaption(int, int).
			set { pagesize = value; }
		}
		private int datacount = 0;
		[System.ComponentModel.Browsable(true), System.ComponentModel.Description("总条数")]
		public int DataCount
		{
			get { return datacount; }
			set
			{
				// Refreshes the caption text and link visibility, but does not reclamp
				// CurrentIndex or renumber the links; set CurrentIndex afterwards for that.
				this.datacount = value;
				UpdateCaption();
			}
		}
		private int curentindex = 0;
		[System.ComponentModel.Browsable(true), System.ComponentModel.Description("当前页")]
		public int CurrentIndex
		{
			set
			{
				// The upper bound is tested first, so while PageCount is 0 (no data) every value,
				// including 1, is stored as 0.
				if (value > this.PageCount)
					curentindex = this.PageCount;
				else if (value < 1)
					curentindex = 1;
				else
					curentindex = value;

				//根据当前页，修改分页按钮的标题
				UpdateLabels();
			}
			get
			{
				return curentindex;
			}
		}
		private int pagecount = 0;

		#region Component Designer 生成的代码

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Name of a numbered link. NextPage reads its last character as the link's position, 1 to
		/// 5, so the name must keep that form.
		/// </summary>
		private string currentLK="lkpage1";

        #endregion

		public HJPageDataGrid()
		{
			// The controls must exist before the property setters below run, because those setters
			// write to the caption label and the links.
			InitializeComponent();
			this.DataCount = 0;
			// DataCount 0 makes PageCount 0, so this is clamped to 0. UpdateLabels then shows 1 to
			// 5 with the first link red, while UpdateCaption has already hidden links 2 to 5.
			this.CurrentIndex = 1;
		}

		#region 组件设计器生成的代码
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer定义的方法 - 不要使用代码编辑器修改
		/// 此方法中的内容
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            this.hjRichDataGrid1 = new HJMainUI.HJControls.HJRichDataGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelCaption1 = new HJMainUI.HJControls.PanelCaption();
            this.lblGo = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPage = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPageCaption = new System.Windows.Forms.Label();
            this.lkNest = new System.Windows.Forms.LinkLabel();
            this.lkProvious = new System.Windows.Forms.LinkLabel();
            this.lkpage5 = new System.Windows.Forms.LinkLabel();
            this.lkpage4 = new System.Windows.Forms.LinkLabel();
            this.lkpage3 = new System.Windows.Forms.LinkLabel();
            this.lkpage2 = new System.Windows.Forms.LinkLabel();
            this.lkpage1 = new System.Windows.Forms.LinkLabel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).BeginInit();
            this.panelCaption1.SuspendLayout();
            this.SuspendLayout();
            // 
            // hjRichDataGrid1
            // 
            this.hjRichDataGrid1.Cursor = System.Windows.Forms.Cursors.Default;
            this.hjRichDataGrid1.DefaultProperty = false;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.Black;
            this.hjRichDataGrid1.DisplayLayout.Appearance = appearance1;
            this.hjRichDataGrid1.DisplayLayout.InterBandSpacing = 10;
            appearance2.BackColor = System.Drawing.Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.AddRowAppearance = appearance2;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnTop;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance3;
            this.hjRichDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.hjRichDataGrid1.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.Control;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            appearance4.ForeColor = System.Drawing.Color.Black;
            appearance4.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Highlight;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            appearance8.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.hjRichDataGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.FontData.BoldAsString = "True";
            appearance9.ForeColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterAppearance = appearance9;
            appearance10.FontData.SizeInPoints = 10F;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance10;
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(97)))), ((int)(((byte)(121)))));
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalBump;
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance13;
            this.hjRichDataGrid1.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.hjRichDataGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.hjRichDataGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.hjRichDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjRichDataGrid1.ExecuteDefaultButtonClicked = true;
            this.hjRichDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.hjRichDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.hjRichDataGrid1.Name = "hjRichDataGrid1";
            this.hjRichDataGrid1.Size = new System.Drawing.Size(644, 256);
            this.hjRichDataGrid1.TabIndex = 0;
            this.hjRichDataGrid1.TableName = "";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.hjRichDataGrid1);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(648, 260);
            this.panel1.TabIndex = 0;
            // 
            // panelCaption1
            // 
            this.panelCaption1.Controls.Add(this.lblGo);
            this.panelCaption1.Controls.Add(this.label2);
            this.panelCaption1.Controls.Add(this.txtPage);
            this.panelCaption1.Controls.Add(this.label1);
            this.panelCaption1.Controls.Add(this.lblPageCaption);
            this.panelCaption1.Controls.Add(this.lkNest);
            this.panelCaption1.Controls.Add(this.lkProvious);
            this.panelCaption1.Controls.Add(this.lkpage5);
            this.panelCaption1.Controls.Add(this.lkpage4);
            this.panelCaption1.Controls.Add(this.lkpage3);
            this.panelCaption1.Controls.Add(this.lkpage2);
            this.panelCaption1.Controls.Add(this.lkpage1);
            this.panelCaption1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelCaption1.DrawLine = false;
            this.panelCaption1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.panelCaption1.HeaderText = null;
            this.panelCaption1.HeaderTextXPos = 4;
            this.panelCaption1.HighColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(135)))), ((int)(((byte)(215)))));
            this.panelCaption1.Location = new System.Drawing.Point(0, 256);
            this.panelCaption1.LowColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(55)))), ((int)(((byte)(145)))));
            this.panelCaption1.Name = "panelCaption1";
            this.panelCaption1.Size = new System.Drawing.Size(648, 24);
            this.panelCaption1.TabIndex = 1;
            // 
            // lblGo
            // 
            this.lblGo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblGo.BackColor = System.Drawing.Color.Transparent;
            this.lblGo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblGo.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblGo.LinkColor = System.Drawing.Color.White;
            this.lblGo.Location = new System.Drawing.Point(616, 6);
            this.lblGo.Name = "lblGo";
            this.lblGo.Size = new System.Drawing.Size(24, 15);
            this.lblGo.TabIndex = 11;
            this.lblGo.TabStop = true;
            this.lblGo.Text = "Go";
            this.lblGo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblGo_LinkClicked);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(600, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(16, 16);
            this.label2.TabIndex = 10;
            this.label2.Text = "页";
            // 
            // txtPage
            // 
            this.txtPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.txtPage.Location = new System.Drawing.Point(576, 4);
            this.txtPage.Name = "txtPage";
            this.txtPage.Size = new System.Drawing.Size(20, 21);
            this.txtPage.TabIndex = 9;
            this.txtPage.Text = "";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(560, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "第";
            // 
            // lblPageCaption
            // 
            this.lblPageCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPageCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblPageCaption.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblPageCaption.ForeColor = System.Drawing.Color.White;
            this.lblPageCaption.Location = new System.Drawing.Point(280, 8);
            this.lblPageCaption.Name = "lblPageCaption";
            this.lblPageCaption.Size = new System.Drawing.Size(104, 15);
            this.lblPageCaption.TabIndex = 7;
            this.lblPageCaption.Text = "共0页  0条";
            // 
            // lkNest
            // 
            this.lkNest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkNest.BackColor = System.Drawing.Color.Transparent;
            this.lkNest.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.lkNest.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkNest.LinkColor = System.Drawing.Color.White;
            this.lkNest.Location = new System.Drawing.Point(527, 8);
            this.lkNest.Name = "lkNest";
            this.lkNest.Size = new System.Drawing.Size(30, 14);
            this.lkNest.TabIndex = 6;
            this.lkNest.TabStop = true;
            this.lkNest.Text = "下页";
            this.lkNest.Click += new System.EventHandler(this.lkNest_Click);
            // 
            // lkProvious
            // 
            this.lkProvious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkProvious.BackColor = System.Drawing.Color.Transparent;
            this.lkProvious.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.lkProvious.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lkProvious.LinkColor = System.Drawing.Color.White;
            this.lkProvious.Location = new System.Drawing.Point(384, 8);
            this.lkProvious.Name = "lkProvious";
            this.lkProvious.Size = new System.Drawing.Size(30, 14);
            this.lkProvious.TabIndex = 5;
            this.lkProvious.TabStop = true;
            this.lkProvious.Text = "上页";
            this.lkProvious.Click += new System.EventHandler(this.lkProvious_Click);
            // 
            // lkpage5
            // 
            this.lkpage5.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lkpage5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpage5.BackColor = System.Drawing.Color.Transparent;
            this.lkpage5.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lkpage5.LinkColor = System.Drawing.Color.DarkGray;
            this.lkpage5.Location = new System.Drawing.Point(505, 6);
            this.lkpage5.Name = "lkpage5";
            this.lkpage5.Size = new System.Drawing.Size(19, 15);
            this.lkpage5.TabIndex = 4;
            this.lkpage5.TabStop = true;
            this.lkpage5.Text = "5";
            this.lkpage5.VisibleChanged += new System.EventHandler(this.lkpage5_VisibleChanged);
            this.lkpage5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkpage5_LinkClicked);
            // 
            // lkpage4
            // 
            this.lkpage4.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lkpage4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpage4.BackColor = System.Drawing.Color.Transparent;
            this.lkpage4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lkpage4.LinkColor = System.Drawing.Color.DarkGray;
            this.lkpage4.Location = new System.Drawing.Point(483, 6);
            this.lkpage4.Name = "lkpage4";
            this.lkpage4.Size = new System.Drawing.Size(19, 15);
            this.lkpage4.TabIndex = 3;
            this.lkpage4.TabStop = true;
            this.lkpage4.Text = "4";
            this.lkpage4.VisibleChanged += new System.EventHandler(this.lkpage4_VisibleChanged);
            this.lkpage4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkpage4_LinkClicked);
            // 
            // lkpage3
            // 
            this.lkpage3.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lkpage3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpage3.BackColor = System.Drawing.Color.Transparent;
            this.lkpage3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lkpage3.LinkColor = System.Drawing.Color.DarkGray;
            this.lkpage3.Location = new System.Drawing.Point(461, 6);
            this.lkpage3.Name = "lkpage3";
            this.lkpage3.Size = new System.Drawing.Size(19, 15);
            this.lkpage3.TabIndex = 2;
            this.lkpage3.TabStop = true;
            this.lkpage3.Text = "3";
            this.lkpage3.VisibleChanged += new System.EventHandler(this.lkpage3_VisibleChanged);
            this.lkpage3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkpage3_LinkClicked);
            // 
            // lkpage2
            // 
            this.lkpage2.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lkpage2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpage2.BackColor = System.Drawing.Color.Transparent;
            this.lkpage2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lkpage2.LinkColor = System.Drawing.Color.DarkGray;
            this.lkpage2.Location = new System.Drawing.Point(439, 6);
            this.lkpage2.Name = "lkpage2";
            this.lkpage2.Size = new System.Drawing.Size(19, 15);
            this.lkpage2.TabIndex = 1;
            this.lkpage2.TabStop = true;
            this.lkpage2.Text = "2";
            this.lkpage2.VisibleChanged += new System.EventHandler(this.lkpage2_VisibleChanged);
            this.lkpage2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkpage2_LinkClicked);
            // 
            // lkpage1
            // 
            this.lkpage1.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.lkpage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lkpage1.BackColor = System.Drawing.Color.Transparent;
            this.lkpage1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lkpage1.LinkColor = System.Drawing.Color.DarkGray;
            this.lkpage1.Location = new System.Drawing.Point(417, 6);
            this.lkpage1.Name = "lkpage1";
            this.lkpage1.Size = new System.Drawing.Size(19, 15);
            this.lkpage1.TabIndex = 0;
            this.lkpage1.TabStop = true;
            this.lkpage1.Text = "1";
            this.lkpage1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkpage1_LinkClicked);
            // 
            // HJPageDataGrid
            // 
            this.Controls.Add(this.panelCaption1);
            this.Controls.Add(this.panel1);
            this.Name = "HJPageDataGrid";
            this.Size = new System.Drawing.Size(648, 280);
            this.Load += new System.EventHandler(this.HJPageDataGrid_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).EndInit();
            this.panelCaption1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		#endregion
		/// <summary>
		/// 触发事件
		/// </summary>
		/// <param name="index"></param>
		private void OnSelectedPageChange(int index)
		{
			// Raises SelectedPageChanged with the given page when at least one handler is
			// attached.
			if (m_SelectedPageChanged != null) m_SelectedPageChanged(index);
		}

		private void HJPageDataGrid_Load(object sender, System.EventArgs e)
		{
		}
		private void initSelf()
		{
		}
		#region 更新分页显示状态
		/// <summary>
		/// 更新分页显示状态，包括页码、记录数显示
		/// </summary>
		public void UpdateCaption()
		{
			// Re-applies the stored total and page size, for example after PageSize was changed.
			UpdateCaption(this.datacount, this.pagesize);
		}
		/// <summary>
		/// 更新分页显示状态，包括页码、记录数显示
		/// </summary>
		/// <param name="datacount">总记录数</param>
		public void UpdateCaption(int datacount)
		{
			UpdateCaption(datacount, this.pagesize);
		}
		/// <summary>
		/// 更新分页显示状态，包括页码、记录数显示
		/// </summary>
		/// <param name="datacount">总记录数</param>
		/// <param name="pagesize">页面大小</param>
		public void UpdateCaption(int datacount, int pagesize)
		{
			// Both fields are overwritten directly, so every overload also changes DataCount and
			// PageSize for later PageCount reads, without going through the DataCount setter
			// again.
			this.pagesize = pagesize;
			this.datacount = datacount;
			int pagecount = this.PageCount;
			lblPageCaption.Text = string.Format("共{0}页  {1}条", pagecount, datacount);

			// Shows one numbered link per page, up to five; lkpage1 is never hidden here. For
			// example, 3 pages show links 1 to 3 and hide 4 and 5, while 0 or 1 page leaves only
			// the first link.
			if (pagecount <= 1)
				lkpage2.Visible = lkpage3.Visible = lkpage4.Visible = lkpage5.Visible = false;
			else if (pagecount <= 2)
			{
				lkpage2.Visible = true;
				lkpage3.Visible = lkpage4.Visible = lkpage5.Visible = false;
			}
			else if (pagecount <= 3)
			{
				lkpage2.Visible = lkpage3.Visible = true;
				lkpage4.Visible = lkpage5.Visible = false;
			}
			else if (pagecount <= 4)
			{
				lkpage2.Visible = lkpage3.Visible = lkpage4.Visible = true;
				lkpage5.Visible = false;
			}
			else
				lkpage2.Visible = lkpage3.Visible = lkpage4.Visible = lkpage5.Visible = true;
		}
		#endregion
		/// <summary>
		/// 点击按钮显示信息（点击上页、下页、页面按钮）
		/// </summary>
		/// <param name="LableName">页码按钮的name属性,只做条件判断用,不起实质作用</param>
		/// <param name="K">按钮标题</param>
		private void LableClick(string LableName, string K)
		{
			// K is the clicked link's text, so the page number is whatever the link currently
			// displays; text that is not a number makes int.Parse throw. LableName is not read.
			int pageindex = int.Parse(K);
			int backup = this.CurrentIndex;
			this.CurrentIndex = pageindex;
			// The setter may clamp the value and it rebuilds the links. The event fires only when
			// the stored page actually changed, so clicking the current page does nothing.
			if (backup == this.CurrentIndex) return;
			this.OnSelectedPageChange(pageindex);
		}
		/// <summary>
		/// 设置页码按钮的选择项(颜色、样式等)
		/// </summary>
		/// <param name="lableName">按钮Name属性</param>
		private void SetLinkLable(string lableName)
		{
			// Marks the named link red and resets the other four to dark gray; a name that matches
			// no case changes nothing.
			switch (lableName)
			{
				case "lkpage1":
					this.lkpage1.LinkColor = Color.Red;
					this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
					break;
				case "lkpage2":
					this.lkpage2.LinkColor = Color.Red;
					this.lkpage1.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
					break;
				case "lkpage3":
					this.lkpage3.LinkColor = Color.Red;
					this.lkpage2.LinkColor = this.lkpage1.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
					break;
				case "lkpage4":
					this.lkpage4.LinkColor = Color.Red;
					this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage1.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
					break;
				case "lkpage5":
					this.lkpage5.LinkColor = Color.Red;
					this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage1.LinkColor = Color.DarkGray;
					break;
			}
		}
		/// <summary>
		/// 点击上页、下页后重命名页码按钮
		/// </summary>
		/// <param name="add">true:添加1,false:减1</param>
		private void ReNameLable(bool add)
		{
			// Shifts each link's number by one, working from lkpage5 down to lkpage1. It stops at
			// the first link whose increased number would pass PageCount, leaving that link and
			// all lower-numbered ones unchanged. For example, with PageCount 6, links 1 to 5
			// become 2 to 6, while links 2 to 6 stay as they are because 6 + 1 exceeds 6.
			string backupKK = "";
			backupKK = ReNameLable(add, this.lkpage5.Text);
			if (backupKK == "-1") return;
			this.lkpage5.Text = backupKK;

			backupKK = ReNameLable(add, this.lkpage4.Text);
			if (backupKK == "-1") return;
			this.lkpage4.Text = backupKK;

			backupKK = ReNameLable(add, this.lkpage3.Text);
			if (backupKK == "-1") return;
			this.lkpage3.Text = backupKK;

			backupKK = ReNameLable(add, this.lkpage2.Text);
			if (backupKK == "-1") return;
			this.lkpage2.Text = backupKK;

			backupKK = ReNameLable(add, this.lkpage1.Text);
			if (backupKK == "-1") return;
			this.lkpage1.Text = backupKK;
		}
		private void ReNameLable(string k)
		{
		}
		/// <summary>
		/// Returns K moved by one, as text. Going up, a result above PageCount returns the sentinel
		/// "-1"; going down, a result below 1 returns K itself, so page 1 stays 1. A non-numeric K
		/// makes int.Parse throw.
		/// </summary>
		private string ReNameLable(bool add, string K)
		{
			int backupK = 0;
			if (add)
			{
				backupK = int.Parse(K) + 1;
				if (backupK > this.PageCount) return "-1";
			}
			else
			{
				backupK = int.Parse(K) - 1;
				if (backupK < 1) return K;
			}
			return backupK.ToString();
		}
		private void lkpage1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LableClick(this.lkpage1.Name, this.lkpage1.Text);
		}
		private void lkpage2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LableClick(this.lkpage2.Name, this.lkpage2.Text);
		}
		private void lkpage3_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LableClick(this.lkpage3.Name, this.lkpage3.Text);
		}
		private void lkpage4_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LableClick(this.lkpage4.Name, this.lkpage4.Text);
		}
		private void lkpage5_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LableClick(this.lkpage5.Name, this.lkpage5.Text);
		}

		private void lblGo_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			int pageindex = 1;
			// The typed text must parse as an int; otherwise an error message is shown and the
			// page is left alone.
			try
			{
				pageindex = int.Parse(this.txtPage.Text.Trim());
			}
			catch
			{
				HJCommon.Helper.MsgBoxHelper.ShowErrorMessage("请输入正确的数字!");
				return;
			}
			// Out-of-range numbers are rejected here instead of being clamped by CurrentIndex.
			// With no data PageCount is 0, so every number lands here.
			if (pageindex < 1 || pageindex > this.PageCount)
			{
                HJCommon.Helper.MsgBoxHelper.ShowInformation("没有查询到符合条件的记录！");
                return;
			}
			int backup = this.CurrentIndex;
			this.CurrentIndex = pageindex;
			// Same change check as LableClick: typing the current page raises no event.
			if (backup == this.CurrentIndex) return;
			this.OnSelectedPageChange(pageindex);
		}
		#region 上页
		private void lkProvious_Click(object sender, System.EventArgs e)
		{
			int backup = this.CurrentIndex;
			// The decrement goes through the clamping setter. On page 1 the value 0 is clamped
			// back to 1, the backup comparison matches and no event is raised. The event receives
			// the clamped page.
			this.CurrentIndex--;

			if (backup == this.CurrentIndex) return;
			if (m_SelectedPageChanged != null) m_SelectedPageChanged(this.CurrentIndex);
		}
		#endregion
		#region 下一页
		private void NextPage(bool next)
		{
			// The position comes from the last character of currentLK; for example, "lkpage3"
			// gives 3. It then moves one step, staying within 1 to PageCount.
			int currentInt = int.Parse(this.currentLK.Substring(this.currentLK.Length - 1));
			if (next)
			{
				if (currentInt < this.PageCount)
					currentInt++;
			}
			else
			{
				if (currentInt > 1)
					currentInt--;
			}
			#region 拼出当前要激发的linkLabel
			// Simulates a click on the link at the new position, so the page raised is that link's
			// displayed number, not the position itself. A position above 5 matches no link and
			// does nothing.
			if (currentInt == 1) lkpage1_LinkClicked(null,null);
			if (currentInt == 2) lkpage2_LinkClicked(null,null);
			if (currentInt == 3) lkpage3_LinkClicked(null,null);
			if (currentInt == 4) lkpage4_LinkClicked(null,null);
			if (currentInt == 5) lkpage5_LinkClicked(null,null);
			#endregion
		}
		#endregion
		private void lkNest_Click(object sender, System.EventArgs e)
		{
			int backup = this.CurrentIndex;
			// The increment is clamped to PageCount, so on the last page nothing changes and no
			// event fires.
			this.CurrentIndex++;

			if (backup == this.CurrentIndex) return;
			if (m_SelectedPageChanged != null) m_SelectedPageChanged(this.CurrentIndex);
		}
		private void lkpage2_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		private void lkpage3_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		private void lkpage4_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		private void lkpage5_VisibleChanged(object sender, System.EventArgs e)
		{
		}
		#region 修改显示的页码按钮
		private void UpdateLabels()
		{
			// Centered window: for pages 3 to PageCount - 2, the current page sits on lkpage3 with
			// two neighbours on each side. For example, page 5 of 10 shows 3 to 7, and page 3 of 5
			// shows 1 to 5.
			if (this.CurrentIndex > 2 && this.CurrentIndex <= this.PageCount - 2)
			{
				this.lkpage1.Text = (this.CurrentIndex - 2).ToString();
				this.lkpage2.Text = (this.CurrentIndex - 1).ToString();
				this.lkpage3.Text = this.CurrentIndex.ToString();
				this.lkpage4.Text = (this.CurrentIndex + 1).ToString();
				this.lkpage5.Text = (this.CurrentIndex + 2).ToString();

				this.lkpage3.LinkColor = Color.Red;
				this.lkpage1.LinkColor = this.lkpage2.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
			}
			else if (this.CurrentIndex <= 2)
			{
				// Near the start (pages 0 to 2) the window is fixed at 1 to 5. Page 2 highlights
				// lkpage2 and anything lower highlights lkpage1; link visibility is left to
				// UpdateCaption.
				this.lkpage1.Text = "1";
				this.lkpage2.Text = "2";
				this.lkpage3.Text = "3";
				this.lkpage4.Text = "4";
				this.lkpage5.Text = "5";

				switch (this.CurrentIndex)
				{
					case 2:
						this.lkpage2.LinkColor = Color.Red;
						this.lkpage1.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
						break;
					default:
						this.lkpage1.LinkColor = Color.Red;
						this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
						break;
				}
			}
			else if (this.CurrentIndex > this.PageCount - 2)
			{
				// Near the end, with at least five pages, the window is the last five pages. For
				// example, page 9 of 10 shows 6 to 10 with lkpage4 red, and page 10 highlights
				// lkpage5.
				if (this.PageCount >= 5)
				{
					this.lkpage5.Text = this.PageCount.ToString();
					this.lkpage4.Text = (this.PageCount - 1).ToString();
					this.lkpage3.Text = (this.PageCount - 2).ToString();
					this.lkpage2.Text = (this.PageCount - 3).ToString();
					this.lkpage1.Text = (this.PageCount - 4).ToString();

					if (this.CurrentIndex == this.PageCount - 1)
					{
						this.lkpage4.LinkColor = Color.Red;
						this.lkpage1.LinkColor = this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;
					}
					else
					{
						this.lkpage5.LinkColor = Color.Red;
						this.lkpage1.LinkColor = this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = Color.DarkGray;
					}
				}
				else
				{
					// With fewer than five pages the links show 1 to 5 and those beyond PageCount
					// are hidden; for example, 3 pages hide lkpage4 and lkpage5. This branch only
					// hides links; UpdateCaption is where they are made visible again.
					this.lkpage1.Text = "1";
					this.lkpage2.Text = "2";
					this.lkpage3.Text = "3";
					this.lkpage4.Text = "4";
					this.lkpage5.Text = "5";
					this.lkpage5.Visible = false;
					this.lkpage1.LinkColor = this.lkpage2.LinkColor = this.lkpage3.LinkColor = this.lkpage4.LinkColor = this.lkpage5.LinkColor = Color.DarkGray;

					switch (this.PageCount)
					{
						case 4:
							break;
						case 3:
							this.lkpage4.Visible = false;
							break;
						case 2:
							this.lkpage4.Visible = false;
							this.lkpage3.Visible = false;
							break;
						default:
							this.lkpage4.Visible = false;
							this.lkpage3.Visible = false;
							this.lkpage2.Visible = false;
							break;
					}
					// Highlights the link whose number equals CurrentIndex. In this branch the
					// clamped index is above 2 and PageCount is 3 or 4, so the index is 3 or 4.
					switch (this.CurrentIndex)
					{
						case 4:
							this.lkpage4.LinkColor = Color.Red;
							break;
						case 3:
							this.lkpage3.LinkColor = Color.Red;
							break;
						case 2:
							this.lkpage2.LinkColor = Color.Red;
							break;
						default:
							this.lkpage1.LinkColor = Color.Red;
							break;
					}
				}
			}
		}
		#endregion
	}
}
