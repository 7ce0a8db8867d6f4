/*
 * Downloads updated program files from a remote update service, stages them under the user's local
 * application data folder, and later copies them over the installed program. DowloadFiles fetches
 * each listed file in chunks into memory streams, then SaveFiles checks their lengths, writes them
 * to the staging folder and records ServerVersion and DownLoadVersion in the app config.
 * ReplaceOldPrograme rebuilds the same file list from DownLoadVersion, checks that every staged
 * file is present with the server's length, copies each into the startup folder or its listed
 * subfolder, and then sets ProgrameVersion and DownLoadVersion to ServerVersion.
 */
using System;
using System.Configuration;
using System.IO;

namespace HJInAutoUpdate
{
	public class HJAutoLoad
	{
		 /// <summary>
		 /// Answers version and update queries. autoLoad is a second instance used for the file
		 /// transfers; it is set to null after a failure or a save and recreated by DowloadFiles
		 /// and ReplaceOldPrograme.
		 /// </summary>
		 private AutoLoad.HJAutoUpload auto = new HJInAutoUpdate.AutoLoad.HJAutoUpload();
		 private string[] fileList = null;
		 private MemoryStream [] streams= null;
		 private AutoLoad.HJAutoUpload autoLoad = new HJInAutoUpdate.AutoLoad.HJAutoUpload();
		 private decimal downloadSize = 0;
		 private string serverVersion =string.Empty;
		 /// <summary>
		 /// Chunk size from the service; each chunk is written at offset chunk index times this
		 /// value.
		 /// </summary>
		 private int bufferSize = 1024;
		 /// <summary>
		 /// Passed as the access type on every service call that takes one.
		 /// </summary>
		 private const int WEBSERVICETYPE =0;//通过Webservice访问；1为通过通讯方式访问；
		public string ServerVersion
		{
			get {return serverVersion;}
		}
			
		 /** 构造函数 */
		public HJAutoLoad()
		{
			serverVersion = auto.GetLastVersion();
			bufferSize = autoLoad.GetDownLoadSize(WEBSERVICETYPE);
		}
		/** 检查是否需要进行更新 */
		public bool NeedUpdate()
		{
			return auto.NeedUpdate(WEBSERVICETYPE);
		}

		public bool NeedShow(string localVersionNo)
		{
			// True only when the service returns a positive count for this local version.
			if(auto.NNeedShowInfor(localVersionNo) >0 )
				return true;
			else 
				return false;
		}

		public string GetServerVersion()
		{
			return serverVersion;
		}

