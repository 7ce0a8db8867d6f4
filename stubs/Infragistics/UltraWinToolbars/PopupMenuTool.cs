// Stands in for Infragistics NetAdvantage's UltraWinToolbars PopupMenuTool: a menu with its own Tools, shown as a
// WinForms ToolStripMenuItem whose drop-down is (re)filled from Tools each time it opens.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class PopupMenuTool : ToolBase
	{
		private ToolsCollection tools;

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(null, this, null);
		}

		public ToolsCollection Tools
		{
			get { return tools; }
		}

		internal override ToolStripMenuItem CreateItem()
		{
			ToolStripMenuItem item = base.CreateItem();
			tools.FillMenu(item.DropDownItems);
			item.DropDownOpening += delegate { tools.FillMenu(item.DropDownItems); };
			return item;
		}

		internal void RefillItems()
		{
			items.RemoveAll(delegate (ToolStripMenuItem i) { return i.IsDisposed; });
			foreach (ToolStripMenuItem item in items)
				tools.FillMenu(item.DropDownItems);
		}

		/// <summary>A popup menu opens on click; it raises no ToolClick.</summary>
		protected override void OnItemClick()
		{
		}
	}
}
