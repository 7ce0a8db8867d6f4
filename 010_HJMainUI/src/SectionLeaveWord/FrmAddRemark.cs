/*
 * Dialog that adds a remark to a leave-word row and can change the row's status. The constructor
 * fills the status combo, selects the row's current status and subscribes to the shared business
 * control's LeaveWordAddRemarkCompleted event, which OnClosing removes. Save builds the remark
 * text, shows a progress bar and calls LeaveWordAddRemark. The completion handler then updates the
 * row in memory and closes with OK, or shows the error and leaves the form open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using System.Data;
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;
using Infragistics.Win.UltraWinEditors;
using static HJCommon.DataAccess.DataSetLeaveWord;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommon;
using HJCommon.HJBusiness;
using Infragistics.Win;
using System.Xml;

namespace HJMainUI.SectionLeaveWord
{
    /// <summary>
    /// 留言备注窗口
    /// </summary>
    public class FrmAddRemark:FrmUIBase
    {
        #region UI控件
        private HJBaseButton hjBaseButton1;
        private HJBaseButton hjBaseButton2;
        private HJTextBox txtRemark;
        private HJComBox CBLWState;
        private HJLabel hjLabel2;
        private HJLabel hjLabel1;
        #endregion
        #region Field
        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.Container components = null;

        private LeaveWordRow _selectRow = null;
        private string remarkText = "";
        private string state = string.Empty;// 留言状态
        #endregion
        #region Ctor
        public FrmAddRemark(LeaveWordRow selectRow)
        {
            InitializeComponent();
            _selectRow = selectRow;
            this.initLwState();
            CBLWState.Value = selectRow.li_status;
            // The combo is locked when the row's status matches no listed item or is already "3"
            // (已处理). In either case the current status is kept.
            if (this.CBLWState.SelectedIndex < 0 || this.CBLWState.Value.ToString() == "3")
                this.CBLWState.Enabled = false;
            else
                this.CBLWState.Enabled = true;
            // The event is raised by a shared business control, so the handler stays attached
            // until OnClosing detaches it.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordAddRemarkCompleted += new LeaveWordAddRemarkCompletedEventHandler(IhjBusinessControl_LeaveWordAddRemarkCompleted);

        }

        #endregion
        #region Dispose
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
        #endregion
        #region 设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.txtRemark = new HJMainUI.HJControls.HJTextBox();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.hjBaseButton2 = new HJMainUI.HJControls.HJBaseButton();
            this.CBLWState = new HJMainUI.HJControls.HJComBox();
            this.hjLabel2 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBLWState)).BeginInit();
            this.SuspendLayout();
            // 
            // txtRemark
            // 
            this.txtRemark.AcceptsReturn = true;
            this.txtRemark.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRemark.Appearance = appearance4;
            this.txtRemark.CheckSpecialChar = false;
            this.txtRemark.ColumnName = null;
            this.txtRemark.ControlText = "";
            this.txtRemark.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtRemark.DefaultProperty = true;
            this.txtRemark.EmptyErrMessage = "该项不允许为空！";
            this.txtRemark.IsCheckingEmpty = false;
            this.txtRemark.Location = new System.Drawing.Point(4, 52);
            this.txtRemark.MaxLength = 200;
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.txtRemark.NullTextAppearance = appearance5;
            this.txtRemark.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtRemark.Size = new System.Drawing.Size(268, 122);
            this.txtRemark.TabIndex = 0;
            // 
            // hjBaseButton1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance1.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalLeftOffCenter;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance1;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.FlatMode = true;
            appearance7.BackColor = System.Drawing.Color.White;
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance7.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.HotTrackAppearance = appearance7;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(148, 174);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance16.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton1.PressedAppearance = appearance16;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 1;
            this.hjBaseButton1.Text = "保 存";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // hjBaseButton2
            // 
            appearance17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance17.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance17.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalLeftOffCenter;
            appearance17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance17.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton2.Appearance = appearance17;
            this.hjBaseButton2.ControlContainer = null;
            this.hjBaseButton2.DefaultProperty = true;
            this.hjBaseButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hjBaseButton2.FlatMode = true;
            appearance18.BackColor = System.Drawing.Color.White;
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.HotTrackAppearance = appearance18;
            this.hjBaseButton2.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton2.Location = new System.Drawing.Point(216, 174);
            this.hjBaseButton2.Name = "hjBaseButton2";
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.hjBaseButton2.PressedAppearance = appearance19;
            this.hjBaseButton2.ShowFocusRect = false;
            this.hjBaseButton2.Size = new System.Drawing.Size(66, 24);
            this.hjBaseButton2.SupportThemes = false;
            this.hjBaseButton2.TabIndex = 2;
            this.hjBaseButton2.Text = "取 消";
            this.hjBaseButton2.Click += new System.EventHandler(this.hjBaseButton2_Click);
            // 
            // CBLWState
            // 
            this.CBLWState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance20.BackColor = System.Drawing.Color.White;
            appearance20.BorderColor = System.Drawing.SystemColors.Control;
            appearance20.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.CBLWState.Appearance = appearance20;
            appearance21.BackColor = System.Drawing.SystemColors.Control;
            appearance21.BackColor2 = System.Drawing.SystemColors.Control;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalLeftOffCenter;
            this.CBLWState.ButtonAppearance = appearance21;
            this.CBLWState.ColumnName = null;
            this.CBLWState.ControlText = "";
            this.CBLWState.DataType = HJMainUI.HJControls.HJDataType.String;
            this.CBLWState.DefaultProperty = true;
            this.CBLWState.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance22.BackColor = System.Drawing.Color.White;
            appearance22.BackColor2 = System.Drawing.Color.White;
            this.CBLWState.ItemAppearance = appearance22;
            this.CBLWState.Location = new System.Drawing.Point(84, 8);
            this.CBLWState.Name = "CBLWState";
            this.CBLWState.TabIndex = 69;
            // 
            // hjLabel2
            // 
            appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
            this.hjLabel2.Appearance = appearance6;
            this.hjLabel2.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel2.ColumnName = null;
            this.hjLabel2.ControlText = "备注内容：";
            this.hjLabel2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel2.DefaultProperty = true;
            this.hjLabel2.Location = new System.Drawing.Point(8, 32);
            this.hjLabel2.Name = "hjLabel2";
            this.hjLabel2.Size = new System.Drawing.Size(70, 14);
            this.hjLabel2.TabIndex = 68;
            this.hjLabel2.Text = "备注内容：";
            // 
            // hjLabel1
            // 
            appearance8.TextHAlign = Infragistics.Win.HAlign.Center;
            this.hjLabel1.Appearance = appearance8;
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "留言状态：";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(8, 10);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(66, 14);
            this.hjLabel1.TabIndex = 67;
            this.hjLabel1.Text = "留言状态：";
            // 
            // FrmAddRemark
            // 
            this.AcceptButton = this.hjBaseButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.hjBaseButton2;
            this.ClientSize = new System.Drawing.Size(288, 207);
            this.Controls.Add(this.CBLWState);
            this.Controls.Add(this.hjLabel2);
            this.Controls.Add(this.hjLabel1);
            this.Controls.Add(this.hjBaseButton2);
            this.Controls.Add(this.hjBaseButton1);
            this.Controls.Add(this.txtRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddRemark";
            this.Text = "添加备注";
            ((System.ComponentModel.ISupportInitialize)(this.txtRemark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CBLWState)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region 属性
        /// <summary>
        /// 备注文字，供数据源添加备注时使用
        /// </summary>
        public string RemarkText
        {
            get { return remarkText; }
        }
        #endregion
        #region Method质
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only text, or a missing row, makes Save do nothing and show no
            // message.
            if (txtRemark.Text.Trim() != "" && _selectRow!=null)
            {
                string errMsg=string.Empty;
                // If CheckSpecilize rejects the text, errMsg is shown, focus returns to the box
                // and nothing is sent.
                if(!FunctionUtility.Instance.CheckSpecilize(txtRemark.Text .Trim(),out errMsg))
                {
                    MsgBoxHelper.ShowInformation (errMsg+"！");
                    txtRemark.Focus ();
                    return;
                }
                string name = AuthorizationHelper.Instance.GetUserNameByID(HJSession.Instance.Credential.UserId) + " ";
                string time=DateTime.Now.ToString();
                // The remark is built from four parts: a dashed separator, a resource-formatted
                // line with the user name and current time, and then the typed text. Each part
                // ends in a newline, so remarks appended to LeaveRemark stay visually separated.
                remarkText = "---------------------------"+Environment.NewLine;
                remarkText= remarkText+ResourceHelper.Instance.GetString("SMainUILeaveWordAddRemark",name,time)+Environment.NewLine;
                remarkText = remarkText + txtRemark.Text + Environment.NewLine;
                // With nothing selected, the row's existing status is sent unchanged.
                if (this.CBLWState.SelectedIndex >= 0)
                    this.state = this.CBLWState.Value.ToString();
                else
                    this.state = _selectRow.li_status;
                this.OpenSavePrograssBar(120, false);
                // The result arrives later through IhjBusinessControl_LeaveWordAddRemarkCompleted,
                // which reuses the remarkText and state fields set above.
                BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordAddRemark(_selectRow.ID,remarkText,_selectRow.FileURL,state);
             }
        }
               

        private void hjBaseButton2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel ;
            this.Close ();
        }

        private void IhjBusinessControl_LeaveWordAddRemarkCompleted(string errMsg, string ID)
        {
            // The progress bar is closed on every outcome. When IsOverTime is set, the result is
            // ignored and the row is left untouched.
            ClosePrograssBar();
            if (IsOverTime) return;
            // A non-empty errMsg means the save failed. The form stays open so the user can try
            // again.
            if (errMsg != "")
                MsgBoxHelper.ShowErrorMessage(errMsg);
            else if (_selectRow != null)
            {
                // The in-memory row changes only after a successful save, so it holds exactly the
                // remark and status that were sent.
                _selectRow.LeaveRemark += this.remarkText;
                _selectRow.li_status = this.state;
                try
                {
                    // The status code is looked up in the leave-word XML to refresh the display
                    // name. If no Item matches, or the lookup throws, LeaveStatus keeps its
                    // previous text.
                    XmlNode node = XmlHelper.Instance.XmlLeaveword.SelectSingleNode(string.Format("//State/Item[@id='{0}']", _selectRow.li_status));
                    if (node != null)
                        _selectRow.LeaveStatus = node.Attributes["Name"].Value.ToString();
                }
                catch
                {
                }
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }


        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // A new delegate over the same instance method is equal to the one added in the
            // constructor, so this removes that subscription.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.LeaveWordAddRemarkCompleted -= new LeaveWordAddRemarkCompletedEventHandler(IhjBusinessControl_LeaveWordAddRemarkCompleted);
        }

        private void initLwState()
        {
            // Each item pairs a status code with its display text. The code (1, 3 or 4) is what
            // Value returns and what is sent as the state.
            this.CBLWState.Items.Clear();
            this.CBLWState.Items.Add("1", "未处理");
            this.CBLWState.Items.Add("3", "已处理");
            this.CBLWState.Items.Add("4", "无效");
            this.CBLWState.SelectedIndex = 0;
        }
        #endregion
    }

}
