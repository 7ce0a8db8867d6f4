/*
 * Shows a borderless pop-up notice that slides up from a start Y position, waits, slides back down
 * and then closes itself. When the form first becomes visible, a one-time setup runs: it plays an
 * optional sound, starts a 20 ms timer, clips the window region and places the form. Each timer
 * tick advances a four-state machine (slide in, stay, slide out, close) through the shared fields
 * nowY, startY, stopY and mouseIn. While the mouse is over the form or one of its direct children,
 * the stay countdown restarts and a slide-out turns back into a slide-in. Callers set the label
 * text and its links, and link clicks and closing are reported through LinkClicked and
 * ClosePopWin.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using HJCommon;
using HJCommon.Helper;
using HJMainUI.CommonClass;
using HJCommon.HJPOP;

namespace HJMainUI.POPWin
{
    public class HJPopUpdateWin : HJFormbase,IPopWin
    {
        /// <summary>
        /// Win32 PlaySound from winmm; this class only ever passes SND_FILENAME, optionally
        /// combined with SND_ASYNC.
        /// </summary>
        [DllImport("Winmm.dll", CharSet = CharSet.Auto)]
        public static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);
        private const int msgId = 1;
        private const int msgId1 = 2;
        public const uint SND_SYNC = 0x00000000;  // play synchronously (default)
        public const uint SND_ASYNC = 0x00000001;  // play asynchronously
        public const uint SND_NODEFAULT = 0x00000002;  // silence (!default) if sound not found
        public const uint SND_MEMORY = 0x00000004;  // pszSound points to a memory file
        public const uint SND_LOOP = 0x00000008;  // loop the sound until next sndPlaySound
        public const uint SND_NOSTOP = 0x00000010;  // don't stop any currently playing sound
        public const uint SND_NOWAIT = 0x00002000;  // don't wait if the driver is busy
        public const uint SND_ALIAS = 0x00010000;  // name is a registry alias
        public const uint SND_ALIAS_ID = 0x00110000;  // alias is a predefined ID
        public const uint SND_FILENAME = 0x00020000;  // name is file nam
        public const uint SND_RESOURCE = 0x00040004;  // name is resource name or atom
        public const uint SND_PURGE = 0x00000040;  // purge non-static events for task
        public const uint SND_APPLICATION = 0x00000080; // look for application specific association
        public float StopY { get { return this.stopY; } }
        public int StayTime { get { return this.stayTime; } set { this.stayTime = value; } }
        public event LinkClickedHandler LinkClicked;
        public event ClosePopWinHandler ClosePopWin;

        /// <summary>
        /// startY is the hidden position at the bottom of the slide, stopY is the fully shown top,
        /// and nowY is the current animated top.
        /// </summary>
        private float startY = 0f;
        private int startX = 0;
        private float nowY = 0f;
        private float stopY = 0f;
        /// <summary>
        /// Timer state: 0 slides up toward stopY, 1 waits, 2 slides down toward startY, 3 closes.
        /// </summary>
        private int popState = 0;
        private int slipSpeed = 10;
        private bool imagePopWin = false;
        /// <summary>
        /// Width in pixels of the text panel when a picture is shown beside it.
        /// </summary>
        private int imagePopWinWidth = 123;

        /// <summary>
        /// A negative stay time falls back to 2 seconds. stopY is taken from Height before
        /// InitializeComponent sizes the form; initLocalStation recomputes it at show time, for
        /// example startY 800 with Height 117 gives stopY 683.
        /// </summary>
        public HJPopUpdateWin(int StartX, int StartY, int StayTime,Image popImage,bool showDefault)
        {
            this.startY = this.nowY = StartY;
            this.startX = StartX;
            this.stopY = startY - this.Height;
            this.stayTime = StayTime >= 0 ? StayTime : 2;
            InitializeComponent();
            InitPOPtype(popImage,showDefault);
            this.initVars();
            this.initAddEvents();
        }

        /// <summary>
        /// startX -1 makes initLocalStation align the form with the right edge of the primary
        /// screen's working area.
        /// </summary>
        public HJPopUpdateWin(int StartY, int StayTime, Image popImage, bool showDefault)
        {
            this.startY = this.nowY = StartY;
            this.startX = -1;
            this.stopY = startY - this.Height;
            this.stayTime = StayTime >= 0 ? StayTime : 2;
            InitializeComponent();
            InitPOPtype(popImage, showDefault);
            this.initVars();
            this.initAddEvents();
        }

        /// <summary>
        /// The handlers are kept in fields so that initDelEvents can remove the same delegate
        /// instances that initAddEvents attached. The timer is created stopped and only starts in
        /// the first-show setup.
        /// </summary>
        private void initVars()
        {
            soundPath = "";
            this.actTimer = new Timer();
            this.actTimer.Interval = 20;
            this.actTimer.Stop();
            this.actTimer.Tick += new EventHandler(this.actTimer_Tick);
            this.VisibleChanged += new EventHandler(HJPopWin_Shown);
            this.mouseIn = false;
            MouseEnterHandler = new EventHandler(HJPopWin_MouseEnter);
            MouseLeaveHandler = new EventHandler(HJPopWin_MouseLeave);
            firstShow = true;
        }
       
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The direct call to HJPopWin_Shown does the setup only if the form is already visible;
        /// otherwise the setup runs from VisibleChanged once Visible becomes true.
        /// </summary>
        public void ShowNoA()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.HJPopWin_Shown(this, null);
            APIFunctions.ShowWindow(this.Handle, (short)APIFunctions.ShowState.SW_SHOWNOACTIVATE);
            // Without a Windows desktop (the native stand-in) ShowWindow shows nothing: Windows Forms shows it.
            if (!this.Visible)
                this.Visible = true;
        }
        /// <summary>
        /// The form starts at x = -5000, off screen, until initLocalStation places it.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(HJPopUpdateWin));
            this.linkLabel = new System.Windows.Forms.LinkLabel();
            this.closeBox = new System.Windows.Forms.Panel();
            this.txtPanel = new System.Windows.Forms.Panel();
            this.picPanel = new System.Windows.Forms.Panel();
            this.poppic = new System.Windows.Forms.Panel();
            this.txtPanel.SuspendLayout();
            this.picPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // linkLabel
            // 
            this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabel.Location = new System.Drawing.Point(4, 28);
            this.linkLabel.Name = "linkLabel";
            this.linkLabel.Size = new System.Drawing.Size(116, 64);
            this.linkLabel.TabIndex = 0;
            this.linkLabel.TabStop = true;
            this.linkLabel.Text = "系统定于2008年11月11日00:00更新";
            this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
            // 
            // closeBox
            // 
            this.closeBox.BackColor = System.Drawing.Color.Transparent;
            this.closeBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closeBox.ForeColor = System.Drawing.Color.Black;
            this.closeBox.Location = new System.Drawing.Point(162, 2);
            this.closeBox.Name = "closeBox";
            this.closeBox.Size = new System.Drawing.Size(15, 13);
            this.closeBox.TabIndex = 1;
            this.closeBox.Click += new System.EventHandler(this.closeBox_Click);
            // 
            // txtPanel
            // 
            this.txtPanel.BackColor = System.Drawing.Color.Transparent;
            this.txtPanel.Controls.Add(this.linkLabel);
            this.txtPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtPanel.Location = new System.Drawing.Point(58, 0);
            this.txtPanel.Name = "txtPanel";
            this.txtPanel.Size = new System.Drawing.Size(123, 117);
            this.txtPanel.TabIndex = 2;
            // 
            // picPanel
            // 
            this.picPanel.BackColor = System.Drawing.Color.Transparent;
            this.picPanel.Controls.Add(this.poppic);
            this.picPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.picPanel.Location = new System.Drawing.Point(-24, 0);
            this.picPanel.Name = "picPanel";
            this.picPanel.Size = new System.Drawing.Size(82, 117);
            this.picPanel.TabIndex = 2;
            // 
            // poppic
            // 
            this.poppic.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("poppic.BackgroundImage")));
            this.poppic.Location = new System.Drawing.Point(34, 37);
            this.poppic.Name = "poppic";
            this.poppic.Size = new System.Drawing.Size(45, 44);
            this.poppic.TabIndex = 0;
            // 
            // HJPopUpdateWin
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(181, 117);
            this.Controls.Add(this.closeBox);
            this.Controls.Add(this.picPanel);
            this.Controls.Add(this.txtPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = new System.Drawing.Point(-5000, 0);
            this.Name = "HJPopUpdateWin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.txtPanel.ResumeLayout(false);
            this.picPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// With showDefault the resource picture is kept and popImage is ignored. A non-null
        /// popImage replaces the picture. In both cases the text panel narrows to 123 px; with
        /// neither, it is widened to the form's full width.
        /// </summary>
        public void InitPOPtype(Image popImage,bool showDefault)
        {
            if (showDefault)
            {
                this.txtPanel.Width = imagePopWinWidth ;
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
                this.txtPanel.Width = imagePopWinWidth;
                this.linkLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            }
            else
            {
                this.linkLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                this.txtPanel.Width = this.Width;
            }
           
        }
        /// <summary>
        /// Only the form and its direct children (closeBox, picPanel, txtPanel) are hooked; nested
        /// controls are not.
        /// </summary>
        private void initAddEvents()
        {
            this.MouseEnter += MouseEnterHandler;
            this.MouseLeave += MouseLeaveHandler;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].MouseEnter += MouseEnterHandler;
                this.Controls[i].MouseLeave += MouseLeaveHandler;
            }
        }
        private void PopWin_Activated(object sender,EventArgs e)
        {
           if(HJSession.Instance.ActiveForm!=null)HJSession.Instance.ActiveForm.Activate();
        }
        /// <summary>
        /// After this runs, hovering can no longer hold the notice or reverse a slide-out.
        /// </summary>
        private void initDelEvents()
        {
            this.MouseEnter -= MouseEnterHandler;
            this.MouseLeave -= MouseLeaveHandler;
            for (int i = 0; i < this.Controls.Count; i++)
            {
                this.Controls[i].MouseEnter -= MouseEnterHandler;
                this.Controls[i].MouseLeave -= MouseLeaveHandler;
            }
        }


        private void HJPopWin_MouseLeave(object sender, EventArgs e)
        {
            this.mouseIn = false;
        }

        private void HJPopWin_MouseEnter(object sender, EventArgs e)
        {
            this.mouseIn = true;
        }
        /// <summary>
        /// Plays asynchronously unless synchronous is true. Any exception is logged and reported as
        /// false.
        /// </summary>
        private static bool PlaySoundFile(string soundFilePath, bool synchronous)
        {
            try
            {
               return PlaySound(soundFilePath, IntPtr.Zero, (uint)(synchronous ? HJPopUpdateWin.SND_FILENAME : HJPopUpdateWin.SND_FILENAME | HJPopUpdateWin.SND_ASYNC));
            }
            catch
            {
                LogHelp.Loghelp.trace("加载声音地址出错!");
                return false;
            }
        }
        /// <summary>
        /// Any startX of 0 or less right-aligns the form; for example, a working-area width of 1280
        /// and Width 181 give Left 1099. Top is set to startY, where the region still has zero
        /// height, so nothing shows yet.
        /// </summary>
        private void initLocalStation()
        {
            this.stopY = startY - this.Height;            
            if (startX > 0)
            {
                this.Left = startX;
            }
            else
            {
                this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width;
            }

            this.Top = (int)startY;
        }
        bool firstShow;
        /// <summary>
        /// The firstShow guard makes this setup run once. Because nowY still equals startY,
        /// setWindowRagion clips the form to zero height before it is positioned, so it appears
        /// empty until the timer slides it up.
        /// </summary>
        private void HJPopWin_Shown(object sender, EventArgs e)
        {
            if (firstShow && this.Visible == true)
            {
                PlayPOPSound();
                this.actTimer.Start();
                this.setWindowRagion();
                this.initLocalStation();  
                APIFunctions.SetWindowPos(this.Handle, -1,this.Location.X, this.Location.Y, this.Size.Width, this.Size.Height, 16);
                firstShow = false;
            }
        }
        /// <summary>
        /// soundPath starts as "" in initVars, so no sound plays unless SoundPath is set before the
        /// first show.
        /// </summary>
        private void PlayPOPSound()
        {
            if (this.soundPath != "")
            {
                if (!PlaySoundFile(soundPath, false))
                {
                    LogHelp.Loghelp.trace("播放时出错：" + this.soundPath);
                }
            }
        }

        /// <summary>
        /// The region's height is how far the form has risen, so only the part above startY is
        /// visible. For example, startY 800 and nowY 740 show the top 60 px.
        /// </summary>
        private void setWindowRagion()
        {
            float diffY = startY - nowY;
            System.Drawing.Drawing2D.GraphicsPath graph = new System.Drawing.Drawing2D.GraphicsPath();
            graph.AddRectangle(new Rectangle(0, 0, this.Width, (int)diffY));
            this.Region = new Region(graph);
            this.Update();
        }

        private Timer actTimer;
        private void actTimer_Tick(object sender, EventArgs e)
        {
            switch (this.popState)
            {
                case 0://show
                    // Eases in by moving a tenth of the remaining distance per tick and snaps once
                    // within 2 px. For example, stopY 683 and nowY 800 give diff -117, so the next
                    // nowY is 788.3.
                    float diff = this.stopY - this.nowY;
                    if ((Math.Abs(diff) <= 2))
                    {
                        this.nowY = stopY;
                        this.Top = (int)this.stopY;
                        this.popState = 1;                       
                        this.startStayTime = DateTime.Now;                   
                    }
                    else
                    {
                        this.nowY += diff / 10;
                        this.Top = (int)this.nowY;
                    }
                    this.setWindowRagion();
                    break;
                // stayTime is in seconds. While the mouse is inside, the start time keeps
                // resetting, so the wait only counts down once the mouse leaves.
                case 1://stay it for a while
                    if (this.mouseIn == false)
                    {

                        DateTime nowDt = DateTime.Now;
                        TimeSpan ts = nowDt - startStayTime;
                        if (ts.TotalMilliseconds >= this.stayTime*1000)
                        {
                            this.popState = 2;
                            
                        }
                    }
                    else
                    {
                        this.startStayTime = DateTime.Now;
                    }
                    break;
                case 2:
                    // The returning mouse sends the state back to 0, which slides up again from
                    // the current nowY.
                    if (mouseIn)
                    {
                        this.popState = 0;
                    }
                    else
                    {
                        float ydiff = this.startY - this.nowY;
                        if (ydiff > 0)
                        {
                            // Height / 10 is integer division, so a 117 px form drops 11 px per
                            // tick. The tick that finds nowY at or below startY snaps it back and
                            // moves to closing.
                            this.nowY += this.Height / 10;
                        }
                        else
                        {
                            this.nowY = this.startY;
                            this.popState = 3;
                        }
                        this.setWindowRagion();
                        this.Top = (int)this.nowY;
                    }
                    break;
                case 3://close it
                    this.CloseMe();
                    break;
            }
        }
        /// <summary>
        /// The timer stops first so that no further ticks run after Close. ClosePopWin is raised
        /// while the form is still open.
        /// </summary>
        private void CloseMe()
        {
            this.actTimer.Stop();
            if (this.ClosePopWin != null)
            {
                this.ClosePopWin(this);
            }
            this.Close();
        }
        /// <summary>
        /// Forces the slide-out. Unhooking the mouse handlers keeps mouseIn false, so the close
        /// cannot be reversed.
        /// </summary>
        private void closeBox_Click(object sender, EventArgs e)
        {
            this.popState = 2;
            this.mouseIn = false;           
            this.initDelEvents();
        }
        public void AddLink(int startIndex, int length, object linkData)
        {
            this.linkLabel.Links.Add(startIndex, length, linkData);
        }
        
        public void AddLink(string linkText, object linkData)
        {
            int tagindex = 0;
           
            tagindex = this.linkLabel.Text.IndexOf(linkText);
            // Every occurrence of linkText becomes a link; the search resumes after the end of each
            // hit, so overlapping matches are skipped. Links must be added after Text is set,
            // because the Text setter clears them.
            while (tagindex != -1)
            {
                this.linkLabel.Links.Add(tagindex, linkText.Length, linkData);
                // For example, Text "a-b-a" with linkText "a" adds links at 0 and 4, then the
                // search from 5 returns -1.
                tagindex = this.linkLabel.Text.IndexOf(linkText, tagindex + Math.Max(linkText.Length, 1));
                
            }
        }
       
        /// <summary>
        /// stopY is recomputed from the new Height in initLocalStation at show time, so this is
        /// best called before the first show.
        /// </summary>
        public void setBackGroupImage(System.Drawing.Image bImage)
        {
            this.BackgroundImage = bImage;
            this.Width = bImage.Width;
            this.Height = bImage.Height;            
        }

     
        /// <summary>
        /// Starts the slide-out, as the close box does, instead of closing at once.
        /// </summary>
        public void Closeme()
        {
            this.closeBox_Click(this.closeBox, new EventArgs());
        }

        public int SlipSpeed
        {
            get { return slipSpeed; }
            set { slipSpeed = value; }
        }

        private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (this.LinkClicked != null)
            {
                this.LinkClicked(this, e);
            }
        }


        private string soundPath;

        /// <summary>
        /// Read only during the first-show setup, so it must be set before the form first becomes
        /// visible.
        /// </summary>
        public string SoundPath
        {
            get { return soundPath; }
            set { soundPath = value; }
        }

        private LinkLabel linkLabel;
        private Panel closeBox;
        private Panel txtPanel;
        private Panel picPanel;
        private Panel poppic;
        private int stayTime;
        /// <summary>
        /// Set by the mouse handlers; holds the stay state and turns a slide-out back into a
        /// slide-in.
        /// </summary>
        private bool mouseIn;
        private DateTime startStayTime;
        private EventHandler MouseEnterHandler;
        private EventHandler MouseLeaveHandler;

        /// <summary>
        /// Reads and writes the link label's text, not the form caption.
        /// </summary>
        public string Text
        {
            get { return this.linkLabel.Text; }
            set 
            {
                this.linkLabel.Text = value;
                this.linkLabel.Links.Clear();
            }

        }
    }
}
