/*
 * Keeps one process-wide session object that holds the logged-in user's state: working and socket
 * state, proxy settings, version strings, chat group IDs and a keyed object store. The constructor
 * is private, so Instance is the only way to get the object, and it creates it on first use.
 * Changes to WorkingStateCode and SocketState are passed to subscribers through InvokeEvents,
 * which runs each handler on the UI thread when the handler belongs to a control that needs it.
 * WriteSession adds to the keyed store, GetSession reads it, and RemoveSession or ClearSession
 * empty it.
 */
#define DEBUG

using System;
using System.Collections;
using System.Windows.Forms;

namespace HJCommon
{
    /// <summary>
    /// 事件句柄
    /// </summary>
    /// <param name="code">当前工作状态码</param>
    //public delegate void WorkingStateCodeChangedHandler(string code);
    //public delegate void SocketStateChangedHandler(HJCommon.HJEnum.SocketState state);

	/// <summary>
	/// 用于封装当前用户状态信息，生成对象实例持久化在内存中
	/// </summary>

    public class HJSession
    {
         #region 各种事件响应
    
        public System.Windows.Forms.Form ActiveForm = null;
        
        /// <summary>
        /// 工作状态码更改事件
        /// </summary>
        public event WorkingStateCodeChangedHandler WorkingStateCodeChanged;
        public event SocketStateChangedHandler SocketStateChanged;

        #endregion
   

        #region 属性
        public string TipTime
        {
            get { return tipTime; }
            set { tipTime = value; }

        }

        

        /// <summary>
        /// 会话实例由存储过程返回的状态码
        /// </summary>
        public string WorkingStateCode
        {
            get
            {
                return workStateCode;
            }
            set
            {
                // Raises WorkingStateCodeChanged only when the value really changes, and passes
                // the new code to handlers. Setting "A" twice in a row fires one event, not two.
                if (value != workStateCode)
                {
                    workStateCode = value;
                    InvokeEvents(WorkingStateCodeChanged, workStateCode);
                }
            }
        }

        public HJEnum.SocketState SocketState
        {
            get { return socketState; }
            // Unlike WorkingStateCode, this setter raises SocketStateChanged on every assignment,
            // even when the new state equals the old one.
            set
            {
                socketState = value;
                InvokeEvents(SocketStateChanged, socketState);
            }
        }

        public HJEnum.ServerEnum ServerKey
        {
            get { return serverKey; }
            set { serverKey = value; }
        }

        /// <summary>
        /// Starts as an empty string, so the first assignment of any non-empty code raises the
        /// change event.
        /// </summary>
        private string workStateCode = "";
        /// <summary>
        /// Defaults to Hand; the class only stores this value and does not act on it.
        /// </summary>
        private WorkStateChangeStyle workStateChangeStyle = HJCommon.WorkStateChangeStyle.Hand;
        private HJEnum.SocketState socketState = HJEnum.SocketState.空状态;
        private HJEnum.ServerEnum serverKey = HJEnum.ServerEnum.空连接;
        
		//公共缓冲区
        private Hashtable session = new Hashtable();

        /// <summary>
        /// Defaults to "1". It is exposed only through the read-only LangueId, and nothing in this
        /// class changes it.
        /// </summary>
        private string langueId = "1";
        private bool isLogined = false;
        private string defaultSoundPath = String.Empty;
        private bool mainFormInitOK = false;
        private bool movePrompt = true;
        private bool autoDistribute = false;
        private string functionParm = String.Empty;
        private string versionName = String.Empty;
        private string versionNo = String.Empty;
        private string localServerVersion = String.Empty;
        private string programeVersion = String.Empty;
        private int globalTag = 0;
        private string tipTime = String.Empty;


        private int connectFlag = 0;
        private string proxyServer = "";
        private string proxyPort = "";
        private string proxyUserName = "";
        private string proxyPassWord = "";


        /// <summary>
        /// web服务器标识代码
        /// </summary>
        private string webServerCode = String.Empty;

        /// <summary>
        /// Stays null until ChatGroupIDs is first read. Until then ChatGroupIDstr returns an empty
        /// string.
        /// </summary>
        private System.Collections.ArrayList chatGroupIDs = null;
        /// <summary>
        /// 可选择聊天对象
        /// </summary>

