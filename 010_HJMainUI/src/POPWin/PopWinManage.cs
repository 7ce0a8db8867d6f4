/*
 * Keeps one shared manager that creates notification windows, stacks each new one above the last
 * open one, and forgets each window when it closes. GetY works out the position from the open
 * list, and AddPopWin or AddPopUpdateWin builds and registers the window with shared defaults.
 * PopMessageWinFun or PopMessageUpdateWinFun then applies a PopMessage's sound, stay time, links
 * and close handler before showing the window. Windows leave the list through the ClosePopWin
 * event each one raises when it finishes.
 */
namespace HJMainUI.POPWin
{
    using HJCommon;
    using System.Collections;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class PopWinManage
    {
        private int stayTime;
        private string soundPath;
        /// <summary>
        /// Open windows in creation order; GetY reads the first one for size and the last one for
        /// position.
        /// </summary>
        private ArrayList wins;
        private static PopWinManage popmInstance;
        private int slipSpeed = 10;

        private PopWinManage()
        {
            this.initVars();
            this.initEvents();
        }

        private void initEvents()
        {
        }

        public void PopMessageWinFun(PopMessage popMsg)
        {
            PopWin win = popmInstance.AddPopWin(popMsg.text, popMsg.popImage, popMsg.DefaultImage);
            // Overrides the manager's default sound; a null SoundPath gives an empty path, which
            // plays nothing.
            win.SoundPath = (popMsg.SoundPath != null) ? popMsg.SoundPath : string.Empty;
            // STtime above 0 is seconds and 0 becomes 999999 seconds. A negative STtime keeps the
            // manager's stayTime.
            if (popMsg.STtime > 0)
            {
                win.StayTime = popMsg.STtime;
            }
            else if (popMsg.STtime == 0)
            {
                win.StayTime = 999999;
            }
            // Text was already set inside AddPopWin, and links must come after it because setting
            // Text clears them.
            if (popMsg.slp.Count > 0)
            {
                SuperLinkPack pack = null;
                foreach (object obj2 in popMsg.slp)
                {
                    pack = obj2 as SuperLinkPack;
                    // A KeyWord links every occurrence of that word; without one, StartIndex and
                    // LinkLong give a single range.
                    if (pack.KeyWord != null)
                    {
                        win.AddLink(pack.KeyWord, pack);
                    }
                    else
                    {
                        win.AddLink(pack.StartIndex, pack.LinkLong, pack);
                    }
                }
                // The click handler is attached only when the message carries links.
                win.LinkClicked += popMsg.LCH;
            }
            if (popMsg.CPWH != null)
            {
                // Added after the manager's own handler, so both run when the window closes.
                win.ClosePopWin += popMsg.CPWH;
            }
            win.ShowNoA();
        }

        /// <summary>
        /// Same steps as PopMessageWinFun, applied to an HJPopUpdateWin.
        /// </summary>
        public void PopMessageUpdateWinFun(PopMessage popMsg)
        {
            HJPopUpdateWin win = popmInstance.AddPopUpdateWin(popMsg.text, popMsg.popImage, popMsg.DefaultImage);
            win.SoundPath = (popMsg.SoundPath != null) ? popMsg.SoundPath : string.Empty;
            if (popMsg.STtime > 0)
            {
                win.StayTime = popMsg.STtime;
            }
            else if (popMsg.STtime == 0)
            {
                win.StayTime = 999999;
            }
            if (popMsg.slp.Count > 0)
            {
                SuperLinkPack pack = null;
                foreach (object obj2 in popMsg.slp)
                {
                    pack = obj2 as SuperLinkPack;
                    if (pack.KeyWord != null)
                    {
                        win.AddLink(pack.KeyWord, pack);
                    }
                    else
                    {
                        win.AddLink(pack.StartIndex, pack.LinkLong, pack);
                    }
                }
                win.LinkClicked += popMsg.LCH;
            }
            if (popMsg.CPWH != null)
            {
                win.ClosePopWin += popMsg.CPWH;
            }
            win.ShowNoA();
        }

        private void initVars()
        {
            this.soundPath = HJSession.Instance.DefaultSoundPath;
            this.wins = new ArrayList();
            this.stayTime = 2;
        }

        public PopWin AddPopWin(string text, Image PopImage, bool DefaultImage)
        {
            Point y = this.GetY();
            // Current defaults are copied into the window, so later changes to StayTime, SlipSpeed
            // or SoundPath affect only windows created afterwards.
            PopWin win = new PopWin(y.X, y.Y, this.stayTime, PopImage, DefaultImage);
            win.ClosePopWin += new HJCommon.HJPOP.ClosePopWinHandler(this.popw_ClosePopWin);
            win.Text = text;
            win.SlipSpeed = this.slipSpeed;
            win.SoundPath = this.soundPath;
            // The Synchronized wrapper locks around this single Add.
            ArrayList.Synchronized(this.wins).Add(win);
            return win;
        }

        public HJPopUpdateWin AddPopUpdateWin(string text, Image PopImage, bool DefaultImage)
        {
            Point y = this.GetY();
            HJPopUpdateWin win = new HJPopUpdateWin(y.X, y.Y, this.stayTime, PopImage, DefaultImage);
            win.ClosePopWin += new HJCommon.HJPOP.ClosePopWinHandler(this.popw_ClosePopWin);
            win.Text = text;
            win.SlipSpeed = this.slipSpeed;
            win.SoundPath = this.soundPath;
            ArrayList.Synchronized(this.wins).Add(win);
            return win;
        }

        private Point GetY()
        {
            // With no open windows the result is (-1, working-area height): right-aligned, with
            // the baseline at the bottom.
            int height = Screen.PrimaryScreen.WorkingArea.Height;
            int num2 = -1;
            int num3 = 0;
            int num4 = 0;
            int num5 = 1;
            if (this.wins.Count > 0)
            {
                num3 = ((PopWin)this.wins[0]).Height;
                num4 = ((PopWin)this.wins[0]).Width;
                num5 = (this.wins.Count / (height / num3)) + 1;
            }
            if (this.wins.Count > 0)
            {
                // The new baseline is the last window's raised top, so the new window rises just
                // above it. Example: working height 1040 and Height 117 give baselines 1040, 923,
                // 806 and so on. The eighth window's stopY is 104, and since 104 - 117 < 0, the
                // ninth restarts at 1040 one window width further left.
                height = (int)((PopWin)this.wins[this.wins.Count - 1]).StopY;
                num2 = ((PopWin)this.wins[this.wins.Count - 1]).Left;
                if ((height < 0) || ((height - num3) < 0))
                {
                    height = Screen.PrimaryScreen.WorkingArea.Height;
                    num2 -= num4;
                }
            }
            return new Point(num2, height);
        }

        private void popw_ClosePopWin(HJCommon.HJPOP.IPopWin sender)
        {
            ArrayList.Synchronized(this.wins).Remove(sender);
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

        public static PopWinManage PopmInstance
        {
            get
            {
                // The mutex ensures that concurrent first calls create only one instance.
                mutex.WaitOne();
                if (popmInstance == null)
                {
                    popmInstance = new PopWinManage();
                }
                mutex.ReleaseMutex();
                return popmInstance;
            }
        }
        private static Mutex mutex = new Mutex();
    }
}
