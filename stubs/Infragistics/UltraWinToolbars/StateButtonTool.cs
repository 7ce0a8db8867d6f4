// Stands in for Infragistics NetAdvantage's UltraWinToolbars StateButtonTool: a checkable menu entry (a WinForms
// ToolStripMenuItem with Checked). A click flips Checked before ToolClick is raised.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }

	public class StateButtonTool : ToolBase
	{
		private bool isChecked;

		public StateButtonTool(string key) : base(key)
		{
		}

		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; Refresh(); }
		}

		public void ResetChecked()
		{
			Checked = false;
		}

		protected override void UpdateItem(ToolStripMenuItem item)
		{
			base.UpdateItem(item);
			item.Checked = isChecked;
		}

		protected override void OnItemClick()
		{
			Checked = !isChecked;
			base.OnItemClick();
		}
	}
}
