/*
 * Runs a WinForms update dialog. Its Load handler starts a worker thread that asks the upload
 * service object for the files newer than the local version and pulls each file in chunks into an
 * in-memory stream. Every progress-bar and label change goes back to the UI thread through Invoke
 * and the small private delegates. Once all files arrive, SaveFiles checks each stream length
 * against the server's figure, confirms every target stays inside a per-user staging folder,
 * writes the files, and records both versions in the application config file. The shared flag
 * marks a download or save in progress, and the Stop, Exit and closing handlers read it to ask for
 * confirmation and abort the thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using HJSystemParams;
namespace HJInAutoUpdate
{
	public class DownLoad : System.Windows.Forms.Form
	{
		/// <summary>
		/// Passed as the service type on every call to autoLoad.
		/// </summary>
		private const int WEBSERVICETYPE = 0;
		/// <summary>
		/// These delegate types exist only to carry label and progress-bar updates from the worker
		/// thread onto the UI thread through Control.Invoke.
		/// </summary>
		private delegate void ChangeStep();
		private delegate void PerfetStep();
		private delegate void ChangeText(string text);
		private delegate void ChangeLabel2Text( string text );
		private delegate void ExitUpdate();
		private delegate void ChangePrograssSize(int length,int prograssType);
		private delegate void ChangeSingle(string text);
		private delegate void ChangeTotal(string text);
		private delegate void ChangeStep2(double step);
		private delegate void PerfetStep2();
		private delegate void CloseWindow();
		private  System.Windows.Forms.Label label1;
		private  System.Windows.Forms.ProgressBar progressBar1;
		private  System.Windows.Forms.Button hjButton2;
		private  System.Windows.Forms.Button hjButton1;
		private  System.Windows.Forms.Label label2;
		private  System.Windows.Forms.ProgressBar progressBar2;
		private  System.Windows.Forms.Label label3;
		private  System.Windows.Forms.Label label4;
		private  System.Windows.Forms.Label label5;
		/// <summary>
		/// Created in DownLoad_Load; every server query goes through it.
		/// </summary>
		private  AutoLoad.HJAutoUpload        autoLoad;
		private System.Threading.Thread thread = null;
		/// <summary>
		/// Becomes true only after files are written and the config is updated. It is cleared when
		/// the user confirms leaving mid-download, so callers read it to learn whether the update
		/// finished.
		/// </summary>
		private  bool uploadFlag = false;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// fileList and streams are index-parallel: streams[i] holds the bytes for fileList[i].
		/// </summary>
		private string[] fileList  = null;
		private MemoryStream[] streams  = null;
		/// <summary>
		/// Step size for progressBar1, worked out by integer division of its Maximum by an item
		/// count.
		/// </summary>
		private double  db = 0;
		/// <summary>
		/// True while the worker is downloading or saving; Stop, Exit and OnClosing clear it.
		/// </summary>
		private bool   flag=false;
		private decimal downloadSize = 0;
		private DateTime beginDate;
		private string serverVersion = string.Empty;
		private string localVersion = string.Empty;
		/// <summary>
		/// Replaced in Load by the service's chunk size, and used as the byte offset for each
		/// chunk.
		/// </summary>
		private int bufferSize = 1024;
        private Form _mainForm = null;

		/// <summary>
		/// version is later written to the ServerVersion key, and currentVersion is both the
		/// version files are requested against and the value stored as DownLoadVersion.
		/// </summary>
		public DownLoad(string version,string currentVersion, Form mainForm)
		{
			InitializeComponent();
			this.serverVersion = version;
			this.localVersion= currentVersion;
            _mainForm = mainForm;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		public bool UploadFlag
		{
			get{ return uploadFlag;}
		}

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DownLoad));
			this.label1 = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.hjButton2 = new System.Windows.Forms.Button();
			this.hjButton1 = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(4, 94);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(276, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "正在联系服务器，以获取最新版本，请稍候......";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(6, 120);
			this.progressBar1.Maximum = 400;
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(343, 23);
			this.progressBar1.TabIndex = 3;
			// 
			// hjButton2
			// 
			this.hjButton2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hjButton2.Location = new System.Drawing.Point(118, 150);
			this.hjButton2.Name = "hjButton2";
			this.hjButton2.Size = new System.Drawing.Size(63, 23);
			this.hjButton2.TabIndex = 5;
			this.hjButton2.Text = "停 止";
			this.hjButton2.Click += new System.EventHandler(this.hjButton2_Click);
			// 
			// hjButton1
			// 
			this.hjButton1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.hjButton1.Location = new System.Drawing.Point(187, 150);
			this.hjButton1.Name = "hjButton1";
			this.hjButton1.Size = new System.Drawing.Size(63, 23);
			this.hjButton1.TabIndex = 6;
			this.hjButton1.Text = "退 出";
			this.hjButton1.Click += new System.EventHandler(this.hjButton1_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(4, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 17);
			this.label2.TabIndex = 8;
			this.label2.Text = "正在下载......";
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(6, 55);
			this.progressBar2.Maximum = 400;
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(343, 23);
			this.progressBar2.TabIndex = 9;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(350, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(29, 17);
			this.label3.TabIndex = 10;
			this.label3.Text = "100%";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(350, 125);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(29, 17);
			this.label4.TabIndex = 11;
			this.label4.Text = "100%";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(4, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(301, 17);
			this.label5.TabIndex = 12;
			this.label5.Text = "建议您进行本次升级，否则可能会造成您不能正常使用";
			// 
			// DownLoad
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(382, 183);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.progressBar2);
			this.Controls.Add(this.hjButton1);
			this.Controls.Add(this.hjButton2);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownLoad";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "5107网站伴侣自动升级";
			this.Load += new System.EventHandler(this.DownLoad_Load);
			this.ResumeLayout(false);

		}		
       
		/// <summary>
		/// Worker-thread body. It fetches the file list, downloads every file chunk by chunk into
		/// streams, and calls SaveFiles only if nothing cleared flag along the way.
		/// </summary>
		private void DowloadFiles()
		{
			int j,subIndex;
			double subLen;
			int readerLength;
			long length;
			int encoderLenth;
			byte[] byts;

			try
			{
				flag = true;
				// A null list means nothing to fetch, so both the download loop and SaveFiles are
				// skipped.
				fileList = this.autoLoad.GetNewFiles(localVersion);
				if(fileList != null)
				{		
					label4.Invoke(new ChangeTotal(this.ChangeTotal1),new object[]{"0%"});
					downloadSize = Convert.ToDecimal(this.autoLoad.GetNeedUpdateFileSize(localVersion));

					progressBar1.Invoke(new ChangePrograssSize(this.ChangePrograss1Size1),new object[]{fileList.Length,1});
					// Invoke waits for the UI thread, so Maximum already equals the file count
					// here; with 5 files db is 5/5 = 1, one step per file.
					db=progressBar1.Maximum/fileList.Length;
					progressBar1.Invoke(new ChangeStep(ChangeStep1));
					label1.Invoke(new ChangeText(this.ChangeText1),new object[]{"需要下载 "+Decimal.Round(downloadSize,0) +"KB("+fileList.Length.ToString()+"个文件)，已下载 "+Decimal.Round(this.GetDownLoadSize(),0)+"KB(0个文件)，请稍候..."});
					streams = new MemoryStream[fileList.Length];
					for(int i=0;i<fileList.Length;i++)
					{
						label3.Invoke(new ChangeSingle(this.ChangeSingle1),new object[]{"0%"});
						j = 0;
						subLen = 0;
						readerLength = 1;
						length = 0;
						// j is the number of chunks, and length comes back through out as the
						// file's byte length.
						j = this.autoLoad.GetByteCounts(fileList[i],WEBSERVICETYPE,out length);
						// The displayed name is the text after the first backslash of the server
						// path.
						label2.Invoke(new ChangeLabel2Text(this.ChangeLabel2Text1),new object[]{"正在下载 "+fileList[i].Substring(fileList[i].IndexOf("\\")+1)+"("+this.GetSizeByLength(length)+"KB)"});
						// A file reporting zero chunks still gets an empty stream, so SaveFiles
						// writes an empty file and its length check compares 0.
						if(j>0)
						{
							streams[i] = new MemoryStream();
							progressBar2.Invoke(new ChangePrograssSize(ChangePrograss1Size1),new object[]{j,2});
							// progressBar2.Maximum was just set to j, so this is j/j = 1, one step
							// per chunk.
							subLen  = progressBar2.Maximum/j;
							progressBar2.Invoke(new ChangeStep2(ChangeStep21),new object[]{subLen});

							for(subIndex=0;subIndex<j;subIndex++)
							{
								// readerLength is passed by ref so the service can carry the read
								// position from one call to the next.
								byts = this.autoLoad.GetStreamByFileName(fileList[i],ref readerLength,j,WEBSERVICETYPE);
								// Each chunk is written at subIndex*bufferSize; with a 1024
								// buffer, chunk 3 starts at byte 3072.
								streams[i].Seek((long)(subIndex*bufferSize),System.IO.SeekOrigin.Begin);
								streams[i].Write(byts,0,Int32.Parse(byts.Length.ToString()));
								progressBar2.Invoke(new PerfetStep2(PerfetStep21));
								label3.Invoke(new ChangeSingle(this.ChangeSingle1),new object[]{this.GetBili(streams[i].Length,length)});
							}
							label1.Invoke(new ChangeText(this.ChangeText1),new object[]{"需要下载 "+Decimal.Round(downloadSize,0) +"KB("+fileList.Length.ToString()+"个文件)，已下载 "+Decimal.Round(this.GetDownLoadSize(),0)+"KB("+(i+1).ToString()+"个文件)，请稍候..."});
							progressBar1.Invoke(new PerfetStep(PerfetStep1));
							// Overall percent is whole KB received so far against the total KB the
							// service reported.
							label4.Invoke(new ChangeTotal(this.ChangeTotal1),new object[]{this.GetBili((long)this.GetDownLoadSize(),(long)downloadSize)});
						}
						else
							streams[i] = new MemoryStream();
					}
				}
			}
			catch(Exception exc)
			{
				// Any failure clears flag, so SaveFiles is skipped and the closing handler does
				// not ask again.
				MessageBox.Show("升级过程中发生未知错误，请稍候再试！","5107网站伴侣系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				flag = false;
				string error = exc.Message.ToString();
				this.Close();
                
			}

			// Runs only if the list existed and no error or Stop press cleared flag.
			if(fileList != null && flag)
				this.SaveFiles();
		}
       
		private void ChangeText1(string parm)
		{
			label1.Text = parm;
		}

		/// <summary>
		/// The step comes from db but is forced to at least 1, and the bar is reset to its minimum.
		/// </summary>
		private void ChangeStep1()
		{
			progressBar1.Step=(int)db;
			if(progressBar1.Step ==0)
				progressBar1.Step = 1;
			progressBar1.Value=progressBar1.Minimum;
		}
		

		private void PerfetStep1()
		{
			progressBar1.PerformStep();
		}

		private void button2_Click(object sender, System.EventArgs e)
		{
			progressBar1.PerformStep();
		}


		/// <summary>
		/// Runs on the worker thread. Every check finishes before any file is written, so a failed
		/// check leaves the staging folder untouched.
		/// </summary>
		private void SaveFiles()
		{
			try
			{
				int i = 0;
				progressBar1.Invoke(new ChangePrograssSize(ChangePrograss1Size1),new object[]{streams.Length+3,1});
				// Worked example: with 4 files Maximum is 7, and db = 7/4 + 3 = 1 + 3 = 4.
				db=progressBar1.Maximum/streams.Length+3;
				progressBar1.Invoke(new ChangeStep(ChangeStep1));
				label1.Invoke(new ChangeText(this.ChangeText1),new object[]{"正在替换原有文件，请稍候..."});
				for(i=0;i<fileList.Length;i++)
				{
					// If any stream's length differs from the server's length, the whole save is
					// abandoned before writing.
					if(streams[i].Length != this.autoLoad.GetLengthByFileName(fileList[i],WEBSERVICETYPE))
					{
						MessageBox.Show("在下载更新版本过程中发生未知错误，请稍候再试......","5107网站伴侣系统提示");
						flag = false;
						this.Invoke(new CloseWindow(CloseWindow1));
						return;
					}
				}					
				progressBar1.Invoke(new PerfetStep(PerfetStep1));
				//更改为当前用户文件夹下的文件夹
                string upgradePath = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
                if (upgradePath == "")//Mono 没有此文件夹：改用 HJAutoLoad 暂存、ReplaceOldPrograme 读取的用户文件夹
                    upgradePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // The subfolder is added with a literal backslash separator.
                upgradePath += "\\HJLiveChat\\";

                if (!Directory.Exists(upgradePath))
                {
                    Directory.CreateDirectory(upgradePath);   
                }
				
				for(i=0;i<fileList.Length;i++)
				{
					// Every target path must resolve inside the staging folder; a name whose part
					// after the first backslash climbs out, for example through ".." segments,
					// stops the save.
					if(!IsInsideFolder(upgradePath, upgradePath + fileList[i].Substring(fileList[i].IndexOf("\\") + 1)))
					{
						MessageBox.Show("在下载更新版本过程中发生未知错误，请稍候再试......","5107网站伴侣系统提示");
						flag = false;
						this.Invoke(new CloseWindow(CloseWindow1));
						return;
					}
				}
				progressBar1.Invoke(new PerfetStep(PerfetStep1));
				for(i=0;i<streams.Length;i++)
				{
                    if (streams[i] != null)
                    {
                        // The old copy is deleted first because FileMode.CreateNew throws when the
                        // file exists.
                        if (System.IO.File.Exists(upgradePath + fileList[i].Substring(fileList[i].IndexOf("\\") + 1)))
                        {
                            System.IO.File.Delete(upgradePath + fileList[i].Substring(fileList[i].IndexOf("\\") + 1));
                        }                        

                        System.IO.FileStream fs = System.IO.File.Open(upgradePath + fileList[i].Substring(fileList[i].IndexOf("\\") + 1), System.IO.FileMode.CreateNew, System.IO.FileAccess.Write);
                        
						// WriteTo copies the whole buffer whatever the stream's Position is.
						streams[i].WriteTo(fs);
						fs.Close();
						streams[i].Close();
					}
					progressBar1.Invoke(new PerfetStep(this.PerfetStep1));
				}					
				//更改下载完成后刷新一下系统记录
				XmlDocument doc = new XmlDocument();
				// If the ServerVersion entry is missing, node is null and the next assignment
				// throws into the catch below.
				doc.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				XmlNode node;
				node=doc.SelectSingleNode(string.Format("//add[@key='{0}']","ServerVersion"));
                HJCommon.HJSession.Instance.LocalServerVersion = this.serverVersion;
				node.Attributes["value"].Value = this.serverVersion;
				node=doc.SelectSingleNode(string.Format("//add[@key='{0}']","DownLoadVersion"));
				// When absent, DownLoadVersion is added under the first appSettings element; it
				// stores the version that was installed before this update.
				if(node==null)
				{
					node = doc.CreateElement("add");
					XmlAttribute attr = doc.CreateAttribute("key");
					XmlAttribute attr1 = doc.CreateAttribute("value");
					attr.Value="DownLoadVersion";
					attr1.Value = this.localVersion;
					node.Attributes.Append(attr);
					node.Attributes.Append(attr1);
					XmlNode parentNode = doc.GetElementsByTagName("appSettings")[0];
					parentNode.AppendChild(node);
				}
				else
					node.Attributes["value"].Value = this.localVersion;


				doc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				doc = null;


                ConfigManager cfgMger = new ConfigManager();
                cfgMger.SetKeyValue("NNeedUpdate", "1");

				// flag is cleared before any close, so OnClosing will not prompt as if a download
				// were still running.
				flag = false;
				this.uploadFlag = true;
                if (MessageBox.Show(HJCommon.Helper.ResourceHelper.Instance.GetString(
                        "UpdateShowConfirm1"), HJSystemParams.SystemParams.Instance.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
                    // 关闭本对话框会中止本线程，所以先启动新程序；主窗体在本对话框关闭（不再被禁用）后才能关闭
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "HJLiveChat.exe"));
                    this.BeginInvoke(new MethodInvoker(delegate { this.Close(); this._mainForm.BeginInvoke(new MethodInvoker(this._mainForm.Close)); }));
				}
				else
				{
                    this.Invoke(new MethodInvoker(this.Close));
				}
			}
			catch(Exception E)
			{
                String error = E.ToString();
				// flag still true means the failure happened during the save; otherwise the dialog
				// was already being stopped or closed, and no message is shown.
				if(flag)
				{
					MessageBox.Show("在下载更新版本过程中发生未知错误，请稍候再试......","5107网站伴侣系统提示");
					flag = false;
					this.Invoke(new CloseWindow(CloseWindow1));
				}
				flag = false;
			}
		}
		
		/// <summary>
		/// Ends the message loops first and then launches the main executable from the startup
		/// folder.
		/// </summary>
		private void ExitUpdate1()
		{
			System.Windows.Forms.Application.ExitThread();
			System.Windows.Forms.Application.Exit();
			System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath+"\\HJLiveChat.Exe");
		}

		/// <summary>
		/// bufferSize is fetched before the thread starts, so every chunk offset uses the server's
		/// size.
		/// </summary>
		private void DownLoad_Load(object sender, System.EventArgs e)
		{
			this.BackColor = System.Drawing.Color.FromArgb(220,233,255);
			this.beginDate = DateTime.Now;
			label1.Text = "正在联系服务器，以获取最新版本，请稍候......";
			autoLoad = new HJInAutoUpdate.AutoLoad.HJAutoUpload();
			bufferSize = autoLoad.GetDownLoadSize(WEBSERVICETYPE);
			thread = new System.Threading.Thread(new ThreadStart(this.DowloadFiles));
			thread.Start();
		}



		/// <summary>
		/// During a download the user must confirm; answering No cancels the close. The thread is
		/// aborted only while running or waiting, and stream references are dropped.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{		
			if(flag)
			{
                if (MessageBox.Show("正在下载更新版本，是否退出？", "5107网站伴侣系统提示", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.No)
				{
					e.Cancel = true;
					return;
				}
				uploadFlag = false;
			}
			flag = false;
			if(thread!=null)
			{
				if(thread.ThreadState==System.Threading.ThreadState.Running||thread.ThreadState==System.Threading.ThreadState.WaitSleepJoin)
					thread.Abort();
				thread = null;
			}
			if(streams!=null)
			{
				for(int i=0;i<streams.Length;i++)
					streams[i] = null;
			}
		}
		
		private void CloseWindow1()
		{
			this.Close();
		}
 
		/// <summary>
		/// Sums whole KB per stream. A 1500-byte stream counts as 1 KB because length/1024 is
		/// integer division, and null entries for files not yet started count 0.
		/// </summary>
		private decimal GetDownLoadSize()
		{
			if(streams!=null)
			{
				decimal size = 0;
				for(int i=0;i<streams.Length;i++)
					size = size + Convert.ToDecimal(this.GetMBySize(streams[i]));
				return size;
			}
			else
				return 0;
		}
		
		private double GetMBySize(MemoryStream stream)
		{
			if(stream !=null)
			{
				return Convert.ToDouble(stream.Length/1024);
			}
			else return 0;
		}
		/// <summary>
		/// Stop clears flag and aborts the worker but keeps the dialog open. It also aborts when
		/// the thread state is Background.
		/// </summary>
		private void hjButton2_Click(object sender, System.EventArgs e)
		{
			flag = false;
			if(this.thread!=null)
			{
				if(this.thread.ThreadState==System.Threading.ThreadState.Running || this.thread.ThreadState==System.Threading.ThreadState.WaitSleepJoin || this.thread.ThreadState==System.Threading.ThreadState.Background)
					this.thread.Abort();
				thread = null;
			}
			MessageBox.Show("5107网站伴侣自动升级被停止！","5107网站伴侣系统提示",MessageBoxButtons.OK,MessageBoxIcon.Warning);

		}

		/// <summary>
		/// Same confirmation and abort as OnClosing. flag is cleared before Close, so OnClosing
		/// does not ask a second time.
		/// </summary>
		private void hjButton1_Click(object sender, System.EventArgs e)
		{
			if(flag)
			{
                if (MessageBox.Show("正在下载更新版本，是否退出？", "5107网站伴侣系统提示",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return ;
				}
				uploadFlag = false;
			}
			flag = false;
			if(thread!=null)
			{
				if(thread.ThreadState==System.Threading.ThreadState.Running||thread.ThreadState==System.Threading.ThreadState.WaitSleepJoin)
					thread.Abort();
				thread = null;
			}
			this.Close();
		}
		/// <summary>
		/// Resets attributes such as read-only to Normal; a missing file is ignored.
		/// </summary>
		private void ChangeFileInfor(string filePath)
		{
			if(!System.IO.File.Exists(filePath))
				return;
			System.IO.File.SetAttributes(filePath,System.IO.FileAttributes.Normal);
		}


		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("iexplore.exe","http://www.misavel.example");
		}
		private void ChangeLabel2Text1(string text)
		{
			label2.Text = text;
		}
		/// <summary>
		/// Same as ChangeStep1 but takes the step as an argument, which is also forced to at least
		/// 1.
		/// </summary>
		private void ChangeStep21(double step)
		{
			progressBar2.Step=(int)step;
			if(progressBar2.Step ==0)
				progressBar2.Step = 1;
			progressBar2.Value=progressBar2.Minimum;
		}
		private void PerfetStep21()
		{
			progressBar2.PerformStep();
		}
		/// <summary>
		/// Truncates to whole KB, so 2047 bytes gives 1.
		/// </summary>
		private int GetSizeByLength(long length)
		{
			double size = Convert.ToDouble(length/1024);
			return (int)size;
		}
		/// <summary>
		/// Rounded percentage, so 512 of 2048 gives "25%". A zero down throws DivideByZeroException
		/// from decimal division.
		/// </summary>
		private string GetBili(long up,long down)
		{
			decimal size;
			size = Convert.ToDecimal(up)/Convert.ToDecimal(down);
			size = size * 100;
			return Math.Round(size,0).ToString()+"%";
		}
		private void ChangeSingle1(string text)
		{
			label3.Text = text;
		}
		private void ChangeTotal1(string text)
		{
			label4.Text = text;
		}
		/// <summary>
		/// Type 1 targets the overall bar and type 2 the per-file bar; any other value changes
		/// nothing.
		/// </summary>
		private void ChangePrograss1Size1(int length,int prograssType)
		{
			if(prograssType==1)
				progressBar1.Maximum =length;
			if(prograssType==2)
				progressBar2.Maximum =length;
		}				
		
		/// <summary>
		/// The separator is appended so that a root "C:\x\HJ" does not match a sibling such as
		/// "C:\x\HJX\f"; the comparison ignores case.
		/// </summary>
		private static bool IsInsideFolder(string folderPath, string filePath)
		{
			string root = Path.GetFullPath(folderPath);
			if(!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
				root += Path.DirectorySeparatorChar;
			return Path.GetFullPath(filePath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Any failure while creating the folder is swallowed silently.
		/// </summary>
		private void CreateFolder(string folderPath)
		{
			try
			{
				if(!System.IO.Directory.Exists(folderPath))
					System.IO.Directory.CreateDirectory(folderPath);
			}
			catch
			{
                
			}

		}
	}
}
