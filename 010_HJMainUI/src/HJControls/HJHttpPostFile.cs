/*
 * A file field for forms that lets the user pick a local file or view a stored one. The control
 * uploads, downloads or deletes that file over HTTP through a lazily created HttpPostManager. In
 * upload mode the button opens a file dialog that records the local path, size and posted name;
 * AsyncUploadFile then checks the file and runs UploadFile on a thread-pool thread through
 * delegate BeginInvoke. In view mode the button downloads the path in the text box to the temp
 * folder and opens it. Each operation raises BeginHttpPostWorking when it starts and
 * HttpPostWorkingCompleted when it ends, with an empty message on success or an error text on
 * failure, from the worker thread through FunctionUtility.InvokeEvents.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using HJCommon;
using HJCommon.Helper;
using System.Resources;
using System.Data;
using System.Web;
using Excel;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win;
using Infragistics.Win.Misc;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJHttpPostFile 的摘要说明。
	/// </summary>
	public class HJHttpPostFile : System.Windows.Forms.UserControl
	{

		#region Event

		public event BeginHttpPostWorkingEventHandler BeginHttpPostWorking;
		public event FileNameChangedEventHandler FileNameChanged;
		/// <summary>
		/// Raised with the operation type and a message that is empty on success.
		/// </summary>
		public event HttpPostWorkingCompletedEventHandler HttpPostWorkingCompleted;

		#endregion

		#region Method
        private HJTextBox txtPath;
        private HJBaseButton btnSelect;
        /// <summary>
        /// Full local path chosen in the file dialog. It stays empty until then, and while empty
        /// AsyncUploadFile does nothing.
        /// </summary>
        private string localFileName = string.Empty;
		/// <summary>
		/// Holds the name the server returns after a successful upload, or the value set through
		/// RemoteFileUrl.
		/// </summary>
		private string remoteFileName = string.Empty;
		private long fileKBSize = 0;
		/// <summary>
		/// True means the button browses for a file to upload; false means it downloads and opens
		/// the file named in the text box.
		/// </summary>
		private bool isUploadStatus = true;
        private System.Windows.Forms.ProgressBar progressBar;

		#region RemoteFileUrl 设置或获取远程文件名
		/// <summary>
		/// 设置或获取远程文件名
		/// </summary>
		public string RemoteFileUrl
		{
			get { return remoteFileName; }
			// The value is URL-decoded before it is stored, so "a%20b.doc" is kept as "a b.doc".
			set { remoteFileName =HttpUtility.UrlDecode(value); }
		}
		#endregion

		#region HttpPost 上传对象
		HJCommon.HttpPostManager httpPost;
		/// <summary>
		/// 上传对象
		/// </summary>
		public HJCommon.HttpPostManager HttpPost
		{
			get
			{
				// Created on first use and reused afterwards; it takes its submit address from the
				// system parameters at that moment.
				if (httpPost == null)
				{
					httpPost = new HJCommon.HttpPostManager();
					httpPost.FormSubmitUrl = HJSystemParams.SystemParams.Instance.FormSubmitUrl;
				}
				return httpPost;
			}
		}
		#endregion

		#region HttpPostLocalName 进行HttpPost操作的本地名称
		/// <summary>
		/// 进行HttpPost操作的本地名称
		/// </summary>
		public string HttpFileName
		{
			get
			{
				return this.txtPath.ControlText;
			}
			set
			{
				string ttt = this.txtPath.ControlText; 
				this.txtPath.ControlText = value;
			}
		}
		#endregion

		#region FileKBSize 返回上传文件的千字节数
		/// <summary>
		/// 返回上传文件的千字节数
		/// </summary>
		public long FileKBSize
		{
			get { return fileKBSize; }
		}
		#endregion

		#region AsyncUploadFile 异步执行上传
		private delegate void AsyncUploadFileEventHandler();
		private AsyncUploadFileEventHandler asyncUpload;
		/// <summary>
		/// 以异步方式开始执行上传操作
		/// </summary>
		public void AsyncUploadFile()
		{
			// With no file picked there is nothing to send, and no event is raised.
			if(localFileName=="")
				return;

			string err=CheckUploadFile();
			if(err.Length>0)
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.上传文件,err);
			else
			{
				AsyncUploadFileEventHandler asyncUpload = new AsyncUploadFileEventHandler(UploadFile);
				// The delegate itself is passed as the async state, so the callback can call
				// EndInvoke on the same instance.
				asyncUpload.BeginInvoke(new AsyncCallback(this.AsyncUploadFileCallback), asyncUpload);
			}
		}

		private void AsyncUploadFileCallback(IAsyncResult ar)
		{
			asyncUpload = (AsyncUploadFileEventHandler)ar.AsyncState;
			// UploadFile catches its own exceptions, so this does not throw when an upload fails.
			asyncUpload.EndInvoke(ar);
		}
		#endregion

		#region UploadFile 执行上传操作
		/// <summary>
		/// 执行上传操作
		/// </summary> 
		private void UploadFile()
		{
			try
			{
				this.OnBeginHttpPostWorking(EnumHttpPostType.上传文件);
				// Sends the local file under the displayed name and keeps the name the server
				// returns.
				this.remoteFileName = this.HttpPost.Upload(this.localFileName, this.HttpFileName);
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.上传文件, "");
			}
			catch
			{
				// Every failure is reported as one localized message; the exception details are
				// not passed on.
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.上传文件, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIUploadFileError"));
			}
		}
		#endregion

		#region AsyncDownloadFile 异步执行从服务器下载远程文件
		private delegate void AsyncDownloadEventHandler(string fileUrl);
		private AsyncDownloadEventHandler asyncDownload;
		/// <summary>
		/// 异步执行从服务器下载远程文件
		/// </summary>
		/// <param name="fileUrl">文件远程地址</param>
		public void AsyncDownloadFile(string fileUrl)
		{
			this.asyncDownload = new AsyncDownloadEventHandler(this.DownloadFile);
			this.asyncDownload.BeginInvoke(fileUrl, new AsyncCallback(this.AsyncDownloadCallback), this.asyncDownload);
		}

		private void AsyncDownloadCallback(IAsyncResult ar)
		{
			((AsyncDownloadEventHandler)ar.AsyncState).EndInvoke(ar);
			// Always raised with an empty message once DownloadFile returns. After a failure,
			// subscribers therefore receive the error completion first and then this one.
			this.OnHttpPostWorkingCompleted(EnumHttpPostType.下载文件, "");
		}
		#endregion

		#region DownloadFile 执行从服务器下载远程文件
		/// <summary>
		/// 执行从服务器下载远程文件
		/// </summary>
		/// <param name="fileUrl">文件远程地址</param>
		private void DownloadFile(string fileUrl)
		{
			try
			{
				this.OnBeginHttpPostWorking(EnumHttpPostType.下载文件);
				string fileDownLoadUrl = string.Empty;
                // The test reads the text box, not fileUrl. When the text contains no "http",
                // fileUrl is treated as a relative name under the download directory.
                if (this.txtPath.Text.IndexOf("http") == -1)//如果含有http说明是完整地址 不用加下载目录
                    fileUrl = HJSystemParams.SystemParams.Instance.SProSaveFileDownUrl + "/" + fileUrl;
                // The local copy goes into the temp folder, named after the text that follows the
                // last slash; for example, "docs/2/report.doc" becomes tempfolder\report.doc.
                fileDownLoadUrl = FunctionUtility.Instance.tempfolder + "\\" + Path.GetFileName(this.txtPath.Text.Substring(this.txtPath.Text.LastIndexOf('/') + 1));
                // When Download returns false, nothing is opened and no error is raised here; the
                // callback still reports completion.
                if (this.HttpPost.Download(fileUrl, fileDownLoadUrl))
				{
					try
					{
                        System.Diagnostics.Process.Start(fileDownLoadUrl);
					}
					catch
					{
						this.OnHttpPostWorkingCompleted(EnumHttpPostType.下载文件, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIOpenFileError"));
					}
				}
			}
			catch
			{
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.下载文件, HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIDownloadFileError"));
			}
		}
		#endregion

		#region AsyncDeleteFile 异步执行从服务器删除文件
		private delegate void AsyncDeleteFileEventHandler();
		private AsyncDeleteFileEventHandler asyncDelete;
		private string delFilaName;
		public void AsyncDeleteFile()
		{
			// The name is captured before the worker starts, so later edits to the text box do not
			// change which file is deleted.
			delFilaName = this.txtPath.ControlText;
			if (this.txtPath.ControlText != "")
			{
				this.asyncDelete = new AsyncDeleteFileEventHandler(this.DeleteFile);
				this.asyncDelete.BeginInvoke( new AsyncCallback(this.AsyncDeleteCallback), null);
			}
		}

		private void AsyncDeleteCallback(IAsyncResult ar)
		{
			try
			{
				// Rethrows any exception from DeleteFile, which is then reported through the
				// completion event with its message.
				this.asyncDelete.EndInvoke(ar);
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.删除文件, "");
			}
			catch (Exception ex)
			{
				this.OnHttpPostWorkingCompleted(EnumHttpPostType.删除文件, ex.Message);
			}
		}
		#endregion

		#region DeleteFile 执行从服务器删除文件
		private void DeleteFile()
		{
			try
			{
				this.OnBeginHttpPostWorking(EnumHttpPostType.删除文件);
				// Exceptions are rethrown so they reach the callback through EndInvoke.
				this.HttpPost.DeleteFileOnServer(delFilaName);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		#endregion

		#region CheckUploadFile 上传文件的检测
		/// <summary>
		/// 上传文件的检测
		/// </summary> 
		/// <returns></returns>
		public string CheckUploadFile()
		{
			string errMessage = "";
			// A case-insensitive substring test over the whole path, so "setup.EXE" and
			// "C:\tools.exe.d\notes.txt" are both rejected.
			if (localFileName.ToLower().IndexOf(".exe") != -1)
				errMessage = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIUploadFileExtensionError");
			return errMessage;
		}
		#endregion
		#region IsUploadStatus 设置或获取是否为上传状态
		/// <summary>
		/// 设置或获取是否为上传状态
		/// </summary>
		public bool IsUploadStatus
		{
			get
			{
				return this.isUploadStatus;
			}
			set
			{
				// In design mode the setter does nothing at all, so the value is not stored
				// either.
				if (!this.DesignMode)
				{
					if (value)
						this.btnSelect.Text = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUISearchFile");
					else
						this.btnSelect.Text = HJCommon.Helper.ResourceHelper.Instance.GetString("SMainUIViewFile");
					this.isUploadStatus = value;
				}
			}
		}
		#endregion

		#region IsCheckingEmpty 设置或获取是否检测控件文本为空

		/// <summary>
		/// 设置或获取是否检测控件文本为空
		/// </summary>
		public bool IsCheckingEmpty
		{
			get
			{
				return this.txtPath.IsCheckingEmpty;
			}
			set
			{
				this.txtPath.IsCheckingEmpty = value;
			}
		}

		#endregion

        #region IsEmpty 检测

		public bool IsEmpty
		{
			get { return this.txtPath.IsEmpty; }
		}
		#endregion

		#region btnSelect_Click 按钮事件
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if (isUploadStatus)
			{
				OpenFileDialog openFile = new OpenFileDialog();
				openFile.RestoreDirectory = true;

				if (openFile.ShowDialog() == DialogResult.OK)
				{
					localFileName = openFile.FileName;
					FileInfo fileInfo = new FileInfo(openFile.FileName);
					long fileBSize = fileInfo.Length;
					// Integer division rounds down: 1500 bytes gives 1 KB, and any file under 1024
					// bytes gives 0.
					fileKBSize = fileBSize / 1024;

					// The name actually posted is derived from the full path by FunctionUtility,
					// not taken from the dialog as is.
					this.HttpFileName = FunctionUtility.Instance.GetHttpPostFileName(openFile.FileName);
				}

			}
			else
				this.AsyncDownloadFile(this.txtPath.Text);
		}
		#endregion

		#endregion

        #region 窗体的设计器生成代码区域
        private System.ComponentModel.IContainer components = null;

		public HJHttpPostFile()
		{
			InitializeComponent();
		}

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

		#region Windows 窗体设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.txtPath = new HJMainUI.HJControls.HJTextBox();
            this.btnSelect = new HJMainUI.HJControls.HJBaseButton();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(167)))), ((int)(((byte)(191)))));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(249)))));
            this.txtPath.Appearance = appearance1;
            this.txtPath.BackColor = System.Drawing.SystemColors.Control;
            this.txtPath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.txtPath.CheckSpecialChar = false;
            this.txtPath.ColumnName = null;
            this.txtPath.ControlText = "";
            this.txtPath.DataType = HJMainUI.HJControls.HJDataType.String;
            this.txtPath.DefaultProperty = true;
            this.txtPath.EmptyErrMessage = "Can\'t Empty";
            this.txtPath.FlatMode = true;
            this.txtPath.IsCheckingEmpty = true;
            this.txtPath.Location = new System.Drawing.Point(2, 4);
            this.txtPath.Name = "txtPath";
            appearance2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.txtPath.NullTextAppearance = appearance2;
            this.txtPath.ReadOnly = true;
            this.txtPath.Size = new System.Drawing.Size(390, 19);
            this.txtPath.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.BackColor = System.Drawing.Color.White;
            appearance4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance4.BackColorAlpha = ((Infragistics.Win.Alpha)(((byte)(1))));
            appearance4.TextVAlign = Infragistics.Win.VAlign.Top;
            this.btnSelect.Appearance = appearance4;
            this.btnSelect.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2007RibbonButton;
            this.btnSelect.ControlContainer = null;
            this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelect.DefaultProperty = true;
            appearance5.BackColor = System.Drawing.Color.White;
            appearance5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(116)))), ((int)(((byte)(149)))), ((int)(((byte)(203)))));
            appearance5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnSelect.HotTrackAppearance = appearance5;
            this.btnSelect.Location = new System.Drawing.Point(398, 3);
            this.btnSelect.Name = "btnSelect";
            appearance3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            appearance3.BorderColor3DBase = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.btnSelect.PressedAppearance = appearance3;
            this.btnSelect.ShowFocusRect = false;
            this.btnSelect.Size = new System.Drawing.Size(75, 22);
            this.btnSelect.SupportThemes = false;
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "下载浏览";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(3, 26);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(389, 10);
            this.progressBar.TabIndex = 2;
            this.progressBar.Visible = false;
            // 
            // HJHttpPostFile
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtPath);
            this.Name = "HJHttpPostFile";
            this.Size = new System.Drawing.Size(476, 42);
            this.Load += new System.EventHandler(this.HJHttpPostFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
            this.ResumeLayout(false);

		}


		#endregion

        #endregion

        #region 自定义事件处理逻辑

		#region ftpManager_ProcessPercentageChanged 进度条通知
		/// <summary>
		/// 进度条通知
		/// </summary>
		/// <param name="percentage"></param>
		private void ftpManager_ProcessPercentageChanged(int percentage)
		{
			// ProgressBar.Value must lie between Minimum and Maximum (0 to 100 by default), or the
			// assignment throws.
			progressBar.Value = percentage;
			// The bar is visible only while work is in progress: 50 shows it, while 0 or 100 hides
			// it.
			if(percentage > 0 && percentage < 100)
                progressBar.Visible = true;
			else
                progressBar.Visible = false;
		}
		#endregion

		#region OnHttpPostWorkingCompleted 操作完成引发通知
		private void OnHttpPostWorkingCompleted( EnumHttpPostType operatorType ,  string errMsg)
		{
			if (HttpPostWorkingCompleted!=null)
			{
				// Arguments are passed in the order the handler takes them: operation type, then
				// message.
				FunctionUtility.Instance.InvokeEvents(HttpPostWorkingCompleted,new object[]{operatorType,errMsg});
			}
		}
		#endregion

		#region OnBeginHttpPostWorking 操作开始引发事件
		private void OnBeginHttpPostWorking( EnumHttpPostType operatorType)
		{
			if (BeginHttpPostWorking!=null)
			{
				FunctionUtility.Instance.InvokeEvents(BeginHttpPostWorking,new object[]{operatorType});
			}
		}
		#endregion

		#endregion

		private void HJHttpPostFile_Load(object sender, System.EventArgs e)
		{
			// Copies the parent's background, so the control must have a parent by the time it
			// loads.
			this.BackColor = this.Parent.BackColor;
		}
	}
}
