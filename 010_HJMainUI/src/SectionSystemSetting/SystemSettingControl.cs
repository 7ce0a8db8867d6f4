/*
 * Builds a navigation panel with one link per EnumSystemSetting value and passes the chosen
 * setting to the section's subject. A click sets subject.CurrSetting from the link's Tag. Execute
 * selects the link whose Tag name matches the command argument, then hands the argument to the
 * subject.
 */
using System;
using System.Windows.Forms;
using HJMainUI.HJControls;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 系统管理栏目控件：EnumSystemSetting 的每一项是一个链接，点击后打开对应的功能页
    /// </summary>
    public class SystemSettingControl : HJOutLook.SectionControl
    {
        private SystemSettingSubject subject;
        private HJOutLook.ControlExplorerBar controlExplorerBar1;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;

        #region 属性

        public override HJOutLook.IOutLookSubject Subject
        {
            set
            {
                base.Subject = value;
                // subject stays null when the assigned value is not a SystemSettingSubject; both
                // the click handler and Execute use it.
                subject = value as SystemSettingSubject;
            }
        }

        #endregion

        #region 构造函数

        public SystemSettingControl()
        {
            InitializeComponent();

            controlExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.XP;
            controlExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.ExplorerBar;
        }

        #endregion

        #region 事件

        private void settingLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            subject.CurrSetting = (EnumSystemSetting)((HJLinkLabel)sender).Tag;
        }

        #endregion

        #region 方法

        /// <summary>
        /// 按功能名(EnumSystemSetting 的名称)选中链接并打开功能页；主菜单和各功能页的“下一步”由此进入
        /// </summary>
        public override void Execute(string commandArg)
        {
            foreach (Control control in ultraExplorerBarContainerControl1.Controls)
            {
                HJLinkLabel link = control as HJLinkLabel;
                // Tag holds the enum value, so its ToString is the enum name; every link that
                // matches is selected.
                if (link != null && link.Tag.ToString() == commandArg)
                    link.SelectedIndex();
            }
            subject.Execute(commandArg);
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// Links start at y 8 and move down 24 pixels each. With three settings, top ends at 80 and
        /// both the container and the group height become 88. Only the 类别设置 link is marked as
        /// default.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            this.ultraExplorerBarContainerControl1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl();
            this.controlExplorerBar1 = new HJMainUI.HJOutLook.ControlExplorerBar();
            this.ultraExplorerBarContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).BeginInit();
            this.controlExplorerBar1.SuspendLayout();
            this.SuspendLayout();
            // 
            // 功能链接：每个 EnumSystemSetting 一个，自上而下排列，第一个(类别设置)默认选中
            // 
            int top = 8;
            foreach (EnumSystemSetting setting in Enum.GetValues(typeof(EnumSystemSetting)))
            {
                HJLinkLabel link = new HJLinkLabel();
                link.BackColor = System.Drawing.Color.Transparent;
                link.IsDefault = setting == EnumSystemSetting.类别设置;
                link.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
                link.Location = new System.Drawing.Point(20, top);
                link.Name = "llbl" + setting.ToString();
                link.Size = new System.Drawing.Size(140, 18);
                link.TabStop = true;
                link.Tag = setting;
                link.Text = setting.ToString();
                link.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.settingLink_LinkClicked);
                this.ultraExplorerBarContainerControl1.Controls.Add(link);
                top += 24;
            }
            // 
            // ultraExplorerBarContainerControl1
            // 
            this.ultraExplorerBarContainerControl1.Name = "ultraExplorerBarContainerControl1";
            this.ultraExplorerBarContainerControl1.Size = new System.Drawing.Size(240, top + 8);
            // 
            // controlExplorerBar1
            // 
            this.controlExplorerBar1.Controls.Add(this.ultraExplorerBarContainerControl1);
            this.controlExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            ultraExplorerBarGroup1.Container = this.ultraExplorerBarContainerControl1;
            ultraExplorerBarGroup1.Key = "SystemSetting";
            ultraExplorerBarGroup1.Settings.ContainerHeight = top + 8;
            ultraExplorerBarGroup1.Text = "系统管理";
            this.controlExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1});
            this.controlExplorerBar1.Location = new System.Drawing.Point(0, 0);
            this.controlExplorerBar1.Name = "controlExplorerBar1";
            this.controlExplorerBar1.Size = new System.Drawing.Size(248, 552);
            this.controlExplorerBar1.TabIndex = 0;
            // 
            // SystemSettingControl
            // 
            this.Controls.Add(this.controlExplorerBar1);
            this.Name = "SystemSettingControl";
            this.Size = new System.Drawing.Size(248, 552);
            this.ultraExplorerBarContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.controlExplorerBar1)).EndInit();
            this.controlExplorerBar1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
