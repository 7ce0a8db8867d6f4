using System.ComponentModel;//Description属性所需
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using HJMainUI.SystemThemes;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// A save button; only its caption differs from HJBaseButton.
	/// </summary>
	public class HJSaveButton : HJMainUI.HJControls.HJBaseButton
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The caption is passed to the base constructor and set again in InitializeComponent, so
		/// change both to relabel the button.
		/// </summary>
		public HJSaveButton():base("保存")
		{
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Text="保存";
		}
		#endregion
	}
}
