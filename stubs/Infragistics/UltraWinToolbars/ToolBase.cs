// Stands in for Infragistics NetAdvantage's UltraWinToolbars ToolBase, SharedProps, InstanceProps, ToolsCollection and
// ToolClick event args/handler. A tool is shown as a WinForms ToolStripMenuItem; every item made for it follows its
// SharedProps (caption, enabled, visible, image) and a click on one raises ToolClick on the tool and on its manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

	public class ToolClickEventArgs : EventArgs
	{
		private ToolBase tool;

		public ToolClickEventArgs(ToolBase tool, object listToolItem)
		{
			this.tool = tool;
		}

		public ToolBase Tool
		{
			get { return tool; }
		}
	}

	public class ToolAppearances
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
	}

	public class SharedProps
	{
		private ToolBase tool;
		private string caption = "";
		private bool enabled = true;
		private bool visible = true;
		private ToolAppearances appearancesSmall = new ToolAppearances();

		internal SharedProps(ToolBase tool)
		{
			this.tool = tool;
		}

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? ""; tool.Refresh(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; tool.Refresh(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; tool.Refresh(); }
		}

		public object Tag { get; set; }

		public ToolAppearances AppearancesSmall
		{
			get { return appearancesSmall; }
		}
	}

	public class InstanceProps
	{
		/// <summary>A separator is drawn before the tool in its menu.</summary>
		public bool IsFirstInGroup { get; set; }
	}

	public abstract class ToolBase
	{
		private string key;
		private SharedProps sharedProps;
		private InstanceProps instanceProps = new InstanceProps();
		internal List<ToolStripMenuItem> items = new List<ToolStripMenuItem>();

		protected ToolBase(string key)
		{
			this.key = key ?? "";
			sharedProps = new SharedProps(this);
		}

		public string Key
		{
			get { return key; }
		}

		public object Tag { get; set; }

		public SharedProps SharedProps
		{
			get { return sharedProps; }
		}

		public InstanceProps InstanceProps
		{
			get { return instanceProps; }
		}

		/// <summary>The manager whose Tools hold this tool; its ToolClick is raised too.</summary>
		internal UltraToolbarsManager Manager { get; set; }

		public event ToolClickEventHandler ToolClick;

		/// <summary>Makes a new menu item showing this tool.</summary>
		internal virtual ToolStripMenuItem CreateItem()
		{
			ToolStripMenuItem item = new ToolStripMenuItem();
			item.Tag = this;
			item.Click += delegate { OnItemClick(); };
			items.Add(item);
			UpdateItem(item);
			return item;
		}

		internal void Refresh()
		{
			items.RemoveAll(delegate (ToolStripMenuItem i) { return i.IsDisposed; });
			foreach (ToolStripMenuItem item in items)
				UpdateItem(item);
		}

		protected virtual void UpdateItem(ToolStripMenuItem item)
		{
			item.Text = sharedProps.Caption;
			item.Enabled = sharedProps.Enabled;
			item.Available = sharedProps.Visible;
			item.Image = sharedProps.AppearancesSmall.Appearance.Image as Image;
		}

		protected virtual void OnItemClick()
		{
			ToolClickEventArgs e = new ToolClickEventArgs(this, null);
			if (ToolClick != null)
				ToolClick(this, e);
			if (Manager != null)
				Manager.OnToolClick(e);
		}
	}

	/// <summary>The tools of a manager, a toolbar or a popup menu, found by index or by key (case-insensitive).</summary>
	public class ToolsCollection : IEnumerable
	{
		private List<ToolBase> list = new List<ToolBase>();
		private UltraToolbarsManager manager;
		private PopupMenuTool ownerMenu;
		private UltraToolbar ownerToolbar;

		internal ToolsCollection(UltraToolbarsManager manager, PopupMenuTool ownerMenu, UltraToolbar ownerToolbar)
		{
			this.manager = manager;
			this.ownerMenu = ownerMenu;
			this.ownerToolbar = ownerToolbar;
		}

		public int Count
		{
			get { return list.Count; }
		}

		public ToolBase this[int index]
		{
			get { return list[index]; }
		}

		public ToolBase this[string key]
		{
			get
			{
				foreach (ToolBase tool in list)
					if (string.Equals(tool.Key, key, StringComparison.OrdinalIgnoreCase))
						return tool;
				throw new ArgumentException("No tool with key " + key);
			}
		}

		internal bool Contains(ToolBase tool)
		{
			return list.Contains(tool);
		}

		internal ToolBase Find(string key)
		{
			foreach (ToolBase tool in list)
				if (string.Equals(tool.Key, key, StringComparison.OrdinalIgnoreCase))
					return tool;
			return null;
		}

		public ToolBase Add(ToolBase tool)
		{
			list.Add(tool);
			if (manager != null)
				tool.Manager = manager;
			Changed();
			return tool;
		}

		/// <summary>Adds the tool of the owning manager that has this key.</summary>
		public ToolBase AddTool(string key)
		{
			UltraToolbarsManager m = manager ?? (ownerMenu != null ? ownerMenu.Manager : null) ?? (ownerToolbar != null ? ownerToolbar.Manager : null);
			ToolBase tool = m == null ? null : m.Tools.Find(key);
			if (tool == null)
				throw new ArgumentException("The manager has no tool with key " + key);
			return Add(tool);
		}

		/// <summary>Removing a tool from a manager removes it from the menus and toolbars of that manager too.</summary>
		public void RemoveAt(int index)
		{
			ToolBase tool = list[index];
			list.RemoveAt(index);
			if (manager != null)
				manager.RemoveEverywhere(tool);
			Changed();
		}

		internal void RemoveInstances(ToolBase tool)
		{
			if (list.RemoveAll(delegate (ToolBase t) { return t == tool; }) > 0)
				Changed();
		}

		public void Clear()
		{
			list.Clear();
			Changed();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		private void Changed()
		{
			if (ownerToolbar != null && ownerToolbar.Manager != null)
				ownerToolbar.Manager.RefreshDockAreas();
			if (ownerMenu != null)
				ownerMenu.RefillItems();
		}

		/// <summary>Fills a menu with one item per tool, a separator before each tool that starts a group.</summary>
		internal void FillMenu(ToolStripItemCollection target)
		{
			foreach (ToolStripItem old in new ArrayList(target))
				old.Dispose();
			target.Clear();
			foreach (ToolBase tool in list)
			{
				if (tool.InstanceProps.IsFirstInGroup && target.Count > 0)
					target.Add(new ToolStripSeparator());
				target.Add(tool.CreateItem());
			}
		}
	}
}
