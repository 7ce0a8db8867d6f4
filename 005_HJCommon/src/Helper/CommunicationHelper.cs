/*
 * Runs the socket messaging layer through one CommunicationHelper, reached as
 * CommunicationInstance, Instance or CommServerHelper.Instance. Its constructor loads
 * HJCommunication, creates the XMLParse parser, sets UTF-8 with '$'/'^' borders and starts a
 * re-login thread. CreateCommunctionSystem binds a new SocketClient/MsgParse pair to the parser
 * under a key. When the parser reports an error on the FS key with a company logged in, the
 * session becomes 断开, reLoginF is raised and OnDisconnectFromFS fires. The re-login thread polls
 * the flag every 45 s and reconnects, then a heartbeat thread sends one byte every 30 s while
 * connected.
 */
using System;
using System.Threading;
using System.Reflection;
using System.Text;
using HJCommon.HJEnum;
using System.Net.Sockets;
using System.Windows.Forms;
using HJFramework;

namespace HJCommon.Helper
{
	/// <summary>
	/// Summary description for CommunicationHelper.
	/// </summary>

	public class CommunicationHelper
	{
		private static Mutex mutex = new Mutex();
		private static CommunicationHelper CInstance = null;
		private static Assembly CommAssembly =null;
		private static Communication.IXMLParse IxmlParse;
		private Encoding encode = null;
		/// <summary>
		/// st and et hold the current start and end markers; initChars compares against them to
		/// skip redundant parser resets.
		/// </summary>
		private string st = null;
		private string et = null;
		
		private Communication.ISocketClient isc =null;
		private Communication.IMsgParse imp =null;

		private Thread reLoginT;
		/// <summary>
		/// Set by IxmlParse_ErrorComing and reConnectFun, and consumed by reLoginFun; it is the
		/// only signal between the socket error path and the re-login thread.
		/// </summary>
		private bool reLoginF;
		
		#region 显式
		public delegate void DisconnectFromFSHandler();
		public event DisconnectFromFSHandler OnDisconnectFromFS;
		#endregion

		#region 启动HEART BIT.
		/// <summary>
		/// Serves both as the guard in StartHeartBit and as HBFun's loop condition. Clearing it
		/// ends the heartbeat thread within about 100 ms.
		/// </summary>
		private bool HBRun = false;
		public bool HBRuned
		{
			get
			{
				return this.HBRun;
			}
		}
		#endregion

		public static Communication.IXMLParse IXmlParse
		{
			get
			{
				// Reading CommunicationInstance forces construction, because only the constructor
				// assigns the static IxmlParse.
				object ob = CommunicationInstance;
				return IxmlParse;
			}
		}

		/// <summary>
		/// 同 CommunicationInstance
		/// </summary>
		public static CommunicationHelper Instance
		{
			get
			{
				return CommunicationInstance;
			}
		}

		/// <summary>
		/// 通过 XML 解析器向指定连接发送不含起止符的消息
		/// </summary>
		public void SendMsg(string communicateKey,string msgWithNoBorder)
		{
			IXmlParse.SendMsg(communicateKey,msgWithNoBorder);
		}

		/// <summary>
		/// 发送通知消息，同 SendMsg
		/// </summary>
		public static void notifyMsg(string communicateKey,string msgWithNoBorder)
		{
			IXmlParse.SendMsg(communicateKey,msgWithNoBorder);
		}

		/// <summary>
		/// 通讯服务器访问入口：Instance.SendMsg(key, msg)
		/// </summary>
		public class CommServerHelper
		{
			public static CommunicationHelper Instance
			{
				get
				{
					return CommunicationInstance;
				}
			}
		}

		#region 构造
		public static CommunicationHelper CommunicationInstance
		{
			get
			{
				// The mutex makes the check-and-create atomic, so only one parser and one re-login
				// thread are ever started.
				mutex.WaitOne();
				if (CInstance == null)
				{
					CInstance = new CommunicationHelper();
				}	
				mutex.ReleaseMutex();
				return CInstance;
			}
		}

		private CommunicationHelper()
		{
			string fileName = "HJCommunication";
			CommAssembly = Shell.CreateAssembly(fileName);
			// The parser must exist before initChars runs, since initChars calls
			// SetDefaultEncoding and SetDefaultBorder on it. It must also exist before ErrorComing
			// is subscribed.
			IxmlParse = (HJCommon.Communication.IXMLParse)CommAssembly.CreateInstance("HJCommunication.XMLParse");
			initChars(Encoding.UTF8,"$","^");
			IxmlParse.ErrorComing += new HJCommon.Communication.ErrorComingEventHandler(IxmlParse_ErrorComing);

			// The re-login thread is a background thread, so it does not keep the process alive at
			// exit.
			reLoginT  = new Thread(new ThreadStart(this.reLoginFun));
			reLoginT.IsBackground = true;
			reLoginT.Name = "reLoginT";
			reLoginF  = false;
			reLoginT.Start();
		}
		#endregion