        public System.Collections.ArrayList ChatGroupIDs
        {
            get
            {
                if (chatGroupIDs == null)
                {
                    chatGroupIDs = new System.Collections.ArrayList();
                }
                return chatGroupIDs;
            }
        }

        /// <summary>
        /// 可选择聊天对象字符串格式
        /// </summary>
        public string ChatGroupIDstr
        {
            get
            {
                string result = String.Empty;
                // Joins the items' string forms with commas, so items 3 and 7 give "3,7". TrimEnd
                // removes the comma added after the last item.
                if (chatGroupIDs != null && chatGroupIDs.Count > 0)
                {
                    foreach (object item in chatGroupIDs)
                    {
                        result += item + ",";
                    }
                    result = result.TrimEnd(',');
                }
                return result;
            }
        }

        /// <summary>
        /// Sets all five proxy fields in one call. This does the same as assigning ConnectFlag,
        /// ProxyServer, ProxyPort, ProxyUserName and ProxyPassWord one by one.
        /// </summary>
        public void InitFakeProxy(int Flag, string Server, string Port, string UserName, string PassWord)
        {
            connectFlag = Flag;
            proxyServer = Server;
            proxyPort = Port;
            proxyUserName = UserName;
            proxyPassWord = PassWord;
        }

        public int ConnectFlag
        {
            get { return connectFlag; }
            set { connectFlag = value; }
        }

        public string ProxyServer
        {
            get { return proxyServer; }
            set { proxyServer = value; }
        }


        public string ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        public string ProxyUserName
        {
            get { return proxyUserName; }
            set { proxyUserName = value; }
        }


        public string ProxyPassWord
        {
            get { return proxyPassWord; }
            set { proxyPassWord = value; }
        }

        public string WebServerCode
        {
            get { return webServerCode; }
            set { webServerCode = value; }
        }

        public int GlobalTag
        {
            get { return globalTag; }
            set { globalTag = value; }
        }

        public bool HasTelphone
        {
            get { return hasTelphone; }
            set { hasTelphone = value; }
        }

        public string OldTelphone
        {
            get { return oldTelphone; }
            set { oldTelphone = value; }
        }

        public string LocalServerVersion
        {
            get { return localServerVersion; }
            set { localServerVersion = value; }
        }
        public string ProgrameVersion
        {
            get { return programeVersion; }
            set { programeVersion = value; }
        }

        public bool MovePrompt
        {
            get { return movePrompt; }
            set { movePrompt = value; }
        }

        public bool AutoDistribute
        {
            get { return autoDistribute; }
            set { autoDistribute = value; }
        }

        public bool MainFormInitOK
        {
            get { return mainFormInitOK; }
            set { mainFormInitOK = value; }
        }

        public string DefaultSoundPath
        {
            get
            {
                // Builds the path from the Sounds folder on the first read and keeps it for later
                // reads. There is no setter, so the path is only rebuilt while the value is empty.
                if (String.IsNullOrEmpty(defaultSoundPath))
                    defaultSoundPath = GetSoundFullPath("sysSound.wav");
                return defaultSoundPath;
            }
        }

        public bool IsLogined
        {
            get { return isLogined; }
            set { isLogined = value; }
        }

        public WorkStateChangeStyle WorkStateChangeStyle
        {
            get { return workStateChangeStyle; }
            set { workStateChangeStyle = value; }
        }

        public string LangueId
        {
            get { return langueId; }
        }

        private bool hasTelphone = false;

        private string oldTelphone = string.Empty;

        public UserCredential Credential
        {
            get { return credential; }
            set { credential = value; }
        }

        /// <summary>
        /// Lazy singleton: the first read creates the instance, and every later read returns that
        /// same object.
        /// </summary>
        public static HJSession Instance
        {
            get
            {
                if (instance == null)
                    instance = new HJSession();
                return instance;
            }
        }

        private HJSession(){}

        private static HJSession instance = null;
        
        private UserCredential credential;

