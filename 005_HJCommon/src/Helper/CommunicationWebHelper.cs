/*
 * Loads HJCommunicationWeb.dll from the application base directory once and keeps an IRequestData
 * created from type HJCommunicationWeb.HJWebBusinessMsgProcess in a static field.
 * CommunicationInstance creates the helper under a static Mutex, so every web request goes through
 * the same object and the same web session. RequestWebData forwards each IMsg to SetReqData and
 * returns its int result. InvokeEvents dispatches an event's handlers, marshalling to the owning
 * Control's thread when required.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Threading;
using HJCommon.CommunicationWeb;
using HJCommon.HJEnum;

namespace HJCommon.Helper
{
	/// <summary>
	///	把HJCommunicationWeb.HJWebBusinessMsgProcess类变成静态的 
	///		只初始化HJCommunicationWeb.HJWebBusinessMsgProcess一次，这样可以保证连接WEB服务器一直保持一个Session.
	///  不然连接WEB服务器的SESSION ID变化时候，就无法加密了.
	/// </summary>
	public class CommunicationWebHelper
	{
		private static Mutex mutex = new Mutex();
		private static CommunicationWebHelper CInstance = null;
		private static Assembly CommAssembly =null;

		#region Private fields

		/// <summary>
		/// Static and assigned only in the constructor, so RequestData returns the same object from
		/// every access.
		/// </summary>
		private static IRequestData webRequestData = null;

		#endregion

		#region 构造

		public IRequestData RequestData
		{
			get
			{
				return webRequestData;			
			}
		}
		
		public static CommunicationWebHelper CommunicationInstance
		{
			get
			{
				mutex.WaitOne();

				if (CInstance == null)
				{
					CInstance = new CommunicationWebHelper();
				}	
				mutex.ReleaseMutex();
				return CInstance;
			}
		}

		private CommunicationWebHelper()
		{
			string fileName = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "HJCommunicationWeb.dll");
			CommAssembly = Assembly.LoadFrom(fileName);
			
			try
			{
				CommAssembly = Assembly.LoadFrom(fileName);
			}
			catch
			{
				if(CommAssembly ==null)//调试用
				{
					string fileBugName= "D:\\2003HJLiveChat\\HJUpdater\\bin\\Debug\\"+fileName;
					CommAssembly = Assembly.LoadFrom(fileBugName);
				}
			}
			// If the type name is not found, CreateInstance returns null and RequestWebData will
			// fail on its first call.
			webRequestData = (IRequestData)CommAssembly.CreateInstance("HJCommunicationWeb.HJWebBusinessMsgProcess");
		}

		/// <summary>
		/// 异步事件调用
		/// </summary>
		/// <param name="Event"></param>
		/// <param name="args"></param>
		public void InvokeEvents(Delegate Event, params object[] args)
		{
			// A null event is ignored. Disposed controls are skipped, and each handler's exception
			// is logged without stopping the remaining handlers.
			if(Event!=null)
			{
				Delegate[] ds = Event.GetInvocationList() ;
				foreach(Delegate d in ds)
				{
					Control ctr = d.Target as Control ;
					if(ctr!=null && ctr.InvokeRequired)
					{
						try
						{
							if(ctr.Disposing || ctr.IsDisposed)
							{
								continue;
							}
							if(args!=null)
								ctr.Invoke(d,args) ;
							else
								ctr.Invoke(d) ;
						}
						catch (Exception ex)
						{
							ExceptionHelper.Instance.WriteEmailLog(ex,false,ex.ToString());
						}
					}
					else
					{
						try
						{
							d.DynamicInvoke(args);
						}
						catch(Exception ex)
						{
							ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！"+ex.ToString());
						}
					}
					
				}
			}
		}


		#endregion

		public int RequestWebData(IMsg req)
		{
			return webRequestData.SetReqData(req);
		}
	}
}
