// Stands in for Infragistics NetAdvantage's UltraWinToolbars UltraToolbarsDockArea: a panel docked at one side of the form
// that shows the manager's toolbars of that side, the main menu bar as a WinForms MenuStrip, others as ToolStrips.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : Panel
	{
		private UltraToolbarsManager manager;
		private DockedPosition dockedPosition = DockedPosition.Top;

		public AlphaBlendMode AlphaBlendMode { get; set; }

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Bottom ? DockStyle.Bottom : value == DockedPosition.Left ? DockStyle.Left
					: value == DockedPosition.Right ? DockStyle.Right : DockStyle.Top;
				if (manager != null)
					Rebuild(manager.Toolbars);
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return manager; }
			set
			{
				if (manager != null)
					manager.RemoveDockArea(this);
				manager = value;
				if (manager != null)
					manager.AddDockArea(this);
			}
		}

		internal void Rebuild(ToolbarsCollection toolbars)
		{
			SuspendLayout();
			while (Controls.Count > 0)
				Controls[0].Dispose();
			bool vertical = dockedPosition == DockedPosition.Left || dockedPosition == DockedPosition.Right;
			int extent = 0;
			foreach (UltraToolbar toolbar in toolbars)
			{
				// This stub stacks toolbars in collection order and ignores DockedRow and
				// DockedColumn, which place toolbars within the library's dock area.
				if (toolbar.DockedPosition != dockedPosition)
					continue;
				ToolStrip strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
				strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
				strip.Text = toolbar.Text;
				foreach (ToolBase tool in toolbar.Tools)
				{
					if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0)
						strip.Items.Add(new ToolStripSeparator());
					strip.Items.Add(tool.CreateItem());
				}
				if (toolbar.Settings.Appearance != null && !toolbar.Settings.Appearance.BackColor.IsEmpty)
					strip.BackColor = toolbar.Settings.Appearance.BackColor;
				Controls.Add(strip);
				extent += vertical ? strip.PreferredSize.Width : strip.PreferredSize.Height;
			}
			if (vertical)
				Width = extent;
			else
				Height = extent;
			ResumeLayout();
		}
	}
}
