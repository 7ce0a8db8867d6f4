/*
 * Shows a borderless notification window with no taskbar entry that rises from a baseline, waits,
 * then sinks back and closes. A 20 ms timer drives a four-state machine in popState. The fields
 * startY, stopY and nowY are shared by every state and by setWindowRagion, which clips the form so
 * only the part above startY shows. Setup runs once, when the form first becomes visible through
 * VisibleChanged. Hovering keeps the window up or brings a sinking one back, while the close box
 * or Closeme starts the descent and unhooks the hover handlers.
 */
namespace HJMainUI.POPWin
{
    using HJCommon;
    using HJCommon.HJPOP;
    using HJMainUI.CommonClass;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    public class PopWin : HJFormbase, IPopWin
    {
        private Container components = null;
        /// <summary>
        /// startY is the baseline and the window's top while hidden, stopY = startY - Height is the
        /// top when fully raised, and nowY is the current top; nowY is a float so steps of a tenth
        /// can build up below one pixel.
        /// </summary>
        private float startY = 0f;
        private int startX = 0;
        private float nowY = 0f;
        private float stopY = 0f;
        /// <summary>
        /// 0 means rising, 1 staying, 2 sinking and 3 closing; actTimer_Tick is where each state is
        /// acted on.
        /// </summary>
        private int popState = 0;
        private int slipSpeed = 10;
        private string soundPath;
        /// <summary>
        /// Seconds; actTimer_Tick multiplies by 1000 before comparing with elapsed milliseconds.
        /// </summary>
        private int stayTime;
        /// <summary>
        /// Set by the hover handlers on the form and its direct children. While true, the stay
        /// timer keeps restarting and a sinking window rises again.
        /// </summary>
        private bool mouseIn;
        private DateTime startStayTime;
        private System.Windows.Forms.Timer actTimer;
        /// <summary>
        /// Guards the one-time setup in HJPopWin_Shown, which VisibleChanged would otherwise repeat
        /// on every show or hide.
        /// </summary>
        private bool firstShow;
        /// <summary>
        /// Kept as fields so initDelEvents can unsubscribe the very delegate instances that
        /// initAddEvents added.
        /// </summary>
        private EventHandler MouseEnterHandler;
        private EventHandler MouseLeaveHandler;
        private LinkClickedHandler linkClickedHandler;
        private ClosePopWinHandler closePopWinHandler;
        private bool imagePopWin = false;
        /// <summary>
        /// Width of the text panel when a picture is shown; the rest of the form width is left to
        /// picPanel.
        /// </summary>
        private int imagePopWinWidth = 123;
        private LinkLabel linkLabel;
        private Panel closeBox;
        private Panel txtPanel;
        private Panel picPanel;
        private Panel poppic;
        public event LinkClickedHandler LinkClicked
        {
            // Synchronized locks on the instance, so concurrent subscribe and unsubscribe calls
            // can't lose a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.linkClickedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.linkClickedHandler -= value;
            }
        }

