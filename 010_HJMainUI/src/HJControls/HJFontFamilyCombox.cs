/*
 * A font-name drop-down built on the Infragistics font editor. On first creation it applies the
 * shared combo-box colours to the box, its button and its items, and forces a drop-down-list style
 * in flat mode. Outside the designer it also puts a placeholder entry at the top of the list.
 * DefaultProperty gates only the styling; the placeholder is added either way.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJFontFamilyCombox 的摘要说明。
	/// </summary>
	public class HJFontFamilyCombox : Infragistics.Win.UltraWinEditors.UltraFontNameEditor
    {
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Must be cleared before the control is created, because OnCreateControl reads it only
        /// once.
        /// </summary>
        private bool _defaultProperty = true;

		public HJFontFamilyCombox()
		{
			InitializeComponent();
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			//当选用默认属性时，下面的具体属性才有效
			if (_defaultProperty)
			{
				// Appearance
				Infragistics.Win.Appearance defaultAppearance = new Infragistics.Win.Appearance();
				defaultAppearance.BackColor = SystemThemes.ComBoxStyle.NORMALBACKCOLOR;
				defaultAppearance.BorderColor = SystemThemes.ComBoxStyle.NORMALBORDERCOLOR;
				defaultAppearance.BorderColor3DBase = SystemThemes.ComBoxStyle.NORMALBORDER3DBASECOLOR;
				this.Appearance = defaultAppearance;
				// ButtonAppearance
				Infragistics.Win.Appearance buttonAppearance = new Infragistics.Win.Appearance();
				buttonAppearance.BackColor = SystemThemes.ComBoxStyle.BUTTONBACKCOLOR;
				buttonAppearance.BackColor2 = SystemThemes.ComBoxStyle.BUTTONBACKCOLOR2;
				buttonAppearance.BackGradientStyle = SystemThemes.ComBoxStyle.BUTTONBACKGRADIENTSTYLE;
				this.ButtonAppearance = buttonAppearance;
				// DropDownStyle
				this.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
                this.FlatMode = true;
				// ItemAppearance
				Infragistics.Win.Appearance itemAppearance = new Infragistics.Win.Appearance();
				itemAppearance.BackColor = SystemThemes.ComBoxStyle.ITEMBACKCOLOR;
				itemAppearance.BackColor2 = SystemThemes.ComBoxStyle.ITEMBACKCOLOR2;
				itemAppearance.BackGradientStyle = SystemThemes.ComBoxStyle.ITEMBACKGRADIENTSTYLE;
				this.ItemAppearance = itemAppearance;
			}
            // Skipped in design mode so the designer never holds the placeholder. It goes in at
            // index 0 with an empty data value, so choosing it yields "" rather than a font name,
            // and every font entry moves down by one.
            if (!this.DesignMode)
            {
                this.Items.Insert(0, (object)"", "字体");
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set { _defaultProperty = value; }
        }
	}
}
