/*
 * Status bar that, unless DefaultProperty is turned off, takes its background gradient, border
 * styles and button style from the shared StatusBarStyle theme values when the control is first
 * created.
 */
using System.ComponentModel;
using Infragistics.Win.UltraWinStatusBar;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 状态条
	/// </summary>
	public class HJStatusBar : Infragistics.Win.UltraWinStatusBar.UltraStatusBar
	{
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Read only in OnCreateControl, so it must be set before the control is first created;
        /// changing it later neither applies nor removes the theme styling.
        /// </summary>
        private bool _defaultProperty = true;
        /// <summary>
        /// 是否使用默认属性
        /// </summary>
        [Browsable(true), Description("是否使用默认属性")]
        public bool DefaultProperty
        {
            get { return _defaultProperty; }
            set
            {
                _defaultProperty = value;
            }
        }

		public HJStatusBar()
		{
			InitializeComponent();
            this.SupportThemes = true;
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_defaultProperty)
            {
                Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
                appearance.BackColor = SystemThemes.StatusBarStyle.NORMALBACKCOLOR;
                appearance.BackColor2 = SystemThemes.StatusBarStyle.NORMALBACKCOLOR2;
                appearance.BackGradientStyle = SystemThemes.StatusBarStyle.NORMALBACKGRADIENTSTYLE;
                // A new Appearance replaces any appearance set at design time, so designer styling
                // survives only when DefaultProperty is false.
                this.Appearance = appearance;
                this.BorderStyle = SystemThemes.StatusBarStyle.BORDERSTYLE;
                this.BorderStylePanel = SystemThemes.StatusBarStyle.PANELBORDERSTYLEPANEL;
                this.ButtonStyle = SystemThemes.StatusBarStyle.BUTTONSTYLE;
            }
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