		#region 断开连接注销自己
		public void stopRELOGINService()
		{
			if(this.reLoginT.IsAlive)
			{
				try
				{
					ExceptionHelper.Instance.WriteConsoleLog("重试连接服务器服务停止。");
					// Exceptions from Abort are swallowed so shutdown proceeds either way.
					this.reLoginT.Abort();
				}
				catch{}
			}
		}

		private void reLoginFun()
		{
			ExceptionHelper.Instance.WriteConsoleLog("重试连接服务器服务启动。");
			while(true)
			{
				Thread.Sleep(45000);

				// In the 伪代理连接 state the thread aborts itself and re-login stops for good.
				if(HJSession.Instance.SocketState == SocketState.伪代理连接)
				{
					this.reLoginT.Abort();
					break;
				}				

				if(reLoginF)
				{
					// The flag is cleared before reconnecting, so an error raised during the
					// attempt can set it again for the next 45 s cycle.
					reLoginF = false;
					reConnectFun();
				}
			}
		}

		private void IxmlParse_ErrorComing(string key, SocketException error)
		{
			ExceptionHelper.Instance.WriteConsoleLog( "连接中出现一个错误["+error.ErrorCode+"]："+error.Message+"\r\n------------------------\r\n"+error.ToString()+"\r\n--------------------");
			
			RemoveCommunictionSystem(key);

			// Every failing key is unbound, but only the FS connection with a non-empty CompanyId
			// triggers the disconnected state, re-login and the event.
			if(key==ServerEnum.FS.ToString() && HJSession.Instance.Credential.CompanyId !="" && HJSession.Instance.Credential.CompanyId != null)
			{
				HJSession.Instance.SocketState = SocketState.断开;

				reLoginF = true;
				WriteLog.Instance.AppendErrorLog("---------["+DateTime.Now.ToLongTimeString()+"]-----------  与服务器的连接断开!");
				OnOnDisconnectFromFS();
			}
		}

		public void OnOnDisconnectFromFS()
		{
			// InvokeEvents is called with null args, so UI subscribers are marshalled to their own
			// thread and run with no parameters.
			if (OnDisconnectFromFS != null)
				InvokeEvents(OnDisconnectFromFS,null);
		}


		private void reConnectFun()
		{
			WriteLog.Instance.AppendErrorLog("---------["+DateTime.Now.ToLongTimeString()+"]-----------  重新连接服务器!");
			// With times = 5 the loop runs five attempts about 5 s apart, and the log counts 4
			// down to 0. If the last attempt fails, a dialog appears: Retry resets times to 5 for
			// five more attempts, while Abort or Ignore sets reLoginF so the re-login thread tries
			// again after its next 45 s sleep.
			int times = 5;

			while(times-- >0)
			{
				HJSession.Instance.SocketState = SocketState.断线重连;

				System.Threading.Thread.Sleep(5000);
				ExceptionHelper.Instance.WriteConsoleLog("倒数第"+times+"次重连...");

				// Reconnection always targets the first entry of FSServerList.
				string ServerIP	= ((ServerInformation)DataAccessHelper.Instance.AccessCenter.FSServerList[0]).Ip;
				string ServerPorts= ((ServerInformation)DataAccessHelper.Instance.AccessCenter.FSServerList[0]).Port;
				string identidyCode = HJSession.Instance.Credential.IdentifierCode;
				bool result = false;

				try
				{	
					// A port that fails int.Parse, or any exception while connecting, counts as
					// one failed attempt.
					result = CreateCommunctionSystem(ServerEnum.FS.ToString(),ServerIP,int.Parse(ServerPorts));
				}
				catch
				{ 
					result = false;
				}
				
				if(result)
				{
					// After a successful connect, a message with command code 9950 carrying
					// CompanyId and UserId is sent before the heartbeat starts and the state
					// returns to 连接.
					Communication.MsgPack mp = new Communication.MsgPack();
					mp.commandCode = "9950";
					mp.commandArgs = new String[]{HJSession.Instance.Credential.CompanyId,HJSession.Instance.Credential.UserId};
					IxmlParse.SendMsg(ServerEnum.FS.ToString(),mp.toStringPack(IxmlParse));
					StartHeartBit();
					HJSession.Instance.SocketState = SocketState.连接;
					reLoginF = false;
					return;
				}
				
				if(times==0)
				{
					Thread.Sleep(5000);
					HJSession.Instance.SocketState = SocketState.断开;
					WriteLog.Instance.AppendErrorLog("---------["+DateTime.Now.ToLongTimeString()+"]-----------  重连接服务器失败!");
					
					if(System.Windows.Forms.MessageBox.Show("您与服务器的连接已经断开！","提示",MessageBoxButtons.AbortRetryIgnore,MessageBoxIcon.Information,MessageBoxDefaultButton.Button1) == DialogResult.Retry)
						times = 5;
					else
						reLoginF = true;
				}
			}
			reLoginF = true;
		}




		#endregion

