/*
 * A previous-record navigation button built on HJBaseButton. When the control is created it loads
 * the previous-item image from the shared resource manager, sets its caption and puts the image at
 * the left, vertically centred.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HJMainUI.CommonClass;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJPrivouseButton 的摘要说明。
	/// </summary>
	public class HJPrivouseButton : HJBaseButton
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJPrivouseButton()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		protected override void OnCreateControl()
		{
			// The look is applied after base creation rather than in the constructor, so this
			// image, caption and alignment replace any values the designer set.
			base.OnCreateControl();
			this.Appearance.Image = Resource.CalmeVan.HJResourceManager.Instance.GetBitmap("bindingNavigatorMovePreviousItem.Image.png");
			this.Text = "上一条";
			this.Appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
			this.Appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
