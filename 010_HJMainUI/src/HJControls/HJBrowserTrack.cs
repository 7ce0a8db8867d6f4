/*
 * Shows a visitor's page-visit trace as read-only rows in a grid that fills the control. The
 * constructor binds the grid once to a VisitorTraceDataTable, and each parse method clears and
 * refills that same table from a block of text. The two parse methods differ only in the line
 * separator they split on, "<br>" or CRLF. Both skip the first two lines and the last, and cut
 * each remaining line on "^&*" into URL, page name, login time and logout time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static HJCommon.DataAccess.DataSetVisitorTrace;
using System.Text.RegularExpressions;
namespace HJMainUI.HJControls
{
	public class HJBrowserTrack : System.Windows.Forms.UserControl
	{ 
        private HJRichDataGrid hjRichDataGrid1; 
        /// <summary>
        /// Shared by both parse methods and the grid. It is cleared and refilled in place, so the
        /// binding made in the constructor keeps showing the latest parse.
        /// </summary>
        private HJCommon.DataAccess.DataSetVisitorTrace.VisitorTraceDataTable dt = null;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJBrowserTrack()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            hjRichDataGrid1.Create();
            dt = new VisitorTraceDataTable();
            hjRichDataGrid1.DataSource = dt; 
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
            this.hjRichDataGrid1 = new HJRichDataGrid();
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).BeginInit();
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
            this.hjRichDataGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.hjRichDataGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            this.hjRichDataGrid1.DisplayLayout.Override.CardAreaAppearance = appearance3;
            this.hjRichDataGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.hjRichDataGrid1.DisplayLayout.Override.CellMultiLine = Infragistics.Win.DefaultableBoolean.False;
            appearance4.BackColor = System.Drawing.SystemColors.Control;
            appearance4.BackColor2 = System.Drawing.SystemColors.Control;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance4.ForeColor = System.Drawing.Color.Black;
            appearance4.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderAppearance = appearance4;
            this.hjRichDataGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(238)), ((System.Byte)(248)), ((System.Byte)(255)));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.Override.RowAppearance = appearance6;
            appearance7.BackColor = System.Drawing.SystemColors.Control;
            appearance7.BackColor2 = System.Drawing.SystemColors.Control;
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.hjRichDataGrid1.DisplayLayout.Override.RowSelectorWidth = 12;
            appearance8.BackColor = System.Drawing.SystemColors.Highlight;
            appearance8.BackColor2 = System.Drawing.SystemColors.Highlight;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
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
            appearance11.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(98)), ((System.Byte)(97)), ((System.Byte)(121)));
            this.hjRichDataGrid1.DisplayLayout.Override.SummaryValueAppearance = appearance11;
            appearance12.BackColor = System.Drawing.Color.White;
            this.hjRichDataGrid1.DisplayLayout.Override.TemplateAddRowAppearance = appearance12;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorColor = System.Drawing.SystemColors.Control;
            this.hjRichDataGrid1.DisplayLayout.RowConnectorStyle = Infragistics.Win.UltraWinGrid.RowConnectorStyle.Solid;
            appearance13.BackColor = System.Drawing.SystemColors.Control;
            appearance13.BackColor2 = System.Drawing.SystemColors.Control;
            appearance13.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            scrollBarLook1.Appearance = appearance13;
            this.hjRichDataGrid1.DisplayLayout.ScrollBarLook = scrollBarLook1;
            this.hjRichDataGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.hjRichDataGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.hjRichDataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjRichDataGrid1.ExecuteDefaultButtonClicked = true;
            this.hjRichDataGrid1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.hjRichDataGrid1.Location = new System.Drawing.Point(0, 0);
            this.hjRichDataGrid1.Name = "hjRichDataGrid1";
            this.hjRichDataGrid1.Size = new System.Drawing.Size(672, 184);
            this.hjRichDataGrid1.TabIndex = 0;
            this.hjRichDataGrid1.TableName = "VisitorTrack";
            // 
            // HJBrowserTrack
            // 
            this.Controls.Add(this.hjRichDataGrid1);
            this.Name = "HJBrowserTrack";
            this.Size = new System.Drawing.Size(672, 184);
            ((System.ComponentModel.ISupportInitialize)(this.hjRichDataGrid1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        public void ParseVisitorTrace(string traceInfo)
        {
            if (dt == null) dt = new VisitorTraceDataTable();
            dt.Clear();
         
            // Null or empty input leaves the table cleared, so the grid shows no rows.
            if (FunctionUtility.Instance.IsNullOrEmpty(traceInfo)) return;
            string[] strArray = Regex.Split(traceInfo, "<br>");
            // Data rows start at the third line and the last line is never read, so at least four
            // lines are needed. For example, "h1<br>h2<br>u^&*n^&*t1^&*t2<br>f" yields one row
            // with PageUrl u, PageName n, LoginTime t1 and LogoutTime t2.
            if (strArray.Length > 3)
            {
                for (int i = 2; i < strArray.Length - 1; i++)
                {
                    string s = strArray[i];
                    int m = s.IndexOf("^&*");
                    // Lines without the delimiter are skipped. A field is taken only when a
                    // delimiter follows it, and only the fourth field takes the remainder, so
                    // "u^&*n" sets just PageUrl.
                    if (m > -1)
                    {
                        VisitorTraceRow row = dt.NewVisitorTraceRow();
                        row.PageUrl = s.Substring(0, m);
                        s = s.Substring(m + 3);
                        m = s.IndexOf("^&*");
                        if (m > -1)
                            row.PageName = s.Substring(0, m);
                        s = m > -1 ? s.Substring(m + 3) : string.Empty;
                        m = s.IndexOf("^&*");
                        if (m > -1)
                            row.LoginTime = s.Substring(0, m);
                        s = m > -1 ? s.Substring(m + 3) : string.Empty;
                        if (!FunctionUtility.Instance.IsNullOrEmpty(s))
                            row.LogoutTime = s;
                        dt.AddVisitorTraceRow(row);
                    }

                }
            }
        }
        /// <summary>
        /// Same parse as ParseVisitorTrace, but the text is split on CRLF line breaks instead of
        /// "&lt;br&gt;".
        /// </summary>
        public void ParseVisitorTrace1(string traceInfo)
        {
            if (dt == null) dt = new VisitorTraceDataTable();
            dt.Clear();

            if (FunctionUtility.Instance.IsNullOrEmpty(traceInfo)) return;
            string[] strArray = Regex.Split(traceInfo, "\r\n");
            if (strArray.Length > 3)
            {
                for (int i = 2; i < strArray.Length - 1; i++)
                {
                    string s = strArray[i];
                    int m = s.IndexOf("^&*");
                    if (m > -1)
                    {
                        VisitorTraceRow row = dt.NewVisitorTraceRow();
                        row.PageUrl = s.Substring(0, m);
                        s = s.Substring(m + 3);
                        m = s.IndexOf("^&*");
                        if (m > -1)
                            row.PageName = s.Substring(0, m);
                        s = m > -1 ? s.Substring(m + 3) : string.Empty;
                        m = s.IndexOf("^&*");
                        if (m > -1)
                            row.LoginTime = s.Substring(0, m);
                        s = m > -1 ? s.Substring(m + 3) : string.Empty;
                        if (!FunctionUtility.Instance.IsNullOrEmpty(s))
                            row.LogoutTime = s;
                        dt.AddVisitorTraceRow(row);
                    }

                }
            }
        }
	}
}
