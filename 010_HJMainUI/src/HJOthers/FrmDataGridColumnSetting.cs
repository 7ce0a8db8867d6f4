/*
 * Dialog around a column-setting control. On load it hands the control the table name of the grid
 * in the main window's active view. When the control raises its setting event, it asks that grid
 * to apply the column visibility and then closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HJMainUI.HJOthers
{
	/// <summary>
	/// 设置dataGrid的列
	/// </summary>
	public class FrmDataGridColumnSetting : HJCommon.HJFormbase
	{
		private HJMainUI.HJControls.HJDataGridColumnSetting hjDataGridColumnSetting1;
		private System.ComponentModel.Container components = null;

		public FrmDataGridColumnSetting()
		{
			InitializeComponent();
			this.hjDataGridColumnSetting1.DataGridColumnSetting+=new HJControls.DataGridColumnSettingEventHandler(hjDataGridColumnSetting1_DataGridColumnSetting);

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

		#region 自动生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.hjDataGridColumnSetting1 = new HJMainUI.HJControls.HJDataGridColumnSetting();
            this.SuspendLayout();
            // 
            // hjDataGridColumnSetting1
            // 
            this.hjDataGridColumnSetting1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjDataGridColumnSetting1.Location = new System.Drawing.Point(0, 0);
            this.hjDataGridColumnSetting1.Name = "hjDataGridColumnSetting1";
            this.hjDataGridColumnSetting1.Size = new System.Drawing.Size(388, 297);
            this.hjDataGridColumnSetting1.TabIndex = 0;
            this.hjDataGridColumnSetting1.TableName = "";
            // 
            // FrmDataGridColumnSetting
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(388, 297);
            this.Controls.Add(this.hjDataGridColumnSetting1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDataGridColumnSetting";
            this.Text = "显示列设置";
            this.Load += new System.EventHandler(this.FrmDataGridColumnSetting_Load);
            this.ResumeLayout(false);
		}
		#endregion

		private void FrmDataGridColumnSetting_Load(object sender, System.EventArgs e)
		{
			// Without an active view or grid, TableName stays empty as set in InitializeComponent.
			if(MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView!=null
				 &&MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView.DataGrid!=null)
			{
				this.hjDataGridColumnSetting1.TableName=MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView.DataGrid.TableName;
			}
		}

		private void hjDataGridColumnSetting1_DataGridColumnSetting()
		{
			// The active view is looked up again rather than remembered from load, and the form
			// closes even when no grid is found.
			if(MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView!=null
				&&MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView.DataGrid!=null)
				 MainUIManageCenter.Instance.MainForm.MainExplorerBar.ActiveSection.ActiveView.DataGrid.ChangeColumnVisible();
			this.Close();
		}
	}
}
