// Stands in for Infragistics NetAdvantage's UltraExplorerBar: a WinForms Panel with one header button per group.
// In the Outlook navigation pane and list bar styles the selected group's container fills the bar above the stacked
// headers and a header click selects that group (ActiveGroupChanging, then GroupClick); in the other styles each header
// sits above its container and a click expands or collapses the group.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public class UltraExplorerBar : Panel, ISupportInitialize
	{
		private UltraExplorerBarGroupsCollection groups;
		private GroupSettings groupSettings = new GroupSettings();
		private Margins margins = new Margins();
		private Dictionary<UltraExplorerBarGroup, Button> headers = new Dictionary<UltraExplorerBarGroup, Button>();
		private Dictionary<Button, Appearance> headerLooks = new Dictionary<Button, Appearance>();
		private UltraExplorerBarGroup selectedGroup;
		private UltraExplorerBarGroup activeGroup;
		private Appearance appearance;
		private Appearance navigationOverflowButtonAreaAppearance;
		private UIElementBorderStyle borderStyle;
		private ScrollbarStyle scrollbars;
		private bool layingOut;

		public UltraExplorerBar()
		{
			groups = new UltraExplorerBarGroupsCollection(this);
			ImageSizeSmall = new Size(16, 16);
			ImageSizeLarge = new Size(32, 32);
		}

		public UltraExplorerBarGroupsCollection Groups { get { return groups; } }

		public GroupSettings GroupSettings { get { return groupSettings; } }

		public Margins Margins { get { return margins; } }

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; if (value != null) value.ApplyTo(this); }
		}

		/// <summary>
		/// Neither this nor NavigationSplitterAppearance is read by the layout, and the bar draws
		/// no overflow button area or splitter. Infragistics' Outlook navigation pane style shows
		/// both.
		/// </summary>
		public Appearance NavigationOverflowButtonAreaAppearance
		{
			get { if (navigationOverflowButtonAreaAppearance == null) navigationOverflowButtonAreaAppearance = new Appearance(); return navigationOverflowButtonAreaAppearance; }
			set { navigationOverflowButtonAreaAppearance = value; }
		}

		public Appearance NavigationSplitterAppearance { get; set; }

		public new UIElementBorderStyle BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
		}

		public ScrollbarStyle Scrollbars
		{
			get { return scrollbars; }
			set { scrollbars = value; AutoScroll = value == ScrollbarStyle.Scrollbar; }
		}

		public UltraExplorerBarStyle Style { get; set; }
		/// <summary>
		/// ViewStyle is never read here, so the headers keep flat WinForms buttons. In Infragistics
		/// it sets the bar's drawn look, such as Office 2003 or XP.
		/// </summary>
		public UltraExplorerBarViewStyle ViewStyle { get; set; }
		public Size ImageSizeSmall { get; set; }
		public Size ImageSizeLarge { get; set; }
		/// <summary>
		/// ShowDefaultContextMenu is only stored, and a right-click shows nothing. Infragistics
		/// shows its built-in menu when this is true.
		/// </summary>
		public bool ShowDefaultContextMenu { get; set; }
		public bool SupportThemes { get; set; }
		/// <summary>
		/// LayoutGroups only takes images from AppearancesSmall and sizes headers by
		/// ImageSizeSmall, whatever this says. Infragistics uses the large header images and
		/// ImageSizeLarge when it is True.
		/// </summary>
		public DefaultableBoolean UseLargeGroupHeaderImages { get; set; }
		public int ColumnSpacing { get; set; }
		public int GroupSpacing { get; set; }

		public UltraExplorerBarGroup SelectedGroup { get { return selectedGroup; } }

		public event GroupClickEventHandler GroupClick;

		public event ActiveGroupChangingEventHandler ActiveGroupChanging;

		/// <summary>One selected group fills the bar (Outlook navigation pane, list bar); otherwise groups stack.</summary>
		private bool SingleGroupStyle
		{
			get { return Style == UltraExplorerBarStyle.OutlookNavigationPane || Style == UltraExplorerBarStyle.Listbar; }
		}

		internal void SelectGroup(UltraExplorerBarGroup group, bool byUser)
		{
			if (byUser && group != activeGroup)
			{
				CancelableGroupEventArgs e = new CancelableGroupEventArgs(group);
				if (ActiveGroupChanging != null)
					ActiveGroupChanging(this, e);
				if (e.Cancel)
					return;
			}
			activeGroup = group;
			selectedGroup = group;
			PerformLayout();
		}

		private void Header_Click(object sender, EventArgs e)
		{
			UltraExplorerBarGroup group = (UltraExplorerBarGroup)((Button)sender).Tag;
			if (SingleGroupStyle)
			{
				SelectGroup(group, true);
				if (selectedGroup != group)
					return;
			}
			else
				group.Expanded = !group.Expanded;
			if (GroupClick != null)
				GroupClick(this, new GroupEventArgs(group));
		}

		private Button HeaderOf(UltraExplorerBarGroup group)
		{
			Button b;
			if (!headers.TryGetValue(group, out b))
			{
				b = new Button();
				b.Tag = group;
				b.FlatStyle = FlatStyle.Flat;
				b.TextAlign = ContentAlignment.MiddleLeft;
				b.ImageAlign = ContentAlignment.MiddleLeft;
				b.TextImageRelation = TextImageRelation.ImageBeforeText;
				b.Click += Header_Click;
				headers.Add(group, b);
				Controls.Add(b);
			}
			return b;
		}

		private void UpdateHeader(Button b, UltraExplorerBarGroup group, bool selected)
		{
			Appearance a = null;
			if (selected)
				a = group.Settings.AppearancesSmall.SelectedHeaderAppearance ?? groupSettings.AppearancesSmall.SelectedHeaderAppearance;
			if (a == null)
				a = group.Settings.AppearancesSmall.HeaderAppearance ?? groupSettings.AppearancesSmall.HeaderAppearance;
			b.Text = group.Text;
			b.Image = a == null ? null : a.Image as Image;
			Appearance applied;
			if (headerLooks.TryGetValue(b, out applied) && applied == a)
				return;
			headerLooks[b] = a;
			b.BackColor = SystemColors.Control;
			b.Font = Font;
			if (a != null)
				a.ApplyTo(b);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if (layingOut)
				return;
			layingOut = true;
			try
			{
				LayoutGroups();
			}
			finally
			{
				layingOut = false;
			}
		}

		private void LayoutGroups()
		{
			foreach (UltraExplorerBarGroup g in new List<UltraExplorerBarGroup>(headers.Keys))
				if (g.ExplorerBar != this)
				{
					headerLooks.Remove(headers[g]);
					headers[g].Dispose();
					headers.Remove(g);
				}
			List<UltraExplorerBarGroup> visible = new List<UltraExplorerBarGroup>();
			foreach (UltraExplorerBarGroup g in groups.Items)
			{
				if (g.Container != null && g.Container.Parent != this)
					Controls.Add(g.Container);
				if (g.Visible)
					visible.Add(g);
				else
				{
					HeaderOf(g).Visible = false;
					if (g.Container != null)
						g.Container.Visible = false;
				}
			}
			Rectangle r = DisplayRectangle;
			r = new Rectangle(r.X + margins.Left, r.Y + margins.Top, Math.Max(0, r.Width - margins.Left - margins.Right), Math.Max(0, r.Height - margins.Top - margins.Bottom));
			int headerHeight = Math.Max(Font.Height + 10, (SingleGroupStyle ? ImageSizeSmall.Height : 0) + 8);
			if (SingleGroupStyle)
			{
				if ((selectedGroup == null || !visible.Contains(selectedGroup)) && visible.Count > 0)
					selectedGroup = activeGroup = visible[0];
				int y = r.Bottom - visible.Count * headerHeight;
				Rectangle content = new Rectangle(r.X, r.Y, r.Width, Math.Max(0, y - r.Y));
				foreach (UltraExplorerBarGroup g in visible)
				{
					Button b = HeaderOf(g);
					UpdateHeader(b, g, g == selectedGroup);
					b.Bounds = new Rectangle(r.X, y, r.Width, headerHeight);
					b.Visible = true;
					y += headerHeight;
					if (g.Container != null)
					{
						if (g == selectedGroup)
							g.Container.Bounds = content;
						g.Container.Visible = g == selectedGroup;
					}
				}
			}
			else
			{
				int y = r.Y;
				foreach (UltraExplorerBarGroup g in visible)
				{
					Button b = HeaderOf(g);
					UpdateHeader(b, g, false);
					b.Bounds = new Rectangle(r.X, y, r.Width, headerHeight);
					b.Visible = true;
					y += headerHeight;
					if (g.Container != null)
					{
						if (g.Expanded)
						{
							int h = g.Settings.ContainerHeight > 0 ? g.Settings.ContainerHeight : g.Container.Height;
							foreach (Control c in g.Container.Controls)
								h = Math.Max(h, c.Bottom);
							g.Container.Bounds = new Rectangle(r.X, y, r.Width, h);
							y += h;
						}
						g.Container.Visible = g.Expanded;
					}
					y += GroupSpacing;
				}
				if (AutoScroll)
					AutoScrollMinSize = new Size(0, y - r.Y + margins.Top + margins.Bottom);
			}
		}

		public void BeginInit()
		{
			SuspendLayout();
		}

		public void EndInit()
		{
			ResumeLayout(true);
		}
	}
}
