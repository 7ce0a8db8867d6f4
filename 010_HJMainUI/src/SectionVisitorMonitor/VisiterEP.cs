/*
 * Edits the archived client record for one chat group's visitor and shows, beside it, what the
 * visitor submitted. The left panel is filled from the chat group's local history and stepped with
 * the << and >> labels, and 更新信息 copies it into the right panel. The right panel is requested from
 * the server with command 9404 and saved with 9405 (modify) or 9401 (new, chosen by saveAsNew),
 * with text URL-decoded on the way in and encoded on the way out. Replies arrive as events on the
 * shared business control and are matched by the "mdName@groupId_N" tag or by group id. The
 * control stays disabled from each send until a matching reply re-enables it.
 */
#region Using directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using HJCommon;
using HJCommon.Helper;
using HJCommon.HJBusiness;

using HJMainUI.HJChatWin;
using HJMainUI.HJControls;
using System.Data;

#endregion

namespace HJMainUI.SectionVisitorMonitor
{
    /// <summary>
    /// 客户端信息操作面板，与访客端基本信息采集表挂接
    /// </summary> 
    public class VisiterEP : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private HJMainUI.HJControls.HJGroupBox groupBox1;
        private HJMainUI.HJControls.HJGroupBox groupBox2;
        private HJMainUI.HJControls.HJBaseButton UpdataVisiterInfo;
        private HJMainUI.HJControls.HJLabel label5;
        private HJMainUI.HJControls.HJLabel label4;
        private HJMainUI.HJControls.HJLabel label3;
        private HJMainUI.HJControls.HJLabel label2;
        private HJMainUI.HJControls.HJLabel label1;
        private HJMainUI.HJControls.HJLabel label10;
        private HJMainUI.HJControls.HJLabel label9;
        private HJMainUI.HJControls.HJLabel label8;
        private HJMainUI.HJControls.HJLabel label7;
        private HJMainUI.HJControls.HJLabel label6;
        private HJMainUI.HJControls.HJLabel label13;
        private HJMainUI.HJControls.HJLabel label12;
        private HJMainUI.HJControls.HJLabel label11;
        private HJMainUI.HJControls.HJLabel label14;
        private HJMainUI.HJControls.HJLabel label17;
        private HJMainUI.HJControls.HJLabel label16;
        private HJMainUI.HJControls.HJLabel label15;
        /// <summary>
        /// Controls ending in 1 (and 地址1) belong to the left "visitor submitted" panel, which is
        /// read-only here and never hooked for changes; the others belong to the editable right
        /// panel.
        /// </summary>
        private HJMainUI.HJControls.HJTextBox 姓名1;
        private HJMainUI.HJControls.HJTextBox 邮件1;
        private HJMainUI.HJControls.HJTextBox 电话1;
        private HJMainUI.HJControls.HJTextBox 网址1;
        private HJMainUI.HJControls.HJTextBox 公司名称1;
        private HJMainUI.HJControls.HJTextBox 姓名2;
        private HJMainUI.HJControls.HJTextBox 公司名称2;
        private HJMainUI.HJControls.HJTextBox 职称2;
        private HJMainUI.HJControls.HJTextBox 地址;
        private HJMainUI.HJControls.HJTextBox 电话21;
        private HJMainUI.HJControls.HJTextBox 邮件2;
        private HJMainUI.HJControls.HJTextBox 传真2;
        private HJMainUI.HJControls.HJTextBox 电话22;
        private HJMainUI.HJControls.HJTextBox 邮编2;
        private HJMainUI.HJControls.HJTextBox 备注;
        private HJMainUI.HJControls.HJTextBox MSN;
        private HJMainUI.HJControls.HJTextBox QQ;
        private HJMainUI.HJControls.HJTextBox 网址2;
        private HJMainUI.HJControls.HJLabel label20;
        private HJMainUI.HJControls.HJLabel label21;
        private HJMainUI.HJControls.HJLabel label19;
        private HJMainUI.HJControls.HJLabel label18;
        private HJMainUI.HJControls.HJBaseButton Save;
        private HJMainUI.HJControls.HJLabel label22;
        private HJMainUI.HJControls.HJLabel label23;
        private HJMainUI.HJControls.HJLabel next;
        private HJMainUI.HJControls.HJLabel pro;
        private HJMainUI.HJControls.HJAreaCombox.HJCountryCombox 国;
        private HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox 省;
        private HJMainUI.HJControls.HJAreaCombox.HJCityCombox 市;
        private HJMainUI.HJControls.HJFeedBackLabel feedBack;
        private HJMainUI.HJControls.HJComBox 性别;
        private HJMainUI.HJControls.HJTextBox 电话12;
        private HJMainUI.HJControls.HJLabel hjLabel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private HJMainUI.HJControls.HJTextBox 地址1;
        private HJMainUI.HJControls.HJLabel address1;
        #region 构造析构函数
        /// <summary>
        /// InitializeComponent must run first because every later init step touches the
        /// designer-created controls.
        /// </summary>
        public VisiterEP()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            initSelf();
            // 性别 gets its default Value = 0 before initAreaComboboxEvent hooks SelectionChanged,
            // so the default selection cannot call somethingChanged and enable Save.
            initSexCombobox();
            initAreaComboboxEvent();
            initEvents();

