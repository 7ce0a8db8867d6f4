/*
 * Caches objects keyed by CacheObjectType in a Hashtable and, for the types IsLocalCacheType
 * lists, also as serialized files under <StartupPath>\LiveChatProfile. Each entry's key is its
 * file path from GetCacheFileName. LoginSettings sits directly in the profile folder and is shared
 * by all companies, while every other type goes into a subfolder named after HJSession's
 * CompanyName. Add writes the file, then updates memory. GetData serves memory first and otherwise
 * reads the file, caching whatever it gets, even null. Remove deletes both the file and the memory
 * entry.
 */
using System;
using System.Collections;
using HJFramework;
using System.IO;
using HJCommon.HJEnum;
using System.Windows.Forms ;


namespace HJCommon.Helper
{
	/// <summary>
	/// 该类用来维护Session缓存
	/// </summary>
	public class CacheHelper
	{
		private CacheHelper()
		{
			directoryName = Application.StartupPath+"\\LiveChatProfile";
			cacheCollection = new Hashtable();
		}

		#region 属性
		private static CacheHelper instance;
		private Hashtable cacheCollection;
		public static CacheHelper Instance 
		{
			get
			{
				if(instance == null)
					instance = new CacheHelper();
				return instance;
			}
		}
		#endregion

		/// <summary>
		/// currCompanyDir remembers the last company folder prepared, so CreateCompanyDirectory
		/// only touches the file system when the company changes.
		/// </summary>
		public string directoryName  = "";
		public string currCompanyDir = "";

		#region private method
		//创建存放文件的目录
		private void CreateDirectory(string dirName)
		{
			if(!Directory.Exists(dirName) )
				Directory.CreateDirectory(dirName);
		}

		private void CreateCompanyDirectory()
		{
			// For company C1 this gives <StartupPath>\LiveChatProfile\C1.
			string tempDir = directoryName+"\\"+HJSession.Instance.Credential.CompanyName;
			if(currCompanyDir != tempDir)
			{
				if(!Directory.Exists(tempDir)) 
					Directory.CreateDirectory(tempDir);
				currCompanyDir = tempDir;
			}
		}

		#endregion

		#region 数据添加管理
		/// <summary>
		/// 添加缓存
		/// </summary>
		/// <param name="cacheType"></param>
		/// <param name="value"></param>
		public void Add(CacheObjectType cacheType,object value)
		{
			// Null values are ignored: no file is written and any existing memory entry is kept.
			if(value != null )
			{
				string fileName =	GetCacheFileName(cacheType);
				// The file is written before memory is updated, so an exception from WriteToFile
				// leaves the Hashtable unchanged.
				if( IsLocalCacheType(cacheType))
					WriteToFile(value,fileName);
				AddToHashtable(fileName,value);					
			}
		}

		#region
		/// <summary>
		/// 此方法用于判断是否需要将对象缓存到本地
		/// </summary>
		/// <param name="cachetype"></param>
		/// <returns></returns>
		private bool IsLocalCacheType(CacheObjectType cachetype)
		{
			switch(cachetype)
			{
				case CacheObjectType.LoginSettings:
					return true;
				case CacheObjectType.DataSetDepartment:
					return true;
				case CacheObjectType.DataSetOperDept:
					return true;
				case CacheObjectType.DataSetOperator:
					return true;
				case CacheObjectType.DataSetMonitorPage:
					return true;
				case CacheObjectType.DataSetCallerStick:
					return true;
				case CacheObjectType.OpratorListSetting:
					return true;
				case CacheObjectType.DataSetDataVersion:
					return true;
				case CacheObjectType.DataSetPersonalSettings:
					return true;
				case CacheObjectType.DataSetProvisionMessage:
					return true;
				case CacheObjectType.DataSetShortcut:
					return true;
				default :
					return false;
			}
		}
		#endregion


