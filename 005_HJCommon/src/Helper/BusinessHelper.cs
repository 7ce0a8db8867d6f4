/*
 * Holds one process-wide IHJBusinessControl, created by loading the HJBusiness assembly through
 * Shell.CreateAssembly and instantiating HJBusiness.HJBusinessControl by type name.
 * BusinessHelperInstance creates it under a static Mutex, so threads racing on first access share
 * a single instance.
 */
using System.Reflection;
using System.Threading;
using HJFramework;
using HJCommon.HJBusiness;

namespace HJCommon.Helper
{
	/// <summary>
	/// Summary description for BusinessHelper.
	/// </summary>
	public class BusinessHelper
	{
		private static Mutex mutex = new Mutex();
		private static BusinessHelper businessHelperInstance = null;
		private Assembly BusinessAssembly =null;
		private IHJBusinessControl IhjBC;

		#region 构造
		public IHJBusinessControl IhjBusinessControl
		{
			get
			{
				return IhjBC;
			}
		}

		public static BusinessHelper BusinessHelperInstance
		{
			get
			{
				// The WaitOne/ReleaseMutex pair makes the null check and creation one step across
				// threads.
				mutex.WaitOne();

				if (businessHelperInstance == null)
				{
					businessHelperInstance = new BusinessHelper();
				}
				mutex.ReleaseMutex();
				return businessHelperInstance;
			}
		}

		private BusinessHelper()
		{
			string fileName = "HJBusiness";
			BusinessAssembly = Shell.CreateAssembly(fileName);
			// Assembly.CreateInstance returns null when the type name is not found, so
			// IhjBusinessControl can be null.
			IhjBC = (IHJBusinessControl)BusinessAssembly.CreateInstance("HJBusiness.HJBusinessControl");
		}
		#endregion
	}
}
