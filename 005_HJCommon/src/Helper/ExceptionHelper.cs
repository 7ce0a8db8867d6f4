/*
 * Centralizes exception logging and application shutdown. Each Write*Log method echoes the
 * exception to the console and builds its policy once, then reuses it: the default policy for file
 * logging, an e-mail handler using MailSenderHelper's default sender, or an event handler. It then
 * lets that policy process the exception and optionally shows HJErrorWindow with the given text.
 * ExitApplication handles normal sessions and fake-proxy mode differently before exiting the
 * WinForms application.
 */
using System;
using System.Windows.Forms;
using HJFramework.HJException;
using HJFramework.HJLogger;


namespace HJCommon.Helper
{
	/// <summary>
	/// Describes the exception handle data.
	/// </summary>
	public sealed class ExceptionHelper
	{
		private ExceptionHelper()
		{
		}

		private static ExceptionHelper instance = null;

		public static ExceptionHelper Instance
		{
			get
			{
				if(instance ==null)
					instance = new ExceptionHelper();
				return instance;
			}
		}

		private IExceptionPolicy logFilePolicy = null;
		private IExceptionPolicy logEmailPolicy  =null;
		private IExceptionPolicy logEventPolicy  =null;
		private const string logFile = "trace.txt";
		private FileLogger fileLogger =new FileLogger();

		public void WriteFileLog(Exception ex,bool showMsgBox,string showMessage)
		{
			WriteConsoleLog(ex.ToString());
			// The policy is fetched on first use and kept, so later calls reuse the same instance.
			if(logFilePolicy==null)
				logFilePolicy = DefaultExceptionPolicy.Instance.DefaultPolicy;

			logFilePolicy.ProcessException(ex);
			if(showMsgBox)
				HJErrorWindow.ShowErrorWindow(showMessage);
		}
		public void WriteConsoleLog(string message)
		{
			Console.WriteLine(message);
		}


		public void WriteEmailLog(Exception ex,bool showMsgBox,string showMessage)
		{
			WriteConsoleLog(ex.ToString());

			if(logEmailPolicy==null)
			{
				IExceptionFormatter formatter = new ExceptionDefaultFormatter() ;
				IExceptionHandler handler = new ExceptionEmailHandler(MailSenderHelper.Instance.DefaultSender);
				logEmailPolicy=new ExceptionPolicy("Email",true,handler,formatter) ;
			}
			logEmailPolicy.ProcessException(ex);
			if(showMsgBox)
				HJErrorWindow.ShowErrorWindow(showMessage);
		}

		public void WriteEventLog(Exception ex,bool showMsgBox,string showMessage)
		{
			WriteConsoleLog(ex.ToString());

			if(logEventPolicy==null)
			{
				IExceptionFormatter formatter = new ExceptionDefaultFormatter() ;
				IExceptionHandler handler = new ExceptionEventHandler();
				logEventPolicy=new ExceptionPolicy("Event",true,handler,formatter) ;
			}
			logEventPolicy.ProcessException(ex);
			if(showMsgBox)
				HJErrorWindow.ShowErrorWindow(showMessage);
		}

		public void ExitApplication()
		{

			// In a normal session the business control and the re-login thread are stopped. In
			// 伪代理连接 mode the proxy heartbeat is stopped instead and message 5004 is sent through
			// FakeProxySendHelper.
			if(HJSession.Instance.SocketState != HJCommon.HJEnum.SocketState.伪代理连接)
			{
				HJCommon.Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.StopHJBusinessControl();
				CommunicationHelper.CommunicationInstance.stopRELOGINService();
			}
			else
			{//通知客服，退出
				FakeProxyHelper.FPInstance.StopHeartBeat();	
				FakeProxySendHelper.ProxySendInstance.SendSpecilMsg("5004");
			}

			// Runs after either branch, so the application exits whichever mode the session is in.
			Application.Exit();

		}
	}

}