        public event ClosePopWinHandler ClosePopWin
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.closePopWinHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.closePopWinHandler -= value;
            }
        }

        /// <summary>
        /// A StayTime below zero falls back to 2 seconds. The stopY set here uses the height before
        /// InitializeComponent runs; initLocalStation recomputes it when the form is shown.
        /// </summary>
        public PopWin(int StartX, int StartY, int StayTime, Image popImage, bool showDefault)
        {
            this.startY = this.nowY = StartY;
            this.startX = StartX;
            this.stopY = this.startY - base.Height;
            this.stayTime = (StayTime >= 0) ? StayTime : 2;
            this.InitializeComponent();
            this.InitPOPtype(popImage, showDefault);
            // initVars has to come before initAddEvents, because it creates the hover delegates
            // that initAddEvents subscribes.
            this.initVars();
            this.initAddEvents();
        }

        /// <summary>
        /// Same as the other constructor, but startX is -1, which initLocalStation treats as
        /// right-aligned in the working area.
        /// </summary>
        public PopWin(int StartY, int StayTime, Image popImage, bool showDefault)
        {
            this.startY = this.nowY = StartY;
            this.startX = -1;
            this.stopY = this.startY - base.Height;
            this.stayTime = (StayTime >= 0) ? StayTime : 2;
            this.InitializeComponent();
            this.InitPOPtype(popImage, showDefault);
            this.initVars();
            this.initAddEvents();
        }

        private void initVars()
        {
            this.soundPath = "";
            this.actTimer = new System.Windows.Forms.Timer();
            // At 20 ms per tick, the rise covers a tenth of the remaining gap per tick and the
            // descent covers a tenth of the height per tick.
            this.actTimer.Interval = 20;
            this.actTimer.Stop();
            this.actTimer.Tick += new EventHandler(this.actTimer_Tick);
            // Tying setup to VisibleChanged makes the sound, timer and positioning start when the
            // window actually appears, not when it is constructed.
            base.VisibleChanged += new EventHandler(this.HJPopWin_Shown);
            this.mouseIn = false;
            this.MouseEnterHandler = new EventHandler(this.HJPopWin_MouseEnter);
            this.MouseLeaveHandler = new EventHandler(this.HJPopWin_MouseLeave);
            this.firstShow = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void ShowNoA()
        {
            base.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            // This call only acts if the form is already visible. Otherwise the VisibleChanged
            // hook runs the same setup once ShowWindow makes the form visible.
            this.HJPopWin_Shown(this, null);
            APIFunctions.ShowWindow(base.Handle, 8);
            // Without a Windows desktop (the native stand-in) ShowWindow shows nothing: Windows Forms shows it.
            if (!this.Visible)
                this.Visible = true;
        }

        /// <summary>
        /// Builds a 181 by 117 client area with the close box at top right and the picture and text
        /// panels docked right. The form is parked at x -5000 until initLocalStation places it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PopWin));
            this.linkLabel = new LinkLabel();
            this.closeBox = new Panel();
            this.txtPanel = new Panel();
            this.picPanel = new Panel();
            this.poppic = new Panel();
            this.txtPanel.SuspendLayout();
            this.picPanel.SuspendLayout();
            base.SuspendLayout();
            this.linkLabel.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right;
            this.linkLabel.BackColor = Color.Transparent;
            this.linkLabel.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.linkLabel.Location = new Point(4, 0x1c);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new Size(0x74, 0x40);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "访客[5927678]登录网站.来自:江西省电信";
            this.linkLabel.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            this.closeBox.BackColor = Color.Transparent;
            this.closeBox.Cursor = Cursors.Hand;
            this.closeBox.ForeColor = Color.Black;
            this.closeBox.Location = new Point(0xa2, 2);
            this.closeBox.Name = "closeBox";
            this.closeBox.Size = new Size(15, 13);
            this.closeBox.TabIndex = 1;
            this.closeBox.Click += new EventHandler(this.closeBox_Click);
            this.txtPanel.BackColor = Color.Transparent;
            this.txtPanel.Controls.Add(this.linkLabel);
            this.txtPanel.Dock = DockStyle.Right;
            this.txtPanel.Location = new Point(0x3a, 0);
            this.txtPanel.Name = "txtPanel";
            this.txtPanel.Size = new Size(0x7b, 0x75);
            this.txtPanel.TabIndex = 2;
            this.picPanel.BackColor = Color.Transparent;
            this.picPanel.Controls.Add(this.poppic);
            this.picPanel.Dock = DockStyle.Right;
            this.picPanel.Location = new Point(-24, 0);
            this.picPanel.Name = "picPanel";
            this.picPanel.Size = new Size(0x52, 0x75);
            this.picPanel.TabIndex = 2;
            this.poppic.BackgroundImage = (Image)resources.GetObject("poppic.BackgroundImage");
            this.poppic.Location = new Point(0x22, 0x25);
            this.poppic.Name = "poppic";
            this.poppic.Size = new Size(0x2d, 0x2c);
            this.poppic.TabIndex = 0;
            base.AutoScaleBaseSize = new Size(6, 14);
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            base.ClientSize = new Size(0xb5, 0x75);
            base.Controls.Add(this.closeBox);
            base.Controls.Add(this.picPanel);
            base.Controls.Add(this.txtPanel);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.ImeMode = ImeMode.NoControl;
            base.Location = new Point(-5000, 0);
            base.Name = "PopWin";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.txtPanel.ResumeLayout(false);
            this.picPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// A default picture or a supplied image gives a narrow text panel beside the picture; with
        /// neither, the text panel spans the whole width. The text stays top-left in both: Mono's
        /// LinkLabel draws the text of other alignments out of place or not at all.
        /// </summary>
        public void InitPOPtype(Image popImage, bool showDefault)
        {
            // showDefault keeps the resource picture already in poppic; a supplied image replaces
            // that picture.
            if (showDefault)
            {
                this.txtPanel.Width = this.imagePopWinWidth;
                this.imagePopWin = true;
            }
            else if (popImage != null)
            {
                this.poppic.BackgroundImage = popImage;
                this.imagePopWin = true;
            }
            else
            {
                this.imagePopWin = false;
            }
            if (this.imagePopWin)
            {
                this.txtPanel.Width = this.imagePopWinWidth;
                this.linkLabel.TextAlign = ContentAlignment.TopLeft;
            }
            else
            {
                this.linkLabel.TextAlign = ContentAlignment.TopLeft;
                // Here base.Width is the designer width, because both constructors call this after
                // InitializeComponent.
                this.txtPanel.Width = base.Width;
            }
        }

        private void initAddEvents()
        {
            base.MouseEnter += this.MouseEnterHandler;
            base.MouseLeave += this.MouseLeaveHandler;
            // Only the form and its direct children (closeBox, picPanel, txtPanel) are hooked.
            // linkLabel and poppic sit inside panels and get no hover handlers.
            for (int i = 0; i < base.Controls.Count; i++)
            {
                base.Controls[i].MouseEnter += this.MouseEnterHandler;
                base.Controls[i].MouseLeave += this.MouseLeaveHandler;
            }
        }

        private void PopWin_Activated(object sender, EventArgs e)
        {
            if (HJSession.Instance.ActiveForm != null)
            {
                HJSession.Instance.ActiveForm.Activate();
            }
        }

        private void initDelEvents()
        {
            base.MouseEnter -= this.MouseEnterHandler;
            base.MouseLeave -= this.MouseLeaveHandler;
            for (int i = 0; i < base.Controls.Count; i++)
            {
                base.Controls[i].MouseEnter -= this.MouseEnterHandler;
                base.Controls[i].MouseLeave -= this.MouseLeaveHandler;
            }
        }

        /// <summary>
        /// P/Invoke to the Win32 waveform sound function; fdwSound takes the SND_ flags declared
        /// below.
        /// </summary>
        [DllImport("Winmm.dll", CharSet=CharSet.Auto)]
        public static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);

        private void HJPopWin_MouseLeave(object sender, EventArgs e)
        {
            this.mouseIn = false;
        }

        private void HJPopWin_MouseEnter(object sender, EventArgs e)
        {
            this.mouseIn = true;
        }

        private const int msgId = 1;
        private const int msgId1 = 2;
        public const uint SND_SYNC = 0;
        public const uint SND_ASYNC = 1;
        public const uint SND_NODEFAULT = 2;
        public const uint SND_MEMORY = 4;
        public const uint SND_LOOP = 8;
        public const uint SND_NOSTOP = 0x10;
        public const uint SND_NOWAIT = 0x2000;
        public const uint SND_ALIAS = 0x10000;
        public const uint SND_ALIAS_ID = 0x110000;
        public const uint SND_FILENAME = 0x20000;
        public const uint SND_RESOURCE = 0x40004;
        public const uint SND_PURGE = 0x40;
        public const uint SND_APPLICATION = 0x80;

        private static bool PlaySoundFile(string soundFilePath, bool synchronous)
        {
            try
            {
                // false passes 131073 = SND_FILENAME | SND_ASYNC, so the call returns at once and
                // doesn't stall the slide animation. true passes 131072 = SND_FILENAME alone,
                // which is synchronous because SND_SYNC is 0. Any exception is logged and reported
                // as false.
                return PlaySound(soundFilePath, IntPtr.Zero, (uint)((synchronous == true) ? 131072 : 131073));
            }
            catch
            {
                HJCommon.Helper.LogHelp.Loghelp.trace("加载声音地址出错!");
                return false;
            }
        }

        private void initLocalStation()
        {
            // Recomputed because Height may have changed since construction, for example through
            // setBackGroupImage.
            this.stopY = this.startY - base.Height;
            // Example: with working width 1920, Width 181 and startX 1800, the sum 1981 exceeds
            // 1920, so Left = 1739. A startX of 0 or -1 right-aligns the window the same way.
            if (this.startX > 0)
            {
                try
                {
                    if ((this.startX + base.Width) > Screen.PrimaryScreen.WorkingArea.Width)
                    {
                        base.Left = Screen.PrimaryScreen.WorkingArea.Width - base.Width;
                    }
                    else
                    {
                        base.Left = this.startX;
                    }
                }
                catch { ;}
            }
            else
            {
                base.Left = Screen.PrimaryScreen.WorkingArea.Width - base.Width;
            }
            // The top starts at the baseline, and the zero-height region from setWindowRagion
            // keeps the window invisible until it starts rising.
            base.Top = (int) this.startY;
        }

        private void HJPopWin_Shown(object sender, EventArgs e)
        {
            // Runs only on the first change to visible; later hides and shows skip it.
            if (this.firstShow && base.Visible)
            {
                this.PlayPOPSound();
                this.actTimer.Start();
                // The region is set before positioning, so the window is clipped to nothing
                // (startY - nowY is 0) before it lands on its baseline.
                this.setWindowRagion();
                this.initLocalStation();
                APIFunctions.SetWindowPos(base.Handle, -1, base.Location.X, base.Location.Y, base.Size.Width, base.Size.Height, 0x10);
                this.firstShow = false;
            }
        }

        private void PlayPOPSound()
        {
            if ((this.soundPath != "") && !PlaySoundFile(this.soundPath, false))
            {
                HJCommon.Helper.LogHelp.Loghelp.trace("播放时出错：" + this.soundPath);
            }
        }

        private void setWindowRagion()
        {
            // The visible height is how far the top has risen above the baseline. For example,
            // startY 1000 and nowY 988.3 show the top 11 rows. Update repaints at once so the
            // growth looks smooth.
            float num = this.startY - this.nowY;
            GraphicsPath gp = new GraphicsPath();
            gp.AddRectangle(new Rectangle(0, 0, base.Width, (int) num));
            base.Region = new System.Drawing.Region(gp);
            base.Update();
        }

        private void actTimer_Tick(object sender, EventArgs e)
        {
            switch (this.popState)
            {
                case 0:
                    {
                        // Each tick covers a tenth of the remaining gap, so the motion slows near
                        // the end; within 2 pixels it snaps to stopY and starts the stay timer.
                        // Example: startY 1000 and Height 117 give stopY 883, and the first tick
                        // moves nowY to 988.3.
                        float num2 = this.stopY - this.nowY;
                        if (Math.Abs(num2) <= 2f)
                        {
                            this.nowY = this.stopY;
                            base.Top = (int) this.stopY;
                            this.popState = 1;
                            this.startStayTime = DateTime.Now;
                        }
                        else
                        {
                            this.nowY += num2 / 10f;
                            base.Top = (int) this.nowY;
                        }
                        this.setWindowRagion();
                        return;
                    }
                case 1:
                    // Hovering restarts the wait, so the window stays up for stayTime seconds
                    // after the pointer leaves. With stayTime 2, that means 2000 ms without the
                    // pointer.
                    if (!this.mouseIn)
                    {
                        DateTime now = DateTime.Now;
                        TimeSpan span = (TimeSpan)(now - this.startStayTime);
                        if (span.TotalMilliseconds >= (this.stayTime * 0x3e8))
                        {
                            this.popState = 2;
                        }
                        return;
                    }
                    this.startStayTime = DateTime.Now;
                    return;

                case 2:
                    {
                        // A hover during the descent switches back to rising from the current
                        // nowY.
                        if (this.mouseIn)
                        {
                            this.popState = 0;
                            return;
                        }
                        float num = this.startY - this.nowY;
                        if (num > 0f)
                        {
                            // Height / 10 is integer division, so a height of 117 sinks 11 pixels
                            // per tick. Once nowY reaches or passes startY, it is snapped back and
                            // the next tick closes the window.
                            this.nowY += base.Height / 10;
                        }
                        else
                        {
                            this.nowY = this.startY;
                            this.popState = 3;
                        }
                        this.setWindowRagion();
                        base.Top = (int) this.nowY;
                        return;
                    }
                case 3:
                    this.CloseMe();
                    return;
            }
        }

        private void CloseMe()
        {
            // The timer is stopped first so no tick runs on a closing form. The event then lets
            // subscribers such as PopWinManage drop this window from their lists.
            this.actTimer.Stop();
            if (this.closePopWinHandler != null)
            {
                this.closePopWinHandler(this);
            }
            base.Close();
        }

        private void closeBox_Click(object sender, EventArgs e)
        {
            // Starts the descent from any state. Removing the hover handlers keeps mouseIn false,
            // so hovering can't bring the window back.
            this.popState = 2;
            this.mouseIn = false;
            this.initDelEvents();
        }

        public void AddLink(int startIndex, int length, object linkData)
        {
            // startIndex and length index into the current Text; a later Text assignment removes
            // these links.
            this.linkLabel.Links.Add(startIndex, length, linkData);
        }

        /// <summary>
        /// Links every occurrence of linkText. The search resumes after the end of each hit, so
        /// overlapping matches are skipped. Set Text first, because the Text setter clears all
        /// links.
        /// </summary>
        public void AddLink(string linkText, object linkData)
        {
            int index = 0;
            index = this.linkLabel.Text.IndexOf(linkText);
            // Example: Text "aaaa" with linkText "aa" gives links at 0 and 2.
            while (index != -1)
            {
                this.linkLabel.Links.Add(index, linkText.Length, linkData);
                index = this.linkLabel.Text.IndexOf(linkText, index + Math.Max(linkText.Length, 1));
            }
        }

        public void setBackGroupImage(Image bImage)
        {
            this.BackgroundImage = bImage;
            // The form takes the image's size. Call this before the window is shown so that
            // initLocalStation's stopY uses the new height.
            base.Width = bImage.Width;
            base.Height = bImage.Height;
        }

        public void Closeme()
        {
            // Takes the same path as a click on the close box: the window sinks and closes on a
            // later tick.
            this.closeBox_Click(this.closeBox, new EventArgs());
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.linkClickedHandler != null)
            {
                // Forwards with this window as sender, so a subscriber can tell which popup was
                // clicked.
                this.linkClickedHandler(this, e);
            }
        }

        public string SoundPath
        {
            get
            {
                return this.soundPath;
            }
            set
            {
                this.soundPath = value;
            }
        }

        public int SlipSpeed
        {
            get
            {
                return this.slipSpeed;
            }
            set
            {
                this.slipSpeed = value;
            }
        }

        /// <summary>
        /// Read by PopWinManage.GetY to stack the next window just above this one.
        /// </summary>
        public float StopY
        {
            get
            {
                return this.stopY;
            }
        }

        public int StayTime
        {
            get
            {
                return this.stayTime;
            }
            set
            {
                this.stayTime = value;
            }
        }

        /// <summary>
        /// Hides Form.Text and exposes the link label's text instead; the setter also removes every
        /// link made for the old text.
        /// </summary>
        public string Text
        {
            get
            {
                return this.linkLabel.Text;
            }
            set
            {
                this.linkLabel.Text = value;
                this.linkLabel.Links.Clear();
            }
        }
    }
}
