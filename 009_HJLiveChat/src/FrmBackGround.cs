/*
 * Startup splash window shown after a successful login while the main form is created: a
 * borderless, centered 384 by 320 form filled by a stretched image. On load it picks one of eleven
 * animations at random and plays it through the Win32 AnimateWindow call on its own handle. The
 * window then appears with a roll, slide, fade or center expansion lasting 200 milliseconds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
namespace HJLiveChat
{
	public class FrmBackGround : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmBackGround()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmBackGround));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(384, 320);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.TabIndex = 0;
			this.pictureBox1.TabStop = false;
			// 
			// FrmBackGround
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(384, 320);
			this.Controls.Add(this.pictureBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FrmBackGround";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "系统启动界面";
			this.ResumeLayout(false);

		}
		#endregion
		#region 动态打开窗体动画

		const Int32 AW_HOR_POSITIVE = 0x00000001;
		const Int32 AW_HOR_NEGATIVE = 0x00000002;
		const Int32 AW_VER_POSITIVE = 0x00000004;
		const Int32 AW_VER_NEGATIVE = 0x00000008;
		const Int32 AW_CENTER = 0x00000010;
		const Int32 AW_HIDE = 0x00010000;
		const Int32 AW_ACTIVATE = 0x00020000;
		const Int32 AW_SLIDE = 0x00040000;
		const Int32 AW_BLEND = 0x00080000;
		/// <summary>
		/// Every animation includes AW_ACTIVATE, so each case shows and activates the window; no
		/// case uses AW_HIDE.
		/// </summary>
		const Int32 CloseOpen = AW_ACTIVATE;
		[DllImport("user32")]
		private static extern Boolean AnimateWindow(IntPtr hwnd, Int32 dwTime, Int32 dwFlags);
		/// <summary>
		/// Maps a number to a flag combination: 1 to 4 roll in one direction, 5 fades, 6 grows from
		/// the center, and 7 to 10 slide diagonally from a corner. Values outside 0 to 10 fall back
		/// to the same slide as case 10.
		/// </summary>
		private void OpenWindow(Int32 dwFlags, IntPtr hwnd)
		{
			switch (dwFlags)
			{
				case 0:
					AnimateWindow(hwnd, 200, CloseOpen);
					break;
				case 1:
					AnimateWindow(hwnd, 200, CloseOpen | AW_HOR_POSITIVE);//从左往右
					break;
				case 2:
					AnimateWindow(hwnd, 200, CloseOpen | AW_HOR_NEGATIVE);//从右往左
					break;
				case 3:
					AnimateWindow(hwnd, 200, CloseOpen | AW_VER_POSITIVE);//向下
					break;
				case 4:
					AnimateWindow(hwnd, 200, CloseOpen | AW_VER_NEGATIVE);//向上
					break;
				case 5:
					AnimateWindow(hwnd, 200, CloseOpen | AW_BLEND); //淡入淡出
					break;
				case 6:
					AnimateWindow(hwnd, 200, CloseOpen | AW_CENTER);
					break;
				case 7://左上角滑出
					AnimateWindow(hwnd, 200, CloseOpen | AW_SLIDE | AW_HOR_POSITIVE | AW_VER_POSITIVE);
					break;
				case 8://左下角滑出
					AnimateWindow(hwnd, 200, CloseOpen | AW_SLIDE | AW_HOR_POSITIVE | AW_VER_NEGATIVE);
					break;
				case 9://右上角滑出
					AnimateWindow(hwnd, 200, CloseOpen | AW_SLIDE | AW_HOR_NEGATIVE | AW_VER_POSITIVE);
					break;
				case 10://右下角滑出
					AnimateWindow(hwnd, 200, CloseOpen | AW_SLIDE | AW_HOR_NEGATIVE | AW_VER_NEGATIVE);
					break;
				default://右下角滑出
					AnimateWindow(hwnd, 200, CloseOpen | AW_SLIDE | AW_HOR_NEGATIVE | AW_VER_NEGATIVE);
					break;
			}
		}
		#endregion

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			Random ran = new Random();
			// Next(11) returns 0 to 10 inclusive, so every named case can be chosen and the
			// default is never reached from here.
			int _RandKey = ran.Next(11);
			OpenWindow(_RandKey, base.Handle);
		}
	}
}
