/*
 * Extends the Infragistics UltraGrid so that its columns come from a Table element in the XML
 * returned by ProjectResource.Instance.DataGridDocument, chosen by TableName, and hides columns
 * the current user has recorded in the local grid column-setting table. A caller sets TableName
 * and then calls Create, which builds band 0 through CreateGridBand and also stores the Table's
 * Keys attribute in keyItems. The CurrentRowFrom properties and SelectCurrentRow depend on
 * keyItems. When data is bound, OnInitializeLayout attaches an editor to each column according to
 * its ColumnStyle and hides any column the XML does not list. The mouse-element overrides record
 * which UI element is under the pointer, so the double-click and right-click events are raised
 * only over cell text.
 */
namespace HJMainUI.HJControls{
	using System;
	using System.Data;
	using System.Xml;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using System.Drawing;
	using Resource.CalmeVan;
	using HJCommon;
	using HJCommon.Helper;




	/// <summary>
	/// Nearly every method reads the shared fields tableName and keyItems. The mouse overrides
	/// share elementType.
	/// </summary>
	public class HJRichDataGrid : Infragistics.Win.UltraWinGrid.UltraGrid {

		 #region  添加变量
		 
		/// <summary>
		 /// 是否使用默认属性
		/// </summary>
		 /// 
		 [System.ComponentModel.Description( "是否使用默认属性" )]
		 [System.ComponentModel.Browsable( true )]
		 public bool DefaultProperty { 

			// Defaults to true. Setting it to false before the control is created skips the
			// built-in appearance setup in OnCreateControl.
			get{ return _defaultProperty; }
			set{ _defaultProperty = value; }
		}
		 
	
		 /// <summary>
		 /// 是否执行默认连接点击事件
		/// </summary>
		 /// 
		 [System.ComponentModel.Description( "是否执行默认连接点击事件" )]
		 [System.ComponentModel.Browsable( true )]
		public bool ExecuteDefaultButtonClicked { 

			// Read by OnClickCellButton. While it is true, clicking a cell button in a column
			// whose Tag starts with "URL" passes the cell value to
			// FunctionUtility.Instance.StartExplore.
			get{ return executeDefaultButtonClicked; }
			set{ executeDefaultButtonClicked = value; }
		}
		#endregion
	
	
		/// <summary>
		/// This is the id of the Table element used by every XML lookup and by the per-user column
		/// filter. While it is blank, Create does nothing.
		/// </summary>
		private  string tableName = string.Empty;
		/// <summary>
		/// CreateGridBand replaces this with a new band on every call.
		/// </summary>
		private  Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand;
		/// <summary>
		/// OnMouseEnterElement sets this to the ToString text of the element under the pointer, and
		/// OnMouseLeaveElement clears it to "".
		/// </summary>
		private  string elementType="";
	
		/// <summary>
		/// Only CreateGridBand assigns this. It stays null until then, and a later Table with an
		/// empty Keys attribute leaves the earlier value in place.
		/// </summary>
		private  string[] keyItems=null;
	

		private bool _defaultProperty = true; 
		private bool executeDefaultButtonClicked = true;


		/// <summary>
		/// The constructor does no setup. Styling is applied later, in OnCreateControl.
		/// </summary>
		public HJRichDataGrid():
			base(){
				   
		}
		
		/// <summary>
		/// Setting this does not rebuild the grid. Call Create, or ChangeColumnVisible, afterwards.
		/// </summary>
		public string TableName{

			get{
				return tableName;
			}
			set{
				tableName = value;
			}
		}
		
