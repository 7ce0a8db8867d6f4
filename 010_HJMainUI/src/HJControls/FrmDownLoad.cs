/*
 * Downloads one URL to a file the user picks and shows progress while it runs. On load, the form
 * checks that a WebRequest can be built from the URL and asks for a save path, using a filter
 * taken from the URL's extension. It then starts a timer that animates the bar and a background
 * thread that fetches the whole resource into memory and writes it out in 1024-byte chunks,
 * marshalling each progress step to the UI thread. The shared flag stays true while a download may
 * still be running: the load, worker, close and closing paths clear it, and OnClosing asks for
 * confirmation only while it is set. Url must be set before the form is shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

using System.Net;
using System.Threading;
using System.IO;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 文件下载窗体
    /// </summary>
    public class FrmDownLoad : HJCommon.HJFormbase
    {
        #region 域名

        /// <summary>
        /// Chunk size used for each write; ComputeByteCount divides by a literal 1024, so the two
        /// values must change together or the last-chunk length will be wrong.
        /// </summary>
        private const int BUFFERSIZE = 1024;

        private System.ComponentModel.IContainer components;
        private HJPrograssBar hjPrograssBar1;
        private string _url;
        private string _filter;
        private HJBaseButton hjBaseButton1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Timer timer1;
        private System.Threading.Thread _thread;
        private System.Windows.Forms.DialogResult _dialogResult = System.Windows.Forms.DialogResult.Cancel;

        /// <summary>
        /// True while a download is pending or running; once false, OnClosing closes without asking
        /// and the worker's catch exits silently.
        /// </summary>
        private bool flag = true;

        /// <summary>
        /// Set from the save dialog before the worker thread starts, then read only by the worker.
        /// </summary>
        private string fileName = string.Empty;
        private HJTransparentLabel hjTransparentLabel1;

        #endregion
        
        #region 属性

        /// <summary>
        /// 下载使用的URL
        /// </summary>
        public string Url
        {
            set 
            {
                this._url = value;
                if (!FunctionUtility.Instance.IsNullOrEmpty(value))
                {
                    string[] temp = value.Split('.');

                    this._filter = temp[temp.Length - 1];
                    this._filter = HJCommon.Helper.ResourceHelper.Instance.GetString("DownLoadFileFormat") + "|*." + this._filter;
                }
            }
        }

        /// <summary>
        /// 过滤器
        /// </summary>
        public string Filter
        {
            set { this._filter = value; }
        }
        
        public DialogResult DialogResult
        {
            get { return this._dialogResult; }
        }

        #endregion

        #region 构造

        /// <summary>
        /// The title becomes the window caption and the subject is shown in the label above the
        /// bar.
        /// </summary>
        public FrmDownLoad(string title, string subject)
        {
            this.InitializeComponent();
            this.Text = title;
            this.hjTransparentLabel1.LabelText = subject;
        }

        #endregion

        #region 清理资源

        protected override void Dispose(bool disposing)
        {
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.hjPrograssBar1 = new HJMainUI.HJControls.HJPrograssBar();
            this.hjBaseButton1 = new HJMainUI.HJControls.HJBaseButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.hjTransparentLabel1 = new HJMainUI.HJControls.HJTransparentLabel();
            this.SuspendLayout();
            // 
            // hjPrograssBar1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBottomTop;
            appearance1.BackHatchStyle = Infragistics.Win.BackHatchStyle.DarkUpwardDiagonal;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.OutsideSolid;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            this.hjPrograssBar1.Appearance = appearance1;
            this.hjPrograssBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
            this.hjPrograssBar1.DefaultProperty = true;
            appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBottomTop;
            appearance5.ForeColor = System.Drawing.Color.Black;
            this.hjPrograssBar1.FillAppearance = appearance5;
            this.hjPrograssBar1.Location = new System.Drawing.Point(2, 32);
            this.hjPrograssBar1.Name = "hjPrograssBar1";
            this.hjPrograssBar1.Size = new System.Drawing.Size(326, 23);
            this.hjPrograssBar1.Step = 2;
            this.hjPrograssBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.hjPrograssBar1.TabIndex = 1;
            this.hjPrograssBar1.Text = "[Formatted]";
            // 
            // hjBaseButton1
            // 
            appearance8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(180)), ((System.Byte)(175)), ((System.Byte)(190)));
            appearance8.BackColorAlpha = Infragistics.Win.Alpha.Transparent;
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBottomTop;
            appearance8.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.hjBaseButton1.Appearance = appearance8;
            this.hjBaseButton1.ControlContainer = null;
            this.hjBaseButton1.DefaultProperty = true;
            this.hjBaseButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.hjBaseButton1.FlatMode = true;
            appearance2.BackColor = System.Drawing.Color.White;
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton1.HotTrackAppearance = appearance2;
            this.hjBaseButton1.ImeMode = System.Windows.Forms.ImeMode.On;
            this.hjBaseButton1.Location = new System.Drawing.Point(138, 68);
            this.hjBaseButton1.Name = "hjBaseButton1";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
            this.hjBaseButton1.PressedAppearance = appearance3;
            this.hjBaseButton1.ShowFocusRect = false;
            this.hjBaseButton1.Size = new System.Drawing.Size(62, 24);
            this.hjBaseButton1.SupportThemes = false;
            this.hjBaseButton1.TabIndex = 2;
            this.hjBaseButton1.Text = "取 消";
            this.hjBaseButton1.Click += new System.EventHandler(this.hjBaseButton1_Click);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // hjTransparentLabel1
            // 
            this.hjTransparentLabel1.BorderColor = System.Drawing.Color.Black;
            this.hjTransparentLabel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.hjTransparentLabel1.LabelText = "HJTransparentLabel";
            this.hjTransparentLabel1.Location = new System.Drawing.Point(2, 4);
            this.hjTransparentLabel1.Name = "hjTransparentLabel1";
            this.hjTransparentLabel1.Size = new System.Drawing.Size(326, 23);
            this.hjTransparentLabel1.TabIndex = 3;
            this.hjTransparentLabel1.Text = "hjTransparentLabel1";
            // 
            // FrmDownLoad
            // 
            this.AcceptButton = this.hjBaseButton1;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.CancelButton = this.hjBaseButton1;
            this.ClientSize = new System.Drawing.Size(330, 101);
            this.Controls.Add(this.hjTransparentLabel1);
            this.Controls.Add(this.hjBaseButton1);
            this.Controls.Add(this.hjPrograssBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDownLoad";
            this.Text = "FrmDownLoad";
            this.Load += new System.EventHandler(this.FrmDownLoad_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region 自定义委托

        /// <summary>
        /// These delegates let the worker thread run progress, finish and close steps on the UI
        /// thread through Invoke or BeginInvoke.
        /// </summary>
        private delegate void ChangePrograssStep(int maxNum);

        /// <summary>
        /// The CloseSelf delegate and the CloseSelf1 method close the form from the worker thread
        /// through BeginInvoke.
        /// </summary>
        private delegate void CloseSelf();

        private delegate void PerformStep();

        private delegate void DownloadFinish();

        #endregion

        #region 方法

        /// <summary>
        /// 异步处理下载
        /// </summary>
        private void DownLoad()
        {
            WebClient wClient = null;
            int i = 0, j = 0;
            FileStream fs = null;
            try
            {
                // On success the body runs once, because flag is cleared after the file is
                // written; on failure control leaves through the catch.
                while (flag)
                {
                    wClient = new WebClient();
                    // The entire response is held in memory before anything is written to disk.
                    byte[] dpBy = wClient.DownloadData(_url); ;
                    timer1.Stop();
                    int bytLength;
                    // The bar is rescaled to one step before writing plus one per chunk, e.g. 2500
                    // bytes gives 3 chunks, Maximum (3+1)*10 = 40, and 1+3 steps of 10 fill it
                    // exactly.
                    bytLength = ComputeByteCount(dpBy.Length);
                    this.hjPrograssBar1.Invoke(new ChangePrograssStep(this.ChangePrograssStep1), bytLength + 1);
                    this.hjPrograssBar1.Invoke(new PerformStep(this.PerformStep1));
                    
                    i = 0;
                    j = 0;
                    // The save dialog has already confirmed any overwrite, so an existing file is
                    // removed before it is recreated.
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                    fs = new FileStream(fileName, System.IO.FileMode.Create, FileAccess.Write);
                    i = 0;
                    for (; i < bytLength; i++)
                    {
                        // Worked example for 2500 bytes: i=2 seeks to 2048, and as the last chunk
                        // writes 2500-2048 = 452 bytes; empty data skips the loop and leaves an
                        // empty file.
                        j = i * BUFFERSIZE;
                        fs.Seek(j, System.IO.SeekOrigin.Begin);
                        if ((i + 1) < bytLength)
                            fs.Write(dpBy, j, BUFFERSIZE);
                        else
                            fs.Write(dpBy, j, dpBy.Length - (i * BUFFERSIZE));
                        this.hjPrograssBar1.Invoke(new PerformStep(this.PerformStep1));
                    }
                    fs.Flush();
                    fs.Close();
                    fs = null;
                    // Cleared before the UI is told the download finished, so closing afterwards
                    // does not prompt.
                    flag = false;
                    this.Invoke(new DownloadFinish(this.DownloadFinish1));
                }
            }
            catch
            {
                // When the form has already cleared flag, for example when OnClosing aborts the
                // thread, the exception is ignored and no error message is shown.
                if (!flag)
                    return;
                timer1.Stop();
                HJCommon.Helper.MsgBoxHelper.ShowErrorMessage("下载文件失败！");
                flag = false;
                // BeginInvoke queues the close without making the worker wait for the UI thread.
                this.BeginInvoke(new CloseSelf(this.CloseSelf1));
            }
        }

        /// <summary>
        /// Rounds up to whole 1024-byte chunks, e.g. 1024 gives 1, 1025 gives 2 and 0 gives 0.
        /// </summary>
        private int ComputeByteCount(long length)
        {
            int bytLength = 0;
            bytLength = int.Parse((length / 1024).ToString());
            if (length % 1024 > 0)
                bytLength++;
            return bytLength;
        }

        /// <summary>
        /// Clearing flag first makes OnClosing skip the confirmation prompt.
        /// </summary>
        private void CloseSelf1()
        {
            this.flag = false;
            this.Close();
        }

        private void ChangePrograssStep1(int maxNum)
        {
            this.hjPrograssBar1.Text = "";
            this.hjPrograssBar1.Value = this.hjPrograssBar1.Minimum;
            this.hjPrograssBar1.Maximum = maxNum * 10;
            this.hjPrograssBar1.Step = 10;
        }

        private void PerformStep1()
        {
            this.hjPrograssBar1.PerformStep();
        }

        /// <summary>
        /// While waiting for the server, the bar keeps stepping and wraps back to Minimum when it
        /// reaches Maximum.
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            this.hjPrograssBar1.Text = "正在联系服务器获取资源";
            this.hjPrograssBar1.PerformStep();
            if (this.hjPrograssBar1.Value >= this.hjPrograssBar1.Maximum)
                this.hjPrograssBar1.Value = this.hjPrograssBar1.Minimum;
        }

        /// <summary>
        /// Only the labels change; the button still just closes the form.
        /// </summary>
        private void DownloadFinish1()
        {
            this.hjPrograssBar1.Text = "下载完成";
            this.hjBaseButton1.Text = "确 定";
        }
        
        #endregion

        #region 事件

        private void FrmDownLoad_Load(object sender, System.EventArgs e)
        {
            WebRequest webRequest = null;
            try
            {
                // WebRequest.Create checks only the URL's form and scheme, without contacting the
                // server; any exception leaves webRequest null.
                webRequest = WebRequest.Create(_url);
            }
            catch{}

            if (webRequest == null)
            {
                this.flag = false;
                MessageBox.Show("下载路径不正确或者当前网路不可用，请稍候再试！", "5107网站伴侣系统提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Close();
                return;
            }

            this.saveFileDialog1.Filter = this._filter;
            this.saveFileDialog1.OverwritePrompt = true;
            if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
            {              
                fileName = this.saveFileDialog1.FileName;
                this.timer1.Start();
                // A background thread does not keep the process alive if the application exits
                // during a download.
                this._thread = new Thread(new ThreadStart(DownLoad));
                this._thread.IsBackground = true;
                this._thread.Start();
            }
            else
            {
                this.flag = false;
                this.Close();
            }
        }

        /// <summary>
        /// 结束时回收资源
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // While a download is running, answering No cancels the close; Yes clears flag so the
            // aborted worker's catch returns quietly.
            if (this.flag)
            {
                DialogResult result = MessageBox.Show("正在下载文件，是否确认退出？", "5107网站伴侣系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                this.flag = false;
            }
            try
            {
                if (this._thread != null)
                {
                    // The worker is aborted only while it is still alive. Errors from Abort
                    // are swallowed so closing always proceeds.
                    if (this._thread.IsAlive)
                        this._thread.Abort();
                    this._thread = null;
                }
            }
            catch{}
            base.OnClosing (e);
        }
        
        /// <summary>
        /// The button is both AcceptButton and CancelButton, and each click goes through OnClosing.
        /// </summary>
        private void hjBaseButton1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
