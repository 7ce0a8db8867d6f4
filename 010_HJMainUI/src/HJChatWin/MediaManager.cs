/*
 * Hosts HJFlash controls keyed by string and shows one at a time. Every flash is a child control;
 * the selected one sits at Left 0 and the rest are parked just right of the visible area.
 * CreateFlash registers a new control in both the Hashtable and Controls. ShowOneMediaFlash,
 * called directly or through SelectedFlash, repositions them, and Remove takes a control out of
 * both and disposes it. OnResize reapplies the layout when the size changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon.Helper;

namespace HJMainUI.HJChatWin
{
	public class MediaManager : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Maps each key to its HJFlash. The same instance is also in Controls, so adding or
		/// removing one must update both.
		/// </summary>
		private Hashtable Flashs=null;
		private HJFlash selectedFlash=null;
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		#region 组件设计器生成的代码
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        //获取/设置显示状态
        public HJFlash SelectedFlash {
            get {
                return this.selectedFlash;
            }
            set {
                // Setting null or an unregistered flash finds no key and changes nothing, so the
                // getter can then return something other than what was set.
                ShowOneMediaFlash(value);
            }
        }
        //获取容量状态
        public int Length {
            get {
                return Flashs.Count;
            }
        }
        public MediaManager() {
            InitializeComponent();
            //初始化变量
            InitVars();
            //初始化界面上的控件及其它
            InitSelf();
        }
        //初始化变量
        private void InitVars() {
            this.Flashs = new Hashtable();
        }
        //初始化界面上的控件及其它
        private void InitSelf() {
            this.Dock = DockStyle.Fill;
        }
        //定位子控件
        public void ShowOneMediaFlash(string key) {
            this.Show();
            // An unknown key returns here, leaving the previous selection and all positions
            // unchanged.
            if (!Flashs.ContainsKey(key))
                return;
            selectedFlash = null; //初始化为空
            // Example: with Width 400 and keys "a" and "b", showing "b" sets b.Left to 0 and
            // a.Left to 500, just outside the control.
            foreach (string item in Flashs.Keys) {
                if (item == key) {
                    ((HJFlash)Flashs[item]).Left = 0;
                    this.selectedFlash = (HJFlash)Flashs[item];
                    // Invalidate followed by Update repaints the newly shown flash at once rather
                    // than waiting for the next paint message.
                    this.selectedFlash.Invalidate();
                    this.selectedFlash.Update();
                } else {
                    ((HJFlash)Flashs[item]).Left = this.Width + 100;
                }
            }
        }
        public void ShowOneMediaFlash(HJFlash flash) {
            // This is a reverse lookup by Equals: the first key holding this instance is shown,
            // and an unregistered flash is ignored.
            foreach (string item in Flashs.Keys) {
                if (Flashs[item].Equals(flash)) {
                    ShowOneMediaFlash(item);
                    break;
                }
            }
        }
        //通过swf创建HJFlash
        public HJFlash CreateFlash(string fileUrl, string key) {
            // An empty path or key is logged and yields null. A duplicate key also yields null
            // from the inner overload. Movie is set only after the control has been created and
            // registered.
            if (fileUrl != "" && key != "") {
                HJFlash flash = CreateFlash(key);
                if (flash == null)
                    return null;
                flash.Movie = fileUrl;

                return flash;
            } else {
                LogHelp.Loghelp.trace("创建HJFlash时出错！[没有swf文件路径或Key]");
                return null;
            }
        }
        public HJFlash CreateFlash(string key) {
            if (key != "") {
                if (!Flashs.ContainsKey(key)) {
                    HJFlash flash = new HJFlash();
                    // Adding to Controls is wrapped in ISupportInitialize BeginInit/EndInit, the
                    // same sequence designer code uses for controls that implement it.
                    System.ComponentModel.ISupportInitialize begin = (System.ComponentModel.ISupportInitialize)flash;
                    begin.BeginInit();
                    this.Controls.Add(flash);
                    // A new flash starts at 0,0, on top of the one currently shown, until
                    // ShowOneMediaFlash repositions it.
                    flash.Left = 0;
                    flash.Top = 0;
                    System.ComponentModel.ISupportInitialize end = (System.ComponentModel.ISupportInitialize)flash;
                    end.EndInit();

                    Flashs.Add(key, flash);

                    return flash;
                } else {
                    LogHelp.Loghelp.trace("创建HJFlash时出错！[重复的Key]");
                    return null;
                }

            } else {
                LogHelp.Loghelp.trace("创建HJFlash时出错！[没有Key]");
                return null;
            }
        }
        //移除hjflash
        public void Remove(string key) {
            if (Flashs.ContainsKey(key)) {
                // The control is detached from Controls before it is disposed, and the key is
                // removed last.
                this.Controls.Remove((Control)(HJFlash)Flashs[key]);
                ((HJFlash)Flashs[key]).Dispose();
                Flashs.Remove(key);
            }
        }
        public void Remove(HJFlash flash) {
            // Keys are collected first because Remove(string) changes the Hashtable, and changing
            // it while enumerating Keys throws InvalidOperationException. Every key mapped to this
            // instance is removed.
            ArrayList album = new ArrayList();
            foreach (string item in Flashs.Keys) {
                if (Flashs[item].Equals(flash))
                    album.Add(item);
            }
            foreach (string item in album) {
                this.Remove(item);
            }
        }
        //通过键值访问HJFlash
        public HJFlash this[string Key] {
            get {
                // Hashtable returns null for a missing key, so the getter yields null instead of
                // throwing.
                object obj = (object)Flashs[Key];
                if (obj != null)
                    return (HJFlash)obj;
                else return null;
            }
            set {
                // Only an existing key's table entry is replaced; unknown keys are ignored, and
                // Controls and the selection are left as they are.
                if (Flashs.ContainsKey(Key))
                    Flashs[Key] = value;
            }
        }
        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
            // A resize can arrive before InitVars has created the table, so a null table is
            // skipped.
            if (Flashs != null) {
                foreach (HJFlash flash in Flashs.Values) {
                    if (selectedFlash != null && selectedFlash.Equals(flash))
                        this.selectedFlash.Left = 0;
                    else {
                        // Parked flashes follow the new width so they stay out of view, and they
                        // take the control's height. The selected flash keeps its size here.
                        flash.Left = this.Width + 100;
                        flash.Height = this.Height;
                    }
                }
            }
        }
	}
}