		/// <summary>
		/// Sets the default look and behaviour. Clicking a cell selects the whole row, only a
		/// single row can be selected, clicking a header adds a multi-column sort, and new and
		/// deleted rows are refused. Alternate rows get a pale background, and the grid fills its
		/// parent.
		/// </summary>
		private void InitializeComponent() {
			Infragistics.Win.Appearance Appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance Appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			this.SuspendLayout();
			// 
			// HJRichDataGrid
			// 
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.DefaultProperty = false;
			Appearance7.BackColor = System.Drawing.Color.White;
			Appearance7.BackColor2 = System.Drawing.Color.White;
			Appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.BackwardDiagonal;
			Appearance7.ForeColor = System.Drawing.Color.Black;
			this.DisplayLayout.Appearance = Appearance7;
			this.DisplayLayout.InterBandSpacing = 10;
			Appearance12.BackColor = System.Drawing.Color.White;
			this.DisplayLayout.Override.AddRowAppearance = Appearance12;
			this.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			Appearance11.BackColor = System.Drawing.Color.Transparent;
			this.DisplayLayout.Override.CardAreaAppearance = Appearance11;
			this.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
			Appearance8.BackColor = System.Drawing.SystemColors.Control;
			Appearance8.BackColor2 = System.Drawing.SystemColors.Control;
			Appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance8.ForeColor = System.Drawing.Color.Black;
			Appearance8.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.DisplayLayout.Override.HeaderAppearance = Appearance8;
			this.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			Appearance9.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			Appearance9.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
			Appearance9.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.DisplayLayout.Override.RowAlternateAppearance = Appearance9;
			Appearance3.BorderColor = System.Drawing.SystemColors.Control;
			this.DisplayLayout.Override.RowAppearance = Appearance3;
			Appearance2.BackColor = System.Drawing.SystemColors.Control;
			Appearance2.BackColor2 = System.Drawing.SystemColors.Control;
			Appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.DisplayLayout.Override.RowSelectorAppearance = Appearance2;
			this.DisplayLayout.Override.RowSelectorWidth = 12;
			Appearance1.BackColor = System.Drawing.SystemColors.Highlight;
			Appearance1.BackColor2 = System.Drawing.SystemColors.Highlight;
			Appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance1.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.DisplayLayout.Override.SelectedRowAppearance = Appearance1;
			this.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			Appearance14.BorderColor = System.Drawing.SystemColors.Control;
			Appearance14.FontData.BoldAsString = "True";
			Appearance14.ForeColor = System.Drawing.SystemColors.Control;
			this.DisplayLayout.Override.SummaryFooterAppearance = Appearance14;
			Appearance18.FontData.SizeInPoints = 10F;
			this.DisplayLayout.Override.SummaryFooterCaptionAppearance = Appearance18;
			this.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			Appearance13.BackColor = System.Drawing.Color.White;
			Appearance13.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(97)), ((System.Byte)(121)));
			this.DisplayLayout.Override.SummaryValueAppearance = Appearance13;
			Appearance16.BackColor = System.Drawing.Color.White;
			this.DisplayLayout.Override.TemplateAddRowAppearance = Appearance16;
			this.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
			this.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
			Appearance17.BackColor = System.Drawing.SystemColors.Control;
			Appearance17.BackColor2 = System.Drawing.SystemColors.Control;
			Appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			Appearance17.BorderColor = System.Drawing.SystemColors.Control;
			Appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
			scrollBarLook1.Appearance = Appearance17;
			this.DisplayLayout.ScrollBarLook = scrollBarLook1;
			this.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Location = new System.Drawing.Point(0, 0);
			this.Size = new System.Drawing.Size(792, 221);
			this.TabIndex = 0;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Text = "";
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			}
		protected override void OnCreateControl(){
			// InitializeComponent sets DefaultProperty to false, so this styling runs only on the
			// first call. base.OnCreateControl is called every time.
			base.OnCreateControl();
			if (_defaultProperty) {
				this.InitializeComponent();
				this.DisplayLayout.ScrollBarLook.Appearance.BorderColor = System.Drawing.SystemColors.Control;
				this.DisplayLayout.ScrollBarLook.Appearance.BorderColor3DBase = System.Drawing.SystemColors.Control;
				this.DisplayLayout.ScrollBarLook.Appearance.BackColor2 = System.Drawing.SystemColors.Control;
				this.DisplayLayout.ScrollBarLook.Appearance.BackColor = System.Drawing.SystemColors.Control;
				this.DisplayLayout.ScrollBarLook.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
				this.FlatMode = false;
			}
		}

		/// <summary>
		/// Create has no effect unless TableName is non-blank after trimming. The matching Table
		/// element must exist, because CreateGridBand reads its attributes directly.
		/// </summary>
		public void Create(){

			if(tableName.Trim() != ""){
				Infragistics.Win.UltraWinGrid.UltraGridBand band=CreateGridBand();				
				band.GroupHeadersVisible = false;
				this.DisplayLayout.BandsSerializer.Add(band);
			}
		}
		/// <summary>
		/// Any exception raised while fetching the shared grid document is swallowed, and null is
		/// returned instead.
		/// </summary>
		private XmlDocument GetXmlDocument(){
			try{
				return ProjectResource.Instance.DataGridDocument;
			}
			catch{
				return null;
			}
		}
		private System.Xml.XmlNode GetzNodeFromName(){
			System.Xml.XmlNode node=null;
			System.Xml.XmlDocument doc=GetXmlDocument();
			node=doc.SelectSingleNode(string.Format("//Table[@id='{0}']",tableName));
			return node;
		}

		/// <summary>
		/// 根据xml配置文件
		/// </summary>
		/// <returns></returns>
		public string[] GetColumns(){
			int i=0;
			string[]columns=null;
			XmlNode node=null;
			XmlNodeList nodelist=null;
			// Returns the trimmed ColumnName of each child of the Table, in document order. If the
			// Table has no children, the result is null rather than an empty array.
			node=GetzNodeFromName();
			nodelist=node.ChildNodes;
			if (nodelist.Count > 0){
				columns=new string[nodelist.Count];
				for(i=0;i<nodelist.Count;i++)
					columns[i]=nodelist[i].Attributes["ColumnName"].Value.ToString().Trim();
			}
			return columns;
		}
		/// <summary>
		/// 该方法是根据dataGrid.xml文件配置初始化datagrid
		/// </summary>
		/// <returns></returns>
		private Infragistics.Win.UltraWinGrid.UltraGridBand CreateGridBand(){

			ultraGridBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);			
			System.Xml.XmlNode node=null;
			int i=0;
			System.Xml.XmlNodeList nodelist=null;
			// The Table element must carry both the Keys and ReadOnly attributes. Keys "Id,Ver"
			// becomes {"Id","Ver"} without trimming, so "Id, Ver" would give " Ver". Only a
			// ReadOnly value of exactly "True" keeps row-select clicking; any other value turns on
			// cell editing.
			node=GetzNodeFromName();
			//设置主键
			if(!node.Attributes["Keys"].Value.ToString().Equals(""))
				keyItems=node.Attributes["Keys"].Value.ToString().Split(',');
			//设置只读
			if(node.Attributes["ReadOnly"].Value.ToString().Equals("True"))
				ultraGridBand.Override.CellClickAction = CellClickAction.RowSelect;				
			else
				ultraGridBand.Override.CellClickAction = CellClickAction.Edit;

			//循环添加列
			nodelist=node.ChildNodes;
			// Each child of the Table becomes one column. The child must carry ColumnName,
			// ColumnStyle, ReadOnly, ColumnAlign, ColumnCaption, ColumnLength and Visible
			// attributes.
			for(i=0;i<nodelist.Count;i++){
				Infragistics.Win.UltraWinGrid.UltraGridColumn col=null;
				col=new Infragistics.Win.UltraWinGrid.UltraGridColumn(nodelist[i].Attributes["ColumnName"].Value.ToString().Trim());
				// OnClickCellButton later checks the style kept in Tag to find URL columns.
				col.Tag=nodelist[i].Attributes["ColumnStyle"].Value.ToString();
				if(nodelist[i].Attributes["ReadOnly"].Value.ToString()=="True")//设置是否可编辑
					col.CellActivation = Activation.Disabled;
				else
					col.CellActivation = Activation.AllowEdit;
				col.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				//设置该列的对齐方式
				if (nodelist[i].Attributes["ColumnAlign"].Value.ToString()=="Center")
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				else if (nodelist[i].Attributes["ColumnAlign"].Value.ToString()=="Right")
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Right;
				else
					col.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Left;
				//设置该列的抬头
				col.Header.Caption = nodelist[i].Attributes["ColumnCaption"].Value.ToString().Trim();				
				// Columns are shown in the same order as their XML elements.
				col.Header.VisiblePosition = i;				//顺次显示的位置
				// int.Parse turns a ColumnLength of "80" into a width of 80, and it throws
				// FormatException on any non-numeric text.
				col.Width =int.Parse(nodelist[i].Attributes["ColumnLength"].Value.ToString().Trim());//长度

				// This test is case-sensitive, so "True" hides the column here.
				// ChangeColumnVisible, by contrast, lowercases the value before comparing.
				if (nodelist[i].Attributes["Visible"].Value.ToString()=="true")
					col.Hidden= false;
				else
					col.Hidden= true;

				string newColumns=nodelist[i].Attributes["ColumnName"].Value.ToString().Trim();
				// The filter has the form "<name column>='Qty' and <table column>='Order' and
				// <operator column>='u1'". The column names come from the typed GridColumnSetting
				// table, and the values are inserted as they stand.
				string filter = DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.ColumnNameColumn.ColumnName.Trim() +"='"+ newColumns +
							"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.TableNameColumn.ColumnName.Trim() +"='"+ tableName +
							"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.OperatorIdColumn.ColumnName.Trim() +"='"+HJSession.Instance.Credential.UserId+"'";
				DataRow[] found = DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Select(filter);
				// A matching row means this user has hidden the column, and that overrides a
				// Visible value of "true" in the XML.
				if (found != null && found.Length > 0)
					col.Hidden= true;
				ultraGridBand.Columns.Add(col);
			}
			return ultraGridBand;
		}

		/// <summary>
		/// Applies the user's hidden-column settings again to the existing band 0 without
		/// rebuilding it. Only columns whose XML Visible value is "true" (in any case) are changed,
		/// so columns hidden by the XML stay hidden. Every listed column must exist in Bands[0], or
		/// the column indexer throws.
		/// </summary>
		public void ChangeColumnVisible(){
			System.Xml.XmlNode node=null;
			int i=0;
			System.Xml.XmlNodeList nodelist=null;
			node=GetzNodeFromName();
			nodelist=node.ChildNodes;
			for(i=0;i<nodelist.Count;i++){
				string newColumns=nodelist[i].Attributes["ColumnName"].Value.ToString().Trim();

				string filter = DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.ColumnNameColumn.ColumnName.Trim() +"='"+ newColumns +
					"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.TableNameColumn.ColumnName.Trim() +"='"+ tableName +
					"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.OperatorIdColumn.ColumnName.Trim()+"='"+HJSession.Instance.Credential.UserId+"'";
				DataRow[] found = DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Select(filter);
				if (nodelist[i].Attributes["Visible"].Value.ToLower().ToString()=="true"){
					if (found != null && found.Length > 0)
						this.DisplayLayout.Bands[0].Columns[newColumns].Hidden= true;
					else
						this.DisplayLayout.Bands[0].Columns[newColumns].Hidden = false;
				}
			}
		}

		/// <summary>
		/// Gives each column an editor chosen by its ColumnStyle. Unlike the other XML readers, it
		/// returns quietly when no Table is found. An unrecognised style leaves the grid's default
		/// editor in place. Each column is looked up by name in e.Layout.Bands[0], so the bound
		/// data must contain it.
		/// </summary>
		private void InitCellEditControl(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{	
			System.Xml.XmlNode node=null;
			int i=0;
			string tempDataType=string.Empty;
			System.Xml.XmlNodeList nodelist=null;
			node=GetzNodeFromName();
			if (node == null)
				return;
			nodelist=node.ChildNodes;
			for(i=0;i<nodelist.Count;i++){
				// A blank DataType falls back to "String". The DataType attribute itself must
				// still be present.
				tempDataType=nodelist[i].Attributes["DataType"].Value.Trim();
				if(tempDataType == "")
					tempDataType = "String";
				string styleString = nodelist[i].Attributes["ColumnStyle"].Value.ToString();
				switch(styleString)
				{
					case "Label":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor=HJDataGridCreator.CreateLabel(tempDataType);
						break;
					case "MaskInput":
						// MaskInput and DateTime pass the text of a MaskData child element, or ""
						// when there is none.
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateMask(tempDataType,FindChildValue(nodelist[i],"MaskData"));
						break;
					case "DateTime":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateDateTime(tempDataType,FindChildValue(nodelist[i],"MaskData"));
						break;
					case "DropDown":
						// DropDown and ValidateDropDown are configured the same way. Only
						// DropDownList gets the DropDownList style.
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateDropDown(tempDataType);
						break;
					case "ValidateDropDown":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownValidate;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateDropDown(tempDataType);
						break;
					case "DropDownList":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateDropDown(tempDataType);
						break;
					case "CheckBox":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateCheckBox(tempDataType);
						break;
					case "Font":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateFont(tempDataType);
						break;
					case "Color":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateColor(tempDataType);											
						break;
					case "TriCheckBox":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateTriCheckBox(tempDataType);
						break;
					case "Radio":
						// The Radio editor receives the text of the CheckedValue and
						// UnCheckedValue child elements.
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor = HJDataGridCreator.CreateRadio(tempDataType,FindChildValue(nodelist[i],"CheckedValue"),FindChildValue(nodelist[i],"UnCheckedValue"));
						break;
					// Both Button and URL display a label-style cell with a cell button. Button
					// always shows the ButtonNextdown image and makes the button text transparent,
					// while URL shows blue underlined text with a hand cursor.
					case "Button":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor=HJDataGridCreator.CreateLabel(tempDataType);
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Style=Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ForeColor = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BackColor=Color.White;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BackColor2 = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.ForeColor = Color.FromArgb(67, 177, 246);
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BorderColor = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.Cursor = Cursors.Hand;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.Image = HJResourceManager.Instance.GetImage("ButtonNextdown.bmp");
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
						break;
					case "URL":
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Editor=HJDataGridCreator.CreateLabel(tempDataType);
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].Style=Infragistics.Win.UltraWinGrid.ColumnStyle.Button;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ForeColor = Color.FromArgb(67, 177, 246);
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BackColor=Color.White;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BackColor2 = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ImageHAlign = Infragistics.Win.HAlign.Center;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.ForeColor = Color.FromArgb(67, 177, 246);
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BorderColor = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellButtonAppearance.BorderColor3DBase = Color.Transparent;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.FontData.Underline = Infragistics.Win.DefaultableBoolean.True;
						e.Layout.Bands[0].Columns[nodelist[i].Attributes["ColumnName"].Value.ToString().Trim()].CellAppearance.Cursor = Cursors.Hand;
						break;
					default:
						break;
				}					
			}
		}		
		/// <summary>
		/// The base handler runs first, so subscribers see the click before the URL is opened. Any
		/// exception is swallowed, such as one from a null Tag or cell value or from StartExplore.
		/// IndexOf("URL") == 0 means the Tag starts with "URL".
		/// </summary>
		protected override void OnClickCellButton(Infragistics.Win.UltraWinGrid.CellEventArgs e){
			base.OnClickCellButton(e);
				if(this.executeDefaultButtonClicked){
				try{
					if( e.Cell.Column != null && e.Cell.Column.Tag.ToString().IndexOf("URL") == 0)
						FunctionUtility.Instance.StartExplore(e.Cell.Value.ToString());
				}
				catch{}
			}
		}
		#region FindChildValue
		/// <summary>
		/// Returns the trimmed InnerText of the first direct child whose trimmed name equals
		/// nodeName, compared case-sensitively. Returns "" when no child matches.
		/// </summary>
		private string FindChildValue(System.Xml.XmlNode xmlNode,string nodeName){
			int i = 0;
			for(i = 0;i<xmlNode.ChildNodes.Count;i++)
				if(xmlNode.ChildNodes[i].Name.Trim() == nodeName)
					return xmlNode.ChildNodes[i].InnerText.Trim();
			return "";
		}
		#endregion


		#region 自动编号
		/// <summary>
		/// Adds a "No" column to the view's underlying table and numbers the rows in the view's
		/// current order, starting at 1. Rows filtered out of the view get no number. The new
		/// column has the default string type, so sorting on it puts "10" before "2". Calling this
		/// twice on the same table fails, because the column already exists.
		/// </summary>
		public System.Data.DataView CreateDataView(System.Data.DataView parm){
			int i = 0;
			System.Data.DataTable parentTable = parm.Table;
			System.Data.DataColumn parentColumn = new DataColumn();
			parentColumn.ColumnName = "No";

			parentTable.Columns.Add(parentColumn);
			for(i = 0;i < parm.Count;i++)
				parm[i]["No"] = i + 1;
			return parm;
		}

		/// <summary>
		/// Does the same numbering, but into a column whose name the caller chooses.
		/// </summary>
		public System.Data.DataView CreateDataView(System.Data.DataView parm,string columnName){
			int i = 0;
			System.Data.DataTable parentTable = parm.Table;
			System.Data.DataColumn parentColumn = new DataColumn();
			parentColumn.ColumnName = columnName;
			parentTable.Columns.Add(parentColumn);
			for(i = 0;i < parm.Count;i++)
				parm[i][columnName] = i + 1;
			return parm;
		}
		#endregion		
		#region DataGrid 鼠标事件处理




		/// <summary>
		/// Raises DeletePressKeyUp after the base handler whenever the Delete key is released,
		/// whatever modifier keys are held.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e) 
		{
			base.OnKeyUp (e);

			if (e.KeyCode.ToString().ToLower().Equals("delete")) {
				if (this.DeletePressKeyUp != null)
					this.DeletePressKeyUp (e);
			}
		}
		public event CellDoubleClickedHandler CellDoubleClicked;
		public event CellRightClickedHandler CellRightClicked;
		public event DeletePressKeyUpEventHandler DeletePressKeyUp;

		/// <summary>
		/// Every band 0 column not listed in the XML is hidden, which includes extra columns such
		/// as a "No" numbering column that is not in the XML. When no Table matches TableName,
		/// CheckColumnVisible returns false for every column, so all columns are hidden.
		/// </summary>
		protected override void OnInitializeLayout(Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			base.OnInitializeLayout (e);
			InitCellEditControl(e);
			if (e.Layout.Bands != null && e.Layout.Bands.Count > 0 )
			{
				int iCount = 0;
				for (iCount=0;iCount<e.Layout.Bands[0].Columns.Count;iCount++)
				{
					if (!CheckColumnVisible(e.Layout.Bands[0].Columns[iCount].Key.ToString()))
						e.Layout.Bands[0].Columns[iCount].Hidden = true;
				}
			}
		}
		/// <summary>
		/// Despite its name, this only checks whether the column is listed, by a case-insensitive
		/// match on ColumnName. It ignores the Visible attribute.
		/// </summary>
		private bool CheckColumnVisible(string  columnName)
		{
			System.Xml.XmlNode node=null;
			int i=0;
			System.Xml.XmlNodeList nodelist=null;
			node=GetzNodeFromName();
			if (node == null)
				return false;
			nodelist=node.ChildNodes;
			for(i=0;i<nodelist.Count;i++){
				if (nodelist[i].Attributes["ColumnName"].Value.ToLower().ToString().Equals(columnName.ToLower()) == true)				
					return true;
			}
			return false;
		}
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// Clicks == 2 together with the left button raises CellDoubleClicked. Because
			// elementType must equal the cell text element's name, clicks on headers, row
			// selectors or empty space do not raise it.
			if ((e.Clicks == 2) && (e.Button == System.Windows.Forms.MouseButtons.Left) && (elementType.Equals ("Infragistics.Win.EditorWithTextDisplayTextUIElement"))) {
				if (this.CellDoubleClicked != null)
					this.CellDoubleClicked (e);
			}

			// A right press over cell text raises CellRightClicked, whatever the click count.
			if ((e.Button == System.Windows.Forms.MouseButtons.Right) && (elementType.Equals ("Infragistics.Win.EditorWithTextDisplayTextUIElement"))) {
				if (this.CellRightClicked != null)
					this.CellRightClicked (e);
			}
		}

		protected override void OnMouseEnterElement(Infragistics.Win.UIElementEventArgs e)
		{
			base.OnMouseEnterElement (e);
			this.elementType = e.Element.ToString ();
		}

		protected override void OnMouseLeaveElement(Infragistics.Win.UIElementEventArgs e)
		{
			base.OnMouseLeaveElement (e);
			this.elementType = "";
		}

		#endregion
		#region DataView, DataTable, DataSet 查询
		/// <summary>
		/// With key columns {"Code","Ver"} and active-row cells "O'K" and "2", this returns
		/// "Code='O''K' and Ver='2'", with single quotes doubled for DataTable.Select. When there
		/// is no active row it returns "0 &gt; 1", which matches no rows.
		/// </summary>
		public string MakeFilter(params string[] items){
			if (this.ActiveRow != null) {
				string legalStr = "";
				for (int i=0;i<items.Length;i++) {
					if (i == 0)
						legalStr = items[i] + "=" + "'" + this.ActiveRow.Cells[items[i]].Value.ToString ().Replace("'", "''") + "'";
					else
						legalStr = legalStr + " and " + items[i]+"=" + "'" + this.ActiveRow.Cells[items[i]].Value.ToString ().Replace("'", "''") + "'";
				}
				return legalStr;
			}
			else
				return "0 > 1";
		}
		/// <summary>
		/// DataSource must be a DataView. The whole underlying Table is searched, including rows
		/// the view filters out. An empty result is returned as null, not as an empty array.
		/// </summary>
		public System.Data.DataRow[] FindRowsFromDataView(params string[] items){
			if(this.Rows.Count > 0){
				System.Data.DataView dataSource = this.DataSource as System.Data.DataView;
				string legalStr = MakeFilter(items);
				System.Data.DataRow [] rows=dataSource.Table.Select(legalStr);
				if (rows.Length > 0)
					return rows;
				else
					return null;
			}
			else
				return null;
		}
		/// <summary>
		/// DataSource must be the DataTable itself.
		/// </summary>
		public System.Data.DataRow[] FindRowsFromDataTable(params string[] items){
			if(this.Rows.Count > 0){
				System.Data.DataTable dataSource = this.DataSource as System.Data.DataTable;
				string legalStr = MakeFilter(items);
				System.Data.DataRow [] rows=dataSource.Select(legalStr);
				if (rows.Length > 0)
					return rows;
				else
					return null;
			}
			else
				return null;
		}
		/// <summary>
		/// DataSource must be a DataSet. Only its first table is searched.
		/// </summary>
		public System.Data.DataRow[] FindRowsFromDataSet(params string[] items){
			if(this.Rows.Count > 0){
				System.Data.DataSet dataSource = this.DataSource as System.Data.DataSet;
				string legalStr = MakeFilter(items);
				System.Data.DataRow [] rows=dataSource.Tables[0].Select(legalStr);
				if (rows.Length > 0)
					return rows;
				else
					return null;
			}
			else
				return null;
		}

		/// <summary>
		/// usually for Local DataBase search very quickly
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public System.Data.DataRow FindRowFromDataView(params string[] items){
			// Returns the first match, or null when nothing matches.
			System.Data.DataRow[] rows = FindRowsFromDataView(items);
			if (rows == null)
				return null;
			else
				return rows[0];
		}
		/// <summary>
		/// usually for Local DataBase search very quickly
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public System.Data.DataRow FindRowFromDataTable(params string[] items){
			System.Data.DataRow[] rows = FindRowsFromDataTable(items);
			if (rows == null)
				return null;
			else
				return rows[0];
		}
		/// <summary>
		/// usually for Local DataBase search very quickly
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public System.Data.DataRow FindRowFromDataSet(params string[] items){
			System.Data.DataRow[] rows = FindRowsFromDataSet(items);
			if (rows == null)
				return null;
			else
				return rows[0];
		}

		/// <summary>
		/// Description:针对单表数据，并且设有主键类型的datagrid
		/// 参数index：index（中文意思是索引）参数指示当前行的索引。这里索引从1开始 -3表示倒数第三条记录，-2表示倒数第二条记录，-1表示倒数第一条记录；
		/// 1表示第一条记录，2表示第二条记录，3表示第三条记录。
		/// </summary>
		/// <param name="index"></param>
		public void ActiveCurrentRow(int index){
			// index is 1-based. A negative index counts from the last row. Zero, or a negative
			// index beyond the row count, selects the first row, and an index above Rows.Count throws.
			if (this.Rows.Count == 0)
				this.ActiveRow = null;
			else if(index>=1){
				this.ActiveRow = this.Rows[index - 1];
				this.Rows[index-1].Selected = true;
			}
			else if(index<0 && this.Rows.Count+index>=0){
				// With 5 rows and index -2, this selects Rows[3], the fourth row.
				this.ActiveRow = this.Rows[this.Rows.Count + index];
				this.Rows[this.Rows.Count + index].Selected = true;
			}
			else{
				this.ActiveRow = this.Rows[0];
				this.Rows[0].Selected = true;
			}
		}
		#endregion
		#region CurrentRowFrom...
		/// <summary>
		/// Uses the Keys attribute of the XML Table as the lookup columns. If no keys were loaded,
		/// it returns null without searching.
		/// </summary>
		public System.Data.DataRow CurrentRowFromDataTable{
			get{
				if (keyItems != null && keyItems.Length > 0)
					return FindRowFromDataTable (keyItems);
				else
					return null;
			}
		}
		public System.Data.DataRow CurrentRowFromDataSet{get{
				if (keyItems != null && keyItems.Length > 0)
					return FindRowFromDataSet (keyItems);
				else
					return null;
			}
		}
		public System.Data.DataRow CurrentRowFromDataView{get{
				if (keyItems != null && keyItems.Length > 0)
					return FindRowFromDataView (keyItems);
				else
					return null;
			}
		}
		#endregion

		#region  SelectCurrentRow
		/// <summary>
		/// Description:当要定位到内存表的某一行需要它当所有主键和值同时成立时，调用该函数
		/// 调用该函数之前，datagrid的数据DataTable，DataSet或DataView必须先设置好
		/// 前提条件：datagrid已经加载了数据并且主键DataGridBase.KeyColumn已经设置
		/// </summary>
		/// <param name="keys"></param>
		/// <returns></returns>
		public int SelectCurrentRow(params string[] keys){
			// Returns the 0-based index of the first row whose key cells equal keys, comparing
			// ToString text exactly, or -1 when none match. Note that ActiveCurrentRow is 1-based.
			// An active row must already exist. keys[m] is compared with column keyItems[m], so
			// with keyItems {"Id","Ver"} the call SelectCurrentRow("7") matches the first row with
			// Id "7" whatever its Ver is.
			if(this.ActiveRow==null||this.Rows.Count==0)
				return -1;
			if(keyItems != null && keyItems.Length > 0){
				bool error=false;
				int i=-1;
				for(int j=0;j<this.Rows.Count;j++){
					for(int m=0;m<keys.Length;m++)
						if(!this.Rows[j].Cells[keyItems[m]].Value.ToString().Equals(keys[m])){
							error=true;
							break;
						}
					if(!error){
						this.ActiveRow=this.Rows[j];
						this.Rows[j].Selected = true;
						i=j;
						break;
					}
					error=false;
				}
				return i;
			}
			else
				return -1;
		}
		#endregion

		/// <summary>
		/// Requests focus after every selection change, including those made by ActiveCurrentRow
		/// and SelectCurrentRow, so selecting a row from code also moves focus to the grid.
		/// </summary>
		protected override void OnAfterSelectChange(Infragistics.Win.UltraWinGrid.AfterSelectChangeEventArgs e)
		{
			base.OnAfterSelectChange (e);
			this.Focus();
		}


	}
}
