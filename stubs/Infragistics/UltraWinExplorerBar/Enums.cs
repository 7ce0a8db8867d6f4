// Stands in for the enums, margins and event args/handlers of Infragistics NetAdvantage's UltraWinExplorerBar namespace
// (only what 010_HJMainUI names).
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public enum UltraExplorerBarStyle { Default, ExplorerBar, Listbar, OutlookNavigationPane }

	public enum UltraExplorerBarViewStyle { Default, Office2003, Outlook, VisualStudio2005, XP, XPExplorerBar }

	public enum GroupStyle { Default, ControlContainer, LargeImages, ListView, Office2003, SmallImagesWithText }

	public enum ScrollbarStyle { Default, None, Scrollbar }

	public class Margins
	{
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
	}

	public class GroupEventArgs : EventArgs
	{
		private UltraExplorerBarGroup group;

		public GroupEventArgs(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return group; }
		}
	}

	public class CancelableGroupEventArgs : CancelEventArgs
	{
		private UltraExplorerBarGroup group;

		public CancelableGroupEventArgs(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return group; }
		}
	}

	public delegate void GroupClickEventHandler(object sender, GroupEventArgs e);

	public delegate void ActiveGroupChangingEventHandler(object sender, CancelableGroupEventArgs e);
}
