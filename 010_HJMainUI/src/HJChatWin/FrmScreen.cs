/*
 * Shows a full-screen, borderless, topmost form with a supplied screen bitmap, lets the user drag
 * a selection rectangle, and on double-click copies that region from the live display with GDI.
 * The region is saved as a JPEG under tempfolder, submitted through FormSubmit, and the returned
 * file is passed to FrmChat. The mouse handlers share the selection corners pointStart and
 * pointEnd. MouseDown and MouseUp set them; MouseMove, PointIsSelection and the double-click
 * handler read them. Right-click, Escape, or a double-click on an empty selection closes with
 * Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using HJControlLibrary.Classes;
using HJFramework;
using HJCommon.Helper;
using HJCommon;

namespace HJMainUI.HJChatWin
{
	public partial class FrmScreen : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required Wind32 API calls
		/// </summary>
		[DllImport("gdi32.dll")]
		static extern IntPtr	CreateDC(string lpszDriver,string lpszDrivse,string lpszOutput,int lpInitData);

		[DllImport("gdi32.dll")]
		static extern IntPtr	CreateCompatibleDC(IntPtr hdc);

		[DllImport("gdi32.dll")]
		static extern int GetDeviceCaps(IntPtr hdc,int nIndex);

		[DllImport("gdi32.dll")]
		static extern IntPtr CreateCompatibleBitmap(IntPtr hdc,int nWidth,int nHeight);

		[DllImport("gdi32.dll")]
		static extern IntPtr SelectObject(IntPtr hdc,IntPtr hgdiobj);

		[DllImport("gdi32.dll")]
		static extern int BitBlt(IntPtr hdcDest,int nXDest,int nYDest,int nWidth,int nHeight,IntPtr hdcSrc,int nXSrc,int nYSrc,uint dwRop);

		[DllImport("gdi32.dll")]
		static extern int DeleteDC(IntPtr hdc);

		/// <summary>
		/// Image passed in by the caller and shown as the picture box background. The capture
		/// itself reads the screen, not this bitmap.
		/// </summary>
		Bitmap allbitmap;
		Graphics graphic;
		private System.Windows.Forms.PictureBox allpicture;
		/// <summary>
		/// Selection corners in picture-box coordinates. They can be in any order, so every reader
		/// normalises them.
		/// </summary>
		Point pointStart=new Point(),pointEnd=new Point();
		private System.Windows.Forms.Timer timerFlash;
		Pen selectPen;
		private System.Windows.Forms.PictureBox picPropmt;
		public HJMainUI.HJControls.FormSubmit formSubmit=null;
		string remoteFileName="";
		string LocalFileName="";
        private Form _parentForm = null;

        /// <summary>
        /// The pen is created here because the Closing handler disposes it.
        /// </summary>
        public FrmScreen(Bitmap bit, Form parentForm)
		{
            allbitmap = bit;
            _parentForm = parentForm;
			selectPen=new Pen(SystemBrushes.ControlDarkDark);
			selectPen.Width=2;
			selectPen.LineJoin=System.Drawing.Drawing2D.LineJoin.Bevel;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		private void allpicture_DoubleClick(object sender, System.EventArgs e)
		{
            // A selection with zero width or height captures nothing and cancels instead.
            if (pointStart.X == pointEnd.X || pointStart.Y == pointEnd.Y) DialogResult = DialogResult.Cancel;
            else
            {
                // Repainting erases the drawn frame first, because the capture reads the live
                // screen, which is showing this form.
                allpicture.Refresh();
                remoteFileName = "";
                GetPartScreen(pointStart, pointEnd);
                formSubmit = new HJMainUI.HJControls.FormSubmit();
                string file = formSubmit.SubmitFile(LocalFileName, remoteFileName,"screen");
                FrmChat.Instance.SetScreenImage(file);
                LogHelp.Loghelp.trace(file);
                DialogResult = DialogResult.OK;
            }
		}

		private void GetPartScreen(Point ptStart,Point ptEnd)
		{
			#region 声明
			int bh=0;

			IntPtr hDC;
			IntPtr mDC;
			IntPtr hBMStore;
			IntPtr hOldBM;
			
			int desX=bh,desY=bh;
			int desX1=bh,desY1=bh;
			int width=bh,height=bh;
			#endregion

			#region 程序体
			#region 捕获整个屏幕
			//创建基于整个屏幕的DC
			hDC=CreateDC("DISPLAY",null,null,0);
			//匹配DC千变万化
			mDC=CreateCompatibleDC(hDC);
			#endregion

			#region 声明构造
			// GDI indices 8 and 10 are HORZRES and VERTRES, the display's pixel width and height.
			int screenWidth=GetDeviceCaps(hDC,8);
			int screenHeight=GetDeviceCaps(hDC,10);
			desX=ptStart.X;
			desY=ptStart.Y;
			desX1=ptEnd.X; //选取范围右下角坐标
			desY1=ptEnd.Y; 
			if(desX<0) desX=0;
			if(desY<0) desY=0;
			if(desX1>screenWidth) desX1=screenWidth;
			if(desY1>screenHeight) desY1=screenHeight;
			// Width and height are absolute differences, so a drag in any direction gives a
			// positive size.
			if(desX1-desX>0) width=desX1-desX;
			else width=desX-desX1;
			if(desY1-desY>0) height=desY1-desY;
			else height=desY-desY1;
			// Moves the top-left corner into desX/desY. For example, start (300,200) and end
			// (100,50) swap to desX=100, desY=50. Start (300,50) and end (100,200) only take
			// desX=100.
			if(desX1<desX&&desY1<desY)
			{
				int temp;
				temp=desX1;desX1=desX;desX=temp;
				temp=desY1;desY1=desY;desY=temp;
			}
			if(desX1<desX&&desY1>desY)
			{
				desX=desX1;
			}
			if(desX<desX1&&desY>desY1)
			{
				desY=desY1;
			}
			#endregion
			//把新位图选进DC
			hBMStore=CreateCompatibleBitmap(
				hDC,width,height);
			//把对象选进DC
			hOldBM=SelectObject(mDC,hBMStore);
			//全部转移
			BitBlt(mDC,bh,bh,width,height,hDC,desX,desY,
				(uint)TernaryRasterOperations.SRCCOPY);
			//恢复老位图
			hBMStore=SelectObject(mDC,hOldBM);
			//删除不用的DC
			DeleteDC(hDC);
			DeleteDC(mDC);
			#endregion

			#region 保存图象
			// hBMStore now holds the handle returned by SelectObject when restoring, which is the
			// captured bitmap, and it is wrapped as a managed Bitmap.
			Bitmap bm=Bitmap.FromHbitmap(hBMStore);
			// The name joins company id, user id and the current time without colons. For example,
			// 14:05:09 becomes 140509.
			string FileName=HJCommon.HJSession.Instance.Credential.CompanyId+HJCommon.HJSession.Instance.Credential.UserId+System.DateTime.Now.ToLongTimeString().Replace(":","");
			this.remoteFileName = "screen" + FileName + ".jpg";
            // The same name is used for the local temp file and the remote name given to
            // SubmitFile.
            LocalFileName = Application.StartupPath + "\\tempfolder\\" + this.remoteFileName;
			// libgdiplus writes the name as given (no MONO_IOMAP), so the path takes this system's separator.
			bm.Save(LocalFileName.Replace('\\', System.IO.Path.DirectorySeparatorChar),System.Drawing.Imaging.ImageFormat.Jpeg);
			#endregion
		}

		/// <summary>
		/// The prompt starts at zero height. The timer then grows it to 130.
		/// </summary>
		private void FrmScreen_Load(object sender, System.EventArgs e)
		{
			picPropmt.Location=new Point(0,0);
			picPropmt.Height=0;
			TopMost=true;
			allpicture.Image=allbitmap;
			// This one Graphics draws the rubber-band frame directly on the picture box, so any
			// Refresh wipes it.
			graphic=allpicture.CreateGraphics();
			timerFlash.Start();
		}
		
		/// <summary>
		/// Redraws the frame from pointStart to the cursor while the left button is held. pointEnd
		/// only changes on MouseUp.
		/// </summary>
		private void allpicture_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button!=MouseButtons.Left)//如果不是左键按下，则返回
			return;
			if(PointIsSelection(e.X,e.Y))//如果坐标在选择区内，则返回
				return;
			allpicture.Refresh();
			int width,height;
			Point pt=new Point(0,0);
			width=Math.Abs(pointStart.X-e.X);
			height=Math.Abs(pointStart.Y-e.Y);
			pt.X=pointStart.X<e.X?pointStart.X:e.X;
			pt.Y=pointStart.Y<e.Y?pointStart.Y:e.Y;
			graphic.DrawRectangle(selectPen,pt.X,pt.Y,width,height);
		}

		/// <summary>
		/// Right-click sets Cancel but does not return. A press inside the current selection keeps
		/// it, so a double-click there does not reset it.
		/// </summary>
		private void allpicture_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Right)//如果按下右键，则取消截图返回
				DialogResult=DialogResult.Cancel;
			if(PointIsSelection(e.X,e.Y))//如果坐标在选择区内，则返回
				return;
			pointStart.X=e.X;
			pointStart.Y=e.Y;
			// Collapses the selection until MouseUp sets the end corner.
			pointEnd=pointStart;
            allpicture.Refresh();
		}

		/// <summary>
		/// A release inside the selection leaves the end unchanged. For example, a click with no
		/// drag keeps start equal to end.
		/// </summary>
		private void allpicture_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(PointIsSelection(e.X,e.Y))//如果坐标在选择区内，则返回
				return;
			pointEnd.X=e.X;
			pointEnd.Y=e.Y;			
		}

		/// <summary>
		/// Jumps the prompt to the other top corner whenever the pointer reaches it.
		/// </summary>
		private void picPropmt_MouseEnter(object sender, System.EventArgs e)
		{
			if(picPropmt.Location.X==0)
					picPropmt.Location=new Point(Width-picPropmt.Width,0);
			else
				picPropmt.Location=new Point(0,0);
		}

		/// <summary>
		/// Adds 13 pixels every 20 ms, reaching 130 after ten ticks, then stops.
		/// </summary>
		private void timerFlash_Tick(object sender, System.EventArgs e)
		{
			if(picPropmt.Height<130)
				picPropmt.Height+=13;
			else
				timerFlash.Stop();
		}

		/// <summary>
		/// Character 27 is Escape.
		/// </summary>
		private void FrmScreen_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar==27)//Ese键
				DialogResult=DialogResult.Cancel;
		}

		/// <summary>
		/// graphic exists only after Load has run.
		/// </summary>
		private void FrmScreen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			selectPen.Dispose();
			graphic.Dispose();
		}

		/// <summary>
		/// Bounds are inclusive. For example, start (10,10) and end (5,20) accept X from 5 to 10
		/// and Y from 10 to 20.
		/// </summary>
		private bool PointIsSelection(int X,int Y)//判断选择区
		{
			int startX=pointStart.X<pointEnd.X?pointStart.X:pointEnd.X;
			int startY=pointStart.Y<pointEnd.Y?pointStart.Y:pointEnd.Y;
			int width=Math.Abs(pointStart.X-pointEnd.X);
			int height=Math.Abs(pointStart.Y-pointEnd.Y);
			if(X>=startX&&X<=startX+width&&Y>=startY&&Y<=startY+height)
				return true;
			else
				return false;
		}
	}
}
