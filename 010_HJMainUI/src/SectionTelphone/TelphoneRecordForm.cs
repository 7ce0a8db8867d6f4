/*
 * Shows the locally held call records in a grid and exports them to an Excel workbook or a
 * tab-separated text file. On load the grid is bound to the default view of the shared VoipRecord
 * table, and the form subscribes to the business layer's download-completed event. That handler
 * replaces the table's rows with the downloaded set, so the grid and both exports read the same
 * table. The owning TelphoneSubject must be assigned through Subject before a download completes,
 * because the handler reads its query fields to build the description label, which the Excel
 * export then copies into the sheet.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJMainUI.HJControls;
using HJMainUI.ImportExport;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionTelphone
{
	/// <summary>
	/// TelphoneRecordForm 的摘要说明。
	/// </summary>
	public class TelphoneRecordForm :OutLookViewbase
    {
        #region ============== 成员变量 ==================
        /// <summary>
        /// Created in the Load handler rather than in InitializeComponent, so it stays null until
        /// the form has loaded.
        /// </summary>
        private HJRichDataGrid dataGridVoipRecord;
        private System.Windows.Forms.Splitter splitter1;
        private HJPanel hjPanel1;
        /// <summary>
        /// Created by the designer; both export methods build their own local dialog with this same
        /// name, which hides this field inside them.
        /// </summary>
        private SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Panel pnlTop;
        private HJBaseButton btnExportExcel;
        private HJBaseButton btnExportTxt;
        /// <summary>
        /// Hidden until an Excel export starts; the percent handler moves it, then hides it again
        /// once the exporter reports a value outside 0 to below 100.
        /// </summary>
        private System.Windows.Forms.ProgressBar progressBar1;
        /// <summary>
        /// Emptied when a download completes and refilled only on success; ExportExcel copies its
        /// text into the sheet.
        /// </summary>
        private System.Windows.Forms.Label lblQuery;        
        /// <summary>
        /// Set by the Subject setter; it is null if the assigned subject is not a TelphoneSubject.
        /// </summary>
        private TelphoneSubject subject;// 所属的对象
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region ==================== 初始化 ======================
        public TelphoneRecordForm()
		{
			InitializeComponent();
            this.Caption = "通话记录";
        }
        /// <summary>
        /// Write-only override: it stores the subject in the base class and keeps a typed copy for
        /// the download handler's query fields.
        /// </summary>
        public override IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                this.subject = value as TelphoneSubject;
            }
        }
        #endregion

        #region ===================== 加载事件 ==================        
        private void TelphoneRecordForm_Load(object sender, System.EventArgs e)
        {            
            // 1 -- 加载通话记录表格
            this.dataGridVoipRecord = new HJRichDataGrid();
            this.dataGridVoipRecord.TableName = "DataGridVoipRecord";
            this.dataGridVoipRecord.Create();
            // Binding to DefaultView lets the grid follow whatever the download handler later
            // clears and merges into the table.
            this.dataGridVoipRecord.DataSource = DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.DefaultView;
            this.pnlTop.Controls.Add(this.dataGridVoipRecord);
            this.dataGridVoipRecord.Dock = DockStyle.Fill;
            this.DataGrid = this.dataGridVoipRecord;

            // 2。完成查询时，建立数据
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.VoipRecordDownloadCompleted +=new HJCommon.HJBusiness.VoipRecordDownloadCompletedEventHandler(IhjBusinessControl_VoipRecordDownloadCompleted);
        }

        /// <summary>
        /// Runs when the business layer finishes a record download. StopWorking is called first in
        /// both outcomes, and the label is emptied so that a failed query leaves no stale
        /// description.
        /// </summary>
        private void IhjBusinessControl_VoipRecordDownloadCompleted(string errMsg, DatasetVoipRecord dsRecord)
        {
            this.StopWorking();
            this.lblQuery.Text = "";
            // An empty errMsg means success; any other text is shown to the user and the table is
            // left unchanged.
            if (errMsg != "")
            {
                MsgBoxHelper.ShowErrorMessage(errMsg);
            }
            else
            {
                this.lblQuery.Text = this.subject.QuerySubject + " 由 " + this.subject.QueryStartDate + " 至 " + this.subject.QueryEndDate;

                // Clearing before Merge makes the new result replace the previous query's rows
                // instead of being combined with them.
                DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Clear();
                DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.Merge(dsRecord);
            }
        }
        #endregion

        #region ==================== 功能 ======================
        private void btnExportExcel_Click(object sender, System.EventArgs e)
        {
            this.ExportExcel();
        }
        private void btnExportTxt_Click(object sender, System.EventArgs e)
        {
            this.ExportText();
        }

        /// <summary>
        /// 导出到Excel
        /// </summary>
        private void ExportExcel()
        {
            // 1。判断目录中是否有数据
            if (DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Rows.Count == 0)
            {
                // An empty table returns before any dialog is shown, so nothing is written.
                return;
            }
            // 2。建立保存对话框
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel Files (*.xls)|*.xls";
            //定义对话框的初始路径为我的文档
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";//设置默认路径为我的文档
            saveFileDialog1.RestoreDirectory = false;
            saveFileDialog1.FileName = this.Caption;

            // Cancelling the dialog writes no file.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // 获取单元格下标
                int startRow = 5;
                // Data rows start at sheet row startRow, which is 5, and use columns 1 to 6.
                int startColumn = 1;

                #region =============== 填充数据到头部单据信息 ============== 

                this.progressBar1.Visible = true;

                ExportExcel excelExport = new ExportExcel();// 新建导出类
                // The handler is hooked before the export so the progress bar can follow it, and
                // it is removed after ExportExcelFile returns.
                excelExport.ExportPercentChanged += new ExportPercentChangedHandler(excelExport_ExportPercentChanged);// 挂接进度条时间
                HJExcelTemplate excelTemplet = new HJExcelTemplate(@"VoipRecordTemplete.xls",
                    new HJCell(startRow, startColumn),
                    new HJCell(startRow, startColumn));// 创建excel模板对象
                HJSheet sheet = new HJSheet();// 创建sheet对象
                sheet.Caption = this.Caption;
                HJSheetList sheetList = new HJSheetList();// 新建sheetList
                sheetList.IsAllPageInOneSheet = true;              

                sheetList.Add(sheet);

                // Puts the query description in bold at row 3, column 2, above the data rows.
                HJExcelRange rg =HJExcelRange.GetSingleCellRange(3,2,this.lblQuery.Text);
                rg.IsBoldFont = true;
                sheet.HJRangeList.Add(rg);
                               

                // 3。填写数据
                // 普通列
                HJFormula formulaTotalRow = new HJFormula();// 定义合计公式
                HJExcelRange tmpRange;
                int n = 0;

                // normal datarRow
                foreach (DatasetVoipRecord.VoipRecordRow row in DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord)
                {
                    // The condition stops at Count - 1, so the table's last row is never written.
                    // With 4 rows, n runs from 0 to 2, the data fills sheet rows 5 to 7, and the
                    // total row lands on row 8. With 1 row, no data is written and the total row
                    // falls on row 5.
                    if (n < DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Count - 1)
                    {
                        // 记录日期
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 1, row.RecordDate);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);

                        // 客户号码
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 2, row.VisiterTelphone);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);
                        
                        // 操作开始时间
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 3, row.OperStartTime);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);

                        // 操作结束时间
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 4, row.OperEndTime);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);

                        // 客服号码
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 5, row.OperTelphone);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);

                        // 通话时间
                        tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 6, row.TotalHowLong);
                        tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                        sheet.HJRangeList.Add(tmpRange);
                        // Only the call-length cells in column 6 feed the total formula.
                        formulaTotalRow.CompuRangeList.Add(tmpRange);
                        n++;
                    }
                }


                // The count shown also uses Count - 1, which matches the number of rows written
                // above.
                string rst = "合计：(" + (DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Count - 1).ToString() + "条)";

                tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 1, rst);
                tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                tmpRange.IsBoldFont = true;
                sheet.HJRangeList.Add(tmpRange);

                // Column 6 of the total row is left empty and carries the formula built from the
                // call-length cells.
                tmpRange = HJExcelRange.GetSingleCellRange(startRow + n, 6, "");
                tmpRange.TextAlignment = RangeTextAlignment.HCenter;
                tmpRange.Formula = formulaTotalRow;// 设置合计公式
                tmpRange.IsBoldFont = true;
                sheet.HJRangeList.Add(tmpRange);

                excelExport.ExportExcelFile(excelTemplet, saveFileDialog1.FileName, sheetList);

               
                // Unhooks the progress handler added before the export, then releases the
                // exporter.
                excelExport.ExportPercentChanged -= new ExportPercentChangedHandler(excelExport_ExportPercentChanged);
                excelExport.Dispose();
                #endregion
            }
        }
        /// <summary>
        /// Values from 0 up to, but not including, 100 move the bar; for example, 42.7 is truncated
        /// to 42. A value of 100, anything above it, or a negative value resets the bar to 0 and
        /// hides it.
        /// </summary>
        private void excelExport_ExportPercentChanged(object sender, double percent)
        {
            if (percent >= 0 && percent < 100)
            {
                this.progressBar1.Value = (int)percent;
            }
            else
            {
                this.progressBar1.Value = 0;
                this.progressBar1.Visible = false;
            }
            // DoEvents processes pending window messages, such as the bar's repaint, before
            // control returns to the exporter.
            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// 导出到文本文件
        /// </summary>
        private void ExportText()
        {
            // 1。判断目录中是否有数据
            if (DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Rows.Count == 0)
            {
                // As with the Excel export, an empty table returns before the dialog opens.
                return;
            }
            // 2。建立保存对话框
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "Excel Files (*.txt)|*.txt";
            //定义对话框的初始路径为我的文档
            saveFileDialog1.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\";//设置默认路径为我的文档
            saveFileDialog1.RestoreDirectory = false;
            saveFileDialog1.FileName = this.Caption;
            
            if(saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                StringBuilder sb = new StringBuilder();
                #region =============== 填充数据到头部单据信息 ==============  
                // Each header and each value is followed by two tabs, so columns are separated by
                // tab pairs and every line ends with a trailing pair.
                string[] headers = { "日期", "访客号码", "开始时间", "结束时间", "客服号码", "总时间(分钟)" };
                foreach (string s in headers)
                {
                    sb.Append(s + "\t\t");
                }
                sb.Append(Environment.NewLine);
                // 3。填写数据

                // 统计                
                int n = 0;
                int nTot = 0;
                // normal datarRow
                foreach (DatasetVoipRecord.VoipRecordRow row in DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord)
                {
                    // The same Count - 1 limit applies as in the Excel export. The last row is
                    // left out of the lines, the count and nTot. For example, rows of 3, 5, 2 and
                    // 7 give a total of 10. The date column comes from DateTime.Parse of
                    // VisiterStartTime, which throws FormatException on text it cannot parse.
                    if (n < DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Count - 1)
                    {

                        // 记录日期
                        sb.Append(DateTime.Parse(row.VisiterStartTime).ToShortDateString() + "\t\t");
                        // 客户号码
                        sb.Append(row.VisiterTelphone + "\t\t");
                        // 操作开始时间
                        sb.Append(row.OperStartTime + "\t\t");
                        // 操作结束时间
                        sb.Append(row.OperEndTime + "\t\t");
                        // 客服号码
                        sb.Append(row.OperTelphone + "\t\t");
                        // 通话时间
                        sb.Append(row.TotalHowLong.ToString() + "\t\t");

                        sb.Append(Environment.NewLine);
                        nTot += row.TotalHowLong;
                        n++;
                    }
                }

                // 条数
                sb.Append("合计 : " + (DataAccessHelper.Instance.AccessCenter.LocalVoipRecord.VoipRecord.Count - 1).ToString() + " 条 ");
                sb.Append(Environment.NewLine);
                
                // 总时间
                sb.Append("总时间(分钟):" + nTot.ToString());

                // FileMode.Create overwrites an existing file of the same name.
                FileStream fileStream = new FileStream(saveFileDialog1.FileName, FileMode.Create);
                StreamWriter streamWriter = new StreamWriter(fileStream);                
                streamWriter.Write(sb.ToString());
                streamWriter.Flush();
                // Closing the writer also closes the FileStream beneath it.
                streamWriter.Close();
                #endregion
            }
        }
       
        #endregion

        #region ==================== 释放资源 ======================
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region ============== 代码生成器生成的代码 ===============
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
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.hjPanel1 = new HJMainUI.HJControls.HJPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.btnExportExcel = new HJMainUI.HJControls.HJBaseButton();
            this.btnExportTxt = new HJMainUI.HJControls.HJBaseButton();
            this.lblQuery = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.hjPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 667);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(832, 3);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // pnlTop
            // 
            this.pnlTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(832, 635);
            this.pnlTop.TabIndex = 4;
            // 
            // hjPanel1
            // 
            this.hjPanel1.Controls.Add(this.progressBar1);
            this.hjPanel1.Controls.Add(this.btnExportExcel);
            this.hjPanel1.Controls.Add(this.btnExportTxt);
            this.hjPanel1.Controls.Add(this.lblQuery);
            this.hjPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hjPanel1.Location = new System.Drawing.Point(0, 635);
            this.hjPanel1.Name = "hjPanel1";
            this.hjPanel1.Size = new System.Drawing.Size(832, 32);
            this.hjPanel1.TabIndex = 3;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(364, 12);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(274, 10);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.Visible = false;
            // 
            // btnExportExcel
            // 
            this.btnExportExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnExportExcel.Appearance = appearance1;
            this.btnExportExcel.ControlContainer = null;
            this.btnExportExcel.DefaultProperty = true;
            this.btnExportExcel.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnExportExcel.HotTrackAppearance = appearance2;
            this.btnExportExcel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnExportExcel.Location = new System.Drawing.Point(652, 4);
            this.btnExportExcel.Name = "btnExportExcel";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnExportExcel.PressedAppearance = appearance3;
            this.btnExportExcel.ShowFocusRect = false;
            this.btnExportExcel.Size = new System.Drawing.Size(75, 24);
            this.btnExportExcel.SupportThemes = false;
            this.btnExportExcel.TabIndex = 0;
            this.btnExportExcel.Text = "导出Excel";
            this.btnExportExcel.Click += new System.EventHandler(this.btnExportExcel_Click);
            // 
            // btnExportTxt
            // 
            this.btnExportTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance4.BackColorAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.btnExportTxt.Appearance = appearance4;
            this.btnExportTxt.ControlContainer = null;
            this.btnExportTxt.DefaultProperty = true;
            this.btnExportTxt.FlatMode = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnExportTxt.HotTrackAppearance = appearance5;
            this.btnExportTxt.ImeMode = System.Windows.Forms.ImeMode.On;
            this.btnExportTxt.Location = new System.Drawing.Point(732, 4);
            this.btnExportTxt.Name = "btnExportTxt";
            appearance6.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance6.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.btnExportTxt.PressedAppearance = appearance6;
            this.btnExportTxt.ShowFocusRect = false;
            this.btnExportTxt.Size = new System.Drawing.Size(96, 24);
            this.btnExportTxt.SupportThemes = false;
            this.btnExportTxt.TabIndex = 0;
            this.btnExportTxt.Text = "导出文本文件";
            this.btnExportTxt.Click += new System.EventHandler(this.btnExportTxt_Click);
            // 
            // lblQuery
            // 
            this.lblQuery.AutoSize = true;
            this.lblQuery.Location = new System.Drawing.Point(16, 8);
            this.lblQuery.Name = "lblQuery";
            this.lblQuery.Size = new System.Drawing.Size(0, 17);
            this.lblQuery.TabIndex = 2;
            // 
            // TelphoneRecordForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(832, 670);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.hjPanel1);
            this.Controls.Add(this.splitter1);
            this.Name = "TelphoneRecordForm";
            this.Load += new System.EventHandler(this.TelphoneRecordForm_Load);
            this.hjPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
	
}
