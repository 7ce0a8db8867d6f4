// Stands in for Infragistics NetAdvantage's UltraWinToolbars UltraToolbar and ToolbarsCollection: a toolbar of a manager,
// shown by the manager's UltraToolbarsDockArea of its DockedPosition as a WinForms MenuStrip (main menu bar) or ToolStrip.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	public class ToolbarSettings
	{
		/// <summary>
		/// The Allow settings are only stored in this stub and nothing honours them, unlike the
		/// library, where they govern customizing, docking, floating and hiding.
		/// </summary>
		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }
		public Appearance Appearance { get; set; }
		public Appearance HotTrackAppearance { get; set; }
	}

	public class UltraToolbar
	{
		private string key;
		private ToolsCollection tools;
		private ToolbarSettings settings = new ToolbarSettings();

		public UltraToolbar(string key)
		{
			this.key = key ?? "";
			Text = this.key;
			DockedPosition = DockedPosition.Top;
			tools = new ToolsCollection(null, null, this);
		}

		public string Key
		{
			get { return key; }
		}

		public string Text { get; set; }

		public int DockedColumn { get; set; }

		public int DockedRow { get; set; }

		public DockedPosition DockedPosition { get; set; }

		public bool IsMainMenuBar { get; set; }

		public ToolbarSettings Settings
		{
			get { return settings; }
		}

		public ToolsCollection Tools
		{
			get { return tools; }
		}

		internal UltraToolbarsManager Manager { get; set; }
	}

	public class ToolbarsCollection : IEnumerable
	{
		private List<UltraToolbar> list = new List<UltraToolbar>();
		private UltraToolbarsManager manager;

		internal ToolbarsCollection(UltraToolbarsManager manager)
		{
			this.manager = manager;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public UltraToolbar this[int index]
		{
			get { return list[index]; }
		}

		public UltraToolbar Add(UltraToolbar toolbar)
		{
			list.Add(toolbar);
			toolbar.Manager = manager;
			manager.RefreshDockAreas();
			return toolbar;
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar toolbar in toolbars)
				Add(toolbar);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}
}