		/// <summary>
		/// 异步调用事件
		/// </summary>
		/// <param name="Event">事件</param>
		/// <param name="args">异步调用参数</param>
		public void InvokeEvents(Delegate Event, params object[] args)
		{
			// An event with no subscribers is a null delegate, so there is nothing to run.
			if (Event == null)
			{
				return;
			}

			// Handles each subscriber on its own, so when one handler throws, the error is logged
			// and the remaining handlers still run.
			Delegate[] events = Event.GetInvocationList();

			foreach (Delegate ev in events)
			{
				// Target is null for static handlers and is not a Control for handlers on other
				// objects. Both cases take the direct-call branch.
				Control ctrl = ev.Target as Control ;
                //异步调用
				if (ctrl != null &&  ctrl.InvokeRequired)
				{
					// Control.Invoke moves the call onto the thread that owns the control and
					// waits until the handler has finished. A control that is being disposed is
					// skipped.
					try
					{
                        //判断对象是否已经释放，如果已释放就跳过异步调用步骤
                        if ( ctrl.Disposing)
                        {
                            continue;
                        }
						ctrl.Invoke(ev, args) ;
					}
					catch (Exception ex)
					{
                        // The caught exception is replaced by a new one whose message is the
                        // target's string form. Only that replacement reaches the email log.
                        ex = new Exception(ev.Target.ToString());
                        HJCommon.Helper.ExceptionHelper.Instance.WriteEmailLog(ex,false,"");
					}
				}
				else
				{
                    //正常调用
					try
					{
						// Runs on the calling thread. DynamicInvoke wraps any exception from the
						// handler in a TargetInvocationException, and its full text goes to the
						// console log.
						ev.DynamicInvoke(args);
					}
					catch (Exception ex)
					{
                        HJCommon.Helper.ExceptionHelper.Instance.WriteConsoleLog("发生一次异步调用错误！" +  ex.ToString());
					}
				}
			}
		}

        public string PageNameType
        {
            get { return pageNameType; }
            set { pageNameType = value; }
        }


        /// <summary>
        /// 获取声音文件完整路径
        /// </summary>
        /// <param name="SoundName"></param>
        /// <returns></returns>
        public string GetSoundFullPath(string SoundName)
        {
            // Plain string joining: for sysSound.wav the result is the startup folder followed by
            // \Sounds\sysSound.wav. It does not check whether the file exists.
            return Application.StartupPath + @"\Sounds\" + SoundName;
        }
        private string pageNameType;

        public void ClearSession()
        {
            // Changes go through a synchronized wrapper around the same table, so this empties the
            // shared store itself.
            Hashtable.Synchronized(session).Clear();
        }

        public void RemoveSession(string Key)
        {
            Hashtable.Synchronized(session).Remove(Key);
        }


        /// <summary>
		/// 存储缓冲区数据
		/// </summary>
		/// <param name="Key">数据标识键值</param>
		/// <param name="Value">数据Object类型</param>
        /// <returns>操作成功标识</returns>
        public bool WriteSession(string Key, object Value)
        {
            bool flag = false;
            // Never overwrites an existing key. A second write with the same key keeps the first
            // value and returns false, so remove the key first to replace a value.
            if (!session.ContainsKey(Key))
            {
                Hashtable.Synchronized(session).Add(Key, Value);
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// 获取缓冲区数据
        /// </summary>
        /// <param name="Key">数据标识键值</param>
        /// <returns>object类型</returns>
        public object GetSession(string Key)
        {
            object obj = null;
            // Returns null for a missing key, so a stored null looks the same as an absent key. A
            // null key makes the Hashtable throw ArgumentNullException.
            if (session.ContainsKey(Key))
                obj = session[Key];
            return obj;
        }
        /// <summary>
        /// 功能权限
        /// </summary>
        public string FunctionParm
        {
            get { return functionParm; }
            set { functionParm = value; }
        }
        /// <summary>
        /// 版本名称
        /// </summary>
        public string VersionName
        {
            get { return versionName; }
            set { versionName = value; }
        }
        /// <summary>
        /// 版本号
        /// </summary>
        public string VersionNo
        {
            get { return versionNo; }
            set { versionNo = value; }
        }

        #endregion
    }
}
