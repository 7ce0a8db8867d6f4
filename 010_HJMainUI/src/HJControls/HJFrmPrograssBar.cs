/*
 * A progress panel laid over a parent container while a long task runs. OpenPrograssBar centres it
 * in ParentContainer, disables that container's other controls and starts a one-second timer. Each
 * tick advances the bar in a loop until the tick count reaches the limit; the panel then turns its
 * message red, raises OverTime, re-enables the controls and shows a close picture.
 * ClosePrograssBar restores the controls and hides the panel, and the hide raises ClosePrograss.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon.Helper;
using System.Threading;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// HJFrmPrograssBar 的摘要说明。
    /// </summary>
    public class HJFrmPrograssBar : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Private backing delegates for the OverTime and ClosePrograss events, so the class can
        /// invoke them directly.
        /// </summary>
        private OverTimeEventHandler OverTimeHandler;
        private ClosePrograssBarEventHandler ClosePrograssHandler;
        [Browsable(true), Description("进度条窗口标题")]
        public string WindowTitle
        {
            get { return this.labelTitle.Text; }
            set { this.labelTitle.Text = value; }
        }
        /// <summary>
        /// Filled by ShowText's setter and used as the format argument of the timeout message.
        /// </summary>
        private string taskName;
        [Browsable(true), Description("进度条提示文本")]
        public string ShowText
        {
            get { return this.lblWorking.Text; }
            set
            {
                taskName = value;
                this.lblWorking.Text = value; 
            }
        }
        [Browsable(true), Description("进度条父容器")]
        public Control ParentContainer
        {
            get { return _parentContainer; }
            set { _parentContainer = value; }
        }
        private string _errorShowText = "";
        [Browsable(true), Description("进度条错误提示文本")]
        public string ErrorShowText
        {
            get { return _errorShowText; }
            set { _errorShowText = value; }
        }
        private Control _parentContainer = null;
        /// <summary>
        /// currSecond counts timer ticks since opening against timeOutSeconds; isTimeOut decides
        /// whether cancelling asks for confirmation first.
        /// </summary>
        private int currSecond = 0;
        private int timeOutSeconds = 0;
        private bool isTimeOut = false;

        public HJFrmPrograssBar()
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT cuts flicker while the timer
            // redraws the bar each second.
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.UserPaint |
                    ControlStyles.AllPaintingInWmPaint, true);
            this.UpdateStyles();
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码
        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private Infragistics.Win.Misc.UltraButton ultraButton1;
        private HJPrograssBar hjPrograssBar1;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Timer timerTask;
        private System.Windows.Forms.PictureBox pictureBoxClose;
        private System.Windows.Forms.Label lblWorking;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The timer interval is 1000 ms, which makes the seconds argument of OpenPrograssBar a
        /// count of ticks.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HJFrmPrograssBar));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
            this.hjPrograssBar1 = new HJPrograssBar();
            this.labelTitle = new System.Windows.Forms.Label();
            this.timerTask = new System.Windows.Forms.Timer(this.components);
            this.pictureBoxClose = new System.Windows.Forms.PictureBox();
            this.lblWorking = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(310, 130);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ultraButton1
            // 
            this.ultraButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.ButtonSoft;
            this.ultraButton1.Location = new System.Drawing.Point(132, 96);
            this.ultraButton1.Name = "ultraButton1";
            this.ultraButton1.Size = new System.Drawing.Size(58, 26);
            this.ultraButton1.TabIndex = 7;
            this.ultraButton1.Text = "取 消";
            this.ultraButton1.Click += new System.EventHandler(this.ultraButton1_Click);
            // 
            // hjPrograssBar1
            // 
            this.hjPrograssBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.White;
            appearance1.BackColor2 = System.Drawing.Color.White;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.BackHatchStyle = Infragistics.Win.BackHatchStyle.Horizontal;
            appearance1.BorderAlpha = Infragistics.Win.Alpha.Transparent;
            appearance1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            appearance1.BorderColor3DBase = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            this.hjPrograssBar1.Appearance = appearance1;
            this.hjPrograssBar1.BorderStyle = Infragistics.Win.UIElementBorderStyle.Etched;
            this.hjPrograssBar1.DefaultProperty = true;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(249)));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(168)), ((System.Byte)(167)), ((System.Byte)(191)));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.Black;
            this.hjPrograssBar1.FillAppearance = appearance2;
            this.hjPrograssBar1.Location = new System.Drawing.Point(8, 60);
            this.hjPrograssBar1.Name = "hjPrograssBar1";
            this.hjPrograssBar1.Size = new System.Drawing.Size(292, 23);
            this.hjPrograssBar1.Step = 5;
            this.hjPrograssBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
            this.hjPrograssBar1.TabIndex = 5;
            this.hjPrograssBar1.Text = "[Formatted]";
            // 
            // labelTitle
            // 
            this.labelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(174)), ((System.Byte)(232)));
            this.labelTitle.Location = new System.Drawing.Point(2, 6);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(282, 14);
            this.labelTitle.TabIndex = 6;
            this.labelTitle.Text = "label1";
            // 
            // timerTask
            // 
            this.timerTask.Interval = 1000;
            this.timerTask.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // pictureBoxClose
            // 
            this.pictureBoxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(139)), ((System.Byte)(174)), ((System.Byte)(232)));
            this.pictureBoxClose.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxClose.Image")));
            this.pictureBoxClose.Location = new System.Drawing.Point(284, 2);
            this.pictureBoxClose.Name = "pictureBoxClose";
            this.pictureBoxClose.Size = new System.Drawing.Size(20, 18);
            this.pictureBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxClose.TabIndex = 7;
            this.pictureBoxClose.TabStop = false;
            this.pictureBoxClose.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblWorking
            // 
            this.lblWorking.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(184)), ((System.Byte)(204)), ((System.Byte)(239)));
            this.lblWorking.Location = new System.Drawing.Point(4, 32);
            this.lblWorking.Name = "lblWorking";
            this.lblWorking.Size = new System.Drawing.Size(302, 18);
            this.lblWorking.TabIndex = 0;
            // 
            // HJFrmPrograssBar
            // 
            this.Controls.Add(this.pictureBoxClose);
            this.Controls.Add(this.lblWorking);
            this.Controls.Add(this.hjPrograssBar1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.ultraButton1);
            this.Controls.Add(this.pictureBox1);
            this.Name = "HJFrmPrograssBar";
            this.Size = new System.Drawing.Size(310, 130);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.UserControl3_KeyUp);
            this.ResumeLayout(false);

        }
        #endregion
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            this.hjPrograssBar1.Text = "";
        }

        private void UserControl3_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter and Escape act as the cancel button only while it is shown; OpenPrograssBar
            // hides it.
            if (!this.ultraButton1.Visible)
            {
                return;
            }
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                ultraButton1_Click(null, null);
            }
        }
        
        private void ultraButton1_Click(object sender, System.EventArgs e)
        {
            // Before a timeout the user must confirm. After a timeout or a ClosePrograssBar call,
            // isTimeOut is true and the panel closes at once. Either way, OverTime is raised with
            // ParentContainer before closing.
            if (!this.isTimeOut)
            {
                if (MessageBox.Show("正在进行" + this.WindowTitle + "，确认退出？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
            }
            if (OverTimeHandler != null)
            {
                OverTimeHandler(ParentContainer);
            }
            ClosePrograssBar();
        }

        public event OverTimeEventHandler OverTime
        {
            add
            {
                OverTimeHandler += value;
            }
            remove
            {
                OverTimeHandler -= value;
            }
        }
        public event ClosePrograssBarEventHandler ClosePrograss
        {
            add
            {
                this.ClosePrograssHandler += value;
            }
            remove
            {
                this.ClosePrograssHandler -= value;
            }
        }
        /// <summary>
        /// Resets all per-run state so the panel can be reopened after a close or a timeout.
        /// ParentContainer must be non-null, because SetSelfParentPosition reads its size. The
        /// timer starts last, once the controls are disabled and the panel is in front.
        /// </summary>
        public void OpenPrograssBar(string title, string showText, string errorShowText, int seconds,params bool[] allowCancel)
        {
            this.ultraButton1.Visible = false;
            this.SetSelfParentPosition();

            this.lblWorking.ForeColor = System.Drawing.Color.Black;
            this.hjPrograssBar1.Value = this.hjPrograssBar1.Minimum;
            this.pictureBoxClose.Visible = false;
            this.WindowTitle = title;
            this.ShowText = showText;
            this.ErrorShowText = errorShowText;
            this.currSecond = 0;
            this.timeOutSeconds = seconds;
            this.isTimeOut = false;
            this.ChangeControlEnabled(false);
            this.Visible = true;
            this.BringToFront();
            this.timerTask.Enabled = true;
        }

        public void ClosePrograssBar()
        {
            // Re-enables the parent's controls before hiding. Setting Visible false last triggers
            // OnVisibleChanged, which raises ClosePrograss.
            this.ChangeControlEnabled(true);
            this.timerTask.Stop();
            this.currSecond = 0;
            this.timeOutSeconds = 0;
            this.isTimeOut = true;
            this.SendToBack();
            this.Visible = false;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // With seconds = 3, ticks one to three raise currSecond to 3, and the fourth tick sees
            // 3 >= 3 and times out. With seconds = 0 the first tick times out.
            if (this.currSecond >= this.timeOutSeconds)
            {
                this.timerTask.Enabled = false;
                this.currSecond = 0;
                this.isTimeOut = true;

                this.lblWorking.ForeColor = Color.Red;
                if (FunctionUtility.Instance.IsNullOrEmpty(ErrorShowText))
                {
                    // Assigning ShowText here also overwrites taskName with the timeout message.
                    ShowText = ResourceHelper.Instance.GetString("SCommonProcessTimeOutString", taskName);
                }
                else
                {
                    ShowText = ErrorShowText;
                }
                this.pictureBoxClose.Visible = true;
                if (OverTimeHandler != null)
                {
                    OverTimeHandler(ParentContainer);
                }
                OverLimitTime();
            }
            else
            {
                this.currSecond++;

                this.hjPrograssBar1.PerformStep();
                // The bar wraps to Minimum instead of stopping, so it shows activity rather than
                // measured progress. With Step 5 and a range of 0 to 100 it would wrap every
                // twenty ticks.
                if (this.hjPrograssBar1.Value >= this.hjPrograssBar1.Maximum)
                {
                    this.hjPrograssBar1.Value = this.hjPrograssBar1.Minimum;
                }
            }
        }
        private void OverLimitTime()
        {
            this.ChangeControlEnabled(true);
            this.pictureBoxClose.Visible = true;
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged (e);
            // Raises ClosePrograss whenever the panel becomes hidden, whether through
            // ClosePrograssBar or any other change of Visible.
            if (!this.Visible)
            {
                if (ClosePrograssHandler != null)
                {
                    ClosePrograssHandler();
                }
            }
        }
        private void ChangeControlEnabled(bool flag)
        {
            if (this._parentContainer != null)
            {
                for (int i = 0; i < this._parentContainer.Controls.Count; i++)
                {
                    // Only direct children are toggled. This panel and any HJWebbrowser are
                    // skipped, so the panel itself stays usable and browsers keep their Enabled
                    // state.
                    if ((this._parentContainer.Controls[i] is HJFrmPrograssBar) == false&&(this._parentContainer.Controls[i] is HJWebbrowser) ==false )
                    {
                        this._parentContainer.Controls[i].Enabled = flag;
                    }
                }
            }
        }

        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            this.ClosePrograssBar();
        }

        /// <summary>
        /// 设置本窗体位置
        /// </summary>
        private void SetSelfPosition()
        {
            int currWindowWidth = Screen.PrimaryScreen.WorkingArea.Width;
            int currWindowHeight = Screen.PrimaryScreen.WorkingArea.Height;
            // Centres on the primary screen's working area, then lets GetPosition shift the point
            // into the parent chain's coordinates.
            Point lp = new Point((currWindowWidth - this.Size.Width) / 2, (currWindowHeight - this.Size.Height) / 2);
            this.Location = lp;
            GetPosition(this);
        }

        private void SetSelfParentPosition()
        {
            int currWindowWidth = _parentContainer.Width;
            int currWindowHeight = _parentContainer.Height;
            // Integer division centres the panel using the parent's full Width and Height; a 610 x
            // 330 parent gives (150, 100) for this 310 x 130 panel.
            Point lp = new Point((currWindowWidth - this.Size.Width) / 2, (currWindowHeight - this.Size.Height) / 2);
            this.Location = lp;
        }
        private void GetPosition(System.Windows.Forms.Control control)
        {
            // Subtracts the Location of each ancestor in turn, so a parent at (10, 20) inside a
            // form at (100, 50) shifts the point by (-110, -70).
            if (control.Parent != null)
            {
                this.Location = new Point(this.Location.X - control.Parent.Location.X, this.Location.Y - control.Parent.Location.Y);
                if (control.Parent.Parent != null)
                {
                    GetPosition(control.Parent);
                }
            }
        }
    }

    /// <summary>
    /// Receives ParentContainer as its argument on timeout or cancel.
    /// </summary>
    public delegate void OverTimeEventHandler(Control sender);
    public delegate void ClosePrograssBarEventHandler();
}
