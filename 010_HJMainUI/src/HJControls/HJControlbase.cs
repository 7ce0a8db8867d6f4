/*
 * Base class for user controls that fetch data from the server. A subclass brackets each request
 * with OnBeginRequest and OnEndRequest, which raise BeginRequest and EndRequest so the hosting
 * form can show and hide its progress bar. The overtime flag is shared between form and control:
 * starting a request clears it, and AfterProgressTimeOut sets it when the form's progress bar
 * times out. Subclass code can therefore read IsOverTime to tell whether the current request has
 * already timed out.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 需要向服务器请求数据的用户控件的基类：请求开始和结束时通知所在窗体(由窗体显示进度条)
    /// </summary>
    public class HJControlbase : UserControl
    {
        /// <summary>
        /// 请求的默认超时秒数
        /// </summary>
        protected const int DefaultTimeOutSecond = 60;

        /// <summary>
        /// Starts false, is reset at every request start, and is set only by AfterProgressTimeOut
        /// or the IsOverTime setter.
        /// </summary>
        private bool _isOverTime = false;

        public event BeginRequestInformationFromServerEventHandler BeginRequest;
        public event EndRequestInformationFromServerEventHandler EndRequest;

        /// <summary>
        /// 当前请求是否已超时(由所在窗体在进度条超时时设置)
        /// </summary>
        [Description("是否超时")]
        [Browsable(true)]
        public bool IsOverTime
        {
            get { return _isOverTime; }
            set { _isOverTime = value; }
        }

        /// <summary>
        /// 通知开始请求
        /// </summary>
        protected void OnBeginRequest(string workName, RequestCommandType commandType)
        {
            // Callers that give no timeout get 60 seconds.
            OnBeginRequest(workName, commandType, DefaultTimeOutSecond);
        }

        /// <summary>
        /// 通知开始请求
        /// </summary>
        protected void OnBeginRequest(string workName, RequestCommandType commandType, int timeOutSecond)
        {
            // The flag is cleared before handlers run, so a timeout left over from the previous
            // request never carries into this one.
            _isOverTime = false;
            // With no subscribers nothing is raised, but the flag is still reset.
            if (BeginRequest != null)
                FunctionUtility.Instance.InvokeEvents(BeginRequest, workName, commandType, timeOutSecond);
        }

        /// <summary>
        /// 通知请求结束
        /// </summary>
        protected void OnEndRequest(string errMsg)
        {
            if (EndRequest != null)
                FunctionUtility.Instance.InvokeEvents(EndRequest, errMsg);
        }

        /// <summary>
        /// 进度条超时后调用，子类重写以恢复界面
        /// </summary>
        public virtual void AfterProgressTimeOut()
        {
            // Overrides should call base so that IsOverTime becomes true after a timeout.
            _isOverTime = true;
        }
    }
}
