/*
 * A picture user control that scales a source image to its own size and keeps a colour copy and a
 * greyscale copy of that image. For each copy it builds an outline path from the pixels that
 * differ from the top-left pixel. SetImage shows either copy and clips the control's Region to the
 * matching outline. SetOverImage stamps a second image onto the chosen copy, skipping its
 * key-colour pixels. A resize rebuilds both copies at the new size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace HJControlLibrary.HJUserListC {
	public class pic:System.Windows.Forms.UserControl {
		#region Design
		private System.ComponentModel.Container components = null;

		protected override void Dispose( bool disposing ) {
			if ( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			// 
			// pic
			// 
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.Name = "pic";
			this.Size = new System.Drawing.Size(20,21);

		}
		#endregion

		#region Images
		/// <summary>
		/// Source image as given to SetImage; the scaled and greyscale copies below are derived
		/// from it and rebuilt whenever it or the control size changes.
		/// </summary>
		private Image p_image = null;
		private Image t_image = null;
		private GraphicsPath t_gp = null;
		private Image c_image = null;
		private GraphicsPath c_gp = null;

		/// <summary>
		/// Last known control size; getTpic reads these, so they must be updated before
		/// resizeImages runs.
		/// </summary>
		private int width = 0;
		private int height = 0;
		#endregion

		#region change

		public delegate void VisiblilityChangedHandler(object sender,System.EventArgs e);

		private bool visiblility = false;
		private VisiblilityChangedHandler visiblilityChangedHandler=null;
		
		public event VisiblilityChangedHandler VisiblilityChanged
		{
			// Synchronized accessors lock while combining or removing handlers, so concurrent
			// subscriptions do not lose each other.
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				visiblilityChangedHandler=(VisiblilityChangedHandler)
					System.Delegate.Combine(this.visiblilityChangedHandler,value);
			}
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				visiblilityChangedHandler=(VisiblilityChangedHandler)
					System.Delegate.Remove(this.visiblilityChangedHandler,value);
			}
		}

		public bool Visiblility {
			get{
				return this.visiblility;
			}
			// Sets the backing field and the real Visible property, then raises VisiblilityChanged
			// every time, even when the value is the same.
			set {
				this.visiblility = value;
				this.Visible = value;
				
				if (visiblilityChangedHandler!=null) visiblilityChangedHandler(this,new EventArgs());
			}
		}
		#endregion

		/// <summary>
		/// 初始化一些事件
		/// </summary>
		private void myinit() {
			// Runs after InitializeComponent, so the stored size starts at the designer size of 20
			// by 21.
			this.width = this.Width;
			this.height = this.Height;
			this.Resize+=new EventHandler(pic_Resize);
		}

		private void pic_Resize(object sender, EventArgs e) {
			bool newI = true;
			if (this.width > this.Width && this.height > this.Height) newI=false;
			
			this.width = this.Width;
			this.height = this.Height;
			this.resizeImages(newI);
		}

		private Image getTpic(Image i) {
			return i.GetThumbnailImage(this.width,this.height,null,IntPtr.Zero);
		}

		private void resizeImages(bool newI) {
			
			if (this.p_image!=null) {
				this.t_image = this.getTpic(this.p_image);
				this.t_gp = this.GetGraphicsPath((Bitmap)this.t_image);
				this.c_image = this.getNCpic(this.t_image);
				this.c_gp = this.GetGraphicsPath((Bitmap)this.c_image);
			}
		}

		private Image getNCpic(System.Drawing.Image i) {
			// Averages R, G and B into one grey level; for example, (30,60,90) sums to 180 and
			// becomes (60,60,60). FromArgb with three values makes every pixel fully opaque.
			Bitmap bitmap = (Bitmap)i.Clone();
			for (int r=0;r<bitmap.Height;r++) {
				for (int c=0;c<bitmap.Width;c++) {
					int s = bitmap.GetPixel(c,r).R+bitmap.GetPixel(c,r).G+bitmap.GetPixel(c,r).B;
					bitmap.SetPixel(c,r,System.Drawing.Color.FromArgb(s/3,s/3,s/3));
				}
			}
			return bitmap;
		}

		#region Public Method

		/// <param name="color">是否需要彩色</param>
		public bool SetOverImage(Image image,bool color) {
			return this.SetOverImage(0,0,image,Color.Empty,color);
		}

		/// <summary>
		/// 左上角的相对坐标，前景图片，背景图片
		/// </summary>
		/// <param name="color">是否需要彩色</param>
		public bool SetOverImage(int x,int y,Image image,Color transparentColor,bool color) {
			// Returns false without drawing if SetImage has never been given a source image,
			// because there is no base to draw on.
			if (this.p_image!=null) {
				Bitmap b_image = (Bitmap)image;
				Bitmap useImage = null;
				if (color) useImage = (Bitmap)this.t_image;
				else useImage = (Bitmap)this.c_image;
				// 确定背景色
				if (transparentColor.Equals(Color.Empty)) {
					// 这个size 没有修正大小容易出问题
					transparentColor = b_image.GetPixel(0,0);
				}
				// Despite their names, height holds the canvas width and width holds the canvas
				// height. Each is the larger of the overlay extent plus its offset and the base
				// size.
				int height= b_image.Width+x>useImage.Width?b_image.Width+x:useImage.Width;
				int width = b_image.Height+y>useImage.Height?b_image.Height+y:useImage.Height;
				Bitmap newImage = new Bitmap(height,width);
				// 填充旧背景
				for (int r=0;r<useImage.Height;r++) {
					for (int c=0;c<useImage.Width;c++) {
						newImage.SetPixel(c,r,useImage.GetPixel(c,r));
					}
				}

				// 合成新照片 图片大小不对容易出问题
				for (int r=y>=0?y:0; 
					r<b_image.Height+y ; r++) {
					for (int c=x>=0?x:0;
						 c<b_image.Width+x;c++) {
						// Compares by ToArgb, so only an exact ARGB match with the key colour is
						// left out of the overlay.
						if (b_image.GetPixel(c-x,r-y).ToArgb() != transparentColor.ToArgb()) {
							newImage.SetPixel(c,r,b_image.GetPixel(c-x,r-y));
						}
					}
				}
				
				this.BackgroundImage = newImage;
				// The clip outline is taken from the composite's own top-left pixel, not from
				// transparentColor.
				this.Region = new Region(GetGraphicsPath(newImage));
				
				return true;
			}
			else return false;
		}
		/// <summary>
		/// false 就是切换回去看看什么的
		/// </summary>
		/// <param name="color"></param>
		public void SetImage(bool color) {
			if (color) {
				if (this.t_image!=null) {
					this.BackgroundImage = this.t_image;
					this.Region = new Region(this.t_gp);
				}
			} else {
				if (this.c_image!=null) {
					this.BackgroundImage = this.c_image;
					this.Region = new Region(this.c_gp);
				}
			}
		}

		public void SetImage(Image image,bool color) {
			if (image!=null) {
				this.p_image = image;
				this.resizeImages(true);
			}
			else {
				// Clearing drops every image and the background, but Region and the outline paths
				// keep their last values.
				this.c_image = this.p_image=this.t_image=null;
				this.BackgroundImage = null;
				return;
			}

			if (color) {
				this.BackgroundImage = this.t_image;
				this.Region = new Region(this.t_gp);
			}
			else {
				this.BackgroundImage = this.c_image;
				this.Region = new Region(this.c_gp);
			}
		}

		#endregion

		public pic() {
			InitializeComponent();
			this.myinit();
		}

		#region 生成轮廓的

		private GraphicsPath GetGraphicsPath(Bitmap bitmap) {
			return this.GetGraphicsPath(bitmap,bitmap.GetPixel(0,0),1);
		}

		private GraphicsPath GetGraphicsPath(Bitmap bitmap,int x,int y) {
			return this.GetGraphicsPath(
				bitmap,
				bitmap.GetPixel(x,y),
				1);
		}

		private GraphicsPath GetGraphicsPath(Bitmap bitmap,Color transparent,int range) {
			GraphicsPath gp = new GraphicsPath();
			Color transparentPixel = transparent;
			ArrayList rectangles;
			bool Pixelb = true;

			// With the default range of 1, Math.Round(0.5) rounds half to even and gives 0, so the
			// tolerance tests below never pass and only an exact match counts as background.
			int range_Color = (int)Math.Round((double)range/2);

			for (int y=0;y<bitmap.Height;y++) {
				rectangles = new ArrayList();

				for (int x=0;x<bitmap.Width;x++) {
					Color color = bitmap.GetPixel(x,y);
					bool Pixel=color.Equals(transparentPixel);
					if (!Pixel) {
						Pixel = true;
						Pixel = Pixel && 
							(Math.Abs(color.R - transparentPixel.R)
							<range_Color);
						Pixel = Pixel && 
							(Math.Abs(color.G-transparentPixel.G)
							<range_Color);
						Pixel = Pixel &&
							(Math.Abs(color.B - transparentPixel.B)
							<range_Color);
					}
					// Each change between background and shape adds a point, so the points
					// alternate between where a shape run starts and where a background run
					// starts. Pixelb starts true, meaning each row begins as background.
					if (Pixel != Pixelb) {
						Pixelb = Pixel;
						if (!Pixel) rectangles.Add(new Point(x,y));
						else rectangles.Add(new Point(x,y));
					}
				}

				// An odd count means the row ends inside a shape, so that run is closed at X =
				// Width-1.
				if (rectangles.Count % 2 != 0) rectangles.Add(new Point(bitmap.Width-1,y));

				if (rectangles.Count>0) {
					// Pairs points into one-pixel-high rectangles; for example, row T O O T T
					// yields points at x=1 and x=3, giving a rectangle at x=1 with width 2.
					for (int i=0;i<rectangles.Count;i++,i++) {
						gp.AddRectangle(new Rectangle((Point)rectangles[i],
							new Size(((Point)rectangles[i+1]).X-((Point)rectangles[i]).X,1)));
					}
				}
				Pixelb=true;
			}

			return gp;
		}

		#endregion
	}
}
