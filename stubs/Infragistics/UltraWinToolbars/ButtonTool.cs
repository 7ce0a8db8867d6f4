// Stands in for Infragistics NetAdvantage's UltraWinToolbars ButtonTool: a plain menu entry (a WinForms ToolStripMenuItem).
namespace Infragistics.Win.UltraWinToolbars
{
	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key)
		{
		}
	}
}
