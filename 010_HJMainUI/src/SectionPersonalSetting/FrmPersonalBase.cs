/*
 * Base form for personal-setting pages, shown embedded in another control through SetParent.
 * Subclasses override SaveData, CancelData, CheckInputValidate and the other virtual hooks, and
 * keep IsChange and ErrMsg current. They report results through OnSaveSuccess and OnSaveFailure,
 * which raise SaveSuccess and SaveFailure with the form as argument.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using HJControlLibrary;
using HJSystemParams;
using HJCommon.Helper;
using HJMainUI;
using HJMainUI.HJControls;
using HJMainUI.CommonClass;
using HJMainUI.HJOutLook;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using HJCommon;

namespace HJMainUI.SectionPersonalSetting
{
    public class FrmPersonalBase : FrmUIBase
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Public so subclasses can create and register it, typically in their Load; it stays null
        /// until then.
        /// </summary>
        public CheckedControlValue checkedControlValue = null;

        private bool _isChange = false;
        private bool _isSaveSuccess = false;
        private bool _isRegisterEvent = false;
        private string _errMsg = "";

        /// <summary>
        /// Backing delegate for SaveSuccess; it is null while nothing is subscribed, which
        /// OnSaveSuccess checks.
        /// </summary>
        private SaveSuccessEventHandler saveSuccessHandler;
        public event SaveSuccessEventHandler SaveSuccess
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls don't lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                saveSuccessHandler = (SaveSuccessEventHandler)Delegate.Combine(saveSuccessHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                saveSuccessHandler = (SaveSuccessEventHandler)Delegate.Remove(saveSuccessHandler, value);
            }
        }
        private SaveFailureEventHandler saveFailureHandler;
        public event SaveFailureEventHandler SaveFailure
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                saveFailureHandler = (SaveFailureEventHandler)Delegate.Combine(saveFailureHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                saveFailureHandler = (SaveFailureEventHandler)Delegate.Remove(saveFailureHandler, value);
            }
        }

        /// <summary>
        /// Optional; ClearFeedBackContent does nothing while it is null.
        /// </summary>
        private HJControls.HJFeedBackLabel _feedBackLabel = null;
        /// <summary>
        /// Reference to the personal-setting main window; subclasses check it for null before
        /// opening or closing its progress bar.
        /// </summary>
        private FrmPersonalSettingMain _frmMain = null;

        private SettingType settingType = SettingType.Noraml;
        public SettingType SettingType
        {
            set { settingType = value; }
            get { return settingType; }
        }

        public HJControls.HJFeedBackLabel FeedBackLabel
        {
            set { _feedBackLabel = value; }
            get { return _feedBackLabel; }
        }

        [Browsable(false)]
        public bool IsChange
        {
            set { _isChange = value; }
            get { return _isChange; }
        }
        [Browsable(false)]
        public bool IsSaveSuccess
        {
            set { _isSaveSuccess = value; }
            get { return _isSaveSuccess; }
        }
        [Browsable(false)]
        public virtual bool IsRegisterEvent
        {
            set { _isRegisterEvent = value; }
            get { return _isRegisterEvent; }
        }

        /// <summary>
        /// 错误提示消息
        /// </summary>
        [Browsable(false)]
        public string ErrMsg
        {
            set { _errMsg = value; }
            get { return _errMsg; }
        }

        /// <summary>
        /// 个性化设置主窗口
        /// </summary>
        public FrmPersonalSettingMain FrmMain
        {
            set { _frmMain = value; }
            get { return _frmMain; }
        }

        public FrmPersonalBase()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(488, 302);
            this.Name = "FrmPersonalBase";
            this.ShowInTaskbar = false;
        }
        #endregion

        //把此窗口作为面板的子窗口来显示
        public void SetParent(Control control)
        {
            // Only the first call reparents the form; later calls just bring it forward and show
            // it. TopLevel must be false before a Form can be added to another control's Controls.
            if (!control.Contains(this))
            {
                this.Dock = DockStyle.Fill;
                this.TopLevel = false;
                this.FormBorderStyle = FormBorderStyle.None;
                control.Controls.Add(this);
            }
            this.BringToFront();
            this.Show();
        }

        //保存数据
        public virtual void SaveData()
        {
        }
        //删除数据
        public virtual void DeleteData()
        {
        }
        //取消数据
        public virtual void CancelData()
        {
            // Base cancel only clears the change flag; overrides restore their own fields and then
            // call this.
            IsChange = false;
        }
        //检查输入数据有效性
        public virtual bool CheckInputValidate()
        {
            // Accepts any input by default; pages with rules override it and set ErrMsg before
            // returning false.
            return true;
        }

        //清除反馈内容
        public virtual void ClearFeedBackContent()
        {
            if (_feedBackLabel != null)
                _feedBackLabel.Reset();
        }

        //保存成功
        public virtual void OnSaveSuccess()
        {
            // Handlers receive this form as sender, so a listener can tell which page finished
            // saving.
            if (saveSuccessHandler != null)
                saveSuccessHandler(this);
        }

        //保存失败
        public virtual void OnSaveFailure()
        {
            if (saveFailureHandler != null)
                saveFailureHandler(this);
        }
    }
}
