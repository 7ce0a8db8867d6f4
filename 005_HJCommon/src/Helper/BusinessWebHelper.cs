/*
 * Loads HJBusinessWeb.dll from the application base directory and creates one IHJBusinessWeb from
 * type HJBusinessWeb.HJBusinessWeb. The object is handed out through the Mutex-guarded
 * BusinessWebHelperInstance, so every caller uses the same object and therefore the same web
 * session.
 */
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using HJCommon.HJBusiness;

namespace HJCommon.Helper
{
	/// <summary>
	///	把HJBusinessWeb.BusinessHelper类变成静态的，只初始化HJBusinessWeb.BusinessHelper一次，这样可以保证连接WEB服务器一直保持一个Session.
	///  不然连接WEB服务器的SESSION ID变化时候，就无法加密了.
	/// </summary>
	public class BusinessWebHelper
	{
		private static Mutex mutex = new Mutex();
		private static BusinessWebHelper businessWebHelperInstance = null;
		private Assembly BusinessAssembly =null;
		private IHJBusinessWeb IhjBW;

		#region 构造
		public IHJBusinessWeb IhjBusinessWeb
		{
			get
			{
				return IhjBW;
			}
		}

		public static BusinessWebHelper BusinessWebHelperInstance
		{
			get
			{
				// The mutex serializes first creation so that two threads cannot each build a
				// helper with a separate web session.
				mutex.WaitOne();

				if (businessWebHelperInstance == null)
				{
					businessWebHelperInstance = new BusinessWebHelper();
				}	
				mutex.ReleaseMutex();
				return businessWebHelperInstance;
			}
		}

		private BusinessWebHelper()
		{
			// The path is built from the AppDomain base directory, so loading does not depend on
			// the process's current working directory.
			string fileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "HJBusinessWeb.dll");
			BusinessAssembly = Assembly.LoadFrom(fileName);
			try
			{
				BusinessAssembly = Assembly.LoadFrom(fileName);
			}
			catch
			{
				if(BusinessAssembly ==null)//调试用
				{
					string fileBugName= string.Empty;
					fileBugName = "D:\\2003HJLiveChat\\HJUpdater\\bin\\Debug\\"+fileName;
					BusinessAssembly = Assembly.LoadFrom(fileBugName);
				}
			}
			// Assembly.CreateInstance returns null when the type is absent, and the cast then
			// leaves IhjBusinessWeb null.
			IhjBW = (IHJBusinessWeb)BusinessAssembly.CreateInstance("HJBusinessWeb.HJBusinessWeb");

		}
		#endregion
	}
}