		#region 建连接方法
		/// <summary>
		/// Only the first byte of each encoded marker is passed as a border. In UTF-8, "$" and "^"
		/// each encode to one byte. The encoding is compared by reference, and the first call
		/// always applies because encode, st and et start as null.
		/// </summary>
		private void initChars(Encoding encodes,string sts,string ets)
		{
			if(encode  != encodes)
			{
				this.encode = encodes;
				IxmlParse.SetDefaultEncoding(encodes);
			}
			
			bool flag = false;
			if(this.st != sts) 
			{
				this.st = sts;
				flag = true;
			}
			if(this.et!= ets) 
			{
				this.et = ets;
				flag = true;
			}
			if(flag)
				IxmlParse.SetDefaultBorder(encodes.GetBytes(this.st)[0],encodes.GetBytes(this.et)[0]);
		}


		public bool CreateCommunctionSystem(string communicateKey,string ip,int port,Encoding encode,string st,string et)
		{
			initChars(encode,st,et);

			// A fresh client/parser pair is created on each call. The isc and imp fields are
			// overwritten, so they refer to the latest connection attempt.
			isc = (Communication.ISocketClient)CommAssembly.CreateInstance("HJCommunication.SocketClient");
			imp = (Communication.IMsgParse)CommAssembly.CreateInstance("HJCommunication.MsgParse");
			imp.bindToSocketClient(isc,0,this.encode,this.st,this.et);			

			IxmlParse.BindToIMsgParse(communicateKey,imp);

			if(!isc.connect(ip,port))
			{
				// On a failed connect the binding made above is removed again, so no stale parser
				// stays under the key.
				IxmlParse.RemoveIMsgParse(communicateKey);

				isc = null;
				imp = null;
				return (false);
			}

			// communicateKey must be a ServerEnum member name, or Enum.Parse throws
			// ArgumentException after the connection is already open.
			object serverKey = Enum.Parse(typeof(ServerEnum), communicateKey);
			HJSession.Instance.ServerKey = (ServerEnum)serverKey;
			return true;
		}

		#region 默认chars:unicode;$;^;client
		public bool CreateCommunctionSystem(string communicateKey,string ip,int port)
		{
			// Reuses whatever encoding and markers are currently set, which are UTF-8, '$' and '^'
			// unless another overload changed them.
			return CreateCommunctionSystem(communicateKey,ip,port,encode,this.st,this.et);
		}

		#endregion

		public void RemoveCommunictionSystem(string communicateKey)
		{
			 IxmlParse.RemoveIMsgParse(communicateKey);
			 
			// ServerKey is reset to 空连接 only when it names the key being removed. The heartbeat is
			// stopped only when the FS key is removed.
			if(Enum.GetName(typeof(ServerEnum), HJSession.Instance.ServerKey) == communicateKey)
				HJSession.Instance.ServerKey = ServerEnum.空连接;
			if(communicateKey == ServerEnum.FS.ToString())
				StopHeartBit();
		}

		public void RemoveCommunictionSystem()
		{
			// Unbinds whichever server ServerKey currently names.
			IxmlParse.RemoveIMsgParse(Enum.GetName(typeof(ServerEnum), HJSession.Instance.ServerKey));
			HJSession.Instance.ServerKey = ServerEnum.空连接;
			StopHeartBit();
		}

		public void StartHeartBit()
		{
			// Does nothing if a heartbeat is already running or the session is in 伪代理连接 mode.
			if (HBRun) return;
			
			if(HJSession.Instance.SocketState == SocketState.伪代理连接)
			{
				return;
			}

			HBRun = true;
			Thread th=new Thread( new ThreadStart(HBFun));
			th.IsBackground=true;
			th.Name="HEART BIT";
			th.Start();
		}
		private void HBFun()
		{
			ExceptionHelper.Instance.WriteConsoleLog("心跳启动..");
			DateTime lastHB = DateTime.Now;
			while(HBRun)
			{				
				System.Threading.Thread.Sleep(100);
				if((DateTime.Now - lastHB).TotalSeconds >= 30 && HJSession.Instance.SocketState == SocketState.连接)
				{
					// The parser is looked up by the current ServerKey name. If none is bound,
					// lastHB is not updated and the check repeats every 100 ms.
					Communication.IMsgParse imp = (Communication.IMsgParse)IxmlParse.MPs[Enum.GetName(typeof(ServerEnum), HJSession.Instance.ServerKey)];
					if(imp != null)
					{
						Communication.ISocketClient  isc =imp.ISC();
						// The heartbeat is a single zero byte sent straight through the socket
						// client, bypassing message framing.
						byte[] sendBytes = new byte[1];
						isc.Send(sendBytes);
						lastHB = DateTime.Now;
					}
				}
				
			}
			ExceptionHelper.Instance.WriteConsoleLog("心跳停止...");
		}

		public void StopHeartBit()
		{
			if(!HBRun) return;
			HBRun = false;
		}
		#endregion
		
		/// <summary>
		/// 异步事件调用
		/// </summary>
		/// <param name="Event"></param>
		/// <param name="args"></param>
		public void InvokeEvents(Delegate Event, params object[] args)
		{
			// Each subscriber is handled on its own. A Control target that needs marshalling is
			// called through Control.Invoke on its UI thread, unless it is disposing or disposed,
			// and failures go to the e-mail log. Other targets run on the calling thread through
			// DynamicInvoke, and failures go to the console. One failing handler never stops the
			// rest.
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
	}
}
