/*
 * A progress bar that applies a fixed look from PrograssBarStyle when it is created, unless
 * DefaultProperty is false. The look covers the background colours, gradient, hatch, border and
 * raised border style, plus the fill colours and gradient. The flag is read only in
 * OnCreateControl, so changing it after the bar exists has no effect on its look.
 */
using System.Windows.Forms;
using HJMainUI.SystemThemes;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJPrograssBar 的摘要说明。
	/// </summary>
	public class HJPrograssBar : Infragistics.Win.UltraWinProgressBar.UltraProgressBar
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set this to false to keep the appearance assigned by the designer or by code. It
		/// defaults to true.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DescriptionAttribute("是否使用默认属性")]
		public bool DefaultProperty
		{
			get
			{
				return this._defaultProperty;
			}
			set
			{
				this._defaultProperty = value;
			}
		}

		private bool _defaultProperty = true;
		

		public HJPrograssBar()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			if(this._defaultProperty)
			{
				// New Appearance objects are built and assigned whole. Any Appearance or
				// FillAppearance set earlier is replaced, not merged.
				Infragistics.Win.Appearance _appearance = new Infragistics.Win.Appearance();
				Infragistics.Win.Appearance _fillAppearance = new Infragistics.Win.Appearance();
				_appearance.BackColor = PrograssBarStyle.NORMALBACKCOLOR;
				_appearance.BackColor2 = PrograssBarStyle.NORMALBACKCOLOR2;
				_appearance.BackGradientStyle = PrograssBarStyle.NORMALBACKGRADIENTSTYLE;
				_appearance.BackHatchStyle = PrograssBarStyle.NORMALBACKHATCHSTYLE;
				_appearance.BorderAlpha = PrograssBarStyle.NORMALBORDERALPHA;
				_appearance.BorderColor = PrograssBarStyle.NORMALBORDERCOLOR;
				_appearance.BorderColor3DBase = PrograssBarStyle.NORMALBORDER3DBASECOLOR;
				this.Appearance = _appearance;

				this.BorderStyle = Infragistics.Win.UIElementBorderStyle.RaisedSoft;

				// The second appearance styles the filled part of the bar, separately from the
				// background set above.
				_fillAppearance.BackColor = PrograssBarStyle.FILLBACKCOLOR;
				_fillAppearance.BackColor2 = PrograssBarStyle.FILLBACKCOLOR2;
				_fillAppearance.BackGradientStyle = PrograssBarStyle.FILLBACKGRADIENTSTYLE;
				_fillAppearance.ForeColor = PrograssBarStyle.FORECOLOR;
				this.FillAppearance = _fillAppearance;
			}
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
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			// 
			// HJPrograssBar
			// 
			this.Text = "[Formatted]";
		}
		#endregion
	}
}
