using System.Windows.Forms;
namespace HJMainUI.SectionVisitorMonitor
{
	partial class VisiterTrack : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.DG_visiterTrack = new HJMainUI.HJControls.HJRichDataGrid();
            this.hjPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DG_visiterTrack)).BeginInit();
            this.SuspendLayout();
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.DG_visiterTrack);
            this.hjPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjPanel1.Location = new System.Drawing.Point(0, 0);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(704, 200);
            this.hjPanel1.TabIndex = 0;
            // 
            // DG_visiterTrack
            // 
            this.DG_visiterTrack.Cursor = System.Windows.Forms.Cursors.Default;
            this.DG_visiterTrack.DefaultProperty = true;
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Rectangular;
            this.DG_visiterTrack.DisplayLayout.Appearance = appearance1;
            this.DG_visiterTrack.DisplayLayout.InterBandSpacing = 10;
            appearance2.BackColor = System.Drawing.Color.White;
            this.DG_visiterTrack.DisplayLayout.Override.AddRowAppearance = appearance2;
            this.DG_visiterTrack.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.DG_visiterTrack.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.DG_visiterTrack.DisplayLayout.Override.CardAreaAppearance = appearance3;
            this.DG_visiterTrack.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.DG_visiterTrack.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.Control;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.ForeColor = System.Drawing.Color.Black;
            appearance4.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.DG_visiterTrack.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.DG_visiterTrack.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.DG_visiterTrack.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            this.DG_visiterTrack.DisplayLayout.Override.RowAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.DG_visiterTrack.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.DG_visiterTrack.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.ForeColor = System.Drawing.Color.Black;
            this.DG_visiterTrack.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.DG_visiterTrack.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.FontData.BoldAsString = "True";
            appearance9.ForeColor = System.Drawing.SystemColors.Control;
            this.DG_visiterTrack.DisplayLayout.Override.SummaryFooterAppearance = appearance9;
            appearance10.FontData.SizeInPoints = 10F;
            this.DG_visiterTrack.DisplayLayout.Override.SummaryFooterCaptionAppearance = appearance10;
            this.DG_visiterTrack.DisplayLayout.Override.SummaryFooterCaptionVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance11.BackColor = System.Drawing.Color.White;
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(98)))), ((int)(((byte)(97)))), ((int)(((byte)(121)))));
            this.DG_visiterTrack.DisplayLayout.Override.SummaryValueAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.White;
            this.DG_visiterTrack.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.DG_visiterTrack.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.DG_visiterTrack.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance13;
            this.DG_visiterTrack.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.DG_visiterTrack.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.DG_visiterTrack.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.DG_visiterTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DG_visiterTrack.ExecuteDefaultButtonClicked = false;
            this.DG_visiterTrack.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DG_visiterTrack.Location = new System.Drawing.Point(0, 0);
            this.DG_visiterTrack.Name = "DG_visiterTrack";
            this.DG_visiterTrack.Size = new System.Drawing.Size(704, 200);
            this.DG_visiterTrack.TabIndex = 0;
            this.DG_visiterTrack.TableName = "HistroyVisiteMonitorList";
            // 
            // VisiterTrack
            // 
            this.Controls.Add(this.hjPanel1);
            this.Name = "VisiterTrack";
            this.Size = new System.Drawing.Size(704, 200);
            this.hjPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DG_visiterTrack)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        private HJControls.HJPanel hjPanel1;
        private HJControls.HJRichDataGrid DG_visiterTrack;
        private HJCommon.DataAccess.DataSetVisitPageMonitor dsDSPM_track;
        private ContextMenu trackMenu;
    }
}
