// Stands in for Infragistics NetAdvantage's UltraExplorerBarGroup, its settings and appearance holders, the groups
// collection and UltraExplorerBarContainerControl (a WinForms Panel holding a group's controls).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public class UltraExplorerBarContainerControl : Panel
	{
	}

	public class GroupAppearancesHolder
	{
		public Appearance Appearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public Appearance HeaderHotTrackAppearance { get; set; }
		public Appearance NavigationPaneHeaderAppearance { get; set; }
		public Appearance SelectedHeaderAppearance { get; set; }
	}

	public class ItemAppearancesHolder
	{
		public Appearance Appearance { get; set; }
		public Appearance ActiveAppearance { get; set; }
	}

	public class GroupSettings
	{
		private Margins itemAreaInnerMargins = new Margins();
		private Margins itemAreaOuterMargins = new Margins();
		private GroupAppearancesHolder appearancesSmall = new GroupAppearancesHolder();
		private GroupAppearancesHolder appearancesLarge = new GroupAppearancesHolder();

		/// <summary>
		/// UltraExplorerBar's layout reads neither Style nor HeaderVisible: every visible group
		/// gets a header and shows its Container. In Infragistics a HeaderVisible of False hides
		/// the header, and only ControlContainer groups show a container, while the others list
		/// items.
		/// </summary>
		public GroupStyle Style { get; set; }
		public DefaultableBoolean HeaderVisible { get; set; }
		public DefaultableBoolean NavigationAllowHide { get; set; }
		public UIElementBorderStyle BorderStyleItemArea { get; set; }
		/// <summary>Height of the group's container in the stacked (explorer bar) styles; 0 keeps the container's own height; the group is never cut above the container's lowest control.</summary>
		public int ContainerHeight { get; set; }
		public Margins ItemAreaInnerMargins { get { return itemAreaInnerMargins; } }
		public Margins ItemAreaOuterMargins { get { return itemAreaOuterMargins; } }
		public GroupAppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
		public GroupAppearancesHolder AppearancesLarge { get { return appearancesLarge; } }
	}

	public class ItemSettings
	{
		private ItemAppearancesHolder appearancesSmall = new ItemAppearancesHolder();

		public ItemAppearancesHolder AppearancesSmall { get { return appearancesSmall; } }
	}

	public class UltraExplorerBarGroup
	{
		private string text = "";
		private bool expanded = true;
		private bool visible = true;
		private UltraExplorerBarContainerControl container;
		private GroupSettings settings = new GroupSettings();
		private ItemSettings itemSettings = new ItemSettings();

		public UltraExplorerBarGroup()
		{
			Key = "";
		}

		public string Key { get; set; }

		public object Tag { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; Changed(); }
		}

		public UltraExplorerBarContainerControl Container
		{
			get { return container; }
			set { container = value; Changed(); }
		}

		public GroupSettings Settings { get { return settings; } }

		public ItemSettings ItemSettings { get { return itemSettings; } }

		/// <summary>In the stacked styles: the container shows under the header.</summary>
		public bool Expanded
		{
			get { return expanded; }
			set { expanded = value; Changed(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Changed(); }
		}

		/// <summary>The group whose container the bar shows (Outlook navigation pane and list bar styles).</summary>
		public bool Selected
		{
			get { return ExplorerBar != null && ExplorerBar.SelectedGroup == this; }
			set
			{
				if (ExplorerBar != null && value)
					ExplorerBar.SelectGroup(this, false);
			}
		}

		public int Index
		{
			get { return ExplorerBar == null ? -1 : ExplorerBar.Groups.IndexOf(this); }
		}

		public UltraExplorerBar ExplorerBar { get; internal set; }

		private void Changed()
		{
			if (ExplorerBar != null)
				ExplorerBar.PerformLayout();
		}
	}

	public class UltraExplorerBarGroupsCollection : IEnumerable
	{
		private List<UltraExplorerBarGroup> list = new List<UltraExplorerBarGroup>();
		private UltraExplorerBar bar;

		internal UltraExplorerBarGroupsCollection(UltraExplorerBar bar)
		{
			this.bar = bar;
		}

		public int Count { get { return list.Count; } }

		public UltraExplorerBarGroup this[int index] { get { return list[index]; } }

		public UltraExplorerBarGroup this[string key]
		{
			get
			{
				foreach (UltraExplorerBarGroup g in list)
					if (string.Equals(g.Key, key, StringComparison.OrdinalIgnoreCase))
						return g;
				throw new ArgumentException("No group with key " + key);
			}
		}

		public int IndexOf(UltraExplorerBarGroup group)
		{
			return list.IndexOf(group);
		}

		public UltraExplorerBarGroup Add(UltraExplorerBarGroup group)
		{
			list.Add(group);
			group.ExplorerBar = bar;
			bar.PerformLayout();
			return group;
		}

		public void AddRange(UltraExplorerBarGroup[] groups)
		{
			foreach (UltraExplorerBarGroup g in groups)
				Add(g);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal List<UltraExplorerBarGroup> Items { get { return list; } }
	}
}
