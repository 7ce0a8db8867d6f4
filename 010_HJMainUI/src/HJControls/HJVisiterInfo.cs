/*
 * Shows a visitor's details by splitting one text record into lines and copying fixed line
 * positions into labels. The constructor stores every label's designer caption in a table keyed by
 * the label. That table supplies the reset text when the record is empty or too short, and the
 * fallback when a search engine code is unknown. SetVisitorInformation picks the separator and
 * hands the lines to ParseVisitorInfor, which strips prefixes, reformats times and engine codes,
 * and fills count and time fields only for some version values. Mouse handlers let long
 * source-page text spread over the IP label.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using HJCommon;
using System.Text.RegularExpressions;
using HJMainUI.CommonClass;
using Infragistics.Win.Misc;
using HJCommon.Helper;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 访客信息
    /// </summary>
    public class HJVisiterInfo : System.Windows.Forms.UserControl
    {
        #region 窗体控件
        private System.Windows.Forms.LinkLabel lblShowFromPage;
        private HJLabel lblShowKeyWord;
        private HJLabel lblShowSearchEngine;
        private HJLabel lblArea;
        private HJLabel lblIPAddress;
        private HJGroupBox groupBox1;
        private HJLabel lblShowLastTime;
        private HJLabel lblShowChatCount;
        private HJLabel lblShowVisitorName;
        private HJLabel lblShowRemark;
        private HJLabel lblShowFirstTime;
        private HJLabel lblShowVisitorCount;
        private HJLabel lblShowSNID;
        private HJGroupBox gbFronInfo;
        #endregion
        /// <summary>
        /// Maps each display label to the text it held right after InitializeComponent.
        /// ParseVisitorInfor reads it back to restore captions.
        /// </summary>
        Hashtable hashLables = new Hashtable();
        private System.ComponentModel.IContainer components = null;

        #region 构造函数
        public HJVisiterInfo()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the labels and their captions exist only
            // from then on. Hashtable.Add throws on a repeated key, so each label can be
            // registered only once.
            hashLables.Add(lblShowSNID, lblShowSNID.Text);
            hashLables.Add(lblShowVisitorName, lblShowVisitorName.Text);
            hashLables.Add(lblShowVisitorCount, lblShowVisitorCount.Text);
            hashLables.Add(lblShowChatCount, lblShowChatCount.Text);
            hashLables.Add(lblShowFirstTime, lblShowFirstTime.Text);
            hashLables.Add(lblShowLastTime, lblShowLastTime.Text);
            hashLables.Add(lblShowRemark, lblShowRemark.Text);
            hashLables.Add(lblShowFromPage, lblShowFromPage.Text);
            hashLables.Add(lblShowSearchEngine, lblShowSearchEngine.Text);
            hashLables.Add(lblShowKeyWord, lblShowKeyWord.Text);
            hashLables.Add(lblIPAddress, lblIPAddress.Text);
            hashLables.Add(lblArea, lblArea.Text);
        }
        #endregion

        /// <summary>
        /// 设置访客信息
        /// </summary>
        /// <param name="visitorInfo"></param>

        public void SetVisitorInformation(string visitorInfo, bool isChatRecord)
        {
            string[] visitorInforArr;
            // A null or empty record resets every label to its stored caption.
            if (visitorInfo == null || visitorInfo == "")
            {
                ParseVisitorInfor(null);
            }
            else
            {
                // Plain records are split on Environment.NewLine and chat-record text on the
                // literal <br> tag. Neither pattern holds regex metacharacters, so each is matched
                // literally.
                if (!isChatRecord )   
                    visitorInforArr = Regex.Split(visitorInfo, Environment.NewLine);  //作换行分隔符
                else
                    visitorInforArr = Regex.Split(visitorInfo, "<br>");  //作换行分隔符
                ParseVisitorInfor(visitorInforArr);
            }
        }



        private void ParseVisitorInfor(string[] visitorContents)
        {
            // At least 15 elements are needed because index 14 is read. Indexes 0, 3 and 10 are
            // never shown. Shorter input falls through to the reset branch.
            if (visitorContents != null && visitorContents.Length > 14)
            {
                // Element 1 starts with the ID caption and two tabs. That prefix is cut off, the
                // rest is shortened by GetShortSNID, and then the caption is put back in front.
                lblShowSNID.Text = "访客ID:\t\t" + FunctionUtility.Instance.GetShortSNID(visitorContents[1].Substring("访客ID:\t\t".Length));
                lblShowVisitorName.Text = visitorContents[2];

                // Visit count, chat count and both times are filled only when VersionNo equals
                // neither 基础版 nor 标准版. Otherwise those labels keep their previous text.
                if (!HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.基础版)
                    && !HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.标准版))
                {
                    lblShowVisitorCount.Text = visitorContents[11];
                    lblShowChatCount.Text = visitorContents[14];
                    string time="";
                    // The text after the five-character 首次浏览: prefix is reformatted. If the
                    // element is no longer than the prefix, time stays empty and the element is
                    // shown unchanged, so a bare 首次浏览: is displayed as is.
                    if(visitorContents[12].Length>"首次浏览:".Length)
                       time= visitorContents[12].Substring("首次浏览:".Length);
                    if (time.Length > 0)
                        lblShowFirstTime.Text = "首次浏览:" + FunctionUtility.Instance.FormatLongDateTime(time);
                    else
                        lblShowFirstTime.Text = visitorContents[12];
                    time = "";
                    if (visitorContents[13].Length > "上次浏览:".Length)
                        time = visitorContents[13].Substring("上次浏览:".Length); ;
                    if (time.Length > 0)
                        lblShowLastTime.Text =  "上次浏览:" +FunctionUtility.Instance.FormatLongDateTime(time);
                    else
                        lblShowLastTime.Text = visitorContents[13];         
                }

                lblShowRemark.Text = visitorContents[4];
                lblShowFromPage.Text = visitorContents[5];

                //进行标识
                if (lblShowFromPage.Text.Length > 4)
                {
                    LinkArea area = new LinkArea(5, lblShowFromPage.Text.Length - 4);
                    this.lblShowFromPage.LinkArea = area;
                }
                
                string searchEngineCode = "";
                // Strips the caption and its tab. If the element is no longer than that, the code
                // stays empty.
                if (visitorContents[6].Length > "搜索引擎:\t".Length ) searchEngineCode = visitorContents[6].Substring("搜索引擎:\t".Length);
                try
                { 
                    // Convert.ToInt32 serves as a numeric test. A non-number, including the empty
                    // string, throws FormatException, and the catch shows the raw element. For
                    // example, a code of 3 goes to getSearchEngine, while abc shows the whole
                    // line.
                    Convert.ToInt32(searchEngineCode);//如果能转换，说明是来自搜索引擎
                    if (!FunctionUtility.Instance.IsNullOrEmpty(searchEngineCode))
                    {
                        string searchEngine = FunctionUtility.Instance.getSearchEngine(searchEngineCode);
                        // An empty lookup result means the code is not recognised, so the stored
                        // default caption is shown instead.
                        if (searchEngine == "")
                        {
                            searchEngine = hashLables[lblShowSearchEngine].ToString();
                        }
                        else
                        {
                            searchEngine = "搜索引擎:\t" + searchEngine;
                        }
                        lblShowSearchEngine.Text = searchEngine;
                    }
                    else
                    {
                        lblShowSearchEngine.Text = hashLables[lblShowSearchEngine].ToString();
                    }
                }
                catch
                {
                    lblShowSearchEngine.Text = visitorContents[6];
                }

                // Replace changes every occurrence in the element, so the caption and any matching
                // text after it are both rewritten.
                visitorContents[7] = visitorContents[7].Replace("关键字", "关键词");
                lblShowKeyWord.Text = visitorContents[7];
                visitorContents[8] = visitorContents[8].Replace("IP", "IP地址");
                lblIPAddress.Text = visitorContents[8];
                lblArea.Text = visitorContents[9];
            }
            else
            {
                // Reset branch: every label gets its designer caption back, using the same version
                // check as the fill branch.
                lblShowSNID.Text = hashLables[lblShowSNID].ToString();
                lblShowVisitorName.Text = hashLables[lblShowVisitorName].ToString();
                if (!HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.基础版)
                    && !HJSession.Instance.VersionNo.Equals(VersionInfor.Instance.标准版))
                {
                    lblShowVisitorCount.Text = hashLables[lblShowVisitorCount].ToString();
                    lblShowChatCount.Text = hashLables[lblShowChatCount].ToString();
                    lblShowFirstTime.Text = hashLables[lblShowFirstTime].ToString();
                    lblShowLastTime.Text = hashLables[lblShowLastTime].ToString();
                }
                lblShowRemark.Text = hashLables[lblShowRemark].ToString();
                lblShowFromPage.Text = hashLables[lblShowFromPage].ToString();
                lblShowSearchEngine.Text = hashLables[lblShowSearchEngine].ToString();
                lblShowKeyWord.Text = hashLables[lblShowKeyWord].ToString();
                lblArea.Text = hashLables[lblArea].ToString();
                lblIPAddress.Text = hashLables[lblIPAddress].ToString();
            }
        }


        #region 事件区域
        private void lblShowFromPage_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only text over 55 characters triggers this. The IP label sits on the same row, just
            // right of the 386-pixel link label, so it is hidden and AutoSize lets the link grow
            // into its place.
            if (lblShowFromPage.Text.Length > 55)
            {
                lblIPAddress.Hide();
                lblShowFromPage.AutoSize = true;
            }

        }

        private void lblShowFromPage_MouseLeave(object sender, System.EventArgs e)
        {
            // Undoes the MouseMove change, restoring the fixed width and showing the IP label
            // again. It runs even when nothing was changed.
            lblIPAddress.Visible = true;
            lblShowFromPage.AutoSize = false;
        }
        #endregion
        #region 公共函数
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is not created by InitializeComponent in this control, so it stays null
            // and the check skips it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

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
            gbFronInfo = new HJGroupBox();
            lblShowKeyWord = new HJLabel();
            lblShowSearchEngine = new HJLabel();
            lblArea = new HJLabel();
            lblIPAddress = new HJLabel();
            lblShowFromPage = new LinkLabel();
            groupBox1 = new HJGroupBox();
            lblShowLastTime = new HJLabel();
            lblShowChatCount = new HJLabel();
            lblShowVisitorName = new HJLabel();
            lblShowRemark = new HJLabel();
            lblShowFirstTime = new HJLabel();
            lblShowVisitorCount = new HJLabel();
            lblShowSNID = new HJLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gbFronInfo)).BeginInit();
            this.gbFronInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFronInfo
            // 
            this.gbFronInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.gbFronInfo.Appearance = appearance1;
            this.gbFronInfo.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.gbFronInfo.ContentAreaAppearance = appearance2;
            this.gbFronInfo.Controls.Add(lblShowKeyWord);
            this.gbFronInfo.Controls.Add(lblShowSearchEngine);
            this.gbFronInfo.Controls.Add(lblArea);
            this.gbFronInfo.Controls.Add(lblIPAddress);
            this.gbFronInfo.Controls.Add(lblShowFromPage);
            this.gbFronInfo.DefaultProperty = true;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.gbFronInfo.HeaderAppearance = appearance3;
            this.gbFronInfo.Location = new System.Drawing.Point(3, 112);
            this.gbFronInfo.Name = "gbFronInfo";
            this.gbFronInfo.Size = new System.Drawing.Size(618, 82);
            this.gbFronInfo.SupportThemes = false;
            this.gbFronInfo.TabIndex = 9;
            this.gbFronInfo.TabStop = false;
            this.gbFronInfo.Text = "来源信息";
            // 
            // lblShowKeyWord
            // 
            this.lblShowKeyWord.AutoSize = true;
            this.lblShowKeyWord.BackColor = System.Drawing.Color.Transparent;
            this.lblShowKeyWord.ColumnName = null;
            this.lblShowKeyWord.ControlText = "关键词  ";
            this.lblShowKeyWord.DataType = HJDataType.String;
            this.lblShowKeyWord.DefaultProperty = true;
            this.lblShowKeyWord.Location = new System.Drawing.Point(8, 66);
            this.lblShowKeyWord.Name = "lblShowKeyWord";
            this.lblShowKeyWord.Size = new System.Drawing.Size(42, 16);
            this.lblShowKeyWord.TabIndex = 0;
            this.lblShowKeyWord.Text = "关键词  ";
            // 
            // lblShowSearchEngine
            // 
            this.lblShowSearchEngine.AutoSize = true;
            this.lblShowSearchEngine.BackColor = System.Drawing.Color.Transparent;
            this.lblShowSearchEngine.ColumnName = null;
            this.lblShowSearchEngine.ControlText = "搜索引擎  ";
            this.lblShowSearchEngine.DataType = HJDataType.String;
            this.lblShowSearchEngine.DefaultProperty = true;       
            this.lblShowSearchEngine.Location = new System.Drawing.Point(8, 44);
            this.lblShowSearchEngine.Name = "lblShowSearchEngine";
            this.lblShowSearchEngine.Size = new System.Drawing.Size(54, 16);
            this.lblShowSearchEngine.TabIndex = 0;
            this.lblShowSearchEngine.Text = "搜索引擎  ";
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.BackColor = System.Drawing.Color.Transparent;
            this.lblArea.ColumnName = null;
            this.lblArea.ControlText = "所在地区  ";
            this.lblArea.DataType = HJDataType.String;
            this.lblArea.DefaultProperty = true;      
            this.lblArea.Location = new System.Drawing.Point(398, 44);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(54, 16);
            this.lblArea.TabIndex = 0;
            this.lblArea.Text = "所在地区  ";
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.lblIPAddress.ColumnName = null;
            this.lblIPAddress.ControlText = "IP地址  ";
            this.lblIPAddress.DataType = HJDataType.String;
            this.lblIPAddress.DefaultProperty = true;
            this.lblIPAddress.Location = new System.Drawing.Point(398, 22);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(42, 16);
            this.lblIPAddress.TabIndex = 0;
            this.lblIPAddress.Text = "IP地址  ";
            // 
            // lblShowFromPage
            // 
            this.lblShowFromPage.LinkArea = new System.Windows.Forms.LinkArea(5, 4);
            this.lblShowFromPage.Location = new System.Drawing.Point(8, 22);
            this.lblShowFromPage.Name = "lblShowFromPage";
            this.lblShowFromPage.Size = new System.Drawing.Size(386, 17);
            this.lblShowFromPage.TabIndex = 1;
            this.lblShowFromPage.Text = "来源网页";
            this.lblShowFromPage.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblShowFromPage_MouseMove);
            this.lblShowFromPage.MouseLeave += new System.EventHandler(this.lblShowFromPage_MouseLeave);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.Appearance = appearance4;
            this.groupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.RectangularSolid;
            appearance5.BackColor = System.Drawing.Color.Transparent;
            appearance5.BackColor2 = System.Drawing.Color.Transparent;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.ContentAreaAppearance = appearance5;
            this.groupBox1.Controls.Add(lblShowLastTime);
            this.groupBox1.Controls.Add(lblShowChatCount);
            this.groupBox1.Controls.Add(lblShowVisitorName);
            this.groupBox1.Controls.Add(lblShowRemark);
            this.groupBox1.Controls.Add(lblShowFirstTime);
            this.groupBox1.Controls.Add(lblShowVisitorCount);
            this.groupBox1.Controls.Add(lblShowSNID);
            this.groupBox1.DefaultProperty = true;
            appearance6.BackColor = System.Drawing.Color.Transparent;
            appearance6.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox1.HeaderAppearance = appearance6;
            this.groupBox1.Location = new System.Drawing.Point(3, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(618, 109);
            this.groupBox1.SupportThemes = false;
            this.groupBox1.TabIndex = 8;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "访客信息";
            // 
            // lblShowLastTime
            // 
            this.lblShowLastTime.AutoSize = true;
            this.lblShowLastTime.BackColor = System.Drawing.Color.Transparent;
            this.lblShowLastTime.ColumnName = null;
            this.lblShowLastTime.ControlText = "上次浏览  ";
            this.lblShowLastTime.DataType = HJDataType.String;
            this.lblShowLastTime.DefaultProperty = true;
            this.lblShowLastTime.Location = new System.Drawing.Point(398, 60);
            this.lblShowLastTime.Name = "lblShowLastTime";
            this.lblShowLastTime.Size = new System.Drawing.Size(54, 16);
            this.lblShowLastTime.TabIndex = 0;
            this.lblShowLastTime.Text = "上次浏览  ";
            // 
            // lblShowChatCount
            // 
            this.lblShowChatCount.AutoSize = true;
            this.lblShowChatCount.BackColor = System.Drawing.Color.Transparent;
            this.lblShowChatCount.ColumnName = null;
            this.lblShowChatCount.ControlText = "交谈次数  ";
            this.lblShowChatCount.DataType = HJDataType.String;
            this.lblShowChatCount.DefaultProperty = true;            
            this.lblShowChatCount.Location = new System.Drawing.Point(398, 40);
            this.lblShowChatCount.Name = "lblShowChatCount";
            this.lblShowChatCount.Size = new System.Drawing.Size(54, 16);
            this.lblShowChatCount.TabIndex = 0;
            this.lblShowChatCount.Text = "交谈次数  ";
            // 
            // lblShowVisitorName
            // 
            this.lblShowVisitorName.AutoSize = true;
            this.lblShowVisitorName.BackColor = System.Drawing.Color.Transparent;
            this.lblShowVisitorName.ColumnName = null;
            this.lblShowVisitorName.ControlText = "访客昵称  ";
            this.lblShowVisitorName.DataType = HJDataType.String;
            this.lblShowVisitorName.DefaultProperty = true;
            this.lblShowVisitorName.Location = new System.Drawing.Point(398, 20);
            this.lblShowVisitorName.Name = "lblShowVisitorName";
            this.lblShowVisitorName.Size = new System.Drawing.Size(54, 16);
            this.lblShowVisitorName.TabIndex = 0;
            this.lblShowVisitorName.Text = "访客昵称  ";
            // 
            // lblShowRemark
            // 
            this.lblShowRemark.AutoSize = true;
            this.lblShowRemark.BackColor = System.Drawing.Color.Transparent;
            this.lblShowRemark.ColumnName = null;
            this.lblShowRemark.ControlText = "备注  ";
            this.lblShowRemark.DataType = HJDataType.String;
            this.lblShowRemark.DefaultProperty = true;       
            this.lblShowRemark.Location = new System.Drawing.Point(7, 82);
            this.lblShowRemark.Name = "lblShowRemark";
            this.lblShowRemark.Size = new System.Drawing.Size(29, 16);
            this.lblShowRemark.TabIndex = 0;
            this.lblShowRemark.Text = "备注  ";
            // 
            // lblShowFirstTime
            // 
            this.lblShowFirstTime.AutoSize = true;
            this.lblShowFirstTime.BackColor = System.Drawing.Color.Transparent;
            this.lblShowFirstTime.ColumnName = null;
            this.lblShowFirstTime.ControlText = "首次浏览  ";
            this.lblShowFirstTime.DataType = HJDataType.String;
            this.lblShowFirstTime.DefaultProperty = true;       
            this.lblShowFirstTime.Location = new System.Drawing.Point(7, 62);
            this.lblShowFirstTime.Name = "lblShowFirstTime";
            this.lblShowFirstTime.Size = new System.Drawing.Size(54, 16);
            this.lblShowFirstTime.TabIndex = 0;
            this.lblShowFirstTime.Text = "首次浏览  ";
            // 
            // lblShowVisitorCount
            // 
            this.lblShowVisitorCount.AutoSize = true;
            this.lblShowVisitorCount.BackColor = System.Drawing.Color.Transparent;
            this.lblShowVisitorCount.ColumnName = null;
            this.lblShowVisitorCount.ControlText = "浏览次数  ";
            this.lblShowVisitorCount.DataType = HJDataType.String;
            this.lblShowVisitorCount.DefaultProperty = true;          
            this.lblShowVisitorCount.Location = new System.Drawing.Point(8, 42);
            this.lblShowVisitorCount.Name = "lblShowVisitorCount";
            this.lblShowVisitorCount.Size = new System.Drawing.Size(54, 16);
            this.lblShowVisitorCount.TabIndex = 0;
            this.lblShowVisitorCount.Text = "浏览次数  ";
            // 
            // lblShowSNID
            // 
            this.lblShowSNID.AutoSize = true;
            this.lblShowSNID.BackColor = System.Drawing.Color.Transparent;
            this.lblShowSNID.ColumnName = null;
            this.lblShowSNID.ControlText = "访客ID  ";
            this.lblShowSNID.DataType = HJDataType.String;
            this.lblShowSNID.DefaultProperty = true;         
            this.lblShowSNID.Location = new System.Drawing.Point(8, 22);
            this.lblShowSNID.Name = "lblShowSNID";
            this.lblShowSNID.Size = new System.Drawing.Size(42, 16);
            this.lblShowSNID.TabIndex = 0;
            this.lblShowSNID.Text = "访客ID  ";
            // 
            // HJVisiterInfo
            // 
            this.Controls.Add(this.gbFronInfo);
            this.Controls.Add(this.groupBox1);
            this.Name = "HJVisiterInfo";
            this.Size = new System.Drawing.Size(624, 200);
            ((System.ComponentModel.ISupportInitialize)(this.gbFronInfo)).EndInit();
            this.gbFronInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
