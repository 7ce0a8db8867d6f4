/*
 * Exposes one IDataAccessCenter, created lazily through Shell.CreateInstance from HJDataAccess.dll
 * in the startup folder with type HJDataAccess.DataAccessCenter. The other helpers reach the
 * cached operator, department and server data through Instance.AccessCenter.
 */
using HJCommon.DataAccess;
using HJFramework;

namespace HJCommon.Helper
{
	/// <summary>
	/// Summary description for DataAccessHelper.
	/// </summary>
	public class DataAccessHelper
	{
		private static DataAccessHelper instance;
		private IDataAccessCenter accessCenter;

		#region 属性
		public static DataAccessHelper Instance
		{
			get
			{
				if(instance == null)
					instance = new DataAccessHelper();
				return instance;
			}
		}

		public IDataAccessCenter AccessCenter
		{
			get
			{
				return accessCenter;
			}

		}
		#endregion

		#region 构造
		private DataAccessHelper()
		{
			object obj = Shell.CreateInstance(System.Windows.Forms.Application.StartupPath+ "\\HJDataAccess.dll", "HJDataAccess.DataAccessCenter", null);
			// The 'as' cast leaves AccessCenter null if the created object does not implement
			// IDataAccessCenter, so callers would fail on first use.
			accessCenter = obj as HJCommon.DataAccess.IDataAccessCenter;
		}
		#endregion
	}


}