		/** 载入资源 */
		public bool DowloadFiles()
		{
			string downLoadVer = System.Configuration.ConfigurationSettings.AppSettings["ServerVersion"].Trim();
			string localVersionNo = System.Configuration.ConfigurationSettings.AppSettings["ProgrameVersion"].Trim();
			try
			{
				serverVersion = auto.GetLastVersion();
				// Nothing to fetch when the recorded download version or the installed version
				// already matches the latest; this counts as success.
				if(downLoadVer.CompareTo(serverVersion)==0 || localVersionNo.CompareTo(serverVersion)==0)
					return true;
				autoLoad = new HJInAutoUpdate.AutoLoad.HJAutoUpload();			
				fileList = autoLoad.GetNewFiles(localVersionNo);
				downloadSize = (decimal)autoLoad.GetNeedUpdateFileSize(localVersionNo);
				if(fileList !=null)
				{
					streams = new MemoryStream [ fileList.Length];
					for(int i=0;i<fileList.Length;i++)
					{
						int toalCounts = 0;
						// Starts at 1 and is passed by reference to every chunk request for this
						// file.
						int startIndex =1;
						long fileLength=0;
						// Returns the chunk count and gives the full file length through
						// fileLength; a count of zero or less leaves an empty stream for that
						// file.
						toalCounts = autoLoad.GetByteCounts(fileList[i],WEBSERVICETYPE,out fileLength);
						if(toalCounts >0)
						{
						    streams[i] = new MemoryStream( );
							byte[] bytes = new byte[fileLength];
			                for(int j =0; j< toalCounts; j++)
							{
								byte [] bTmp = autoLoad.GetStreamByFileName(fileList[i],ref startIndex,toalCounts,WEBSERVICETYPE);
								// Places chunk j at j*bufferSize, so with 1024 chunk 2 starts at
								// byte 2048.
								streams[i].Seek(j*bufferSize,SeekOrigin.Begin);
								streams[i].Write(bTmp,0,int.Parse(bTmp.Length.ToString( )));
							}
						}
						else
							streams[i] = new MemoryStream();
					}
				}
			}
			catch
			{
				autoLoad=null;
				return false;
			}	
			// A null list means the service returned no files, which is treated as success without
			// saving.
			if(fileList != null)
				return SaveFiles(localVersionNo);
			else 
				return true;
		}
		/** 保存文件到本地 */
		private bool SaveFiles(string localVersionNo)
		{
			try
			{
				int i=0;
				i=0;
				for( ;i<fileList.Length;i++)
				{
					// Every stream must match the server's length before anything is written, so
					// one short download aborts the whole save.
					if(streams[i].Length != autoLoad.GetLengthByFileName(fileList[i],WEBSERVICETYPE))
						return false;
				}
				//得到用户临时文件夹
				string FilePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+"\\HJLiveChat\\";
				if(!Directory.Exists(FilePath))
					Directory.CreateDirectory(FilePath);
				//保存文件至上面的临时文件夹中
				i=0;
				for( ;i<streams.Length;i++)
				if(streams[i]!=null)
				{
					// Drops the part up to the first backslash: "bin\x.dll" becomes "x.dll"; a
					// name with no backslash stays whole.
					string localFile = CombineInside(FilePath, fileList[i].Substring(fileList[i].IndexOf("\\")+1));
					if(File.Exists(localFile))
						File.Delete(localFile);
					FileStream fs =File.Open(localFile,System.IO.FileMode.CreateNew,System.IO.FileAccess.Write);
					streams[i].WriteTo(fs);
					fs.Close();
					streams[i].Close();
				} 

				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				xmlDoc.Load( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile );
				System.Xml.XmlNode node = xmlDoc.SelectSingleNode(string.Format("//add[@key='{0}']", "ServerVersion"));
				// Records the version just staged so a later DowloadFiles call returns early.
				node.Attributes["value"].Value = serverVersion;

				// Stores the installed version so ReplaceOldPrograme can ask for the same file
				// list; the key is added under the first appSettings element if absent.
				node = xmlDoc.SelectSingleNode(string.Format("//add[@key='{0}']", "DownLoadVersion"));
				if(node ==null)
				{
					node = xmlDoc.CreateElement("add");
					System.Xml.XmlAttribute key = xmlDoc.CreateAttribute("key");
					System.Xml.XmlAttribute value = xmlDoc.CreateAttribute("value");
					key.Value="DownLoadVersion";
					value.Value = localVersionNo;
					node.Attributes.Append(key);
					node.Attributes.Append(value);
					System.Xml.XmlNode root = xmlDoc.GetElementsByTagName("appSettings")[0];
					root.AppendChild(node);
				}
				else
					node.Attributes["value"].Value = localVersionNo;
				xmlDoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				xmlDoc=null;
				autoLoad=null;
			}
			catch
			{
				autoLoad=null;
				return false;
			}


			return true;
		}

