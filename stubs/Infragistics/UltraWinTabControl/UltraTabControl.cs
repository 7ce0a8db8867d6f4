// Stands in for Infragistics NetAdvantage's UltraWinTabControl: UltraTabControl (a WinForms TabControl), UltraTab (one tab,
// found by index or key), UltraTabPageControl (the TabPage of a tab), UltraTabSharedControlsPage (kept out of the tabs),
// SelectedTabChanged and the style enums. The tabs show in the order of Tabs, with their Text; a hidden tab leaves the strip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle { Default, Office2003, OneNote, VisualStudio2005, Wizard }

	public enum ViewStyle { Default, MicrosoftPlusGlideStyle }

	public class UltraTabPageControl : TabPage
	{
		/// <summary>The tab this page belongs to.</summary>
		public UltraTab Tab { get; internal set; }
	}

	public class UltraTabSharedControlsPage : TabPage
	{
	}

	public class SelectedTabChangedEventArgs : EventArgs
	{
		private UltraTab tab;
		private UltraTab previousSelectedTab;

		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			this.previousSelectedTab = previousSelectedTab;
			this.tab = tab;
		}

		public UltraTab Tab { get { return tab; } }

		public UltraTab PreviousSelectedTab { get { return previousSelectedTab; } }
	}

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class UltraTab
	{
		private string text = "";
		private bool visible = true;
		private UltraTabPageControl tabPage;

		public UltraTab()
		{
			Key = "";
		}

		public UltraTab(string key) : this(key, key)
		{
		}

		public UltraTab(string key, string text)
		{
			Key = key ?? "";
			Text = text;
		}

		public string Key { get; set; }

		public object Tag { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? ""; if (tabPage != null) tabPage.Text = text; }
		}

		public UltraTabPageControl TabPage
		{
			get
			{
				if (tabPage == null)
					TabPage = new UltraTabPageControl();
				return tabPage;
			}
			set
			{
				tabPage = value;
				if (tabPage != null)
				{
					tabPage.Tab = this;
					tabPage.Text = text;
				}
				if (TabControl != null)
					TabControl.SyncPages();
			}
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; if (TabControl != null) TabControl.SyncPages(); }
		}

		public bool Selected
		{
			get { return TabControl != null && TabControl.SelectedTab == this; }
			set { if (value && TabControl != null) TabControl.SelectedTab = this; }
		}

		public int Index
		{
			get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); }
		}

		public UltraTabControl TabControl { get; internal set; }
	}

	public class UltraTabsCollection : IEnumerable
	{
		private List<UltraTab> list = new List<UltraTab>();
		private UltraTabControl owner;

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count { get { return list.Count; } }

		public UltraTab this[int index] { get { return list[index]; } }

		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab t in list)
					if (string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase))
						return t;
				throw new ArgumentException("No tab with key " + key);
			}
		}

		public int IndexOf(UltraTab tab)
		{
			return list.IndexOf(tab);
		}

		public UltraTab Add(UltraTab tab)
		{
			list.Add(tab);
			tab.TabControl = owner;
			owner.SyncPages();
			return tab;
		}

		public void AddRange(UltraTab[] tabs)
		{
			foreach (UltraTab t in tabs)
			{
				list.Add(t);
				t.TabControl = owner;
			}
			owner.SyncPages();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class UltraTabControl : TabControl, System.ComponentModel.ISupportInitialize
	{
		/// <summary>
		/// BeginInit and EndInit do nothing in this stub, so tabs added between them apply at once;
		/// the library control uses the pair to defer its setup until EndInit.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.BeginInit() { }
		void System.ComponentModel.ISupportInitialize.EndInit() { }

		private UltraTabsCollection tabs;
		private UltraTabSharedControlsPage sharedControlsPage;
		private Appearance appearance;
		private UltraTab lastSelected;
		private bool syncing;

		public UltraTabControl()
		{
			tabs = new UltraTabsCollection(this);
		}

		public UltraTabsCollection Tabs { get { return tabs; } }

		/// <summary>Holds controls shared by all tabs; it is not shown as a tab.</summary>
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return sharedControlsPage; }
			set
			{
				sharedControlsPage = value;
				if (value != null && TabPages.Contains(value))
					TabPages.Remove(value);
			}
		}

		public new UltraTab SelectedTab
		{
			get
			{
				UltraTabPageControl page = base.SelectedTab as UltraTabPageControl;
				return page == null ? null : page.Tab;
			}
			set
			{
				if (value != null && value.TabControl == this && value.Visible)
					base.SelectedTab = value.TabPage;
				RaiseIfChanged();
			}
		}

		public new Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}

		/// <summary>
		/// Appearance, these appearances, TabButtonStyle, Style, ViewStyle and TabPadding are only
		/// stored in this stub and never reach drawing, whereas the library control restyles its
		/// tabs from them.
		/// </summary>
		public Appearance ActiveTabAppearance { get; set; }
		public Appearance SelectedTabAppearance { get; set; }
		public Appearance TabListButtonAppearance { get; set; }
		public UIElementButtonStyle TabButtonStyle { get; set; }
		public UltraTabControlStyle Style { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public Size TabPadding { get; set; }

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		/// <summary>Puts the pages of the visible tabs in Tabs order; pages without a tab leave the strip.</summary>
		internal void SyncPages()
		{
			if (syncing)
				return;
			syncing = true;
			try
			{
				UltraTab selected = lastSelected;
				List<TabPage> wanted = new List<TabPage>();
				foreach (UltraTab t in tabs)
					if (t.Visible)
						wanted.Add(t.TabPage);
				bool same = wanted.Count == TabPages.Count;
				for (int i = 0; same && i < wanted.Count; i++)
					same = TabPages[i] == wanted[i];
				if (!same)
				{
					SuspendLayout();
					TabPages.Clear();
					TabPages.AddRange(wanted.ToArray());
					if (selected != null && selected.Visible && selected.TabControl == this)
						base.SelectedTab = selected.TabPage;
					else if (TabPages.Count > 0)
						base.SelectedIndex = 0;
					ResumeLayout();
				}
			}
			finally
			{
				syncing = false;
			}
			RaiseIfChanged();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control == sharedControlsPage && !syncing)
				TabPages.Remove(sharedControlsPage);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (!syncing)
				RaiseIfChanged();
		}

		private void RaiseIfChanged()
		{
			UltraTab current = SelectedTab;
			if (current == lastSelected)
				return;
			UltraTab previous = lastSelected;
			lastSelected = current;
			if (current != null && SelectedTabChanged != null)
				SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, current));
		}
	}
}
