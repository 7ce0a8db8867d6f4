/*
 * Builds a chat toolbar of four plain buttons and two drop-down buttons for voice and video, and
 * turns every click into one ToolBarButtonClicked event carrying a BTKeyEnum key string and a flag
 * telling whether a drop-down path raised it. The constructor must run InitializeComponent,
 * InitVars, InitDropDownMenulist, InitDropDownButton and InitEvents in that order, because each
 * step uses objects the previous ones created. Two Hashtables keyed by the same strings link each
 * key to its control and to an enable permission, and SetVisible, SetEnable and SetWarrent work
 * through them. After each change, the visible buttons are packed again from the left. The
 * soundMediaOn and videoMediaOn flags decide the drop-down buttons' captions and images and which
 * menu items are enabled.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinToolbars;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJToolBar 的摘要说明。
	/// </summary>
	public class HJToolBar : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Public so the host can reach the buttons directly; InitDropDownMenulist also stores each
        /// of the six under its BTKeyEnum key in controls.
        /// </summary>
        public Infragistics.Win.Misc.UltraButton InviteOPs;
        public Infragistics.Win.Misc.UltraButton ConveyChat;
        public Infragistics.Win.Misc.UltraButton LockVisitor;
        public Infragistics.Win.Misc.UltraButton ExitCurrentChat;
        /// <summary>
        /// Drop-down buttons: a click on the body toggles voice or video, while the arrow opens the
        /// popup menu supplied by a local UltraToolbarsManager.
        /// </summary>
        public Infragistics.Win.Misc.UltraDropDownButton MediumChat;
        public Infragistics.Win.Misc.UltraDropDownButton VideoChat;
        /// <summary>
        /// Items of the voice and video popups; the keys passed to their constructors are the same
        /// strings as the matching BTKeyEnum values.
        /// </summary>
        private ButtonTool mu_inviteForSC; //语音
        private ButtonTool mu_exitOfSC; 
        private ButtonTool mu_settingForSC; 
        private ButtonTool mu_inviteForVC; //视频
        private ButtonTool mu_exitOfVC;
        private ButtonTool mu_settingForVC;
        /// <summary>
        /// Changed only through SoundMediaOn and VideoMediaOn, whose setters refresh the captions,
        /// images and item enablement at once.
        /// </summary>
        private bool soundMediaOn; //语音媒体是否启动
        private bool videoMediaOn; //视频媒体是否启动
        public event ToolBarButtonClickedHandler ToolBarButtonClicked;
        public bool SoundMediaOn
        {
            get { return soundMediaOn; }
            set { soundMediaOn = value; setDropDownMenuState(); }
        }
        public bool VideoMediaOn
        {
            get { return videoMediaOn; }
            set { videoMediaOn = value; setDropDownMenuState(); }
        }
        /// <summary>
        /// Key strings shared by controls, warrants and the click event; the last six are only
        /// reported by menu items or drop-down body clicks and are in neither Hashtable, so
        /// SetVisible, SetEnable and SetWarrent ignore them.
        /// </summary>
        public class BTKeyEnum
        {
            public const string 对话转移按钮 = "ConveyChat"; //对话转移按钮
            public const string 封锁访客按钮 = "LockVisitor"; //封锁访客按钮
            public const string 邀请客服按钮 = "InviteOPs"; //邀请客服按钮
            public const string 退出按钮 = "ExitCurrentChat"; //退出按钮
            /// <summary>
            /// This value is MediumChat's key in both Hashtables and in click events, so callers
            /// must pass it exactly as written.
            /// </summary>
            public const string 媒体操作按钮 = "MedioControl"; //媒体操作按钮
            public const string 视频操作按钮 = "VideoControl"; //视频操作按钮
            public const string 开始语音 = "mu_inviteForSC";  //开始语音
            public const string 停止语音 = "mu_exitOfSC";     //停止语音
            public const string 语音设置 = "mu_settingForSC"; //语音设置
            public const string 开始视频 = "mu_inviteForVC"; //开始视频
            /// <summary>
            /// This string, the key given to mu_exitOfVC and the AddTool argument in
            /// InitDropDownMenulist all use a capital F and have to stay identical.
            /// </summary>
            public const string 停止视频 = "mu_exitOFVC"; //停止视频
            public const string 视频设置 = "mu_settingForVC"; //视频设置
        }
        /// <summary>
        /// The only values SetWarrent acts on as warrentType; any other string makes that call do
        /// nothing.
        /// </summary>
        public class BTWarrentEnum
        {
            public const string A_ENABLE = "enable"; //激活
            public const string A_VISIBLE = "visible"; //可见
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Maps each of the six top-level BTKeyEnum keys to its control.
        /// </summary>
        private Hashtable controls;
        private ToolTip toolTip1;
        /// <summary>
        /// Maps the same six keys to a bool permission; false blocks SetEnable for that key, while
        /// SetVisible only checks that the key exists.
        /// </summary>
        private Hashtable warrants;
        /// <summary>
        /// InitDropDownMenulist fills the Hashtables made by InitVars with controls made by
        /// InitializeComponent, and InitDropDownButton reads the tools it creates, so this order
        /// cannot change.
        /// </summary>
        public HJToolBar()
        {
            // 该调用是 Windows.Forms 窗体设计器所必需的。
            InitializeComponent();

            InitVars();
            InitDropDownMenulist(); //初始化下拉菜单列表
            InitDropDownButton();
            InitEvents();
        }

        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // components holds toolTip1, so disposing the container releases the tooltip too.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion
        #region 初始化
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HJMainUI.HJControls.HJToolBar));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            this.ExitCurrentChat = new Infragistics.Win.Misc.UltraButton();
            this.InviteOPs = new Infragistics.Win.Misc.UltraButton();
            this.ConveyChat = new Infragistics.Win.Misc.UltraButton();
            this.LockVisitor = new Infragistics.Win.Misc.UltraButton();
            this.MediumChat = new Infragistics.Win.Misc.UltraDropDownButton();
            this.VideoChat = new Infragistics.Win.Misc.UltraDropDownButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // ExitCurrentChat
            // 
            this.ExitCurrentChat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            appearance1.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance1.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance1.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance1.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ExitCurrentChat.Appearance = appearance1;
            this.ExitCurrentChat.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.ExitCurrentChat.ImageSize = new System.Drawing.Size(30, 30);
            this.ExitCurrentChat.Location = new System.Drawing.Point(564, 1);
            this.ExitCurrentChat.Name = "ExitCurrentChat";
            this.ExitCurrentChat.ShowFocusRect = false;
            this.ExitCurrentChat.ShowOutline = false;
            this.ExitCurrentChat.Size = new System.Drawing.Size(106, 54);
            this.ExitCurrentChat.SupportThemes = false;
            this.ExitCurrentChat.TabIndex = 4;
            this.ExitCurrentChat.Text = "关闭所有对话";
            this.toolTip1.SetToolTip(this.ExitCurrentChat, "关闭所有对话窗口");
            // 
            // InviteOPs
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            appearance2.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance2.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance2.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.InviteOPs.Appearance = appearance2;
            this.InviteOPs.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.InviteOPs.ImageSize = new System.Drawing.Size(30, 30);
            this.InviteOPs.Location = new System.Drawing.Point(2, 1);
            this.InviteOPs.Name = "InviteOPs";
            this.InviteOPs.ShowFocusRect = false;
            this.InviteOPs.ShowOutline = false;
            this.InviteOPs.Size = new System.Drawing.Size(76, 54);
            this.InviteOPs.SupportThemes = false;
            this.InviteOPs.TabIndex = 4;
            this.InviteOPs.Text = "邀请客服";
            this.toolTip1.SetToolTip(this.InviteOPs, "邀请其他客服一起服务");
            // 
            // ConveyChat
            // 
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            appearance3.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance3.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance3.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance3.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance3.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.ConveyChat.Appearance = appearance3;
            this.ConveyChat.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.ConveyChat.ImageSize = new System.Drawing.Size(30, 30);
            this.ConveyChat.Location = new System.Drawing.Point(82, 1);
            this.ConveyChat.Name = "ConveyChat";
            this.ConveyChat.ShowFocusRect = false;
            this.ConveyChat.ShowOutline = false;
            this.ConveyChat.Size = new System.Drawing.Size(76, 54);
            this.ConveyChat.SupportThemes = false;
            this.ConveyChat.TabIndex = 4;
            this.ConveyChat.Text = "转移对话";
            this.toolTip1.SetToolTip(this.ConveyChat, "将访客的对话对象转移");
            // 
            // LockVisitor
            // 
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            appearance4.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance4.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance4.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance4.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            appearance4.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.LockVisitor.Appearance = appearance4;
            this.LockVisitor.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.LockVisitor.ImageSize = new System.Drawing.Size(30, 30);
            this.LockVisitor.Location = new System.Drawing.Point(162, 1);
            this.LockVisitor.Name = "LockVisitor";
            this.LockVisitor.ShowFocusRect = false;
            this.LockVisitor.ShowOutline = false;
            this.LockVisitor.Size = new System.Drawing.Size(76, 54);
            this.LockVisitor.SupportThemes = false;
            this.LockVisitor.TabIndex = 4;
            this.LockVisitor.Text = "封锁访客";
            this.toolTip1.SetToolTip(this.LockVisitor, "封锁访客，不准打扰");
            // 
            // MediumChat
            // 
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            appearance5.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance5.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance5.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance5.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.MediumChat.Appearance = appearance5;
            this.MediumChat.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.MediumChat.ImageSize = new System.Drawing.Size(30, 30);
            this.MediumChat.Location = new System.Drawing.Point(241, 1);
            this.MediumChat.Name = "MediumChat";
            this.MediumChat.ShowFocusRect = false;
            this.MediumChat.ShowOutline = false;
            this.MediumChat.Size = new System.Drawing.Size(145, 54);
            this.MediumChat.SupportThemes = false;
            this.MediumChat.TabIndex = 5;
            this.MediumChat.Text = "语音交谈";
            this.toolTip1.SetToolTip(this.MediumChat, "进行语音交谈");
            // 
            // VideoChat
            // 
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            appearance6.ImageHAlign = Infragistics.Win.HAlign.Center;
            appearance6.ImageVAlign = Infragistics.Win.VAlign.Top;
            appearance6.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance6.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.VideoChat.Appearance = appearance6;
            this.VideoChat.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatButton;
            this.VideoChat.ImageSize = new System.Drawing.Size(30, 30);
            this.VideoChat.Location = new System.Drawing.Point(389, 1);
            this.VideoChat.Name = "VideoChat";
            this.VideoChat.ShowFocusRect = false;
            this.VideoChat.ShowOutline = false;
            this.VideoChat.Size = new System.Drawing.Size(138, 54);
            this.VideoChat.SupportThemes = false;
            this.VideoChat.TabIndex = 5;
            this.VideoChat.Text = "视频交谈";
            this.toolTip1.SetToolTip(this.VideoChat, "进行视频交谈");
            // 
            // HJToolBar
            // 
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.ExitCurrentChat);
            this.Controls.Add(this.MediumChat);
            this.Controls.Add(this.InviteOPs);
            this.Controls.Add(this.ConveyChat);
            this.Controls.Add(this.LockVisitor);
            this.Controls.Add(this.VideoChat);
            this.Name = "HJToolBar";
            this.Size = new System.Drawing.Size(674, 57);
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Must run before InitDropDownMenulist, which adds entries to the two Hashtables created
        /// here.
        /// </summary>
        private void InitVars()
        {
            this.soundMediaOn = false; //开始，没有启动，因此为false
            this.videoMediaOn = false; //开始，没有启动，因此为false
            BTKeyEnum BTKey = new BTKeyEnum();
            this.controls = new Hashtable();
            this.warrants = new Hashtable();
        }
        private void InitDropDownMenulist()
        {
            // These two managers serve only as popup item sources for MediumChat and VideoChat;
            // each holds its own three item tools plus the popup menu that lists them.
            UltraToolbarsManager DropDownMenuListOfSoundChat = new UltraToolbarsManager();
            UltraToolbarsManager DropDownMenuListOfVideoChat = new UltraToolbarsManager();
            this.mu_inviteForSC = new ButtonTool("mu_inviteForSC");
            this.mu_exitOfSC = new ButtonTool("mu_exitOfSC");
            this.mu_settingForSC = new ButtonTool("mu_settingForSC");
            this.mu_inviteForVC = new ButtonTool("mu_inviteForVC");
            this.mu_exitOfVC = new ButtonTool("mu_exitOFVC");
            this.mu_settingForVC = new ButtonTool("mu_settingForVC");

            this.controls.Add(BTKeyEnum.邀请客服按钮, this.InviteOPs);
            this.controls.Add(BTKeyEnum.对话转移按钮, this.ConveyChat);
            this.controls.Add(BTKeyEnum.封锁访客按钮, this.LockVisitor);
            this.controls.Add(BTKeyEnum.退出按钮, this.ExitCurrentChat);
            this.controls.Add(BTKeyEnum.媒体操作按钮, this.MediumChat);
            this.controls.Add(BTKeyEnum.视频操作按钮, this.VideoChat);
            
            // Every key starts permitted; SetWarrent with A_ENABLE can later store false.
            this.warrants.Add(BTKeyEnum.邀请客服按钮, true);
            this.warrants.Add(BTKeyEnum.对话转移按钮, true);
            this.warrants.Add(BTKeyEnum.封锁访客按钮, true);
            this.warrants.Add(BTKeyEnum.退出按钮, true);
            this.warrants.Add(BTKeyEnum.媒体操作按钮, true);
            this.warrants.Add(BTKeyEnum.视频操作按钮, true);

            // The keys menu and menuv are the PopupItemKey values that InitDropDownButton sets.
            PopupMenuTool dropdownmenu = new PopupMenuTool("menu"); //语音下拉菜单
            PopupMenuTool dropdownmenuv = new PopupMenuTool("menuv");//视频下拉菜单

            this.mu_inviteForSC.SharedProps.Caption = "邀请进行语音对话";
            this.mu_inviteForSC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("voice_on.png");

            this.mu_exitOfSC.SharedProps.Caption = "退出语音对话";
            this.mu_exitOfSC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("voice_off.png");
            this.mu_settingForSC.SharedProps.Caption = "语音设置";
            this.mu_settingForSC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("tool.png");
            this.mu_inviteForVC.SharedProps.Caption = "邀请进行视频对话";
            this.mu_inviteForVC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("voice_on.png");
            this.mu_exitOfVC.SharedProps.Caption = "退出视频对话";
            this.mu_exitOfVC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("voice_off.png");
            this.mu_settingForVC.SharedProps.Caption = "视频设置";
            this.mu_settingForVC.SharedProps.AppearancesSmall.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetImage("tool.png");
            // 语音 Add tools to manager
            DropDownMenuListOfSoundChat.Tools.Add(this.mu_inviteForSC);
            DropDownMenuListOfSoundChat.Tools.Add(this.mu_exitOfSC);
            DropDownMenuListOfSoundChat.Tools.Add(this.mu_settingForSC);
            DropDownMenuListOfSoundChat.Tools.Add(dropdownmenu);
            // 视频 Add tools to manager
            DropDownMenuListOfVideoChat.Tools.Add(this.mu_inviteForVC);
            DropDownMenuListOfVideoChat.Tools.Add(this.mu_exitOfVC);
            DropDownMenuListOfVideoChat.Tools.Add(this.mu_settingForVC);
            DropDownMenuListOfVideoChat.Tools.Add(dropdownmenuv);
            
            // Add the simple menu button to the menu
            dropdownmenu.Tools.AddTool("mu_inviteForSC");
            // AddTool refers to tools by key, so the item tools and the popup itself are added to
            // the manager first.
            dropdownmenu.Tools.AddTool("mu_exitOfSC");
            dropdownmenu.Tools.AddTool("mu_settingForSC");
            dropdownmenuv.Tools.AddTool("mu_inviteForVC");
            dropdownmenuv.Tools.AddTool("mu_exitOFVC");
            dropdownmenuv.Tools.AddTool("mu_settingForVC");
           
            // Links each drop-down button to its manager; InitDropDownButton then picks the popup
            // inside it by key.
            this.MediumChat.PopupItemProvider = DropDownMenuListOfSoundChat;
            this.VideoChat.PopupItemProvider = DropDownMenuListOfVideoChat;
        }
        /// <summary>
        /// 显示按钮的可视属性。同时进行布局调整。
        /// </summary>
        /// <param name="btKey">按钮的键</param>
        /// <param name="canShow">可视为真，不可视为假</param>
        public void SetVisible(string btKey,bool canShow)
        {
            // Only the key's presence in warrants is checked, so a key whose enable permission was
            // withdrawn can still be shown or hidden; unknown keys are ignored.
            if (warrants.ContainsKey(btKey)) //如果有这个键
                setVisible(btKey, canShow); //设置，此设置不受权限的控制
        }
        private void setVisible(string btKey, bool canShow)
        {
            // Hiding or showing a button shifts the others, so layout runs after every change.
            if (controls.ContainsKey(btKey))
            {
                ((Control)controls[btKey]).Visible = canShow;
                layout();
            }
        }
        /// <summary>
        /// 设置按钮的激活属性
        /// </summary>
        /// <param name="btKey">按钮的键</param>
        /// <param name="enable">激活为真，不激活为假</param>
        public void SetEnable(string btKey, bool enable)
        {
            // Does nothing when the key is unknown or its permission is false, so after
            // SetWarrent(key, A_ENABLE, false) the button stays disabled until SetWarrent grants
            // it again.
            if (warrants.ContainsKey(btKey) && (bool)warrants[btKey])
                setEnable(btKey, enable);
        }
        private void setEnable(string btKey, bool enable)
        {
            if (controls.ContainsKey(btKey))
            {
                ((Control)controls[btKey]).Enabled = enable;
                layout(); 
            }
        }
        /// <summary>
        /// Packs the visible buttons left to right from x = 0 with a 1 pixel gap, in the fixed
        /// order InviteOPs, ConveyChat, LockVisitor, MediumChat, VideoChat; ExitCurrentChat is left
        /// out and keeps its top-right anchored place. With ConveyChat hidden, InviteOPs spans 0 to
        /// 76, LockVisitor runs from 77 to 153, MediumChat starts at 154 and VideoChat at 300.
        /// </summary>
        private void layout()
        {
            //重新布局
            ArrayList VisibleButtonArray = new ArrayList();
            if (this.InviteOPs.Visible) VisibleButtonArray.Add(this.InviteOPs);
            if (this.ConveyChat.Visible) VisibleButtonArray.Add(this.ConveyChat);
            if (this.LockVisitor.Visible) VisibleButtonArray.Add(this.LockVisitor);
            if (this.MediumChat.Visible) VisibleButtonArray.Add(this.MediumChat);
            if (this.VideoChat.Visible) VisibleButtonArray.Add(this.VideoChat);

            // With no button visible, no position changes.
            if (VisibleButtonArray.Count > 0)
            {
                ((Control)VisibleButtonArray[0]).Left = 0;
                for (int i = 1; i < VisibleButtonArray.Count; i++)
                    ((Control)VisibleButtonArray[i]).Left = ((Control)VisibleButtonArray[i - 1]).Right + 1;
            }
        }
        /// <summary>
        /// Applies a permission to one of the six keys: A_ENABLE enables or disables the button and
        /// records the value for later SetEnable calls, while A_VISIBLE only shows or hides it and
        /// stores nothing.
        /// </summary>
        public void SetWarrent(string btKey, string warrentType, bool warrent)
        {
            if (controls.ContainsKey(btKey) && warrants.ContainsKey(btKey))
            {
                if (warrentType == BTWarrentEnum.A_ENABLE)
                {
                    setEnable(btKey, warrent);
                    //记录权限
                    warrants[btKey] = warrent;
                }
                else if (warrentType == BTWarrentEnum.A_VISIBLE)
                {
                    setVisible(btKey, warrent);
                    layout();
                }
            }
        }
        /// <summary>
        /// 初始化事件
        /// </summary>
        private void InitEvents()
        {
            //按钮基本事件
            this.InviteOPs.Click += new EventHandler(InviteOPs_Click);
            this.LockVisitor.Click += new EventHandler(LockVisitor_Click);
            this.ExitCurrentChat.Click += new EventHandler(ExitCurrentChat_Click);
            this.ConveyChat.Click += new EventHandler(ConveyChat_Click);
            // Body clicks of both drop-down buttons are routed to the menu item handlers, so they
            // report true as the drop-down flag.
            this.MediumChat.Click += new EventHandler(MediumChat_Click);

            //新增下拉菜单按钮事件，语音
            this.mu_inviteForSC.ToolClick += new ToolClickEventHandler(mu_inviteForSC_ToolClick);
            this.mu_exitOfSC.ToolClick += new ToolClickEventHandler(mu_exitOfSC_ToolClick);
            this.mu_settingForSC.ToolClick += new ToolClickEventHandler(mu_settingForSC_ToolClick);
            //视频
            this.VideoChat.Click += new EventHandler(VideoChat_Click);
            this.mu_inviteForVC.ToolClick += new ToolClickEventHandler(mu_inviteForVC_ToolClick);
            this.mu_exitOfVC.ToolClick += new ToolClickEventHandler(mu_exitOfVC_ToolClick);
            this.mu_settingForVC.ToolClick += new ToolClickEventHandler(mu_settingForVC_ToolClick);
            // Refreshing on DroppingDown brings the menu items in line with the current media
            // flags just before the popup opens.
            this.MediumChat.DroppingDown += new CancelEventHandler(MediumChat_DroppingDown);
            this.VideoChat.DroppingDown += new CancelEventHandler(VideoChat_DroppingDown);
        }
        /// <summary>
        /// The four plain buttons report false as the drop-down flag, together with their own key.
        /// </summary>
        private void InviteOPs_Click(object sender, EventArgs e)
        {
            OnToolBarButtonClicked(sender, false,BTKeyEnum.邀请客服按钮);
        }
        private void LockVisitor_Click(object sender, EventArgs e)
        {
            OnToolBarButtonClicked(sender, false,BTKeyEnum.封锁访客按钮);
        }
        private void ExitCurrentChat_Click(object sender, EventArgs e)
        {
            OnToolBarButtonClicked(sender, false,BTKeyEnum.退出按钮);
        }
        private void ConveyChat_Click(object sender, EventArgs e)
        {
            OnToolBarButtonClicked(sender, false,BTKeyEnum.对话转移按钮);
        }
        private void mu_inviteForSC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.开始语音);
        }

        private void mu_exitOfSC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.停止语音);
        }

        private void mu_settingForSC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.语音设置);
        }
        private void mu_inviteForVC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.开始视频);
        }
        private void mu_exitOfVC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.停止视频);
        }
        private void mu_settingForVC_ToolClick(object sender, ToolClickEventArgs e)
        {
            OnToolBarButtonClicked(sender, true,BTKeyEnum.视频设置);
        }
        private void MediumChat_Click(object sender, EventArgs e)
        {
            // When voice is on, a body click reports the stop key, otherwise the start key, with
            // the ButtonTool as sender and empty event args; soundMediaOn itself is not changed
            // here and only changes through SoundMediaOn.
            if (soundMediaOn) //关闭语音
                mu_exitOfSC_ToolClick(mu_exitOfSC, new ToolClickEventArgs(null,null));
            else
                mu_inviteForSC_ToolClick(mu_inviteForSC, new ToolClickEventArgs(null,null));
        }
        private void VideoChat_Click(object sender, EventArgs e)
        {
            // The same toggle for video, keyed on videoMediaOn.
            if (videoMediaOn) //关闭视频
                mu_exitOfVC_ToolClick(mu_exitOfVC, new ToolClickEventArgs(null,null));
            else
                mu_inviteForVC_ToolClick(mu_inviteForVC, new ToolClickEventArgs(null,null));
        }
        #endregion
        /// <summary>
        /// These popup keys must equal the PopupMenuTool keys created in InitDropDownMenulist,
        /// which therefore has to run first.
        /// </summary>
        private void InitDropDownButton()
        {
            //指定下拉菜单
            this.MediumChat.PopupItemKey = "menu";
            this.MediumChat.Visible = true;
            this.VideoChat.PopupItemKey = "menuv";
            this.VideoChat.Visible = true;
            // Applies the initial off state, so both buttons start with the invite caption and
            // image.
            this.setDropDownMenuState();
        }

        /// <summary>
        /// Mirrors each flag onto its drop-down button. When the flag is on, the button shows the
        /// exit item's caption and the voice_off image, the invite item is disabled, and exit and
        /// settings are enabled. When it is off, the invite caption and the voice_on image show,
        /// and only the invite item is enabled.
        /// </summary>
        private void setDropDownMenuState()
        {
            if (this.soundMediaOn)
            {
                this.MediumChat.Text = this.mu_exitOfSC.SharedProps.Caption;
                this.MediumChat.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("voice_off.png");
                this.mu_exitOfSC.SharedProps.Enabled = true;
                this.mu_inviteForSC.SharedProps.Enabled = false;
                this.mu_settingForSC.SharedProps.Enabled = true;
            }
            else
            {
                this.MediumChat.Text = this.mu_inviteForSC.SharedProps.Caption;
                this.MediumChat.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("voice_on.png");
                this.mu_exitOfSC.SharedProps.Enabled = false;
                this.mu_settingForSC.SharedProps.Enabled = false;
                this.mu_inviteForSC.SharedProps.Enabled = true;
            }
            if (this.videoMediaOn)
            {
                this.VideoChat.Text = this.mu_exitOfVC.SharedProps.Caption;
                this.VideoChat.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("voice_off.png");
                this.mu_exitOfVC.SharedProps.Enabled = true;
                this.mu_inviteForVC.SharedProps.Enabled = false;
                this.mu_settingForVC.SharedProps.Enabled = true;
            }
            else
            {
                this.VideoChat.Text = this.mu_inviteForVC.SharedProps.Caption;
                this.VideoChat.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("voice_on.png");
                this.mu_exitOfVC.SharedProps.Enabled = false;
                this.mu_settingForVC.SharedProps.Enabled = false;
                this.mu_inviteForVC.SharedProps.Enabled = true;
            }
        }
        private void MediumChat_DroppingDown(object sender, CancelEventArgs e)
        {
            this.setDropDownMenuState();
        }
        private void VideoChat_DroppingDown(object sender, CancelEventArgs e)
        {
            this.setDropDownMenuState();
        }

        /// <summary>
        /// dropdownmenuitemClicked is true for menu items and for drop-down body clicks, and false
        /// for the four plain buttons; key is a BTKeyEnum value.
        /// </summary>
        public delegate void ToolBarButtonClickedHandler(object sender, bool dropdownmenuitemClicked,string key);
        /// <summary>
        /// Virtual, so a subclass can intercept clicks; the null check skips raising the event when
        /// nothing is subscribed.
        /// </summary>
        public virtual void OnToolBarButtonClicked(object sender, bool dropdownmenuitemClicked, string key)
        {
            if (ToolBarButtonClicked != null)
                ToolBarButtonClicked(sender,dropdownmenuitemClicked, key);
        }
    }
}
