/*
 * Lets the user pick a local file and send it to a configured FTP server, or fetch and open the
 * server file named in the read-only path box, or delete that file. The button acts as a file
 * picker while IsUploadStatus is true and as a download-and-open trigger otherwise. Upload,
 * download and delete each run their worker through a delegate's BeginInvoke, raise
 * BeginFtpWorking at the start, and raise FtpWorkingCompleted with an empty string on success or a
 * message on failure. The picked local path and its size in KB stay in fields between the picker
 * and the later upload call, while the server name lives in the text box.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using HJSystemParams;
using HJCommon.Helper;
using HJCommon;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJUploadFile의 요약 설명입니다.
	/// </summary>
	public class HJUploadFile : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Backing delegate for BeginFtpWorking; add and remove lock on the instance so
		/// subscriptions from different threads don't lose each other.
		/// </summary>
		private BeginFtpWorkingEventHandler beginFtpWorking;

		/// <summary>
		/// Ftp 작업이 시작될때 발생합니다.
		/// </summary>
		public event BeginFtpWorkingEventHandler BeginFtpWorking
		{
			add
			{
				lock(this)
				{
					beginFtpWorking+=value;
				}
			}
			remove
			{
				lock(this)
				{
					beginFtpWorking-=value;
				}
			}
		}
		private FileNameChangedEventHandler fileNameChanged;

		/// <summary>
		/// 업로드 파일이름이 변경될때 발생한다.
		/// </summary>
		public event FileNameChangedEventHandler FileNameChanged
		{
			add
			{
				lock(this)
				{
					fileNameChanged+=value;
				}
			}
			remove
			{
				lock(this)
				{
					fileNameChanged-=value;
				}
			}
		}
		/// <summary>
		/// 해당 Ftp 작업이 완료됐을때 발생합니다.
		/// </summary>
		private FtpWorkingCompletedEventHandler ftpWorkingCompleted;

		public event FtpWorkingCompletedEventHandler FtpWorkingCompleted
		{
			add
			{
				lock(this)
				{
					ftpWorkingCompleted+=value;
				}
			}
			remove
			{
				lock(this)
				{
					ftpWorkingCompleted-=value;
				}
			}
		}

		/// <summary>
		/// Size of the picked local file in whole KB, set in btnSelect_Click and compared against
		/// the server limit in CheckUploadFile.
		/// </summary>
		private long fileKBSize = 0;

		private bool isUploadStatus = true; //현재 파일 등록 상태인지?

		private HJUploadFile.AsyncUploadFileEventHandler asyncUpload;
		private HJUploadFile.AsyncDownloadEventHandler asyncDownload;
		private HJUploadFile.AsyncDeleteFileEventHandler asyncDelete;
		private string localFileName;

		private FtpManager ftp;

		private HJTextBox txtPath;
		private HJBaseButton btnSelect;
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public HJUploadFile()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// 사용하는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the FtpManager on first access from the provisioning FTP settings and returns the
		/// same instance afterward, so settings are read only once per control.
		/// </summary>
		public FtpManager Ftp
		{
			get
			{
				if(ftp==null)
				{
					FtpSettings ftpSetting  =LiveChatConfig.GetProvisionFileFtp();

					ftp = new FtpManager();
					ftp.FtpHost = ftpSetting.FtpHost;
					ftp.FtpPort = ftpSetting.FtpPort;
					ftp.FtpFolder = ftpSetting.FtpFolder;
					ftp.UserName = ftpSetting.Username ;
					ftp.Password = ftpSetting.Password;
					ftp.MaxUploadKBSize = ftpSetting.MaxFileKBSize;
				}
				return ftp;
			}
		}
		/// <summary>
		/// FTP에 저장된 파일 이름
		/// </summary>
		public string FtpFileName
		{
			get
			{
				return txtPath.ControlText;
			}
			set
			{
				// The old name is read before overwriting so FileNameChanged receives (old, new);
				// the event fires even when both are equal.
				string oldFileName = txtPath.ControlText; //변경이전 FTP파일 이름.
				txtPath.ControlText=value;

				if(fileNameChanged!=null)
				{
					fileNameChanged(oldFileName,value);
				}
			}
		}

		public long FileKBSize
		{
			get
			{
				return fileKBSize;
			}
		}
		/// <summary>
		/// 서버에 파일을 업로드한다.
		/// </summary>
		public void AsyncUploadFile()
		{
			// With no file picked, nothing happens and no event is raised.
			if(string.IsNullOrEmpty(localFileName))
				return ;

			string checkMessage= CheckUploadFile();
			// A failed check is reported through FtpWorkingCompleted without starting any
			// transfer.
			if(checkMessage.Length>0)
			{
				OnFtpWorkingCompleted(EnumFtpType.上传文件,checkMessage);
				return;
			}

			AsyncUploadFileEventHandler uploadHandler = new AsyncUploadFileEventHandler(UploadFile);
			// The delegate itself is passed as the state so the callback can call EndInvoke on it.
			uploadHandler.BeginInvoke(new AsyncCallback(AsyncUploadFileCallback),uploadHandler);
		}
		private void AsyncUploadFileCallback(IAsyncResult ar)
		{
			asyncUpload = (AsyncUploadFileEventHandler)ar.AsyncState;
			asyncUpload.EndInvoke(ar);
		}
		private void UploadFile()
		{
			try
			{
				OnBeginFtpWorking(EnumFtpType.上传文件);
				// Uploads to the path box's Text as the server file name.
				Ftp.Upload(localFileName,txtPath.Text);
			}
			catch
			{
				OnFtpWorkingCompleted(EnumFtpType.上传文件,ResourceHelper.Instance.GetString("SMainUIUploadFileError"));
				return;
			}
			OnFtpWorkingCompleted(EnumFtpType.上传文件,"");
		}

		/// <summary>
		/// 서버에서 파일을 다운로드한다.
		/// </summary>
		/// <param name="openFile">파일을 다운로드받고 그 파일을 열지?</param>
		public void AsyncDownloadFile(bool openFile)
		{
			asyncDownload= new AsyncDownloadEventHandler(DownloadFile);
			asyncDownload.BeginInvoke(openFile,new AsyncCallback(AsyncDownloadCallback),asyncDownload);
		}

		private void AsyncDownloadCallback(IAsyncResult ar)
		{
			((AsyncDownloadEventHandler)ar.AsyncState).EndInvoke(ar);
		}
		private void DownloadFile(bool openFile)
		{
			try
			{
				OnBeginFtpWorking(EnumFtpType.下载文件);
				// The local copy goes to the temp folder, prefixed by the short time with colons
				// removed; at 14:05 a server file a/report.doc becomes 1405report.doc.
				string localFileName =FunctionUtility.Instance.tempfolder+"\\"+DateTime.Now.ToShortTimeString().Replace(":","")+Path.GetFileName(txtPath.Text);
				//로컬파일의 이름은 현재시간+서버파일이름

				bool isSuccess = Ftp.Download(txtPath.Text,localFileName);
				if(isSuccess)
				{
					if(openFile)
					{
						try
						{
							System.Diagnostics.Process.Start(localFileName);
						}
						catch
						{
							OnFtpWorkingCompleted(EnumFtpType.下载文件,ResourceHelper.Instance.GetString("SMainUIOpenFileError"));
							return;
						}
					}
				}					
			}
			catch
			{
				OnFtpWorkingCompleted(EnumFtpType.下载文件,ResourceHelper.Instance.GetString("SMainUIDownloadFileError"));
				return;
			}
			OnFtpWorkingCompleted(EnumFtpType.下载文件,"");
		}
	
		private string delFilaName;
		public void AsyncDeleteFile()
		{
			// The name is captured before the worker starts so DeleteFile uses it even if the box
			// changes meanwhile; an empty box starts nothing and raises no event.
			delFilaName = txtPath.ControlText;
			if(txtPath.ControlText!="")
			{
				asyncDelete = new AsyncDeleteFileEventHandler(DeleteFile);
				// No state is passed; the callback ends the call through the asyncDelete field,
				// and exceptions from DeleteFile surface there at EndInvoke.
				asyncDelete.BeginInvoke(new AsyncCallback(AsyncDeleteCallback),null);
			}
		}
		private void AsyncDeleteCallback(IAsyncResult ar)
		{
			try
			{
				asyncDelete.EndInvoke(ar);
			}
			catch(Exception ex)
			{
				OnFtpWorkingCompleted(EnumFtpType.删除文件,ex.Message);
				return;
			}
			OnFtpWorkingCompleted(EnumFtpType.删除文件,"");
		}
		public void DeleteFile()
		{
			try
			{
				OnBeginFtpWorking(EnumFtpType.删除文件);
				
				Ftp.DeleteFileOnServer(delFilaName);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		public string CheckUploadFile()
		{
			string ret = "";
			// The match is case-insensitive and anywhere in the path, so both a.EXE and a.exe.txt
			// are refused.
			if(localFileName.ToLower().IndexOf(".exe")!=-1)
				ret = ResourceHelper.Instance.GetString("SMainUIUploadFileExtensionError");
			// If both checks fail, the size message wins because it is assigned last; a size equal
			// to the limit passes. Reading Ftp here also creates the manager that the message then
			// reads through the ftp field.
			if(fileKBSize>Ftp.MaxUploadKBSize)
				ret = ResourceHelper.Instance.GetString("SMainUIMaxFileSize",ftp.MaxUploadKBSize.ToString());
			
			return ret;
		}
		#region foco 조정용
		public bool IsUploadStatus
		{
			set
			{
				// In design mode the setter does nothing, not even storing the flag.
				if(!DesignMode)
				{
					if(value)
						btnSelect.Text = ResourceHelper.Instance.GetString("SMainUISearchFile");
					else
						btnSelect.Text = ResourceHelper.Instance.GetString("SMainUIViewFile");
					isUploadStatus = value;
				}
			}
			get
			{
				return isUploadStatus;
			}
		}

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

		public bool IsEmpty
		{
			get
			{
				return this.txtPath.IsEmpty;
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.txtPath = new HJTextBox();
			this.btnSelect = new HJBaseButton();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).BeginInit();
			this.SuspendLayout();
			// 
			// txtPath
			// 
			this.txtPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
			appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
			this.txtPath.Appearance = appearance1;
			this.txtPath.BackColor = System.Drawing.SystemColors.Control;
			this.txtPath.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
			this.txtPath.CheckSpecialChar = false;
			this.txtPath.ColumnName = null;
			this.txtPath.ControlText = "";
			this.txtPath.DataType = HJDataType.String;
			this.txtPath.DefaultProperty = true;
			this.txtPath.EmptyErrMessage = "Can\'t Empty";
			this.txtPath.FlatMode = true;
			this.txtPath.IsCheckingEmpty = true;
			this.txtPath.Location = new System.Drawing.Point(2, 4);
			this.txtPath.Name = "txtPath";
			appearance2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			appearance2.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.txtPath.NullTextAppearance = appearance2;
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(390, 19);
			this.txtPath.TabIndex = 0;
			// 
			// btnSelect
			// 
			this.btnSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance3.BackColor = System.Drawing.Color.White;
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance3.BackColorAlpha = Infragistics.Win.Alpha.Opaque;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.btnSelect.Appearance = appearance3;
			this.btnSelect.ButtonStyle = ((Infragistics.Win.UIElementButtonStyle)(16));
			this.btnSelect.ControlContainer = null;
			this.btnSelect.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSelect.DefaultProperty = true;
			appearance4.BackColor = System.Drawing.Color.White;
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(116)), ((System.Byte)(149)), ((System.Byte)(203)));
			appearance4.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance4.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.btnSelect.HotTrackAppearance = appearance4;
			this.btnSelect.Location = new System.Drawing.Point(398, 3);
			this.btnSelect.Name = "btnSelect";
			appearance5.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			appearance5.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(224)), ((System.Byte)(192)));
			this.btnSelect.PressedAppearance = appearance5;
			this.btnSelect.ShowFocusRect = false;
			this.btnSelect.Size = new System.Drawing.Size(75, 22);
			this.btnSelect.SupportThemes = false;
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "下载浏览";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(3, 26);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(389, 10);
			this.progressBar1.TabIndex = 2;
			this.progressBar1.Visible = false;
			// 
			// HJUploadFile
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.txtPath);
			this.Name = "HJUploadFile";
			this.Size = new System.Drawing.Size(476, 42);
			this.Load += new System.EventHandler(this.HJUploadFile_Load);
			((System.ComponentModel.ISupportInitialize)(this.txtPath)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void HJUploadFile_Load(object sender, System.EventArgs e)
		{
			// Takes on the parent's background at load; this needs the control to have a parent by
			// then.
			this.BackColor = this.Parent.BackColor;
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if(isUploadStatus)
			{
				OpenFileDialog ofd = new OpenFileDialog();
				ofd.RestoreDirectory = true;
				if(ofd.ShowDialog()==DialogResult.OK)
				{
					//로컬파일.
					localFileName = ofd.FileName;
					long bytes = new FileInfo(localFileName).Length;
					// Integer division truncates: 1,500 bytes gives 1 KB, and files under 1,024
					// bytes give 0.
					fileKBSize = bytes /1024;
					FtpFileName =FunctionUtility.Instance.GetFtpFileName(ofd.FileName) ;
				}
			}
			else
			{
				// Outside upload mode the button downloads the server file and opens it.
				AsyncDownloadFile(true);
			}
		}

		private void ftpManager_ProcessPercentageChanged(int percentage)
		{
			progressBar1.Value = percentage;
			// The bar is shown only strictly between 0 and 100, so both the start and the finish
			// hide it.
			if(percentage >0 && percentage <100)
				progressBar1.Visible = true;
			else
				progressBar1.Visible = false;
		}
		private void OnFtpWorkingCompleted(EnumFtpType operatorType,string errMsg)
		{
			if(ftpWorkingCompleted!=null)
			{
				FunctionUtility.Instance.InvokeEvents(ftpWorkingCompleted,operatorType,errMsg);
			}
		}
		private void OnBeginFtpWorking(EnumFtpType operatorType)
		{
			if(beginFtpWorking!=null)
			{
				FunctionUtility.Instance.InvokeEvents(beginFtpWorking,operatorType);
			}
		}
		private delegate void AsyncDeleteFileEventHandler();
		private delegate void AsyncDownloadEventHandler(bool openFile);
		private delegate void AsyncUploadFileEventHandler();
	}
}
