// Stands in for the enums of Infragistics NetAdvantage's UltraWinToolbars namespace (only the values 010_HJMainUI names).
namespace Infragistics.Win.UltraWinToolbars
{
	public enum DockedPosition { Top, Bottom, Left, Right, Floating }

	public enum PopupStyle { Menu, Toolbar }

	public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, VisualStudio2005 }
}