		/// <summary>
		/// 获取数据
		/// </summary>
		/// <param name="cacheType"></param>
		/// <returns></returns>
		public object GetData(CacheObjectType cacheType)
		{
			string fileName =	GetCacheFileName(cacheType);
			// The Hashtable indexer gives null for a missing key, so both a miss and a stored null
			// lead to a file read.
			object result = cacheCollection[fileName];

			if(result != null)
				return result;
			else
			{
				// A null result from ReadFromFile (file missing, empty or unreadable) is also
				// stored, and the next GetData reads the file again.
				result = ReadFromFile(fileName);
				AddToHashtable(fileName,result);
				return result;
			}

		}

		/// <summary>
		/// 保持缓存同步
		/// </summary>
		/// <param name="key"></param>
		/// <param name="value"></param>
		private void AddToHashtable(string key,object value)
		{
			// Hashtable.Add throws on an existing key, so existing keys are overwritten through
			// the indexer instead.
			if(cacheCollection.ContainsKey(key))
			{
				cacheCollection[key] = value;
			}
			else
			{
				cacheCollection.Add(key,value);
			}
		}


		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="cacheType"></param>
		public void Remove(CacheObjectType cacheType)
		{
			string fileName =	GetCacheFileName(cacheType);
			// File.Delete does not throw when the file does not exist, and GetCacheFileName has
			// already created the folder.
			DeleteFile(fileName);
			cacheCollection.Remove(fileName);
		}
		#endregion 数据管理


		#region 写数据到文件
		/// <summary>
		/// 写对象到文件
		/// </summary>
		/// <param name="itemToWrite"></param>
		/// <param name="fileName"></param>
		protected void WriteToFile(object itemToWrite,string fileName)
		{
			try
			{
				// FileMode.Create truncates any existing file. When serialization yields null
				// bytes, the file is left empty, and ReadFromFile treats an empty file as null.
				using (FileStream fs = new FileStream(fileName,FileMode.Create,FileAccess.Write,FileShare.ReadWrite) )
				{
					byte[] vBytes = SerializationUtility.ToBytes(itemToWrite);
					if (vBytes != null)
						fs.Write(vBytes,0,vBytes.Length);

				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// 文件里读对象
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		protected object ReadFromFile(string fileName)
		{
			if(! File.Exists(fileName)) return null;
			object vObject;
			try
			{
				using (FileStream fs = new FileStream(fileName,FileMode.Open,FileAccess.Read,FileShare.None))
				{
					if (fs.Length == 0) return null;

					byte[] vBytes = new byte[fs.Length];

					fs.Read(vBytes, 0, vBytes.Length);

					vObject = SerializationUtility.ToObject(vBytes);
				}

			}
			catch 
			{
				return null;
			}
			return vObject;			
		}

		/// <summary>
		/// 删除文件
		/// </summary>
		/// <param name="fileName"></param>
		protected void DeleteFile(string fileName)
		{
			File.Delete(fileName);
		}
		#endregion


		#region 获得缓存文件名
		/// <summary>
		/// 获得相应缓存对象的文件名
		/// </summary>
		/// <param name="cacheType"></param>
		/// <returns></returns>
		private string GetCacheFileName(CacheObjectType cacheType)
		{
			string fileName = "";
			// The file name is the enum member name with no extension. For example,
			// DataSetOperator becomes <currCompanyDir>\DataSetOperator.
			fileName += System.Enum.GetName(typeof(CacheObjectType),cacheType);

			//单个文件所有公司共享。 系统本地的每个公司一个文件夹（不需要共享），分别保存
			if(cacheType == CacheObjectType.LoginSettings)
			{
				CreateDirectory(directoryName);
				fileName = directoryName + "\\"+fileName;
			}
			else
			{
				CreateCompanyDirectory();
				fileName = currCompanyDir+"\\"+fileName;
			}
			return fileName;
		}
		#endregion

		private delegate void AddDataEventHandler(  CacheObjectType cacheType,object value );

		public void Dispose()
		{
		}
	}
}
