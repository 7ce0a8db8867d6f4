/*
 * Shows the replies to a single leave-word entry, identified by ID, in a read-only multiline text
 * box. The replies are fetched on first use and then served from a shared local dataset. Setting
 * ID either starts an asynchronous download or, for an ID this instance has already loaded,
 * renders straight from the cache. The completion handler, subscribed in the constructor and
 * removed in Dispose, merges the results and re-renders. FormatContent and AppendLeaveWordResponse
 * both use GetFormatContent and the same separator line between replies.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJCommon.HJBusiness;
using System.Data;
using HJCommon;

namespace HJMainUI.HJControls
{
    public class HJLeaveWordResponse : HJControlbase
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// IDs whose replies this instance has already merged into the local dataset, so
        /// reselecting one skips the download.
        /// </summary>
        private ArrayList list = new ArrayList();
        private string id = "";
        private HJTextBox hjTextBoxResponseContent;
        private string space = "---------------------------------------------------------------------";
        public string ID
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
                // The 120 passed to OnBeginRequest is kept as given. On a cache hit, rendering is
                // synchronous and no request is started.
                if (!FindExist(value))
                {
                    OnBeginRequest(ResourceHelper.Instance.GetString("SMainUIDownloadLeaveWordResponse"), RequestCommandType.下载数据, 120);
                    BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLeaveWordResponse(value);
                }
                else
                    this.FormatContent();
            }
        }
        public HJLeaveWordResponse()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLeaveWordResponseCompleted += new DownloadLeaveWordResponseCompletedEventHandler(IhjBusinessControl_DownloadLeaveWordResponseCompleted);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The event lives on a shared business-control instance, so the handler must be
                // detached here or that instance keeps calling into a disposed control.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadLeaveWordResponseCompleted -= new DownloadLeaveWordResponseCompletedEventHandler(IhjBusinessControl_DownloadLeaveWordResponseCompleted);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.hjTextBoxResponseContent = new HJMainUI.HJControls.HJTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBoxResponseContent)).BeginInit();
            this.SuspendLayout();

            this.hjTextBoxResponseContent.AcceptsReturn = true;
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBoxResponseContent.Appearance = appearance1;
            this.hjTextBoxResponseContent.CheckSpecialChar = false;
            this.hjTextBoxResponseContent.ColumnName = null;
            this.hjTextBoxResponseContent.ControlText = "";
            this.hjTextBoxResponseContent.DataType = HJDataType.String;
            this.hjTextBoxResponseContent.DefaultProperty = true;
            this.hjTextBoxResponseContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.hjTextBoxResponseContent.EmptyErrMessage = "该项不允许为空！";
            this.hjTextBoxResponseContent.IsCheckingEmpty = false;
            this.hjTextBoxResponseContent.Location = new System.Drawing.Point(0, 0);
            this.hjTextBoxResponseContent.Multiline = true;
            this.hjTextBoxResponseContent.Name = "hjTextBoxResponseContent";
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.hjTextBoxResponseContent.NullTextAppearance = appearance2;
            this.hjTextBoxResponseContent.ReadOnly = true;
            this.hjTextBoxResponseContent.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.hjTextBoxResponseContent.Size = new System.Drawing.Size(598, 284);
            this.hjTextBoxResponseContent.TabIndex = 10;
            //
            // HJLeaveWordResponse
            //
            this.Controls.Add(this.hjTextBoxResponseContent);
            this.Name = "HJLeaveWordResponse";
            this.Size = new System.Drawing.Size(598, 284);
            ((System.ComponentModel.ISupportInitialize)(this.hjTextBoxResponseContent)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        public bool FindExist(string id)
        {
            return list.Contains(id);
        }

        /// <summary>
        /// On success the results are merged and the current id field is recorded and rendered.
        /// OnEndRequest runs on failure too, so the request ends either way, unless the base class
        /// has flagged a timeout.
        /// </summary>
        private void IhjBusinessControl_DownloadLeaveWordResponseCompleted(string errMsg, 
            HJCommon.DataAccess.DatasetLeaveWordResponse dsLeaveWordResponse)
        {

            if (FunctionUtility.Instance.IsNullOrEmpty(errMsg))
            {
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.Merge(dsLeaveWordResponse);
                list.Add(id);
                FormatContent();
            }

            if (!IsOverTime)
                OnEndRequest(errMsg);
        }

        private void FormatContent()
        {
            hjTextBoxResponseContent.Text = "";
            // Filters the cached table with an expression such as LeaveWordID = 'value', using the
            // column's name and the current id field.
            DatasetLeaveWordResponse.LeaveWordResponseRow[] rows =
                DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse
                .LeaveWordResponse.Select(DataAccessHelper.Instance.AccessCenter.LocalLeaveWordResponse.LeaveWordResponse.LeaveWordIDColumn.ColumnName.Trim() +
                " = '" + id + "'") as DatasetLeaveWordResponse.LeaveWordResponseRow[];
            StringBuilder sbContentDisplay = new StringBuilder();
            #region "显示留言回复内容"

            // With three rows the text becomes reply 1, separator, reply 2, separator, reply 3.
            // There is no separator before the first reply or after the last.
            for (int i = 0; i < rows.Length; i++)
            {
                if (i == 0)
                {
                    sbContentDisplay.Append(GetFormatContent(rows[i]));
                }
                else
                {
                    sbContentDisplay.Append(Environment.NewLine + space + Environment.NewLine + GetFormatContent(rows[i]));
                }
            }

            #endregion
            hjTextBoxResponseContent.Text = sbContentDisplay.ToString();
        }

        /// <summary>
        /// Each reply is rendered as a replier/time line, a subject line, a content label line,
        /// then the raw content.
        /// </summary>
        private string GetFormatContent(DatasetLeaveWordResponse.LeaveWordResponseRow row)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("回复人:" + row.OperatorName);
            sb.Append("      回复时间:" + FunctionUtility.Instance.FormatShortDateTime(row.ResponseDate));
            sb.Append(Environment.NewLine);
            sb.Append("回复主题:" + row.ResponseSubject + Environment.NewLine);
            sb.Append("回复内容:" + Environment.NewLine);
            sb.Append(row.ResponseContent);
            return sb.ToString();
        }

        /// <summary>
        /// Appends to the displayed text only. It neither adds the row to the local dataset nor to
        /// the loaded-ID list.
        /// </summary>
        public void AppendLeaveWordResponse(DatasetLeaveWordResponse.LeaveWordResponseRow row)
        {
            string tmpStr = GetFormatContent(row);
            if (FunctionUtility.Instance.IsNullOrEmpty(hjTextBoxResponseContent.Text))
                hjTextBoxResponseContent.Text = tmpStr;
            else
                hjTextBoxResponseContent.Text = hjTextBoxResponseContent.Text + Environment.NewLine +
                    space + Environment.NewLine + tmpStr;
        }

        /// <summary>
        /// Clears only the display. Loaded IDs stay in the list, so setting the same ID again
        /// re-renders from the cache.
        /// </summary>
        public override void ResetText()
        {
            hjTextBoxResponseContent.Text = "";
        }
    }
}
