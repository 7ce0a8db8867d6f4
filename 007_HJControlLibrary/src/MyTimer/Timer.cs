/*
 * Runs Tick handlers once or repeatedly on a background thread that polls the elapsed time and
 * passes the timer itself to each handler. Start creates a new thread and records startTime. The
 * loop sleeps a quarter of the interval between checks. InvokeEvents runs each handler whose
 * target is a Control needing invoke on that control's thread, runs the others directly, and
 * ignores their exceptions. Stop only clears the working flag, and every constructor subscribes to
 * ApplicationExit so that exit calls Stop.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace MyTimer
{
    public class Timer
    {
        #region Property
        /// <summary>
        /// Interval in milliseconds, used both for the due check and to size the sleep step.
        /// </summary>
        long InterNum;
        bool once;
        object[] parames;
        /// <summary>
        /// "传递进的参数数组，在Tick事件中可以访问到该参数数组。"
        /// </summary>
        public object[] Parames
        {
            get { return parames; }
            set { parames = value; }
        }
        /// <summary>
        /// 是否是一次行的？具体内容是true则触发Tickben后停止计时器，false触发Tick后计时器继续运行
        /// </summary>
        public bool Once
        {
            get { return once; }
            set { once = value; }
        }
        /// <summary>
        /// Set by Start and cleared by Stop, or after the first due check when once is true; the
        /// loop reads it on each pass.
        /// </summary>
        bool working;
        /// <summary>
        /// 计时器是否正在运行。
        /// </summary>
        public bool Working
        {
            get { return working; }
        } 
        #endregion
        #region Event
        System.Threading.Thread t;//用于计时的线程
        DateTime startTime;
        public delegate void TickHandler(Timer timer);
        TickHandler al;
        public event TickHandler Tick
        {
            // Synchronized makes add and remove lock on this instance, so concurrent subscriptions
            // don't lose handlers.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                al += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                al -= value;
            }
        }
        #endregion
        #region 构造函数
        /// <summary>
        /// 实例化一个计时器
        /// </summary>
        /// <param name="once">是否为一次性计时器（ture一次性，fale循环计时器）</param>
        /// <param name="time">计时器发生事件的时间间隔</param>
        /// <param name="args">传递进计时器的参数，在Tick事件的参数中可以访问到该参数</param>
        public Timer(bool once, long time, params object[] args)
        {
            this.once = once;
            this.InterNum = time;
            this.parames = args;
            initEvents();
        }
        /// <summary>
        /// 实例化一次性计时器“一次性计时器在时间到达时只发生一次Tick事件，而且不需要停止计时器”
        /// </summary>
        /// <param name="time">计时器发生事件的时间间隔</param>
        /// <param name="args">传递进计时器的参数，在Tick事件的参数中可以访问到该参数</param>
        public Timer(long time, params object[] args)
        {
            this.once = true;
            this.InterNum = time;
            this.parames = args;
            initEvents();
        }
        /// <summary>
        /// 实例化一个计时器
        /// </summary>
        /// <param name="once">是否为一次性计时器（ture一次性，fale循环计时器）</param>
        /// <param name="time">计时器发生事件的时间间隔</param>
        public Timer(bool once, long time)
        {
            this.once = once;
            this.InterNum = time;
            this.parames = null;
            initEvents();
        }
        /// <summary>
        /// 实例化一次性计时器“一次性计时器在时间到达时只发生一次Tick事件，而且不需要停止计时器” 
        /// </summary>
        /// <param name="time">计时器发生事件的时间间隔</param>
        public Timer(long time)
        {
            this.once = true;
            this.InterNum = time;
            this.parames = null;
            initEvents();
        }
        #endregion
        #region 内部方法
        void initEvents()
        {
            // ApplicationExit is a static event, so the application holds a reference to each
            // instance until exit.
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }
        void Application_ApplicationExit(object sender, EventArgs e)
        {
            Stop();
        }
        void initThread()
        {
            t = new System.Threading.Thread(new System.Threading.ThreadStart(TimerRunFun));
            t.IsBackground = true;
        }
        #endregion
        #region 线程运行函数
        void TimerRunFun()
        {
            System.Threading.Thread self = System.Threading.Thread.CurrentThread;
            // Both checks are needed: after Stop then Start, an old thread that is still sleeping
            // finds working true again, but t now points to the new thread, so it leaves.
            while (working && t == self)
            {
                // With InterNum 1000 the check runs every 250 ms, so a tick fires between about
                // 1000 and 1250 ms after startTime.
                if ((DateTime.Now - startTime).TotalMilliseconds >= this.InterNum)
                {
                    if (al != null)
                    {
                        // startTime resets only when handlers exist and only after they return, so
                        // handler time delays the next tick.
                        InvokeEvents(al, this);
                        startTime = DateTime.Now;
                    }
                    // A one-shot timer stops after its first due check, even when no handler is
                    // attached.
                    if (this.once)
                        working = false;
                }
                // InterNum 10 sleeps 3 ms here, and InterNum 0 gives Sleep(0).
                System.Threading.Thread.Sleep((int)Math.Ceiling((double)InterNum / 4));//四分之一时间间隔休眠一次
            }
        }
        /// <summary>
        /// 用于调用GUI线程的事件。
        /// </summary>
        public void InvokeEvents(Delegate Event, params object[] args)
        {
            if (Event != null)
            {
                Delegate[] ds = Event.GetInvocationList();
                Control c;
                foreach (Delegate d in ds)
                {
                    // Static handlers and handlers whose target is not a Control run directly on
                    // the timer thread.
                    c = d.Target as Control;
                    if (c != null && c.InvokeRequired)
                    {
                        try
                        {
                            // Invoke blocks the timer thread until the control's thread has run
                            // the handler.
                            c.Invoke(d, args);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        try
                        {
                            d.DynamicInvoke(args);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }
        #endregion
        #region Public
        /// <summary>
        /// 开始运行计时器
        /// </summary>
        public void Start()
        {
            if (!working)
            {
                // A new thread is created on each start because a Thread object cannot be started
                // twice.
                initThread();
                working = true;
                startTime = DateTime.Now;
                t.Start();
            }
            else
            {
                // Calling Start while the timer is running only restarts the countdown.
                startTime = DateTime.Now;
            }
        }
        /// <summary>
        /// 停止运行计时器
        /// </summary>
        public void Stop()
        {
            if (working)
                working = false;
        } 
        #endregion
    }
}