		public bool ReplaceOldPrograme()
		{
			try
			{
				string localVersionNo = System.Configuration.ConfigurationSettings.AppSettings["DownLoadVersion"].Trim();
				string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData)+"\\HJLiveChat\\";
				if(!Directory.Exists(filePath))
					return false;
				int i=0;
				int j=0;
				bool isCopy = false;
				autoLoad = new HJInAutoUpdate.AutoLoad.HJAutoUpload();
				fileList = autoLoad.GetNewFiles(localVersionNo);
				string [] files = Directory.GetFiles(filePath);
				// A listed file passes only if a staged file has the same name and the server's
				// length; a length mismatch or no match returns false before any copy.
				for(i=0;i<fileList.Length;i++)
				{
					isCopy = false;
					for(j=0;j<files.Length ;j++)
					{
						if(GetFileName(files[j]).CompareTo(fileList[i].Substring(fileList[i].IndexOf("\\")+1))==0)
						{
							if(GetFileLength(files[j])!=autoLoad.GetLengthByFileName(fileList[i],WEBSERVICETYPE))
							{
								isCopy=false;
								break;
							}
							isCopy=true;
						}
					}
					if(!isCopy)
						return isCopy;
				}
				// Target subfolders run in step with fileList by index; an empty entry means the
				// startup folder itself.
				string [] updateFiles = autoLoad.GetUpdateFilesPath(localVersionNo);
				for(i=0;i<fileList.Length;i++)
				{
					string name = fileList[i].Substring(fileList[i].IndexOf("\\")+1);
					string sourceFile = CombineInside(filePath, name);
					if(updateFiles[i]!="")
					{
						string targetFolder = CombineInside(System.Windows.Forms.Application.StartupPath, updateFiles[i]);
						CreateFolder(targetFolder);

						string targetFile = CombineInside(targetFolder, name);
						// Resets attributes such as read-only so the overwriting copy is not
						// refused.
						ChangeFileInfor(targetFile);
						File.Copy(sourceFile,targetFile,true);
					}
					else
					{
						string targetFile = CombineInside(System.Windows.Forms.Application.StartupPath, name);
						ChangeFileInfor(targetFile);
						File.Copy(sourceFile,targetFile,true);
					}
				}
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				string serverVer = System.Configuration.ConfigurationSettings.AppSettings["ServerVersion"].Trim();
				xmlDoc.Load( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile );
				// The config is changed only after every file has copied; any exception returns
				// false before this point.
				System.Xml.XmlNode node = xmlDoc.SelectSingleNode(string.Format("//add[@key='{0}']", "ProgrameVersion"));
				node.Attributes["value"].Value = serverVer;
				node = xmlDoc.SelectSingleNode(string.Format("//add[@key='{0}']", "DownLoadVersion"));
				node.Attributes["value"].Value = serverVer;
				xmlDoc.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				xmlDoc=null;
				return true;
			}
			catch
			{
				return false;
			}
		}
		private static string CombineInside(string baseFolder, string relativePath)
		{
			string basePath = Path.GetFullPath(baseFolder);
			if(!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
				basePath += Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
			// Throws when the resolved path leaves baseFolder: base "C:\a" with "..\b" gives
			// "C:\b", which does not start with "C:\a\". The added separator lets the base folder
			// itself pass.
			if(!(fullPath + Path.DirectorySeparatorChar).StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
				throw new IOException("Path is outside of " + basePath);
			return fullPath;
		}
		private string GetFileName(string filePath)
		{
			// Splits on backslash and the platform separator and keeps the last segment.
			string [] str = filePath.Split('\\', Path.DirectorySeparatorChar);
			return str[str.Length-1];
		}
		private long GetFileLength(string filePath)
		{
			// A missing file reports length 0.
			if(!File.Exists(filePath))
				return 0;
			System.IO.FileInfo fi = new FileInfo(filePath);
			return fi.Length;
		}
		private void ChangeFileInfor(string filePath)
		{
			if(!File.Exists(filePath))
				return;
			File.SetAttributes(filePath,FileAttributes.Normal);
		}
		private void CreateFolder(string folderPath)
		{
			// Errors are swallowed, so a folder that cannot be created surfaces later as a failed
			// copy.
			try
			{
				if(!Directory.Exists(folderPath))
					Directory.CreateDirectory(folderPath);
			}
			catch
			{}
		}
	}
}
