// Stands in for Infragistics NetAdvantage's UltraWinToolbars UltraToolbarsManager: holds the Tools (found by key) and the
// Toolbars of a form, shows its toolbars through its UltraToolbarsDockArea controls, shows a PopupMenuTool as a WinForms
// ContextMenuStrip (ShowPopup, also for an UltraDropDownButton it is the PopupItemProvider of), and raises ToolClick for a click on any of its tools.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public class MenuSettings
	{
		/// <summary>
		/// The menu appearances and PopupStyle are only stored here and never reach the WinForms
		/// menus this stub shows, unlike Infragistics, which draws menus with them.
		/// </summary>
		public Appearance Appearance { get; set; }
		public Appearance IconAreaAppearance { get; set; }
		public Appearance HotTrackAppearance { get; set; }
		public Appearance ToolAppearance { get; set; }
		public Appearance SideStripAppearance { get; set; }
		public PopupStyle PopupStyle { get; set; }
	}

	public class UltraToolbarsManager : Component, ISupportInitialize, IPopupItemProvider
	{
		private ToolsCollection tools;
		private ToolbarsCollection toolbars;
		private MenuSettings menuSettings = new MenuSettings();
		private ToolbarSettings toolbarSettings = new ToolbarSettings();
		private List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
		private ContextMenuStrip popup;
		private bool initializing;

		public UltraToolbarsManager()
		{
			tools = new ToolsCollection(this, null, null);
			toolbars = new ToolbarsCollection(this);
			Visible = true;
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public ToolsCollection Tools
		{
			get { return tools; }
		}

		public ToolbarsCollection Toolbars
		{
			get { return toolbars; }
		}

		public MenuSettings MenuSettings
		{
			get { return menuSettings; }
		}

		public ToolbarSettings ToolbarSettings
		{
			get { return toolbarSettings; }
		}

		/// <summary>
		/// These settings are only stored in this stub and nothing reads them, so Style,
		/// Appearance, LockToolbars and Visible change nothing on screen, unlike Infragistics,
		/// where they restyle, lock or hide the toolbars.
		/// </summary>
		public Appearance Appearance { get; set; }
		public AlphaBlendMode AlphaBlendMode { get; set; }
		public int DesignerFlags { get; set; }
		public Control DockWithinContainer { get; set; }
		public bool LockToolbars { get; set; }
		public bool ShowQuickCustomizeButton { get; set; }
		public ToolbarStyle Style { get; set; }
		public bool SupportThemes { get; set; }
		public bool Visible { get; set; }

		public event ToolClickEventHandler ToolClick;

		internal void OnToolClick(ToolClickEventArgs e)
		{
			if (ToolClick != null)
				ToolClick(this, e);
		}

		/// <summary>Shows the PopupMenuTool with this key as a context menu at a screen point.</summary>
		public void ShowPopup(string popupMenuToolKey, Control owner, Point screenLocation)
		{
			PopupMenuTool menu = tools.Find(popupMenuToolKey) as PopupMenuTool;
			if (menu == null)
				return;
			if (popup == null)
				popup = new ContextMenuStrip();
			menu.Tools.FillMenu(popup.Items);
			popup.Show(screenLocation);
		}

		internal void RemoveEverywhere(ToolBase tool)
		{
			foreach (ToolBase t in tools)
				if (t is PopupMenuTool)
					((PopupMenuTool)t).Tools.RemoveInstances(tool);
			foreach (UltraToolbar toolbar in toolbars)
				toolbar.Tools.RemoveInstances(tool);
		}

		internal void AddDockArea(UltraToolbarsDockArea area)
		{
			if (!dockAreas.Contains(area))
				dockAreas.Add(area);
			area.Rebuild(toolbars);
		}

		internal void RemoveDockArea(UltraToolbarsDockArea area)
		{
			dockAreas.Remove(area);
		}

		internal void RefreshDockAreas()
		{
			if (initializing)
				return;
			foreach (UltraToolbarsDockArea area in dockAreas)
				area.Rebuild(toolbars);
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			RefreshDockAreas();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && popup != null)
				popup.Dispose();
			base.Dispose(disposing);
		}
	}
}
