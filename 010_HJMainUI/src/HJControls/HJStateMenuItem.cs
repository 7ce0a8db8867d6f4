using System;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 带状态的菜单项.
	/// </summary>
	public class HJStateMenuItem : Infragistics.Win.UltraWinToolbars.StateButtonTool
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Boolean _isSpliter=false;

		public Boolean IsSpliter
		{
			get
			{
				return this._isSpliter;
			}
			set
			{
				this._isSpliter=value;
			}
		}

		/// <summary>
		/// The key is the toolbar tool key passed to StateButtonTool; in menus the item shows the
		/// tool image.
		/// </summary>
		public HJStateMenuItem(string key):base(key)
		{
			InitializeComponent();
            this.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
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
