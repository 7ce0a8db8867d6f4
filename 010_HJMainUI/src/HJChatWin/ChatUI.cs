/*
 * A WinForms user control for one chat tab that drives two Flash movies: a hidden upload/download
 * movie, and a voice-chat movie obtained from a media manager. Commands reach each movie through
 * an Fcomm wrapper's InvokeMethod, and replies come back through FlashCallFun callbacks that
 * fcomm_FlashCallFun and fcom2_FlashCallFun dispatch by name. Transfer replies drive a progress
 * strip (panel1, fileProgress, progressTxt) and the working flag, and a two-second timer hides the
 * strip after a transfer ends or is aborted. InitUpOrDownloadFlash must run before upload
 * commands, and InitMediumFlash before ShowSetting, because fcom and audioChat stay null until
 * then. Results leave through the fileUploadOK event, and closeMe tears both movies down.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using flashCommunication;
using HJCommon;
using HJCommon.Helper;
using HJSystemParams;
using HJMainUI.HJControls;
using System.Timers;

namespace HJMainUI.HJChatWin
{
    /// <summary>
    /// ChatUI 的摘要说明。
    /// </summary>
    public class ChatUI : System.Windows.Forms.UserControl
    {
                
        #region Fields        

        /// <summary>
        /// Wrapper for the upload/download movie; it stays null until InitUpOrDownloadFlash, and
        /// UpAndDownloadInited tests exactly that.
        /// </summary>
        private flashCommunication.Fcomm fcom;
        /// <summary>
        /// Null until InitMediumFlash; MediumInited and closeMe test it to decide whether the voice
        /// movie exists.
        /// </summary>
        private flashCommunication.Fcomm fcom2;//语音对象

        /// <summary>
        /// Created in initself with a 2000 ms interval; each Start leads to one tick that hides the
        /// progress strip.
        /// </summary>
        private System.Windows.Forms.Timer closeTime;
		
		

        /// <summary>
        /// Raised with (true, url) by uploadFileAfterSelected and broadcaseUPLOADFILEOKmsg, and by
        /// the ULDL finished state with UD true for an upload and false for a download.
        /// </summary>
        public event fileUploadOKHandler fileUploadOK;

        public delegate void fileUploadOKHandler(bool UD, string downloadurl);

        public event clickLinkHandler clickLink;

        public delegate void clickLinkHandler(string sendType, string url);


        public event HJMainUI.HJChatWin.ChatUI.initOkHandler initOk;

        public delegate void initOkHandler(HJControls.HJWebbrowser win);

       
        private bool inited;

        private ArrayList msgBuff;

        private bool showSetting;

        /// <summary>
        /// Starts as "ROOM" plus a number from initvars and is replaced by the room id that the
        /// voice movie reports in its "initok" callback.
        /// </summary>
        private string soundCRoomid;

        /// <summary>
        /// Voice-chat movie created by flashMM in InitMediumFlash; null before that.
        /// </summary>
        private HJFlash audioChat;

        #endregion

        #region Properties
        public string GroupId
        {
            get
            {
                return groupId;
            }
        }

        public string ToId
        {
            get
            {
                return toId;
            }
        }
        public bool UpAndDownloadInited
        {
            get
            {
                return fcom != null;
            }
        }

        public bool MediumInited
        {
            get
            {
                return fcom2 != null;
            }
        }

        public bool ShowSetting
        {
            get
            {
                return showSetting;
            }

            // Only changes z-order; audioChat must already exist, so InitMediumFlash has to run
            // before this setter is used.
            set
            {
                showSetting = value;
                if (!showSetting)
                {
                    audioChat.SendToBack();
                }
                else
                {
                    audioChat.BringToFront();
                }
            }
        }

        public string SoundCRoomid
        {
            get
            {
                return soundCRoomid;
            }
        }

        public bool Inited
        {
            get
            {
                return inited;
            }

            set
            {
                inited = value;
            }
        }

        public bool Working
        {
            get
            {
                return working;
            }
        }

        public flashCommunication.Fcomm Fcom2
        {
            get
            {
                return fcom2;
            }
        }

        public flashCommunication.Fcomm Fcom
        {
            get
            {
                return fcom;
            }
        }

        #endregion

        #region init
        private void initvars()
        {
            //初始化各个局部变量。
            inited = true;
            msgBuff = new ArrayList();
            showSetting = false; ;
            // The seed is the current millisecond (0 to 999), and Next(99) yields 0 to 98, so a
            // draw of 42 gives "ROOM42".
            Random r1 = new Random(DateTime.Now.Millisecond);
            soundCRoomid = "ROOM" + r1.Next(99).ToString();
        
    }


        #endregion
        #region event
        private void initEvents()
        {
            //事件
            closeProgress.Click+=new EventHandler(closeProgress_Click);
        }

        /// <summary>
        /// While a transfer runs, a confirmed click sends "cancel" to the movie and clears working;
        /// in both branches the strip is hidden at once and the timer is left stopped, so no later
        /// tick fires.
        /// </summary>
        private void closeProgress_Click(object sender, EventArgs e)
        {
            if (working)
            {
                DialogResult rs = MessageBox.Show("你要终止上（下）传吗？", "终止文件传输", MessageBoxButtons.YesNo);
                if (rs == DialogResult.Yes)
                {

                    fcom.InvokeMethod("Fun", new object[] {"cancel"});
                    working = false;
                    closeTime.Start();
                    panel1.Visible = false;
                    closeTime.Stop();
                }
            }
            else
            {
                panel1.Visible = false;
                closeTime.Stop();
            }
        }     

        #endregion
       
        #region 波及函数

        /// <summary>
        /// Called inside a try in the constructor; if it fails, the error is only logged and
        /// closeTime stays null.
        /// </summary>
        private void initself()
        {

            //	初始化计时器对象
			this.closeTime = new System.Windows.Forms.Timer();
			  			 
			//事件绑定
            closeTime.Interval = 2000;

            closeTime.Tick += new System.EventHandler(closeTime_Tick);
        }


        
        /// <summary>
        /// Loads the movie from the flash folder under the startup path, wraps it, and attaches the
        /// reply handler before sending "initurl" with the server and upload URLs, so replies to
        /// that first command reach fcomm_FlashCallFun.
        /// </summary>
        public void InitUpOrDownloadFlash()
        {
            if (!UpAndDownloadInited)
            {
                UploadAndDownFlash.Movie=Application.StartupPath + "\\flash\\C_UPandDown.swf";
                UploadAndDownFlash.Play();
                this.fcom = new flashCommunication.Fcomm(UploadAndDownFlash);
                fcom.FlashCallFun += new flashCommunication.Fcomm.FlashCallFunHandler(fcomm_FlashCallFun);
                fcom.InvokeMethod("Fun", new object[3] { "initurl", SystemParams.Instance.ServerUrl, SystemParams.Instance.UpfilesUrl });
            }
        }

        /// <summary>
        /// flashMM creates the movie keyed by groupId; init passes the user id and the provisional
        /// room id, and DoEvents lets pending window messages be processed before the manager shows
        /// this group's movie.
        /// </summary>
        public void InitMediumFlash()
        {
            if (!MediumInited)
            {
                audioChat = flashMM.CreateFlash(Application.StartupPath + "\\flash\\C_VChat.swf", groupId);
                audioChat.Size = new Size(220, 352);
                audioChat.Play();
                audioChat.ScaleMode = 3;
                this.fcom2 = new flashCommunication.Fcomm(audioChat);
                fcom2.FlashCallFun += new flashCommunication.Fcomm.FlashCallFunHandler(fcom2_FlashCallFun);
                fcom2.InvokeMethod("flashFun", new object[3] { "init", HJSession.Instance.Credential.UserId, soundCRoomid });
                Application.DoEvents();
                
                flashMM.ShowOneMediaFlash(groupId);
            }
        }



        

        /// <summary>
        /// Errors while unloading the upload movie are swallowed so the voice teardown still runs;
        /// the voice movie gets "exitme" and is then removed from the manager by groupId.
        /// </summary>
        public void closeMe()
        {
            //清理资源
            try
            {
                UploadAndDownFlash.Movie = null;
                UploadAndDownFlash.Dispose();
            }
            catch
            {

            }
            
            if (Fcom2 != null)
            {
                fcom2.InvokeMethod("flashFun", new object[] { "exitme" });
                flashMM.Remove(groupId);
                
            }

        }

        #endregion

        #region 事件函数


        /// <summary>
        /// Only raises clickLink, passing type and id through unchanged; nothing happens when no
        /// handler is attached.
        /// </summary>
        public virtual void OnDocumentClickLink(string type, string id)
        {
            if (clickLink != null)
            {
                clickLink(type, id);
            }
        }

        /// <summary>
        /// 可视的WebBrowser控件初始化完毕
        /// </summary>
        /// <param name="webbrowser"></param>
        public virtual void OnInitOk(HJWebbrowser webbrowser)
        {
            if (initOk != null)
            {
                initOk(webbrowser);
            }
        }

       

        #endregion

        

        #region 其他函数

        /// <summary>
        /// Stopping here makes the timer one-shot per Start, so the strip is hidden and its text
        /// cleared once.
        /// </summary>
        private void closeTime_Tick(object sender, EventArgs e)
        {
            panel1.Visible = false;
            progressTxt.Text = "";
            closeTime.Stop();
        }

        /// <summary>
        /// With no ready URL in fileWin, the movie is told to upload its selected file and progress
        /// arrives later as ULDL callbacks; otherwise the existing URL is reported at once as an
        /// upload. fileWin must have been set by ShowTFileSelete.
        /// </summary>
        public void uploadFileAfterSelected()
        {
           
                if (fileWin.Fileurl == null)
                {
                    fcom.InvokeMethod("Fun", new object[1] { "executeUpload" });
                }
                else
                {
                    if (fileUploadOK != null)
                    {
                        fileUploadOK(true, fileWin.Fileurl);
                    }
                }
            
        }
        

        
        /// <summary>
        /// FilterIndex is 1-based, so 2 preselects "All files"; the chosen file is opened only to
        /// confirm it can be opened, then its name goes to filePath and the stream is closed.
        /// </summary>
        public void uploadFile()
        {
            Stream file;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog1.Filter = "txt   files   (*.txt)|*.txt|All   files   (*.*)|*.*";
            openFileDialog1.FilterIndex = 2;
            openFileDialog1.RestoreDirectory = true;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((file = openFileDialog1.OpenFile()) != null)
                {
                    filePath = openFileDialog1.FileName;
                    file.Close();
                }
            }
        }

        
        /// <summary>
        /// 点击播放flash文件后广播调用这个
        /// </summary>
        /// <param name="url"></param>
        public void broadcaseUPLOADFILEOKmsg(string url)
        {
            if (fileUploadOK != null)
            {
                fileUploadOK(true, url);
            }
        }

       

        /// <summary>
        /// The dialog is modal; the field keeps the disposed reference afterward, and the
        /// "selected" callback still calls fileWin.updataFilePath.
        /// </summary>
        public void ShowTFileSelete()
        {
            fileWin = new FileWin(this);
            fileWin.ShowDialog();
            fileWin.Dispose();
        }

       

       
        #endregion

        #region Flash广播消息处理函数

      
        
        #endregion

        #region 语音与[MEDIA]交互函数
        /// <summary>
        /// Every call is logged first; "initok" swaps in the movie's room id taken from the first
        /// element of the argument array, and "close" hides the settings through ShowSetting.
        /// </summary>
        private void fcom2_FlashCallFun(string InvokeFunName, Parameter args)
        {
            LogHelp.Loghelp.trace("语音flash::" + InvokeFunName + " - args:" + args.ToString());
            switch (InvokeFunName)
            {
                case "initok":
                    soundCRoomid = ((Parameter[])args.Data)[0].ToString();
                  
                    break;
                case "close":
                    ShowSetting = false;
                    break;
                default: LogHelp.Loghelp.trace("错误：" + args);
                    break;
                
            }        

        }

        #endregion

        #region 与Flash交互函数
        private void fcomm_FlashCallFun(string InvokeFunName, Parameter args)
        {
            LogHelp.Loghelp.trace("上下传flash::" + InvokeFunName + " - args:" + args.ToString());
            switch (InvokeFunName)
            {
                case "played":
                    
                    break;
                case "selected":
                    LogHelp.Loghelp.trace("选择了文件：" + args);
                    // The first element of the argument array carries the chosen file path, which
                    // is passed on to the file window.
                    Parameter[] ps = (Parameter[])args.Data;
                    fileWin.updataFilePath(ps[0].Data.ToString());

                    break;
                case "MSGS":
                    break;
                case "ULDL":
                    // After getArgs drops the first element, t[0] is the direction ("0" upload,
                    // anything else download) and t[1] the state code; state 1 uses t[2] and t[3]
                    // as done and total, and state 9 uses t[2] as the resulting URL.
                    string[] t = getArgs(args);
                    string tp = t[0] == "0" ? "上传" : "下载";
                    if (t[1] == "0")//准备
                    {
                        working = true;
                        fileProgress.Value = 0;
                        progressTxt.Text = "准备" + tp + "...";
                        panel1.Visible = true;
                    }
                    if (t[1] == "1")//运行中
                    {
                        fileProgress.Minimum = 0;
                        // Maximum is set before Value so the new value is measured against the new
                        // range.
                        fileProgress.Maximum = int.Parse(t[3]);
                        fileProgress.Value = int.Parse(t[2]);
                        // Percent with two decimals: a Value of 1 and a Maximum of 3 give 0.3333,
                        // times 10000 rounds to 3333, and divided by 100 that is "33.33%".
                        string a = (Math.Round(10000 * ((float)fileProgress.Value / (float)fileProgress.Maximum)) / 100).ToString() + "%";
                        progressTxt.Text = "已经" + tp + a;
                    }
                    // An error neither hides the strip nor starts the timer, so the message stays
                    // until the close button is clicked.
                    if (t[1] == "2")//发生错误
                    {
                        progressTxt.Text = tp + "过程中发生错误！";
                        working = false;
                    }
                    if (t[1] == "8")//被中止
                    {
                        progressTxt.Text = tp + "已经被中止。";
                        working = false;
                        closeTime.Start();
                    }
                    // Finished: the strip hides itself two seconds later, and listeners get the
                    // direction flag and t[2] as the URL.
                    if (t[1] == "9")//已经结束
                    {
                        progressTxt.Text = tp + "完成！";
                        working = false;
                        closeTime.Start();
                        if (fileUploadOK != null)
                        {
                            fileUploadOK(t[0] == "0" ? true : false, t[2]);
                        }
                    }

                    break;
                default: LogHelp.Loghelp.trace("错误：" + args);
                    break;
            }

        }


        /// <summary>
        /// Copies every element from index 1 on as a string, so a five-element array gives four
        /// strings; the cast throws if Data is not a Parameter array.
        /// </summary>
        private string[] getArgs(Parameter args)
        {
            ArrayList a = new ArrayList();
            Parameter[] ps = (Parameter[])args.Data;
            for (int i = 1; i < ps.Length; i++)
            {
                a.Add(ps[i].ToString());
            }
            return (string[])a.ToArray(typeof(string));
        }

       
        #endregion

        #region Fields

        /// <summary>
        /// 工作指示器，当ChatUI上传、下载文件、发送消息等工作时置为true。
        /// </summary>
        private bool working = false;

        /// <summary>
        /// Supplied by the constructor; it creates, shows and removes this control's voice movie
        /// under the key groupId.
        /// </summary>
        private MediaManager flashMM = null;

        /// <summary>
        /// 用于标志tab_page名
        /// </summary>
        private string groupId;

        /// <summary>
        /// 文件选择窗体
        /// </summary>
        FileWin fileWin;

        /// <summary>
        /// Set only by uploadFile, to the full path chosen in the dialog.
        /// </summary>
        public string filePath;

        /// <summary>
        /// 有些对话在toId里放的是：[号码]，用于获得头像
        /// </summary>
        private string toId;


        #endregion

        #region Components

        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.Panel backPanel;
        private AxShockwaveFlashObjects.AxShockwaveFlash UploadAndDownFlash;
        private System.Windows.Forms.Panel panel1;
        private HJMainUI.HJControls.HJPrograssBar fileProgress;
        private System.Windows.Forms.Label progressTxt;
        private System.Windows.Forms.PictureBox closeProgress;

        #endregion

        /// <summary>
        /// The ids are stored before InitializeComponent; the Flash movies are not loaded here but
        /// by the two Init methods later.
        /// </summary>
        public ChatUI(MediaManager mediamanagerFlash,string groupId,string toId)
        {
            flashMM = mediamanagerFlash;
            this.groupId = groupId;

            this.toId = toId;

            
            //必须
            InitializeComponent();

            
            //变量初始化
            initvars();

            try
            {
                initself();
            }
            catch (Exception ee)
            {
                LogHelp.Loghelp.trace(ee.ToString());
            }

            //初始化其他事件            
            initEvents();            
            
        }
      
      
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only designer components are disposed here; the Flash movies are released in
            // closeMe.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }		

        #region Component Designer generated code
      
        /// <summary>
        /// The upload movie sits at x = -390 with width 338, so its right edge is at -52 and it
        /// stays fully outside the visible area; panel1 starts hidden, with the text and close
        /// button docked right and the bar filling the rest.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ChatUI));
            this.backPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.fileProgress = new HJMainUI.HJControls.HJPrograssBar();
            this.progressTxt = new System.Windows.Forms.Label();
            this.closeProgress = new System.Windows.Forms.PictureBox();
            this.UploadAndDownFlash = new AxShockwaveFlashObjects.AxShockwaveFlash();
            this.backPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UploadAndDownFlash)).BeginInit();
            this.SuspendLayout();
            // 
            // backPanel
            // 
            this.backPanel.Controls.Add(this.panel1);
            this.backPanel.Controls.Add(this.UploadAndDownFlash);
            this.backPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backPanel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.backPanel.ImeMode = System.Windows.Forms.ImeMode.On;
            this.backPanel.Location = new System.Drawing.Point(0, 0);
            this.backPanel.Name = "backPanel";
            this.backPanel.Size = new System.Drawing.Size(424, 21);
            this.backPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(233)))), ((int)(((byte)(255)))));
            this.panel1.Controls.Add(this.fileProgress);
            this.panel1.Controls.Add(this.progressTxt);
            this.panel1.Controls.Add(this.closeProgress);
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(420, 17);
            this.panel1.TabIndex = 6;
            this.panel1.Visible = false;
            // 
            // fileProgress
            // 
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.White;
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance5.BackHatchStyle = Infragistics.Win.BackHatchStyle.Horizontal;
            appearance5.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            this.fileProgress.Appearance = appearance5;
            this.fileProgress.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            this.fileProgress.DefaultProperty = true;
            this.fileProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance6.ForeColor = System.Drawing.Color.Black;
            this.fileProgress.FillAppearance = appearance6;
            this.fileProgress.Location = new System.Drawing.Point(0, 0);
            this.fileProgress.Name = "fileProgress";
            this.fileProgress.Size = new System.Drawing.Size(299, 17);
            this.fileProgress.TabIndex = 2;
            this.fileProgress.Text = "hJPrograssBar1";
            // 
            // progressTxt
            // 
            this.progressTxt.BackColor = System.Drawing.Color.Transparent;
            this.progressTxt.Dock = System.Windows.Forms.DockStyle.Right;
            this.progressTxt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.progressTxt.Location = new System.Drawing.Point(299, 0);
            this.progressTxt.Name = "progressTxt";
            this.progressTxt.Size = new System.Drawing.Size(104, 17);
            this.progressTxt.TabIndex = 1;
            this.progressTxt.Text = "label1";
            this.progressTxt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // closeProgress
            // 
            this.closeProgress.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeProgress.Dock = System.Windows.Forms.DockStyle.Right;
            this.closeProgress.Image = ((System.Drawing.Image)(resources.GetObject("closeProgress.Image")));
            this.closeProgress.Location = new System.Drawing.Point(403, 0);
            this.closeProgress.Name = "closeProgress";
            this.closeProgress.Size = new System.Drawing.Size(17, 17);
            this.closeProgress.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.closeProgress.TabIndex = 0;
            this.closeProgress.TabStop = false;
            // 
            // UploadAndDownFlash
            // 
            this.UploadAndDownFlash.ContainingControl = this;
            this.UploadAndDownFlash.Enabled = true;
            this.UploadAndDownFlash.Location = new System.Drawing.Point(-390, 2);
            this.UploadAndDownFlash.Name = "UploadAndDownFlash";
            this.UploadAndDownFlash.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("UploadAndDownFlash.OcxState")));
            this.UploadAndDownFlash.Size = new System.Drawing.Size(338, 18);
            this.UploadAndDownFlash.TabIndex = 5;
            // 
            // ChatUI
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.backPanel);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "ChatUI";
            this.Size = new System.Drawing.Size(424, 21);
            this.backPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UploadAndDownFlash)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region methods
        #endregion

    }
}
