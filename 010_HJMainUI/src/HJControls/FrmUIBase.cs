/*
 * Base form that gives derived forms one shared progress-bar panel, an edit-state enum and a
 * special-character check. Each Open overload gathers its title, subject and time-out text,
 * usually from resources, then calls InitializePrograssBar and opens the panel with a time limit.
 * InitializePrograssBar creates the panel on first use, adds it to Controls, reuses it afterwards
 * and resets IsOverTime on every open. When the panel reports a time-out, the form sets
 * IsOverTime, raises PrograssBarOverTime, then calls the overridable AfterPrograssBarTimeOut in
 * that order. ClosePrograssBar does nothing until a panel has been created.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.Misc;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 窗体基类
    /// </summary>
    public class FrmUIBase : HJCommon.HJFormbase
    {
        #region 域名

        /// <summary>
        /// 表示数据编辑的状态。(EnumDoing.Add=添加,EnumDoing.Edit=修改)
        /// </summary>
        protected enum EnumDoing {Add, Edit}

        /// <summary>
        /// 当前编辑的状态
        /// </summary>
        protected FrmUIBase.EnumDoing currDoing;

        /// <summary>
        /// Designer container; the constructor does not assign it, so Dispose skips it while it is
        /// null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created on the first open and kept for the life of the form; it is also a child control,
        /// so it is disposed with the form's Controls.
        /// </summary>
        private HJFrmPrograssBar _prograssBar = null;

        /// <summary>
        /// Set to true by a panel time-out and back to false each time a bar is opened.
        /// </summary>
        private bool _isOverTime = false;

        #endregion
        
        #region 事件

        /// <summary>
        /// Raised after IsOverTime is already true, so handlers can read it.
        /// </summary>
        public event PrograssOverTimeEventHandler PrograssBarOverTime;

        #endregion

        #region 属性

        /// <summary>
        /// Also writable from outside, so callers can reset or force the time-out state.
        /// </summary>
        [Description("是否超时")]
        [Browsable(true)]
        public bool IsOverTime
        {
            get { return this._isOverTime; }
            set { this._isOverTime = value; }
        }
        
        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmUIBase()
        {
            this.InitializeComponent();
        }

        #endregion

        #region 清理资源

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            // 
            // FrmUIBase
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(456, 237);
            this.Name = "FrmUIBase";
        }
        #endregion

        #region 进度条相关方法

        /// <summary>
        /// The error text is the time-out resource formatted with showText; the panel is
        /// initialized here and again by the overload it calls, and the second call only repeats
        /// the width check and the flag reset.
        /// </summary>
        public virtual  void OpenPrograssBar(string showText, int limitSeconds, params bool[] allowCancel)
        {
            string title = Resource.CalmeVan.HJResourceManager.Instance.GetString("SMainUIProgressBarDefaultTitle");
            string errorShowText = HJCommon.Helper.ResourceHelper.Instance.GetString("SCommonProcessTimeOutString", showText);
            
            this.InitializePrograssBar();
            this.OpenPrograssBar(title, showText, errorShowText, limitSeconds, allowCancel);
        }
        
        /// <summary>
        /// Callers supply every text; the panel is created if needed and opened with the given
        /// limit and cancel option.
        /// </summary>
        public virtual void OpenPrograssBar(string title, string showText, string errorShowText, int limitSeconds, params bool[] allowCancel)
        {
            this.InitializePrograssBar();
            this._prograssBar.OpenPrograssBar(title, showText, errorShowText, limitSeconds, allowCancel);
        }

        /// <summary>
        /// 打开删除进度条
        /// </summary>
        /// <param name="limitSeconds"></param>
        /// <param name="allowCancel"></param>
        public virtual void OpenDeletePrograssBar(int limitSeconds, params bool[] allowCancel)
        {
            // The Delete, Update, Save and DownLoad variants differ only in the resource keys they
            // read for title, subject and time-out text.
            string title = "";
            string subject = "";
            string infor = "";

            title = HJCommon.Helper.ResourceHelper.Instance.GetString("DeletePrograssTitle");
            subject = HJCommon.Helper.ResourceHelper.Instance.GetString("DeletePrograssSubject");
            infor = HJCommon.Helper.ResourceHelper.Instance.GetString("DeletePrograssOverTimeInfor");

            this.InitializePrograssBar();
            this._prograssBar.OpenPrograssBar(title, subject, infor, limitSeconds, allowCancel);
        }

        /// <summary>
        /// 打开更新进度条
        /// </summary>
        /// <param name="limitSeconds"></param>
        /// <param name="allowCancel"></param>
        public virtual void OpenUpdatePrograssBar(int limitSeconds, params bool[] allowCancel)
        {
            string title = "";
            string subject = "";
            string infor = "";
            
            title = HJCommon.Helper.ResourceHelper.Instance.GetString("UpdatePrograssTitle");
            subject = HJCommon.Helper.ResourceHelper.Instance.GetString("UpdatePrograssSubject");
            infor = HJCommon.Helper.ResourceHelper.Instance.GetString("UpdatePrograssOverTimeInfor");
            
            this.InitializePrograssBar();
            this._prograssBar.OpenPrograssBar(title, subject, infor, limitSeconds, allowCancel);
        }

        /// <summary>
        /// 打开保存进度条
        /// </summary>
        /// <param name="limitSeconds"></param>
        /// <param name="allowCancel"></param>
        public virtual void OpenSavePrograssBar(int limitSeconds, params bool[] allowCancel)
        {
            string title = "";
            string subject = "";
            string infor = "";

            title = HJCommon.Helper.ResourceHelper.Instance.GetString("SavePrograssTitle");
            subject = HJCommon.Helper.ResourceHelper.Instance.GetString("SavePrograssSubject");
            infor = HJCommon.Helper.ResourceHelper.Instance.GetString("SavePrograssOverTimeInfor");

            this.InitializePrograssBar();
            this._prograssBar.OpenPrograssBar(title, subject, infor, limitSeconds, allowCancel);
        }

        /// <summary>
        /// 打开下载进度条
        /// </summary>
        /// <param name="limitSeconds"></param>
        /// <param name="allowCancel"></param>
        public virtual void OpenDownLoadPrograssBar(int limitSeconds, params bool[] allowCancel)
        {
            string title = "";
            string subject = "";
            string infor = "";

            title = HJCommon.Helper.ResourceHelper.Instance.GetString("DownLoadPrograssTitle");
            subject = HJCommon.Helper.ResourceHelper.Instance.GetString("DownLoadPrograssSubject");
            infor = HJCommon.Helper.ResourceHelper.Instance.GetString("DownLoadPrograssOverTimeInfor");

            this.InitializePrograssBar();
            this._prograssBar.OpenPrograssBar(title, subject, infor, limitSeconds, allowCancel);
        }

        /// <summary>
        /// Ensures exactly one panel with a single OverTime subscription, because creation and the
        /// handler hookup happen only when the field is null.
        /// </summary>
        private void InitializePrograssBar()
        {
            if (this._prograssBar == null)
            {
                this._prograssBar = new HJFrmPrograssBar();
                this._prograssBar.ParentContainer = this;
                this.Controls.Add(this._prograssBar);
                this._prograssBar.OverTime += new OverTimeEventHandler(_prograssBar_OverTime);
            }

            // The panel only shrinks, and the check runs on every open, e.g. a 300-wide form and a
            // 350-wide panel give 280.
            if (this.Width < this._prograssBar.Width)
                this._prograssBar.Width = this.Width - 20;

            // Each new progress run starts as not timed out, so a stale time-out from an earlier
            // run is cleared.
            this._isOverTime = false;
        }

        public virtual void ClosePrograssBar()
        {
            if (this._prograssBar != null)
                this._prograssBar.ClosePrograssBar();
        }

        /// <summary>
        /// The flag is set before the event and the hook so both observe IsOverTime as true.
        /// </summary>
        private void _prograssBar_OverTime(Control control)
        {
            this._isOverTime = true;
            if (this.PrograssBarOverTime != null)
                this.PrograssBarOverTime(control);
            this.AfterPrograssBarTimeOut();
        }
        
        /// <summary>
        /// Runs after the event handlers on each time-out; derived forms override it to react.
        /// </summary>
        protected virtual void AfterPrograssBarTimeOut(){}

        #endregion

        #region 方法
        
        public virtual void ResumeSelf(){}

        /// <summary>
        /// 设置编辑状态
        /// </summary>
        protected virtual void SetEditState(FrmUIBase.EnumDoing newDoing)
        {}

        /// <summary>
        /// 验证当前窗体上的文本框内容是否存在特殊符号
        /// </summary>
        /// <returns></returns>
        public bool HasSpecialChar()
        {
            // The whole form is passed, so the check covers every text box the shared helper finds
            // on it.
            return CommonClass.ControlCommandCenter.Instance.HasSpecialChar(this);
        }

        /// <summary>
        /// 验证指定控件上的文本框内容是否存在特殊符号
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public bool HasSpecialChar(Control control)
        {
            return CommonClass.ControlCommandCenter.Instance.HasSpecialChar(control);
        }

        #endregion
    }
}