            // Mode 2 empties both panels so a new instance starts blank; see clear for exactly
            // which boxes each mode touches.
            clear(2); 
        }
        #endregion
        #region 一些事件
        /// <summary>
        /// Hooks every editable text box in the right panel (13 of them) to one shared handler, so
        /// typing in any of them enables Save.
        /// </summary>
        private void initEvents()
        {
            公司名称2.TextChanged += new EventHandler(公司名称2_TextChanged);
            姓名2.TextChanged += new EventHandler(公司名称2_TextChanged);
            备注.TextChanged += new EventHandler(公司名称2_TextChanged);
            地址.TextChanged += new EventHandler(公司名称2_TextChanged);
            电话21.TextChanged += new EventHandler(公司名称2_TextChanged);
            电话22.TextChanged += new EventHandler(公司名称2_TextChanged);
            传真2.TextChanged += new EventHandler(公司名称2_TextChanged);
            邮编2.TextChanged += new EventHandler(公司名称2_TextChanged);
            邮件2.TextChanged += new EventHandler(公司名称2_TextChanged);
            职称2.TextChanged += new EventHandler(公司名称2_TextChanged);
            网址2.TextChanged += new EventHandler(公司名称2_TextChanged);
            QQ.TextChanged += new EventHandler(公司名称2_TextChanged);
            MSN.TextChanged += new EventHandler(公司名称2_TextChanged);
        }
        private void 公司名称2_TextChanged(object sender, EventArgs e)
        {
            somethingChanged();
        }
        #endregion
     
        #region 消息发送
        /// <summary>
        /// Shared by every VisiterEP instance and pre-incremented before each use, so the first
        /// tagged request ends in "_1" and later tags stay distinct across instances.
        /// </summary>
        public static int commandIndex = 0;
        /// <summary>
        /// Asks the server (command 9404) for the stored client record of the current snid. The
        /// reply comes back through IhjBusinessControl_DownloadClientInfor, which re-enables the
        /// control.
        /// </summary>
        public void updataVisitorInfos()
        {
            HJCommon.Communication.MsgPack message = new HJCommon.Communication.MsgPack();
            message.commandCode = "9404";
            // The last argument is the reply tag. For example, with groupId "G7" and commandIndex
            // 4 it becomes "visitorInfo@G7_5"; the handlers compare only the parts before '_'.
            message.commandArgs = new string[] { HJSession.Instance.Credential.CompanyId, snid, this.mdName + "@" + groupId + "_" + (++commandIndex) };

            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), message.toStringPack(CommunicationHelper.IXmlParse));
            LogHelp.Loghelp.trace("发送获取客户信息消息[" + commandIndex + "]");
            Save.Enabled = false;
            // Disabling the whole control blocks edits and a second request while the reply is
            // pending; Communicating exposes this state.
            Enabled = false;
            // Mode 1 empties only the right panel, so stale data from the previous record is not
            // shown while the download is outstanding.
            clear(1);
        }
        #endregion
        #region Init函数

        private void initAreaComboboxEvent()
        {
            this.国.SelectionChanged += new EventHandler(国_SelectionChanged);
            this.省.SelectionChanged += new EventHandler(省_SelectionChanged);
            this.市.SelectionChanged += new EventHandler(市_SelectionChanged);
            this.性别.SelectionChanged += new EventHandler(性别_SelectionChanged);
        }
        private void 国_SelectionChanged(object sender, EventArgs e)
        {
            somethingChanged();
        }
        private void 省_SelectionChanged(object sender, EventArgs e)
        {
            somethingChanged();
        }
        private void 市_SelectionChanged(object sender, EventArgs e)
        {
            somethingChanged();
        }
        private void 性别_SelectionChanged(object sender, EventArgs e)
        {
            somethingChanged();
        }

        /// <summary>
        /// Common response to any edit in the right panel: it allows saving again and removes the
        /// success or failure message left by the previous save.
        /// </summary>
        private void somethingChanged()
        {
            this.Save.Enabled = true;
            feedBack.Reset();
        }

        /// <summary>
        /// 对自身进行初始化，主要是订阅感兴趣的事件
        /// </summary>
        private void initSelf()
        {
            // The business control is a shared singleton, so every VisiterEP instance receives
            // every reply; each handler filters by tag or group id.
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadClientInfor += new DownloadClientInforCompletedEventHandler(IhjBusinessControl_DownloadClientInfor);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.OnCliectInfoAddResult += new OnCliectInfoAddResultHandler(IhjBusinessControl_OnCliectInfoAddResult);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ModifyClientInforCompleted += new ModifyClientInforCompletedEventHandler(IhjBusinessControl_ModifyClientInforCompleted);
        }

        #endregion
        #region 关注的事件
        /// <summary>
        /// Handles the reply to updataOne (9405). Only a tag whose parts before '_' equal
        /// "mdName@groupId" is accepted; an empty errMsg means success.
        /// </summary>
        private void IhjBusinessControl_ModifyClientInforCompleted(string errMsg, HJCommon.DataAccess.DataSetClientInfor.ClientInforRow modifyRow, string module)
        {
            string[] tagStrs = module.Split('_');
            string[] mdstrs = tagStrs[0].Split('@');
            // The Length check precedes mdstrs[1], so a tag without '@' is rejected instead of
            // throwing.
            if (mdstrs[0] == mdName && mdstrs.Length > 1 && mdstrs[1] == groupId)
            {
                if (errMsg == "")
                    feedBack.SetTextWithImage(FeedBackState.Success, "修改信息成功！");
                else
                    feedBack.SetTextWithImage(FeedBackState.Failure, errMsg);
                this.Enabled = true;
            }
        }
        /// <summary>
        /// Handles the reply to addNewOne (9401), which carries no tag, so matching is by group id
        /// alone.
        /// </summary>
        private void IhjBusinessControl_OnCliectInfoAddResult(string errMsg, string groupid, string RecordID, string CreateDate)
        {
            if (this.groupId == groupid)
            {
                if (errMsg == "")
                {
                    feedBack.SetTextWithImage(FeedBackState.Success, "新增加客户信息成功");
                    currentRecordId = RecordID;
                    createData = CreateDate;
                    // With the server's new record id and creation date stored, the next Save
                    // sends a modify (9405) for that record instead of creating another one.
                    saveAsNew = false;
                }
                else
                    feedBack.SetTextWithImage(FeedBackState.Failure, errMsg);
                this.Enabled = true;
            }
        }
        /// <summary>
        /// 引发该事件表明访客端客户信息已下载
        /// </summary>
        private void IhjBusinessControl_DownloadClientInfor(string errMsg, HJCommon.DataAccess.DataSetClientInfor.ClientInforDataTable clientInfor, string module)
        {
            // Rows and errors are both matched against the same "mdName@groupId" tag. A reply for
            // another instance returns without touching Enabled, so this control stays disabled
            // until its own reply arrives.
            if (errMsg == "")
            {
                string[] tagStrs = module.Split('_');
                string[] mdstrs = tagStrs[0].Split('@');
                if (mdstrs[0] == mdName)
                    if (mdstrs.Length > 1)
                        if (mdstrs[1] == groupId)
                        {
                            // Only the first row is used. An empty result makes the next Save
                            // create a new record (9401) instead of modifying one.
                            if (clientInfor.Count > 0)
                            {
                                UpdataVisiterInfossss(clientInfor[0]);
                                saveAsNew = false;
                            }
                            else
                            {
                                saveAsNew = true;
                                feedBack.SetTextWithImage(FeedBackState.Failure, "未搜索到该客户信息");
                            }
                            this.Enabled = true;
                        }
                        else
                            return;
                    else
                        return;
                else
                    return;

            }
            else
            {
                string[] tagStrs = module.Split('_');
                string[] mdstrs = tagStrs[0].Split('@');
                if (mdstrs[0] == mdName && mdstrs.Length > 1 && mdstrs[1] == groupId)
                {
                    feedBack.SetTextWithImage(FeedBackState.Failure, "错误：" + errMsg);
                    this.Enabled = true;
                }
            }
        }
        /// <summary>
        /// 已下载的客户信息填入对应的界面
        /// </summary>
        private void UpdataVisiterInfossss(HJCommon.DataAccess.DataSetClientInfor.ClientInforRow cir)
        {

            this.国.Text = cir.Country;
            this.省.Text = cir.Province;
            this.市.Text = cir.City;
            this.公司名称2.Text = GetDecodedText(cir.CompanyName);
            this.姓名2.Text = GetDecodedText(cir.RealName);
            this.性别.Text = cir.Sex;
            this.备注.Text = GetDecodedText(cir.Remark);
            this.地址.Text = GetDecodedText(cir.Address);
            this.电话21.Text = GetDecodedText(cir.Tel1);
            this.电话22.Text = GetDecodedText(cir.Tel2);
            this.传真2.Text = GetDecodedText(cir.Tax);
            this.邮编2.Text = GetDecodedText(cir.PostCode);
            this.邮件2.Text = GetDecodedText(cir.Email);
            this.职称2.Text = GetDecodedText(cir.Duty);
            this.网址2.Text = GetDecodedText(cir.URL);
            this.MSN.Text = GetDecodedText(cir.MSN);
            this.QQ.Text = GetDecodedText(cir.QQ);

            this.label22.Text = "修改人员：" + cir.UpdateMan + "\r\n修改时间：" + cir.UpdateDate;

            currentRecordId = cir.ID;
            createData = cir.CreateDate;

            // The visitor-submitted fields in the left panel are overwritten with the archived
            // values, so both panels show the same data after a download.
            this.姓名1.Text = this.姓名2.Text;
            this.邮件1.Text = this.邮件2.Text;
            this.公司名称1.Text = this.公司名称2.Text;
            this.网址1.Text = this.网址2.Text;
            this.电话1.Text = this.电话21.Text;
            this.电话12.Text = this.电话22.Text;
            this.地址1.Text = this.地址.Text;
        }
        #endregion
        #region  界面操作
        /// <summary>
        /// Item values 0, 1 and 2 are what Save sends as the sex code; 0 (未知) is the default and
        /// the fallback when Value is null.
        /// </summary>
        private void initSexCombobox()
        {
            this.性别.Items.Add(0, "未知");
            this.性别.Items.Add(1, "男");
            this.性别.Items.Add(2, "女");
            this.性别.Value = 0;

        }
        /// <summary>
        /// 清空与数据有关的组件
        /// </summary>
        private void clear(int l)
        {
            if (l < 1)
            {
                this.姓名1.Text = "";
                this.网址1.Text = "";
                this.邮件1.Text = "";
                this.电话1.Text = "";
                this.电话12.Text = "";
                this.公司名称1.Text = "";
                this.地址1.Text = "";
            }
            else
                if (l < 2 && l >= 1)
                {
                    this.公司名称2.Text = "";
                    this.姓名2.Text = "";
                    this.备注.Text = "";
                    this.地址.Text = "";
                    this.电话21.Text = "";
                    this.电话22.Text = "";
                    this.传真2.Text = "";
                    this.邮编2.Text = "";
                    this.邮件2.Text = "";
                    this.职称2.Text = "";
                    this.网址2.Text = "";
                    this.QQ.Text = "";
                    this.MSN.Text = "";
                }
                else
                    if (l < 3 && l >= 2)
                    {
                        this.姓名1.Text = "";
                        this.网址1.Text = "";
                        this.邮件1.Text = "";
                        this.电话1.Text = "";
                        this.电话12.Text = "";
                        this.公司名称1.Text = "";


                        this.公司名称2.Text = "";
                        this.姓名2.Text = "";
                        this.备注.Text = "";
                        this.地址.Text = "";
                        this.电话21.Text = "";
                        this.电话22.Text = "";
                        this.传真2.Text = "";
                        this.邮编2.Text = "";
                        this.邮件2.Text = "";
                        this.职称2.Text = "";
                        this.网址2.Text = "";
                        this.地址1.Text = "";
                    }
        }
        #endregion

        /// <summary>
        /// Position in visiterH of the history entry shown in the left panel; next_Click and
        /// pro_Click move it by one.
        /// </summary>
        private int VHindex = 0;
        /// <summary>
        /// 把本地的历史记录信息加载到相应的界面上，并设置客户信息在服务器对应的组
        /// </summary>
        public void UpdataVisiterInfoF(ChatGroup cg)
        {
            this.groupId = cg.GroupId;
            this.snid = cg.Snid;
            if(snid==""||cg.VisiterSMinfoHistroy==null) return;
            // An empty history gives -1 here, which UpdataVisiterInfoop rejects after clearing the
            // left panel.
            this.VHindex = cg.VisiterSMinfoHistroy.Count-1;
            visiterH = cg.VisiterSMinfoHistroy;
            UpdataVisiterInfoop(VHindex);
            this.Save.Enabled = false;
        }
        /// <summary>
        /// 把本地的历史记录 信息加载到相应的界面上
        /// </summary>
        /// <param name="index"></param>
        private void UpdataVisiterInfoop(int index)
        {
            // The left panel is emptied first, so any field missing from the entry stays blank.
            clear(0);
            string Info = "";
            try
            {
                // The bounds check is on index, but the entry read is VHindex; every caller in
                // this class passes VHindex, so the two are equal. A null visiterH throws here and
                // is logged, which leaves Info empty and ends the method.
                if (index < 0 || index >= visiterH.Count) return;
                Info = (string)visiterH[VHindex];
            }
            catch (Exception ex)
            {
                WriteLog.Instance.AppendErrorLog("!!!!!!!!!! -- !!!!!!!\r\n err::" + ex.ToString() + "\r\n!!!!!!!!!! -- !!!!!!!");
            }
            if (Info == "") return;

            // An entry is '|'-separated and URL-encoded: 0 name, 1 company, 2 URL, 3 email, 4
            // phone, 6 mobile; part 5 is not read. For example, "a|b|c|d|e|f|g" has 7 parts, so
            // 电话12 gets "g", while a 6-part entry leaves it blank.
            string[] strs = Info.Split('|');
            this.姓名1.Text = System.Web.HttpUtility.UrlDecode(strs[0]);
            this.公司名称1.Text = System.Web.HttpUtility.UrlDecode(strs[1]);
            this.网址1.Text = System.Web.HttpUtility.UrlDecode(strs[2]);
            this.邮件1.Text = System.Web.HttpUtility.UrlDecode(strs[3]);
            this.电话1.Text = System.Web.HttpUtility.UrlDecode(strs[4]);
            if (strs.Length > 6)
                this.电话12.Text = System.Web.HttpUtility.UrlDecode(strs[6]);

            // The address does not come from the history entry; it is the LivingArea of the snid's
            // row in the local visit-page monitor, if one exists.
            HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow VPMR = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(snid);
            if (VPMR != null)
                this.地址1.Text = VPMR.LivingArea;
        }
        /// <summary>
        /// 把访客提交的信息复制到客户存档信息中
        /// </summary>
        private void UpdataVisiterInfo_Click(object sender, EventArgs e)
        {
            this.姓名2.Text = this.姓名1.Text;
            this.公司名称2.Text = this.公司名称1.Text;
            this.网址2.Text = this.网址1.Text;
            this.邮件2.Text = this.邮件1.Text;
            this.电话21.Text = this.电话1.Text;
            this.电话22.Text = this.电话12.Text;
            this.地址.Text = this.地址1.Text;
        }


        /// <summary>
        /// 保存当前界面上的客户信息信息
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            feedBack.Reset();
            if(saveAsNew)
                addNewOne();
            else
                updataOne();
            this.Enabled = false;
        }
        /// <summary>
        /// Sends command 9405 to overwrite the record loaded by the last download or add. The
        /// server must receive the argument order exactly as listed. The reply tag is last and is
        /// matched in IhjBusinessControl_ModifyClientInforCompleted.
        /// </summary>
        private void updataOne()
        {
            // Area fields are sent as codes (AreaCode), not as the displayed text.
            string Country = this.国.AreaCode;
            string Province = this.省.AreaCode;
            string City = this.市.AreaCode;
            string Sex = "0";
            if (this.性别.Value != null)
                Sex = this.性别.Value.ToString();
            HJCommon.Communication.MsgPack message = new HJCommon.Communication.MsgPack();
            message.commandCode = "9405";
            message.commandArgs = new string[]{currentRecordId,
										HJSession.Instance.Credential.CompanyId,
										createData,    
										FunctionUtility.Instance.FormatLongDateTime(DateTime.Now),
										HJSession.Instance.Credential.UserId,
										HJSession.Instance.Credential.Name,
										GetEncodedText(公司名称2.Text),
										GetEncodedText(姓名2.Text),
										GetEncodedText(地址.Text),
										GetEncodedText(网址2.Text),
										snid,
										Sex,
										this.职称2.Text,  
										Country,
										Province,
										City,
										GetEncodedText(邮编2.Text),
										GetEncodedText(电话21.Text),
										GetEncodedText(电话22.Text),
										GetEncodedText(传真2.Text),
										GetEncodedText(邮件2.Text),
										GetEncodedText(MSN.Text),		  
										GetEncodedText(QQ.Text),		   
                                     GetEncodedText( 备注.Text),this.mdName + "@" + groupId + "_" + (++commandIndex).ToString()									 
										};

            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), message.toStringPack(CommunicationHelper.IXmlParse));
        }
        /// <summary>
        /// Sends command 9401 to create a record for this visitor. There is no reply tag; the reply
        /// is matched by the group id sent first.
        /// </summary>
        private void addNewOne()
        {
            string Country = this.国.AreaCode;
            string Province = this.省.AreaCode;
            string City = this.市.AreaCode;
            string VisiterNick = "";
            string Sex = "0";
            if (this.性别.Value != null)
                Sex = this.性别.Value.ToString();

            // The visitor's nickname is looked up in the local visit-page monitor by SNID. Single
            // quotes are doubled for the DataTable.Select filter, and a null snid is searched as
            // an empty string. With no row, the nickname is sent empty.
            DataRow[] drs = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitor.VisitPageMonitor.SNIDColumn.ColumnName + " = '" + (snid ?? "").Replace("'", "''") + "'");
            if (drs.Length > 0)
            {
                HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow vpm = drs[0] as HJCommon.DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow;
                if (vpm != null)
                    VisiterNick = vpm.VisiterNick;
            }
            HJCommon.Communication.MsgPack message = new HJCommon.Communication.MsgPack();
            message.commandCode = "9401";
            message.commandArgs = new string[]{
                                    GroupId,	//通过组判断
                                    HJSession.Instance.Credential.CompanyId,	//专家信息
                                    HJSession.Instance.Credential.UserId,		//专家信息
                                   GetEncodedText(姓名2.Text),
                                   GetEncodedText(地址.Text),
                                   GetEncodedText(网址2.Text),
                                    snid,	//访客状态
                                    Sex,

                                  GetEncodedText(职称2.Text),

                                   Country,//访客端传递
                                    Province,
                                    City,
                                    GetEncodedText(邮编2.Text),
                                  GetEncodedText(电话21.Text),
                                  GetEncodedText( 电话22.Text),
                                 GetEncodedText( 传真2.Text),
                                  GetEncodedText(邮件2.Text),
                                  GetEncodedText( MSN.Text),
                                  GetEncodedText(QQ.Text),
                                  GetEncodedText( 备注.Text),
                                GetEncodedText(  VisiterNick),   //访客昵称
                                GetEncodedText(  公司名称2.Text)
                            };
            CommunicationHelper.IXmlParse.SendMsg(HJSession.Instance.ServerKey.ToString(), message.toStringPack(CommunicationHelper.IXmlParse));
        }
        /// <summary>
        /// HttpUtility.UrlDecode turns %xx sequences and '+' back into characters, matching how
        /// downloaded fields are stored.
        /// </summary>
        private string GetDecodedText(string text)
        {
            return System.Web.HttpUtility.UrlDecode(text);
        }
        /// <summary>
        /// Outgoing text is encoded by the business control's URLencode_Partial before it is placed
        /// in a message.
        /// </summary>
        private string GetEncodedText(string text)
        {
            return BusinessHelper.BusinessHelperInstance.IhjBusinessControl.URLencode_Partial(text);
        }



        /// <summary>
        /// 历史记录中的下一条记录下载到界面上
        /// </summary>
        private void next_Click(object sender, EventArgs e)
        {
            // Moves only while a later entry exists. With 3 entries and VHindex 2, nothing
            // happens; with VHindex 1, it shows entry 2.
            if (visiterH != null && visiterH.Count - 1 > VHindex)
            {
                VHindex++;
                UpdataVisiterInfoop(VHindex);
            }

        }
        /// <summary>
        /// 历史记录中的前一条记录下载到界面上
        /// </summary>
        private void pro_Click(object sender, EventArgs e)
        {
            // Moves only while an earlier entry exists, so index 0 is the floor.
            if (visiterH != null && VHindex > 0 && visiterH.Count > 0)
            {
                VHindex--;
                UpdataVisiterInfoop(VHindex);
            }

        }


        /// <summary>
        /// Builds the two panels: the left "访客提交信息" holds the visitor's data and the history
        /// arrows, and the right "客户存档信息" holds the editable record, the Save button and the
        /// feedback label. 市 is linked to 省 and 省 to 国 through their ProvinceCombox and
        /// CountryCombox properties. Click handlers are wired here for next, pro, UpdataVisiterInfo
        /// and Save.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            this.groupBox1 = new HJMainUI.HJControls.HJGroupBox();
            this.地址1 = new HJMainUI.HJControls.HJTextBox();
            this.address1 = new HJMainUI.HJControls.HJLabel();
            this.邮件1 = new HJMainUI.HJControls.HJTextBox();
            this.电话1 = new HJMainUI.HJControls.HJTextBox();
            this.网址1 = new HJMainUI.HJControls.HJTextBox();
            this.公司名称1 = new HJMainUI.HJControls.HJTextBox();
            this.姓名1 = new HJMainUI.HJControls.HJTextBox();
            this.电话12 = new HJMainUI.HJControls.HJTextBox();
            this.next = new HJMainUI.HJControls.HJLabel();
            this.pro = new HJMainUI.HJControls.HJLabel();
            this.UpdataVisiterInfo = new HJMainUI.HJControls.HJBaseButton();
            this.label4 = new HJMainUI.HJControls.HJLabel();
            this.label3 = new HJMainUI.HJControls.HJLabel();
            this.label2 = new HJMainUI.HJControls.HJLabel();
            this.label1 = new HJMainUI.HJControls.HJLabel();
            this.label5 = new HJMainUI.HJControls.HJLabel();
            this.hjLabel1 = new HJMainUI.HJControls.HJLabel();
            this.groupBox2 = new HJMainUI.HJControls.HJGroupBox();
            this.性别 = new HJMainUI.HJControls.HJComBox();
            this.市 = new HJMainUI.HJControls.HJAreaCombox.HJCityCombox();
            this.省 = new HJMainUI.HJControls.HJAreaCombox.HJProvinceCombox();
            this.国 = new HJMainUI.HJControls.HJAreaCombox.HJCountryCombox();
            this.公司名称2 = new HJMainUI.HJControls.HJTextBox();
            this.姓名2 = new HJMainUI.HJControls.HJTextBox();
            this.职称2 = new HJMainUI.HJControls.HJTextBox();
            this.地址 = new HJMainUI.HJControls.HJTextBox();
            this.邮编2 = new HJMainUI.HJControls.HJTextBox();
            this.备注 = new HJMainUI.HJControls.HJTextBox();
            this.网址2 = new HJMainUI.HJControls.HJTextBox();
            this.MSN = new HJMainUI.HJControls.HJTextBox();
            this.邮件2 = new HJMainUI.HJControls.HJTextBox();
            this.QQ = new HJMainUI.HJControls.HJTextBox();
            this.传真2 = new HJMainUI.HJControls.HJTextBox();
            this.电话22 = new HJMainUI.HJControls.HJTextBox();
            this.电话21 = new HJMainUI.HJControls.HJTextBox();
            this.feedBack = new HJMainUI.HJControls.HJFeedBackLabel();
            this.Save = new HJMainUI.HJControls.HJBaseButton();
            this.label14 = new HJMainUI.HJControls.HJLabel();
            this.label13 = new HJMainUI.HJControls.HJLabel();
            this.label12 = new HJMainUI.HJControls.HJLabel();
            this.label11 = new HJMainUI.HJControls.HJLabel();
            this.label22 = new HJMainUI.HJControls.HJLabel();
            this.label20 = new HJMainUI.HJControls.HJLabel();
            this.label21 = new HJMainUI.HJControls.HJLabel();
            this.label23 = new HJMainUI.HJControls.HJLabel();
            this.label19 = new HJMainUI.HJControls.HJLabel();
            this.label17 = new HJMainUI.HJControls.HJLabel();
            this.label18 = new HJMainUI.HJControls.HJLabel();
            this.label16 = new HJMainUI.HJControls.HJLabel();
            this.label15 = new HJMainUI.HJControls.HJLabel();
            this.label10 = new HJMainUI.HJControls.HJLabel();
            this.label9 = new HJMainUI.HJControls.HJLabel();
            this.label8 = new HJMainUI.HJControls.HJLabel();
            this.label7 = new HJMainUI.HJControls.HJLabel();
            this.label6 = new HJMainUI.HJControls.HJLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.地址1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮件1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.网址1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.公司名称1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.姓名1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.性别)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.市)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.省)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.国)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.公司名称2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.姓名2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.职称2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.地址)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮编2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.备注)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.网址2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MSN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮件2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.QQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.传真2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话21)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            appearance1.BorderColor = System.Drawing.SystemColors.Control;
            appearance1.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.Appearance = appearance1;
            this.groupBox1.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Button;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            appearance2.BackColor2 = System.Drawing.Color.Transparent;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.BorderColor = System.Drawing.SystemColors.Control;
            appearance2.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox1.ContentAreaAppearance = appearance2;
            this.groupBox1.Controls.Add(this.地址1);
            this.groupBox1.Controls.Add(this.address1);
            this.groupBox1.Controls.Add(this.邮件1);
            this.groupBox1.Controls.Add(this.电话1);
            this.groupBox1.Controls.Add(this.网址1);
            this.groupBox1.Controls.Add(this.公司名称1);
            this.groupBox1.Controls.Add(this.姓名1);
            this.groupBox1.Controls.Add(this.电话12);
            this.groupBox1.Controls.Add(this.next);
            this.groupBox1.Controls.Add(this.pro);
            this.groupBox1.Controls.Add(this.UpdataVisiterInfo);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.hjLabel1);
            this.groupBox1.DefaultProperty = true;
            appearance3.BackColor = System.Drawing.Color.Transparent;
            appearance3.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox1.HeaderAppearance = appearance3;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(212, 189);
            this.groupBox1.SupportThemes = false;
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "访客提交信息";
            // 
            // 地址1
            // 
            appearance4.BorderColor = System.Drawing.SystemColors.Control;
            appearance4.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.地址1.Appearance = appearance4;
            this.地址1.CheckSpecialChar = true;
            this.地址1.ColumnName = null;
            this.地址1.ControlText = "";
            this.地址1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.地址1.DefaultProperty = true;
            this.地址1.EmptyErrMessage = "";
            this.地址1.IsCheckingEmpty = false;
            this.地址1.Location = new System.Drawing.Point(64, 138);
            this.地址1.MaxLength = 12;
            this.地址1.Name = "地址1";
            appearance5.BorderColor = System.Drawing.SystemColors.Control;
            appearance5.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.地址1.NullTextAppearance = appearance5;
            this.地址1.Size = new System.Drawing.Size(137, 21);
            this.地址1.TabIndex = 4;
            // 
            // address1
            // 
            this.address1.AutoSize = true;
            this.address1.BackColor = System.Drawing.Color.Transparent;
            this.address1.ColumnName = null;
            this.address1.ControlText = "地址";
            this.address1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.address1.DefaultProperty = true;
            this.address1.Location = new System.Drawing.Point(26, 140);
            this.address1.Name = "address1";
            this.address1.Size = new System.Drawing.Size(29, 16);
            this.address1.TabIndex = 5;
            this.address1.Text = "地址";
            // 
            // 邮件1
            // 
            appearance6.BorderColor = System.Drawing.SystemColors.Control;
            appearance6.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮件1.Appearance = appearance6;
            this.邮件1.CheckSpecialChar = true;
            this.邮件1.ColumnName = null;
            this.邮件1.ControlText = "";
            this.邮件1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.邮件1.DefaultProperty = true;
            this.邮件1.EmptyErrMessage = "该项不允许为空！";
            this.邮件1.IsCheckingEmpty = false;
            this.邮件1.Location = new System.Drawing.Point(129, 21);
            this.邮件1.MaxLength = 50;
            this.邮件1.Name = "邮件1";
            appearance7.BorderColor = System.Drawing.SystemColors.Control;
            appearance7.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮件1.NullTextAppearance = appearance7;
            this.邮件1.Size = new System.Drawing.Size(77, 21);
            this.邮件1.TabIndex = 0;
            // 
            // 电话1
            // 
            appearance8.BorderColor = System.Drawing.SystemColors.Control;
            appearance8.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话1.Appearance = appearance8;
            this.电话1.CheckSpecialChar = true;
            this.电话1.ColumnName = null;
            this.电话1.ControlText = "";
            this.电话1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.电话1.DefaultProperty = true;
            this.电话1.EmptyErrMessage = "该项不允许为空！";
            this.电话1.IsCheckingEmpty = false;
            this.电话1.Location = new System.Drawing.Point(66, 90);
            this.电话1.MaxLength = 20;
            this.电话1.Name = "电话1";
            appearance9.BorderColor = System.Drawing.SystemColors.Control;
            appearance9.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话1.NullTextAppearance = appearance9;
            this.电话1.Size = new System.Drawing.Size(137, 21);
            this.电话1.TabIndex = 0;
            // 
            // 网址1
            // 
            appearance10.BorderColor = System.Drawing.SystemColors.Control;
            appearance10.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.网址1.Appearance = appearance10;
            this.网址1.CheckSpecialChar = true;
            this.网址1.ColumnName = null;
            this.网址1.ControlText = "";
            this.网址1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.网址1.DefaultProperty = true;
            this.网址1.EmptyErrMessage = "该项不允许为空！";
            this.网址1.IsCheckingEmpty = false;
            this.网址1.Location = new System.Drawing.Point(66, 67);
            this.网址1.MaxLength = 50;
            this.网址1.Name = "网址1";
            appearance11.BorderColor = System.Drawing.SystemColors.Control;
            appearance11.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.网址1.NullTextAppearance = appearance11;
            this.网址1.Size = new System.Drawing.Size(137, 21);
            this.网址1.TabIndex = 0;
            // 
            // 公司名称1
            // 
            appearance12.BorderColor = System.Drawing.SystemColors.Control;
            appearance12.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.公司名称1.Appearance = appearance12;
            this.公司名称1.CheckSpecialChar = true;
            this.公司名称1.ColumnName = null;
            this.公司名称1.ControlText = "";
            this.公司名称1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.公司名称1.DefaultProperty = true;
            this.公司名称1.EmptyErrMessage = "该项不允许为空！";
            this.公司名称1.IsCheckingEmpty = false;
            this.公司名称1.Location = new System.Drawing.Point(65, 44);
            this.公司名称1.MaxLength = 50;
            this.公司名称1.Name = "公司名称1";
            appearance13.BorderColor = System.Drawing.SystemColors.Control;
            appearance13.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.公司名称1.NullTextAppearance = appearance13;
            this.公司名称1.Size = new System.Drawing.Size(138, 21);
            this.公司名称1.TabIndex = 0;
            // 
            // 姓名1
            // 
            appearance14.BorderColor = System.Drawing.SystemColors.Control;
            appearance14.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.姓名1.Appearance = appearance14;
            this.姓名1.CheckSpecialChar = true;
            this.姓名1.ColumnName = null;
            this.姓名1.ControlText = "";
            this.姓名1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.姓名1.DefaultProperty = true;
            this.姓名1.EmptyErrMessage = "该项不允许为空！";
            this.姓名1.IsCheckingEmpty = false;
            this.姓名1.Location = new System.Drawing.Point(34, 21);
            this.姓名1.MaxLength = 20;
            this.姓名1.Name = "姓名1";
            appearance15.BorderColor = System.Drawing.SystemColors.Control;
            appearance15.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.姓名1.NullTextAppearance = appearance15;
            this.姓名1.Size = new System.Drawing.Size(62, 21);
            this.姓名1.TabIndex = 0;
            // 
            // 电话12
            // 
            appearance16.BorderColor = System.Drawing.SystemColors.Control;
            appearance16.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话12.Appearance = appearance16;
            this.电话12.CheckSpecialChar = true;
            this.电话12.ColumnName = null;
            this.电话12.ControlText = "";
            this.电话12.DataType = HJMainUI.HJControls.HJDataType.String;
            this.电话12.DefaultProperty = true;
            this.电话12.EmptyErrMessage = "该项不允许为空！";
            this.电话12.IsCheckingEmpty = false;
            this.电话12.Location = new System.Drawing.Point(66, 114);
            this.电话12.MaxLength = 12;
            this.电话12.Name = "电话12";
            appearance17.BorderColor = System.Drawing.SystemColors.Control;
            appearance17.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话12.NullTextAppearance = appearance17;
            this.电话12.Size = new System.Drawing.Size(137, 21);
            this.电话12.TabIndex = 0;
            // 
            // next
            // 
            this.next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.next.AutoSize = true;
            this.next.BackColor = System.Drawing.Color.Transparent;
            this.next.ColumnName = null;
            this.next.ControlText = ">>";
            this.next.Cursor = System.Windows.Forms.Cursors.Hand;
            this.next.DataType = HJMainUI.HJControls.HJDataType.String;
            this.next.DefaultProperty = true;
            this.next.Location = new System.Drawing.Point(115, 169);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(17, 14);
            this.next.TabIndex = 3;
            this.next.Text = ">>";
            this.next.Click += new System.EventHandler(this.next_Click);
            // 
            // pro
            // 
            this.pro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pro.AutoSize = true;
            this.pro.BackColor = System.Drawing.Color.Transparent;
            this.pro.ColumnName = null;
            this.pro.ControlText = "<<";
            this.pro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pro.DataType = HJMainUI.HJControls.HJDataType.String;
            this.pro.DefaultProperty = true;
            this.pro.Location = new System.Drawing.Point(90, 169);
            this.pro.Name = "pro";
            this.pro.Size = new System.Drawing.Size(17, 14);
            this.pro.TabIndex = 3;
            this.pro.Text = "<<";
            this.pro.Click += new System.EventHandler(this.pro_Click);
            // 
            // UpdataVisiterInfo
            // 
            this.UpdataVisiterInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            appearance18.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance18.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance18.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance18.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.UpdataVisiterInfo.Appearance = appearance18;
            this.UpdataVisiterInfo.ControlContainer = null;
            this.UpdataVisiterInfo.DefaultProperty = true;
            this.UpdataVisiterInfo.FlatMode = true;
            appearance19.BackColor = System.Drawing.Color.White;
            appearance19.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance19.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance19.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.UpdataVisiterInfo.HotTrackAppearance = appearance19;
            this.UpdataVisiterInfo.ImeMode = System.Windows.Forms.ImeMode.On;
            this.UpdataVisiterInfo.Location = new System.Drawing.Point(132, 161);
            this.UpdataVisiterInfo.Name = "UpdataVisiterInfo";
            appearance20.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance20.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.UpdataVisiterInfo.PressedAppearance = appearance20;
            this.UpdataVisiterInfo.ShowFocusRect = false;
            this.UpdataVisiterInfo.Size = new System.Drawing.Size(71, 24);
            this.UpdataVisiterInfo.SupportThemes = false;
            this.UpdataVisiterInfo.TabIndex = 2;
            this.UpdataVisiterInfo.Text = "更新信息";
            this.toolTip1.SetToolTip(this.UpdataVisiterInfo, "更新访客提交信息");
            this.UpdataVisiterInfo.Click += new System.EventHandler(this.UpdataVisiterInfo_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ColumnName = null;
            this.label4.ControlText = "电话";
            this.label4.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label4.DefaultProperty = true;
            this.label4.Location = new System.Drawing.Point(29, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 16);
            this.label4.TabIndex = 1;
            this.label4.Text = "电话";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ColumnName = null;
            this.label3.ControlText = "姓名";
            this.label3.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label3.DefaultProperty = true;
            this.label3.Location = new System.Drawing.Point(5, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 16);
            this.label3.TabIndex = 1;
            this.label3.Text = "姓名";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ColumnName = null;
            this.label2.ControlText = "网址";
            this.label2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label2.DefaultProperty = true;
            this.label2.Location = new System.Drawing.Point(31, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "网址";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ColumnName = null;
            this.label1.ControlText = "公司名称";
            this.label1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label1.DefaultProperty = true;
            this.label1.Location = new System.Drawing.Point(7, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "公司名称";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ColumnName = null;
            this.label5.ControlText = "邮件";
            this.label5.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label5.DefaultProperty = true;
            this.label5.Location = new System.Drawing.Point(95, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 16);
            this.label5.TabIndex = 1;
            this.label5.Text = "邮件";
            // 
            // hjLabel1
            // 
            this.hjLabel1.AutoSize = true;
            this.hjLabel1.BackColor = System.Drawing.Color.Transparent;
            this.hjLabel1.ColumnName = null;
            this.hjLabel1.ControlText = "手机";
            this.hjLabel1.DataType = HJMainUI.HJControls.HJDataType.String;
            this.hjLabel1.DefaultProperty = true;
            this.hjLabel1.Location = new System.Drawing.Point(29, 116);
            this.hjLabel1.Name = "hjLabel1";
            this.hjLabel1.Size = new System.Drawing.Size(29, 16);
            this.hjLabel1.TabIndex = 1;
            this.hjLabel1.Text = "手机";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance21.BorderColor = System.Drawing.SystemColors.Control;
            appearance21.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox2.Appearance = appearance21;
            this.groupBox2.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.Button;
            appearance22.BackColor = System.Drawing.Color.Transparent;
            appearance22.BackColor2 = System.Drawing.Color.Transparent;
            appearance22.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance22.BorderColor = System.Drawing.SystemColors.Control;
            appearance22.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.groupBox2.ContentAreaAppearance = appearance22;
            this.groupBox2.Controls.Add(this.性别);
            this.groupBox2.Controls.Add(this.市);
            this.groupBox2.Controls.Add(this.省);
            this.groupBox2.Controls.Add(this.国);
            this.groupBox2.Controls.Add(this.公司名称2);
            this.groupBox2.Controls.Add(this.姓名2);
            this.groupBox2.Controls.Add(this.职称2);
            this.groupBox2.Controls.Add(this.地址);
            this.groupBox2.Controls.Add(this.邮编2);
            this.groupBox2.Controls.Add(this.备注);
            this.groupBox2.Controls.Add(this.网址2);
            this.groupBox2.Controls.Add(this.MSN);
            this.groupBox2.Controls.Add(this.邮件2);
            this.groupBox2.Controls.Add(this.QQ);
            this.groupBox2.Controls.Add(this.传真2);
            this.groupBox2.Controls.Add(this.电话22);
            this.groupBox2.Controls.Add(this.电话21);
            this.groupBox2.Controls.Add(this.feedBack);
            this.groupBox2.Controls.Add(this.Save);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label11);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.DefaultProperty = true;
            appearance23.BackColor = System.Drawing.Color.Transparent;
            appearance23.BackColor2 = System.Drawing.Color.Transparent;
            this.groupBox2.HeaderAppearance = appearance23;
            this.groupBox2.Location = new System.Drawing.Point(218, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(536, 189);
            this.groupBox2.SupportThemes = false;
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "客户存档信息";
            // 
            // 性别
            // 
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BorderColor = System.Drawing.SystemColors.Control;
            appearance24.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.性别.Appearance = appearance24;
            appearance25.BackColor = System.Drawing.SystemColors.Control;
            appearance25.BackColor2 = System.Drawing.SystemColors.Control;
            appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.性别.ButtonAppearance = appearance25;
            this.性别.ColumnName = null;
            this.性别.ControlText = "hjComBox1";
            this.性别.DataType = HJMainUI.HJControls.HJDataType.String;
            this.性别.DefaultProperty = true;
            this.性别.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            appearance26.BackColor = System.Drawing.Color.White;
            appearance26.BackColor2 = System.Drawing.Color.White;
            this.性别.ItemAppearance = appearance26;
            this.性别.Location = new System.Drawing.Point(163, 20);
            this.性别.Name = "性别";
            this.性别.Size = new System.Drawing.Size(57, 21);
            this.性别.TabIndex = 8;
            this.性别.Text = "hjComBox1";
            // 
            // 市
            // 
            appearance27.BackColor = System.Drawing.Color.White;
            appearance27.BorderColor = System.Drawing.SystemColors.Control;
            appearance27.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.市.Appearance = appearance27;
            appearance28.BackColor = System.Drawing.SystemColors.Control;
            appearance28.BackColor2 = System.Drawing.SystemColors.Control;
            appearance28.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.市.ButtonAppearance = appearance28;
            this.市.ColumnName = null;
            this.市.ControlText = "hjCityCombox1";
            this.市.DataType = HJMainUI.HJControls.HJDataType.String;
            this.市.DefaultProperty = true;
            this.市.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.市.EmptyString = " ";
            this.市.IncludeEmpty = true;
            appearance29.BackColor = System.Drawing.Color.White;
            appearance29.BackColor2 = System.Drawing.Color.White;
            this.市.ItemAppearance = appearance29;
            this.市.Location = new System.Drawing.Point(164, 88);
            this.市.Name = "市";
            this.市.ProvinceCombox = this.省;
            this.市.Size = new System.Drawing.Size(56, 21);
            this.市.TabIndex = 7;
            this.市.Text = "hjCityCombox1";
            // 
            // 省
            // 
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BorderColor = System.Drawing.SystemColors.Control;
            appearance30.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.省.Appearance = appearance30;
            appearance31.BackColor = System.Drawing.SystemColors.Control;
            appearance31.BackColor2 = System.Drawing.SystemColors.Control;
            appearance31.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.省.ButtonAppearance = appearance31;
            this.省.ColumnName = null;
            this.省.ControlText = "hjProvinceCombox1";
            this.省.CountryCombox = this.国;
            this.省.DataType = HJMainUI.HJControls.HJDataType.String;
            this.省.DefaultProperty = true;
            this.省.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.省.EmptyString = " ";
            this.省.IncludeEmpty = true;
            appearance32.BackColor = System.Drawing.Color.White;
            appearance32.BackColor2 = System.Drawing.Color.White;
            this.省.ItemAppearance = appearance32;
            this.省.Location = new System.Drawing.Point(95, 88);
            this.省.Name = "省";
            this.省.Size = new System.Drawing.Size(54, 21);
            this.省.TabIndex = 6;
            this.省.Text = "hjProvinceCombox1";
            // 
            // 国
            // 
            appearance33.BackColor = System.Drawing.Color.White;
            appearance33.BorderColor = System.Drawing.SystemColors.Control;
            appearance33.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.国.Appearance = appearance33;
            appearance34.BackColor = System.Drawing.SystemColors.Control;
            appearance34.BackColor2 = System.Drawing.SystemColors.Control;
            appearance34.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.国.ButtonAppearance = appearance34;
            this.国.ColumnName = null;
            this.国.ControlText = "hjCountryCombox1";
            this.国.DataType = HJMainUI.HJControls.HJDataType.String;
            this.国.DefaultProperty = true;
            this.国.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.国.EmptyString = " ";
            this.国.IncludeEmpty = true;
            appearance35.BackColor = System.Drawing.Color.White;
            appearance35.BackColor2 = System.Drawing.Color.White;
            this.国.ItemAppearance = appearance35;
            this.国.Location = new System.Drawing.Point(16, 88);
            this.国.Name = "国";
            this.国.Size = new System.Drawing.Size(64, 21);
            this.国.TabIndex = 5;
            this.国.Text = "hjCountryCombox1";
            // 
            // 公司名称2
            // 
            appearance36.BorderColor = System.Drawing.SystemColors.Control;
            appearance36.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.公司名称2.Appearance = appearance36;
            this.公司名称2.CheckSpecialChar = true;
            this.公司名称2.ColumnName = null;
            this.公司名称2.ControlText = "";
            this.公司名称2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.公司名称2.DefaultProperty = true;
            this.公司名称2.EmptyErrMessage = "该项不允许为空！";
            this.公司名称2.IsCheckingEmpty = false;
            this.公司名称2.Location = new System.Drawing.Point(59, 43);
            this.公司名称2.MaxLength = 50;
            this.公司名称2.Name = "公司名称2";
            appearance37.BorderColor = System.Drawing.SystemColors.Control;
            appearance37.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.公司名称2.NullTextAppearance = appearance37;
            this.公司名称2.Size = new System.Drawing.Size(160, 21);
            this.公司名称2.TabIndex = 9;
            // 
            // 姓名2
            // 
            appearance38.BorderColor = System.Drawing.SystemColors.Control;
            appearance38.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.姓名2.Appearance = appearance38;
            this.姓名2.CheckSpecialChar = true;
            this.姓名2.ColumnName = null;
            this.姓名2.ControlText = "";
            this.姓名2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.姓名2.DefaultProperty = true;
            this.姓名2.EmptyErrMessage = "该项不允许为空！";
            this.姓名2.IsCheckingEmpty = false;
            this.姓名2.Location = new System.Drawing.Point(59, 20);
            this.姓名2.MaxLength = 20;
            this.姓名2.Name = "姓名2";
            appearance39.BorderColor = System.Drawing.SystemColors.Control;
            appearance39.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.姓名2.NullTextAppearance = appearance39;
            this.姓名2.Size = new System.Drawing.Size(77, 21);
            this.姓名2.TabIndex = 10;
            // 
            // 职称2
            // 
            appearance40.BorderColor = System.Drawing.SystemColors.Control;
            appearance40.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.职称2.Appearance = appearance40;
            this.职称2.CheckSpecialChar = true;
            this.职称2.ColumnName = null;
            this.职称2.ControlText = "";
            this.职称2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.职称2.DefaultProperty = true;
            this.职称2.EmptyErrMessage = "该项不允许为空！";
            this.职称2.IsCheckingEmpty = false;
            this.职称2.Location = new System.Drawing.Point(59, 65);
            this.职称2.MaxLength = 20;
            this.职称2.Name = "职称2";
            appearance41.BorderColor = System.Drawing.SystemColors.Control;
            appearance41.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.职称2.NullTextAppearance = appearance41;
            this.职称2.Size = new System.Drawing.Size(161, 21);
            this.职称2.TabIndex = 0;
            // 
            // 地址
            // 
            appearance42.BorderColor = System.Drawing.SystemColors.Control;
            appearance42.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.地址.Appearance = appearance42;
            this.地址.CheckSpecialChar = true;
            this.地址.ColumnName = null;
            this.地址.ControlText = "";
            this.地址.DataType = HJMainUI.HJControls.HJDataType.String;
            this.地址.DefaultProperty = true;
            this.地址.EmptyErrMessage = "该项不允许为空！";
            this.地址.IsCheckingEmpty = false;
            this.地址.Location = new System.Drawing.Point(59, 111);
            this.地址.Multiline = true;
            this.地址.Name = "地址";
            appearance43.BorderColor = System.Drawing.SystemColors.Control;
            appearance43.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.地址.NullTextAppearance = appearance43;
            this.地址.Size = new System.Drawing.Size(161, 35);
            this.地址.TabIndex = 0;
            // 
            // 邮编2
            // 
            appearance44.BorderColor = System.Drawing.SystemColors.Control;
            appearance44.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮编2.Appearance = appearance44;
            this.邮编2.CheckSpecialChar = true;
            this.邮编2.ColumnName = null;
            this.邮编2.ControlText = "";
            this.邮编2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.邮编2.DefaultProperty = true;
            this.邮编2.EmptyErrMessage = "该项不允许为空！";
            this.邮编2.IsCheckingEmpty = false;
            this.邮编2.Location = new System.Drawing.Point(265, 111);
            this.邮编2.MaxLength = 10;
            this.邮编2.Name = "邮编2";
            appearance45.BorderColor = System.Drawing.SystemColors.Control;
            appearance45.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮编2.NullTextAppearance = appearance45;
            this.邮编2.Size = new System.Drawing.Size(107, 21);
            this.邮编2.TabIndex = 0;
            // 
            // 备注
            // 
            appearance46.BorderColor = System.Drawing.SystemColors.Control;
            appearance46.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.备注.Appearance = appearance46;
            this.备注.CheckSpecialChar = true;
            this.备注.ColumnName = null;
            this.备注.ControlText = "";
            this.备注.DataType = HJMainUI.HJControls.HJDataType.String;
            this.备注.DefaultProperty = true;
            this.备注.EmptyErrMessage = "该项不允许为空！";
            this.备注.IsCheckingEmpty = false;
            this.备注.Location = new System.Drawing.Point(405, 87);
            this.备注.MaxLength = 400;
            this.备注.Multiline = true;
            this.备注.Name = "备注";
            appearance47.BorderColor = System.Drawing.SystemColors.Control;
            appearance47.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.备注.NullTextAppearance = appearance47;
            this.备注.Size = new System.Drawing.Size(126, 43);
            this.备注.TabIndex = 0;
            // 
            // 网址2
            // 
            appearance48.BorderColor = System.Drawing.SystemColors.Control;
            appearance48.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.网址2.Appearance = appearance48;
            this.网址2.CheckSpecialChar = true;
            this.网址2.ColumnName = null;
            this.网址2.ControlText = "";
            this.网址2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.网址2.DefaultProperty = true;
            this.网址2.EmptyErrMessage = "该项不允许为空！";
            this.网址2.IsCheckingEmpty = false;
            this.网址2.Location = new System.Drawing.Point(405, 64);
            this.网址2.MaxLength = 50;
            this.网址2.Name = "网址2";
            appearance49.BorderColor = System.Drawing.SystemColors.Control;
            appearance49.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.网址2.NullTextAppearance = appearance49;
            this.网址2.Size = new System.Drawing.Size(126, 21);
            this.网址2.TabIndex = 0;
            // 
            // MSN
            // 
            appearance50.BorderColor = System.Drawing.SystemColors.Control;
            appearance50.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.MSN.Appearance = appearance50;
            this.MSN.CheckSpecialChar = true;
            this.MSN.ColumnName = null;
            this.MSN.ControlText = "";
            this.MSN.DataType = HJMainUI.HJControls.HJDataType.String;
            this.MSN.DefaultProperty = true;
            this.MSN.EmptyErrMessage = "该项不允许为空！";
            this.MSN.IsCheckingEmpty = false;
            this.MSN.Location = new System.Drawing.Point(405, 39);
            this.MSN.MaxLength = 50;
            this.MSN.Name = "MSN";
            appearance51.BorderColor = System.Drawing.SystemColors.Control;
            appearance51.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.MSN.NullTextAppearance = appearance51;
            this.MSN.Size = new System.Drawing.Size(126, 21);
            this.MSN.TabIndex = 0;
            // 
            // 邮件2
            // 
            appearance52.BorderColor = System.Drawing.SystemColors.Control;
            appearance52.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮件2.Appearance = appearance52;
            this.邮件2.CheckSpecialChar = true;
            this.邮件2.ColumnName = null;
            this.邮件2.ControlText = "";
            this.邮件2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.邮件2.DefaultProperty = true;
            this.邮件2.EmptyErrMessage = "该项不允许为空！";
            this.邮件2.IsCheckingEmpty = false;
            this.邮件2.Location = new System.Drawing.Point(265, 87);
            this.邮件2.MaxLength = 50;
            this.邮件2.Name = "邮件2";
            appearance53.BorderColor = System.Drawing.SystemColors.Control;
            appearance53.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.邮件2.NullTextAppearance = appearance53;
            this.邮件2.Size = new System.Drawing.Size(107, 21);
            this.邮件2.TabIndex = 0;
            // 
            // QQ
            // 
            appearance54.BorderColor = System.Drawing.SystemColors.Control;
            appearance54.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.QQ.Appearance = appearance54;
            this.QQ.CheckSpecialChar = true;
            this.QQ.ColumnName = null;
            this.QQ.ControlText = "";
            this.QQ.DataType = HJMainUI.HJControls.HJDataType.String;
            this.QQ.DefaultProperty = true;
            this.QQ.EmptyErrMessage = "该项不允许为空！";
            this.QQ.IsCheckingEmpty = false;
            this.QQ.Location = new System.Drawing.Point(405, 16);
            this.QQ.MaxLength = 20;
            this.QQ.Name = "QQ";
            appearance55.BorderColor = System.Drawing.SystemColors.Control;
            appearance55.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.QQ.NullTextAppearance = appearance55;
            this.QQ.Size = new System.Drawing.Size(126, 21);
            this.QQ.TabIndex = 0;
            // 
            // 传真2
            // 
            appearance56.BorderColor = System.Drawing.SystemColors.Control;
            appearance56.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.传真2.Appearance = appearance56;
            this.传真2.CheckSpecialChar = true;
            this.传真2.ColumnName = null;
            this.传真2.ControlText = "";
            this.传真2.DataType = HJMainUI.HJControls.HJDataType.String;
            this.传真2.DefaultProperty = true;
            this.传真2.EmptyErrMessage = "该项不允许为空！";
            this.传真2.IsCheckingEmpty = false;
            this.传真2.Location = new System.Drawing.Point(265, 64);
            this.传真2.MaxLength = 20;
            this.传真2.Name = "传真2";
            appearance57.BorderColor = System.Drawing.SystemColors.Control;
            appearance57.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.传真2.NullTextAppearance = appearance57;
            this.传真2.Size = new System.Drawing.Size(107, 21);
            this.传真2.TabIndex = 0;
            // 
            // 电话22
            // 
            appearance58.BorderColor = System.Drawing.SystemColors.Control;
            appearance58.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话22.Appearance = appearance58;
            this.电话22.CheckSpecialChar = true;
            this.电话22.ColumnName = null;
            this.电话22.ControlText = "";
            this.电话22.DataType = HJMainUI.HJControls.HJDataType.String;
            this.电话22.DefaultProperty = true;
            this.电话22.EmptyErrMessage = "该项不允许为空！";
            this.电话22.IsCheckingEmpty = false;
            this.电话22.Location = new System.Drawing.Point(265, 41);
            this.电话22.MaxLength = 12;
            this.电话22.Name = "电话22";
            appearance59.BorderColor = System.Drawing.SystemColors.Control;
            appearance59.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话22.NullTextAppearance = appearance59;
            this.电话22.Size = new System.Drawing.Size(107, 21);
            this.电话22.TabIndex = 0;
            // 
            // 电话21
            // 
            appearance60.BorderColor = System.Drawing.SystemColors.Control;
            appearance60.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话21.Appearance = appearance60;
            this.电话21.CheckSpecialChar = true;
            this.电话21.ColumnName = null;
            this.电话21.ControlText = "";
            this.电话21.DataType = HJMainUI.HJControls.HJDataType.String;
            this.电话21.DefaultProperty = true;
            this.电话21.EmptyErrMessage = "该项不允许为空！";
            this.电话21.IsCheckingEmpty = false;
            this.电话21.Location = new System.Drawing.Point(265, 18);
            this.电话21.MaxLength = 20;
            this.电话21.Name = "电话21";
            appearance61.BorderColor = System.Drawing.SystemColors.Control;
            appearance61.BorderColor3DBase = System.Drawing.SystemColors.Control;
            this.电话21.NullTextAppearance = appearance61;
            this.电话21.Size = new System.Drawing.Size(107, 21);
            this.电话21.TabIndex = 0;
            // 
            // feedBack
            // 
            this.feedBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.feedBack.AwokeImage = null;
            this.feedBack.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(68)))), ((int)(((byte)(157)))));
            this.feedBack.FrontText = "";
            this.feedBack.Location = new System.Drawing.Point(12, 169);
            this.feedBack.Name = "feedBack";
            this.feedBack.Size = new System.Drawing.Size(208, 18);
            this.feedBack.TabIndex = 4;
            // 
            // Save
            // 
            this.Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            appearance62.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            appearance62.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(175)))), ((int)(((byte)(190)))));
            appearance62.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
            appearance62.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance62.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance62.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance62.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.Save.Appearance = appearance62;
            this.Save.ControlContainer = null;
            this.Save.DefaultProperty = true;
            this.Save.FlatMode = true;
            appearance63.BackColor = System.Drawing.Color.White;
            appearance63.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance63.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance63.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.Save.HotTrackAppearance = appearance63;
            this.Save.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Save.Location = new System.Drawing.Point(465, 137);
            this.Save.Name = "Save";
            appearance64.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance64.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            this.Save.PressedAppearance = appearance64;
            this.Save.ShowFocusRect = false;
            this.Save.Size = new System.Drawing.Size(66, 24);
            this.Save.SupportThemes = false;
            this.Save.TabIndex = 3;
            this.Save.Text = "保存修改";
            this.toolTip1.SetToolTip(this.Save, "保存对客户信息的修改");
            this.Save.Click += new System.EventHandler(this.Save_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.ColumnName = null;
            this.label14.ControlText = "性别";
            this.label14.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label14.DefaultProperty = true;
            this.label14.Location = new System.Drawing.Point(137, 26);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(29, 16);
            this.label14.TabIndex = 1;
            this.label14.Text = "性别";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ColumnName = null;
            this.label13.ControlText = "市";
            this.label13.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label13.DefaultProperty = true;
            this.label13.Location = new System.Drawing.Point(148, 93);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(17, 16);
            this.label13.TabIndex = 1;
            this.label13.Text = "市";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = System.Drawing.Color.Transparent;
            this.label12.ColumnName = null;
            this.label12.ControlText = "省";
            this.label12.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label12.DefaultProperty = true;
            this.label12.Location = new System.Drawing.Point(80, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(17, 16);
            this.label12.TabIndex = 1;
            this.label12.Text = "省";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.ColumnName = null;
            this.label11.ControlText = "国";
            this.label11.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label11.DefaultProperty = true;
            this.label11.Location = new System.Drawing.Point(1, 93);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 16);
            this.label11.TabIndex = 1;
            this.label11.Text = "国";
            // 
            // label22
            // 
            this.label22.BackColor = System.Drawing.Color.Transparent;
            this.label22.ColumnName = null;
            this.label22.ControlText = "";
            this.label22.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label22.DefaultProperty = true;
            this.label22.Location = new System.Drawing.Point(224, 134);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(238, 31);
            this.label22.TabIndex = 1;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.BackColor = System.Drawing.Color.Transparent;
            this.label20.ColumnName = null;
            this.label20.ControlText = "邮编";
            this.label20.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label20.DefaultProperty = true;
            this.label20.Location = new System.Drawing.Point(228, 118);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(29, 16);
            this.label20.TabIndex = 1;
            this.label20.Text = "邮编";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.BackColor = System.Drawing.Color.Transparent;
            this.label21.ColumnName = null;
            this.label21.ControlText = "备注";
            this.label21.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label21.DefaultProperty = true;
            this.label21.Location = new System.Drawing.Point(374, 87);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(29, 16);
            this.label21.TabIndex = 1;
            this.label21.Text = "备注";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.BackColor = System.Drawing.Color.Transparent;
            this.label23.ColumnName = null;
            this.label23.ControlText = "网址";
            this.label23.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label23.DefaultProperty = true;
            this.label23.Location = new System.Drawing.Point(374, 68);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 16);
            this.label23.TabIndex = 1;
            this.label23.Text = "网址";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.ColumnName = null;
            this.label19.ControlText = "MSN";
            this.label19.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label19.DefaultProperty = true;
            this.label19.Location = new System.Drawing.Point(374, 46);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(23, 14);
            this.label19.TabIndex = 1;
            this.label19.Text = "MSN";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ColumnName = null;
            this.label17.ControlText = "邮件";
            this.label17.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label17.DefaultProperty = true;
            this.label17.Location = new System.Drawing.Point(228, 94);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(29, 16);
            this.label17.TabIndex = 1;
            this.label17.Text = "邮件";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.ColumnName = null;
            this.label18.ControlText = "QQ";
            this.label18.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label18.DefaultProperty = true;
            this.label18.Location = new System.Drawing.Point(374, 23);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 14);
            this.label18.TabIndex = 1;
            this.label18.Text = "QQ";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.ColumnName = null;
            this.label16.ControlText = "传真";
            this.label16.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label16.DefaultProperty = true;
            this.label16.Location = new System.Drawing.Point(228, 71);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(29, 16);
            this.label16.TabIndex = 1;
            this.label16.Text = "传真";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = System.Drawing.Color.Transparent;
            this.label15.ColumnName = null;
            this.label15.ControlText = "手机";
            this.label15.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label15.DefaultProperty = true;
            this.label15.Location = new System.Drawing.Point(228, 48);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(29, 16);
            this.label15.TabIndex = 1;
            this.label15.Text = "手机";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.ColumnName = null;
            this.label10.ControlText = "电话";
            this.label10.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label10.DefaultProperty = true;
            this.label10.Location = new System.Drawing.Point(228, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(29, 16);
            this.label10.TabIndex = 1;
            this.label10.Text = "电话";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.ColumnName = null;
            this.label9.ControlText = "地址";
            this.label9.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label9.DefaultProperty = true;
            this.label9.Location = new System.Drawing.Point(26, 118);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 16);
            this.label9.TabIndex = 1;
            this.label9.Text = "地址";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ColumnName = null;
            this.label8.ControlText = "姓名";
            this.label8.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label8.DefaultProperty = true;
            this.label8.Location = new System.Drawing.Point(26, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 16);
            this.label8.TabIndex = 1;
            this.label8.Text = "姓名";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ColumnName = null;
            this.label7.ControlText = "职称";
            this.label7.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label7.DefaultProperty = true;
            this.label7.Location = new System.Drawing.Point(26, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 16);
            this.label7.TabIndex = 1;
            this.label7.Text = "职称";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ColumnName = null;
            this.label6.ControlText = "公司名称";
            this.label6.DataType = HJMainUI.HJControls.HJDataType.String;
            this.label6.DefaultProperty = true;
            this.label6.Location = new System.Drawing.Point(2, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(54, 16);
            this.label6.TabIndex = 1;
            this.label6.Text = "公司名称";
            // 
            // VisiterEP
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Name = "VisiterEP";
            this.Size = new System.Drawing.Size(757, 188);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.地址1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮件1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.网址1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.公司名称1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.姓名1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.性别)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.市)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.省)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.国)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.公司名称2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.姓名2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.职称2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.地址)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮编2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.备注)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.网址2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MSN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.邮件2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.QQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.传真2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.电话21)).EndInit();
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Returns Enabled, which updataVisitorInfos and Save_Click set to false and the matching
        /// reply handlers set back to true.
        /// </summary>
        public bool Communicating
        {
            get
            {
                return this.Enabled;
            }
        }
        #region  外部操作  
        /// <summary>
        /// Also set by UpdataVisiterInfoF. Replies are matched against this value, so changing it
        /// while a request is pending makes that reply be ignored.
        /// </summary>
        public string GroupId
        {
            get
            {
                return groupId;
            }
            set
            {
                this.groupId = value;
            }
        }
        public string Snid
        {
            get
            {
                return snid;
            }
            set
            {
                this.snid = value;
            }
        }
        #endregion
        #region  内部数据  
        /// <summary>
        /// Prefix of every reply tag this control sends; the handlers accept only tags that start
        /// with it.
        /// </summary>
        private string mdName = "visitorInfo";
        /// <summary>
        /// Starts true, so a Save before any record is known creates one (9401). It becomes false
        /// after a successful download or add, and true again when a download finds nothing.
        /// </summary>
        private bool saveAsNew = true;
        private string snid = "";
        private string groupId;
        private string currentRecordId = "";
        private string createData = "";
        /// <summary>
        /// Entries are the '|'-separated strings that UpdataVisiterInfoop splits; the list is the
        /// chat group's own, assigned in UpdataVisiterInfoF.
        /// </summary>
        private System.Collections.ArrayList visiterH;

		#endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the subscriptions made in initSelf are
            // not removed.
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


    }
}
