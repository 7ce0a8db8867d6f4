/*
 * Shows, for the table id in TableName, one grid row per column that an XML layout document marks
 * visible, and saves the user's choices into a shared per-user column-setting table. Setting
 * TableName builds the backing DataTable once, reloads its rows from the XML, then sets each row's
 * HiddenColumn cell from whether a setting row exists for that column, table and current user.
 * OnLoad binds that DataTable to the grid. The save button turns the grid state back into added or
 * removed setting rows, persists them and raises DataGridColumnSetting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using System.Xml;
using HJCommon.DataAccess;
using HJCommon.Helper;
using System.Data;
using HJCommon;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJDataGridColumnSetting 的摘要说明。
	/// </summary>
	public class HJDataGridColumnSetting : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Splitter splitter1;

		/// <summary>
		/// Backing rows for the grid, with the columns HiddenColumn, ColumnName and ColumnCaption;
		/// built once by CreateTable and reused, with only its rows cleared on each reload.
		/// </summary>
		private System.Data.DataTable dt=null;
		private string _tableName="";
		private HJRichDataGrid hjRichDataGrid1;
		private HJBaseButton hjBaseButton1;
		/// <summary>
		/// Handlers added through the DataGridColumnSetting event; invoked with no arguments after
		/// each completed save.
		/// </summary>
		private DataGridColumnSettingEventHandler DataGridColumnSettingEvent;
		//添加Grid维护状态改变事件
		public event DataGridColumnSettingEventHandler DataGridColumnSetting
		{
			add
			{
				DataGridColumnSettingEvent+=value;
			}
			remove
			{
				DataGridColumnSettingEvent-=value;
			}
		}
		/// <summary>
		/// An empty string disables the save button and leaves the current rows as they are; any
		/// other value reloads the rows from the XML and recomputes HiddenColumn.
		/// </summary>
		[BrowsableAttribute(true),System.ComponentModel.Description("设置表名称")]
		public string TableName
		{
			get
			{
				return _tableName;
			}
			set
			{
				_tableName =value;
				if(this.dt==null)
					this.CreateTable();
				if(value!="")
				{
					this.hjBaseButton1.Enabled=true;
					this.FillDataTable();
					this.CellFormatting();
				}
				else
				{
					this.hjBaseButton1.Enabled=false;
				}
			}
		}

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJDataGridColumnSetting()
		{
			// 该调用是设计器 Windows 窗体所必需的。
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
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
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			this.panel1 = new System.Windows.Forms.Panel();
			this.hjBaseButton1 = new HJBaseButton();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.hjRichDataGrid1 = new HJRichDataGrid();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.hjBaseButton1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 356);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(634, 38);
			this.panel1.TabIndex = 0;
			// 
			// hjBaseButton1
			// 
			this.hjBaseButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BackColor = System.Drawing.Color.White;
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.hjBaseButton1.Appearance = appearance1;
			this.hjBaseButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.hjBaseButton1.ControlContainer = null;
			appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.hjBaseButton1.HotTrackAppearance = appearance2;
			this.hjBaseButton1.Location = new System.Drawing.Point(550, 8);
			this.hjBaseButton1.Name = "hjBaseButton1";
			appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.hjBaseButton1.PressedAppearance = appearance3;
			this.hjBaseButton1.ShowFocusRect = false;
			this.hjBaseButton1.Size = new System.Drawing.Size(75, 24);
			this.hjBaseButton1.TabIndex = 0;
			this.hjBaseButton1.Text = "保存设置";
			this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Enabled = false;
			this.splitter1.Location = new System.Drawing.Point(0, 353);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(634, 3);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// hjRichDataGrid1
			// 
			this.hjRichDataGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.hjRichDataGrid1.Cursor = System.Windows.Forms.Cursors.Default;
			appearance4.BackColor = System.Drawing.Color.White;
			appearance4.BackColor2 = System.Drawing.Color.White;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjRichDataGrid1.DisplayLayout.Appearance = appearance4;
			this.hjRichDataGrid1.DisplayLayout.AutoFitColumns = true;
			this.hjRichDataGrid1.DisplayLayout.InterBandSpacing = 10;
			appearance5.BackColor = System.Drawing.Color.White;
			this.hjRichDataGrid1.DisplayLayout.Override.AddRowAppearance = appearance5;
			this.hjRichDataGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.FixedAddRowOnTop;
			appearance6.BackColor = System.Drawing.Color.Transparent;
			this.hjRichDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance6;
			this.hjRichDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			appearance7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			appearance7.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance7.ForeColor = System.Drawing.Color.Black;
			appearance7.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.hjRichDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance7;
			this.hjRichDataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.Select;
			appearance8.BackColor = System.Drawing.Color.White;
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjRichDataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance8;
			appearance9.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			this.hjRichDataGrid1.DisplayLayout.Override.RowAppearance = appearance9;
			appearance10.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			appearance10.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance10.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance10;
			this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorWidth = 12;
			appearance11.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance11.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			appearance11.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance11.ForeColor = System.Drawing.Color.Black;
			this.hjRichDataGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance11;
			this.hjRichDataGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			appearance12.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance12.FontData.BoldAsString = "True";
			appearance12.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterAppearance = appearance12;
			appearance13.FontData.SizeInPoints = 10F;
			this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance13;
			this.hjRichDataGrid1.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
			appearance14.BackColor = System.Drawing.Color.White;
			appearance14.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(97)), ((System.Byte)(121)));
			this.hjRichDataGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance14;
			appearance15.BackColor = System.Drawing.Color.White;
			this.hjRichDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance15;
			this.hjRichDataGrid1.DisplayLayout.RowConnectorColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			this.hjRichDataGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Dashed;
			this.hjRichDataGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.hjRichDataGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.hjRichDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hjRichDataGrid1.Location = new System.Drawing.Point(0, 0);
			this.hjRichDataGrid1.Name = "hjRichDataGrid1";
			this.hjRichDataGrid1.Size = new System.Drawing.Size(634, 353);
			this.hjRichDataGrid1.TabIndex = 2;
			this.hjRichDataGrid1.TableName = "DataGridSetting";
			// 
			// HJDataGridColumnSetting
			// 
			this.Controls.Add(this.hjRichDataGrid1);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panel1);
			this.Name = "HJDataGridColumnSetting";
			this.Size = new System.Drawing.Size(634, 394);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Needs at least one row whose HiddenColumn reads "true" in any case, else it shows an
		/// error and changes nothing. A setting row stands for a HiddenColumn of false: column A
		/// marked true with an existing row loses that row, column B marked false without one gains
		/// a row, and the other two combinations are left alone.
		/// </summary>
		private void hjBaseButton1_Click(object sender, System.EventArgs e)
		{
			int i=0;
			int x=0;
			for (i=0;i<this.hjRichDataGrid1.Rows.Count;i++)
			{
				if (this.hjRichDataGrid1.Rows[i].Cells["HiddenColumn"].Value.ToString().ToLower()=="true")
				{
					x++;
					break;
				}
			}
			if (x==0)
			{
				MsgBoxHelper.ShowErrorMessage(ResourceHelper.Instance.GetString("SMainUIDataGridColumnSettingInfor"));
				return;
			}

			for (i=0;i<this.hjRichDataGrid1.Rows.Count;i++)
			{
				string strColumnName=this.hjRichDataGrid1.Rows[i].Cells["ColumnName"].Value.ToString();
				//选中
				string filter =DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.ColumnNameColumn.ColumnName.Trim()+
					"='"+strColumnName+"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.TableNameColumn.ColumnName.Trim()+
					"='"+_tableName+"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.OperatorIdColumn.ColumnName.Trim()+
					"='"+HJCommon.HJSession.Instance.Credential.UserId+"'";
				DataRow[] rows=DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Select(filter);
				if (rows.Length>0)
				{
					if (this.hjRichDataGrid1.Rows[i].Cells["HiddenColumn"].Value.ToString().ToLower()=="true")
					{
						DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Rows.Remove(rows[0]);
					}
				}
				else 
				{
					if (this.hjRichDataGrid1.Rows[i].Cells["HiddenColumn"].Value.ToString().ToLower()=="false")
					{
						DatasetGridColumnSetting.GridColumnSettingRow dr=DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.NewGridColumnSettingRow();
						dr.TableName=_tableName;
						dr.OperatorId=HJCommon.HJSession.Instance.Credential.UserId;
						dr.ColumnName=strColumnName;
						DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Rows.Add(dr);

					}
				}
				
			}
			// The added and removed setting rows are committed in memory before
			// SaveLocalColumnSetting runs.
			DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.AcceptChanges();
			DataAccessHelper.Instance.AccessCenter.SaveLocalColumnSetting();
			MsgBoxHelper.ShowInformation(ResourceHelper.Instance.GetString("GridColumnSetting"));
			if (this.DataGridColumnSettingEvent!=null)
			{
				this.DataGridColumnSettingEvent();
			}
			
		}
		//创建DataTable
		private DataTable CreateTable()
		{
			// Only the first call builds the columns; later calls return the same instance, so
			// TableName and OnLoad can each call it in either order.
			if (this.dt==null)
			{
				string[] colsName = { "HiddenColumn", "ColumnName", "ColumnCaption" };
				this.dt=new DataTable();
				foreach (string colName in colsName)
				{
					DataColumn dc=new DataColumn();
					dc.ColumnName=colName;
					dt.Columns.Add(dc);
				}
			}
			return dt;
		}
		//填充DataGrid
		private void FillDataTable()
		{
			// Old rows are cleared first, so an empty name, an unknown id or a table with no
			// visible children leaves the grid empty.
			dt.Rows.Clear();

			if (FunctionUtility.Instance.IsNullOrEmpty(_tableName)==false)
			{
				XmlDocument doc=Resource.CalmeVan.ProjectResource.Instance.DataGridDocument;
				// The id must match exactly. Each child of the matching Table element must carry
				// Visible, ColumnName and ColumnCaption attributes, and only children whose
				// Visible reads "true", in any case, become rows.
				XmlNode node=doc.SelectSingleNode(string.Format("//Table[@id='{0}']", _tableName));
				if (node!=null)
				{
					//添加Column
					for (int i=0;i<node.ChildNodes.Count;i++)
					{
						if (node.ChildNodes[i].Attributes["Visible"].Value.ToString().ToLower().Equals("true"))
						{
							DataRow row=dt.NewRow();
							row["ColumnName"]=node.ChildNodes[i].Attributes["ColumnName"].Value.ToString();
							row["ColumnCaption"]=node.ChildNodes[i].Attributes["ColumnCaption"].Value.ToString();
							dt.Rows.Add(row);
						}
					}
				}
			}
		}

		/// <summary>
		/// Uses the same column, table and user filter as the save: a matching setting row gives
		/// HiddenColumn false, no match gives true. Update writes each changed cell back to the
		/// bound DataTable row.
		/// </summary>
		private void CellFormatting()
		{
			int i=0;
			for (i=0;i<this.hjRichDataGrid1.Rows.Count;i++)
			{
				string strColumnName=this.hjRichDataGrid1.Rows[i].Cells["ColumnName"].Value.ToString();
				//选中
				string filter =DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.ColumnNameColumn.ColumnName.Trim()+
					"='"+ strColumnName+"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.TableNameColumn.ColumnName.Trim()+
					"='"+_tableName+"' and "+DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.OperatorIdColumn.ColumnName.Trim()+
					"='"+HJCommon.HJSession.Instance.Credential.UserId+"'";
				if (DataAccessHelper.Instance.AccessCenter.LocalGridColumnSetting.GridColumnSetting.Select(filter).Length>0)
				{
					this.hjRichDataGrid1.Rows[i].Cells["HiddenColumn"].Value=false;
				}
				else
				{
					this.hjRichDataGrid1.Rows[i].Cells["HiddenColumn"].Value=true;			
				}
				this.hjRichDataGrid1.Rows[i].Update();
			}
		}

		protected override void  OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			this.hjRichDataGrid1.Create();
			this.CreateTable();
			this.hjRichDataGrid1.DataSource = this.dt;
			// Rows filled before the grid was bound are marked now that the grid shows them.
			if(this._tableName!="")
				this.CellFormatting();
		}
	}
}
