/*
 * Keeps one settings form per system-setting category and switches the main window between them.
 * The constructor builds every form up front, links each back to this object through its Subject
 * property, makes the department form the active view and sets the enabled state of six forms by
 * privilege. A category arrives either as an enum value through CurrSetting or as an enum name
 * string through Execute. Both paths end in OnSettingChanged, which picks the matching form and
 * passes it to ShowOutLookView, which records it as activeView and asks MainUIManageCenter to
 * display it.
 */
using System;


using HJMainUI.HJOutLook;
using HJMainUI.CommonClass;
using System.Windows.Forms ;
/// <summary>
/// 系统设置对象

/// </summary>
namespace HJMainUI.SectionSystemSetting
{
    public class SystemSettingSubject : IOutLookSubject
    {
        #region 字段
        //公司类别
        private FrmSysDepartmentSetting frmDepartment;
        //操作员
        private FrmSysOperatorSetting frmOperator;
        //页面分类
        private FrmSysMonitorPage frmMonitorPage;
        //监控过滤
        private FrmSysMonitorFilter frmMonitorFilter;
        //黑名单IP
        private FrmSysBlankIP frmBlankIP;
        //系统提示语
        private FrmSysPrompt frmPrompt;
        //公司信息
        private FrmCompanyInfor frmCompany;
        //使用状况
        private FrmUseInfor frmUse;
        //客户端问候语
        private FrmVisitHelloSet frmHelloSet;
        //客户端工具条设置
        private FrmWebChatSetting frmChatSet;
        //当前窗口
        private OutLookViewbase activeView;
        /// <summary>
        /// Starts at 类别设置, the category whose form (frmDepartment) is also the initial active view,
        /// so the two agree before any switch.
        /// </summary>
        private EnumSystemSetting currSetting = EnumSystemSetting.类别设置;
        #endregion

        #region 属性
        public EnumSystemSetting CurrSetting
        {
            set
            {
                // Assigning the current category again does nothing, so the view is not shown a
                // second time; Execute does not go through this check.
                if (currSetting != value)
                {
                    currSetting = value;
                    OnSettingChanged();
                }
            }
        }

        public OutLookViewbase ActiveView
        {
            get
            {
                // Falls back to the department form if activeView is null.
                if (activeView == null)
                    activeView = this.frmDepartment;
                return activeView;
            }
        }
        #endregion
        #region 构造函数
        public SystemSettingSubject()
        {
            #region 初始化功能窗口

            // All forms are created here rather than on demand, so switching categories reuses the
            // same instances instead of making new ones; each gets Subject = this so it can reach
            // back to this object.
            frmDepartment = new FrmSysDepartmentSetting();
            frmDepartment.Subject = this;
            frmOperator = new FrmSysOperatorSetting();
            frmOperator.Subject = this;
            frmMonitorPage = new FrmSysMonitorPage();
            frmMonitorPage.Subject = this;
            frmMonitorFilter = new FrmSysMonitorFilter();
            frmMonitorFilter.Subject = this;
            frmBlankIP = new FrmSysBlankIP();
            frmBlankIP.Subject = this;
            frmPrompt = new FrmSysPrompt();
            frmPrompt.Subject = this;
            frmCompany = new FrmCompanyInfor();
            frmCompany.Subject = this;
            frmUse = new FrmUseInfor();
            frmUse.Subject = this;
            frmHelloSet = new FrmVisitHelloSet();
            frmHelloSet.Subject = this;

            frmChatSet = new FrmWebChatSetting();
            frmChatSet.Subject = this;
            #endregion

            this.activeView = this.frmDepartment;
            //按权限设置控件状态
            ControlCommandCenter.Instance.ChangeControlState(this.frmDepartment, ControlStateEnum.Enabled, (int)EnumPrivilege.System_Department);
            // The same privilege pattern is applied to the operator, monitor page, monitor filter,
            // blank IP and prompt forms; the company, use, hello and chat forms get no such call
            // here.
            ControlCommandCenter.Instance.ChangeControlState(this.frmOperator, ControlStateEnum.Enabled, (int)EnumPrivilege.System_Service);
            ControlCommandCenter.Instance.ChangeControlState(this.frmMonitorPage, ControlStateEnum.Enabled, (int)EnumPrivilege.System_MonitorPage);
            ControlCommandCenter.Instance.ChangeControlState(this.frmMonitorFilter, ControlStateEnum.Enabled, (int)EnumPrivilege.System_MonitorFilter);
            ControlCommandCenter.Instance.ChangeControlState(this.frmBlankIP, ControlStateEnum.Enabled, (int)EnumPrivilege.System_BlankIP);
            ControlCommandCenter.Instance.ChangeControlState(this.frmPrompt, ControlStateEnum.Enabled, (int)EnumPrivilege.System_Pormpt);
        }
        #endregion
        #region 方法
        /// <summary>
        /// 设置更改监听
        /// </summary>
        private void OnSettingChanged()
        {
            // Maps the category to its form; for example Execute("公司信息") sets currSetting to 公司信息
            // and lands on the frmCompany case.
            switch (this.currSetting)
            {
                case EnumSystemSetting.客服设置:
                    this.ShowOutLookView(this.frmOperator);
                    break;
                case EnumSystemSetting.页面名称:
                    this.ShowOutLookView(this.frmMonitorPage);
                    break;
                case EnumSystemSetting.监控过滤:
                    this.ShowOutLookView(this.frmMonitorFilter);
                    break;
                case EnumSystemSetting.封锁访客:
                    this.ShowOutLookView(this.frmBlankIP);
                    break;
                case EnumSystemSetting.参数设置:
                    this.ShowOutLookView(this.frmPrompt);
                    break;
                case EnumSystemSetting.公司信息:
                    this.ShowOutLookView(this.frmCompany);
                    break;
                case EnumSystemSetting.使用状况:
                    this.ShowOutLookView(this.frmUse);
                    break;
                case EnumSystemSetting.访客端提示语:
                    this.ShowOutLookView(this.frmHelloSet);
                    break;
                case EnumSystemSetting.对话窗口按钮设置:
                    this.ShowOutLookView(this.frmChatSet);
                    break;
                // Reached for 类别设置 and for any value without its own case, including an undefined
                // number parsed by Execute, so an unmatched category shows the department form.
                default:
                    this.ShowOutLookView(this.frmDepartment);
                    break;
            }
        }

        /// <summary>
        /// 展现指定的功能视图
        /// </summary>
        /// <param name="view"></param>
        protected void ShowOutLookView(OutLookViewbase view)
        {
            // activeView is updated before the display call, so ActiveView already returns the new
            // form while MainUIManageCenter shows it.
            this.activeView = view;
            MainUIManageCenter.Instance.ShowOutLookView(view);
        }

        /// <summary>
        ///更改操作类型
        /// </summary>
        /// <param name="parm"></param>
        public void Execute(string parm)
        {
            // Enum.Parse is case-sensitive and throws on null or on a name not in
            // EnumSystemSetting; a numeric string such as "99" parses even if it is undefined and
            // then falls to the default case.
            this.currSetting = (EnumSystemSetting)Enum.Parse(typeof(EnumSystemSetting), parm);
            // Called directly rather than through CurrSetting, so the view is shown again even
            // when the parsed category equals the current one.
            this.OnSettingChanged();
        }
        #endregion
    }
}
