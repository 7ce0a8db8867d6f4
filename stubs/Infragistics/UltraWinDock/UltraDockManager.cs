// Stands in for Infragistics NetAdvantage's UltraWinDock: UltraDockManager, DockAreaPane, DockableControlPane and the
// WindowDockingArea / DockableWindow / UnpinnedTabArea / AutoHideControl panels of the host form. On EndInit each control
// pane is placed in a DockableWindow (the designer's, or a new one in a WindowDockingArea docked at the pane's side of the
// host), filling it under a caption with the pane's Text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight, DockedTop, DockedBottom, Floating }

	public enum CaptionStyle { Normal, Large }

	public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }

	public enum WindowStyle { Standard, VS2005 }

	public class PaneSettings
	{
		public DefaultableBoolean AllowClose { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowMaximize { get; set; }
		public DefaultableBoolean AllowMinimize { get; set; }
		public Appearance CaptionAppearance { get; set; }
		public Appearance SlidingGroupAppearance { get; set; }
		public Appearance TabAppearance { get; set; }
	}

	public class DockGroupSettings
	{
		public Appearance TabAreaAppearance { get; set; }
	}

	public abstract class DockablePaneBase
	{
		public string Text { get; set; }
		public Size Size { get; set; }
	}

	public class DockableControlPane : DockablePaneBase
	{
		public DockableControlPane()
		{
		}

		/// <summary>The designer's form: pane id, floating parent id and index, docked parent id and index.</summary>
		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
		{
		}

		public Control Control { get; set; }
		public Rectangle OriginalControlBounds { get; set; }
	}

	public class DockablePanesCollection : IEnumerable
	{
		private List<DockablePaneBase> list = new List<DockablePaneBase>();

		public void AddRange(DockablePaneBase[] panes) { list.AddRange(panes); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class DockAreaPane : DockablePaneBase
	{
		private DockablePanesCollection panes = new DockablePanesCollection();
		private PaneSettings defaultPaneSettings = new PaneSettings();
		private DockGroupSettings groupSettings = new DockGroupSettings();

		public DockAreaPane(DockedLocation location)
		{
			DockedLocation = location;
		}

		public DockAreaPane(DockedLocation location, Guid id) : this(location)
		{
		}

		public DockedLocation DockedLocation { get; set; }
		public ChildPaneStyle ChildPaneStyle { get; set; }
		public PaneSettings DefaultPaneSettings { get { return defaultPaneSettings; } }
		public DockGroupSettings GroupSettings { get { return groupSettings; } }
		public DockablePanesCollection Panes { get { return panes; } }
	}

	public class DockAreasCollection : IEnumerable
	{
		private List<DockAreaPane> list = new List<DockAreaPane>();

		public void AddRange(DockAreaPane[] panes) { list.AddRange(panes); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>Base of the panels the manager puts on its host form.</summary>
	public class DockPanelBase : Panel
	{
		public UltraDockManager Owner { get; set; }
	}

	/// <summary>The docked strip of one side of the host that holds DockableWindows.</summary>
	public class WindowDockingArea : DockPanelBase
	{
	}

	/// <summary>The window of one pane; it fills its WindowDockingArea.</summary>
	public class DockableWindow : DockPanelBase
	{
		public DockableWindow()
		{
			Dock = DockStyle.Fill;
		}
	}

	/// <summary>Tabs of unpinned panes; no pane is unpinned here, so it stays empty.</summary>
	public class UnpinnedTabArea : DockPanelBase
	{
	}

	/// <summary>Flyout of unpinned panes; hidden, as no pane is unpinned.</summary>
	public class AutoHideControl : DockPanelBase
	{
		public AutoHideControl()
		{
			Visible = false;
		}
	}

	public class UltraDockManager : Component, ISupportInitialize
	{
		private DockAreasCollection dockAreas = new DockAreasCollection();
		private PaneSettings defaultPaneSettings = new PaneSettings();
		private Control hostControl;
		private bool initializing;

		public UltraDockManager()
		{
			ShowCloseButton = true;
		}

		public UltraDockManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public DockAreasCollection DockAreas { get { return dockAreas; } }
		public PaneSettings DefaultPaneSettings { get { return defaultPaneSettings; } }
		public int AutoHideDelay { get; set; }
		public UIElementBorderStyle BorderStyleSplitterBars { get; set; }
		public CaptionStyle CaptionStyle { get; set; }
		public bool ShowCloseButton { get; set; }
		public bool SupportThemes { get; set; }
		public WindowStyle WindowStyle { get; set; }

		public Control HostControl
		{
			get { return hostControl; }
			set { hostControl = value; if (!initializing) PlacePanes(); }
		}

		public void BeginInit()
		{
			initializing = true;
		}

		public void EndInit()
		{
			initializing = false;
			PlacePanes();
		}

		private void PlacePanes()
		{
			if (hostControl == null)
				return;
			foreach (DockAreaPane area in dockAreas)
				foreach (DockablePaneBase p in area.Panes)
				{
					DockableControlPane pane = p as DockableControlPane;
					if (pane == null || pane.Control == null)
						continue;
					DockableWindow window = pane.Control.Parent as DockableWindow;
					if (window == null)
					{
						WindowDockingArea dockingArea = new WindowDockingArea();
						dockingArea.Owner = this;
						dockingArea.Dock = area.DockedLocation == DockedLocation.DockedRight ? DockStyle.Right : area.DockedLocation == DockedLocation.DockedTop ? DockStyle.Top
							: area.DockedLocation == DockedLocation.DockedBottom ? DockStyle.Bottom : DockStyle.Left;
						dockingArea.Size = new Size(pane.Size.Width + 5, pane.Size.Height + 5);
						window = new DockableWindow();
						window.Owner = this;
						window.Controls.Add(pane.Control);
						dockingArea.Controls.Add(window);
						hostControl.Controls.Add(dockingArea);
					}
					pane.Control.Dock = DockStyle.Fill;
					pane.Control.BringToFront();
					if (!string.IsNullOrEmpty(pane.Text) && !(window.Tag is Label))
					{
						Label caption = new Label();
						caption.Text = pane.Text;
						caption.Dock = DockStyle.Top;
						caption.TextAlign = ContentAlignment.MiddleLeft;
						caption.Height = CaptionStyle == CaptionStyle.Large ? 24 : 18;
						Appearance a = area.DefaultPaneSettings.CaptionAppearance ?? defaultPaneSettings.CaptionAppearance;
						if (a != null)
							a.ApplyTo(caption);
						window.Controls.Add(caption);
						caption.SendToBack();
						window.Tag = caption;
					}
				}
		}
	}
}
