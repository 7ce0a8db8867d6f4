/*
 * Declares a toolbar popup menu tool that is created with its key and otherwise behaves as the
 * base PopupMenuTool, only adding an empty component container built by the designer routine.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJTopMenuItem의 요약 설명입니다.
	/// </summary>
	public class HJTopMenuItem : PopupMenuTool
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJTopMenuItem(string key):base(key)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary> 
		/// Component Designer generated code
		/// </summary>
		private void InitializeComponent()
		{components = new System.ComponentModel.Container();}
	}
}
