/*
 * Stacks a series of groups vertically in one scrollable control. Each group pairs a title label
 * (lvgl) with a ListView (LV) that is indented from the left. HJListViewGroups is built over this
 * control's Controls collection and talks back through two events. AddedItem copies the shared
 * settings (images, width, line color, title height, title font) into that group, and
 * ReDrawListView recomputes positions from a given group index down. Most property setters also
 * push their new value into every existing group, and groups without items are hidden.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJListView 控件。
	/// 实现了listview分组功能
	/// </summary>
	public class HJListView : System.Windows.Forms.UserControl
	{
		private HJListViewGroups groups;
		private ImageList images;
		private Hashtable group_listview;
		private ContextMenu contexMenu;
		private Color linecolors;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 取得 ContentMenu
		/// </summary>
		public override ContextMenu ContextMenu
		{
			// The menu is stored here instead of being passed to the base setter, and it is
			// applied to each group's ListView.
			get
			{
				return contexMenu;
			}
			set
			{
				contexMenu = value;
				setContexMenu();
			}
		}

		/// <summary>
		/// icon 表
		/// </summary>
		[ Description( "icon 表" )]
		[ Browsable( true )]
		public ImageList Images
		{
			get
			{
				return images;
			}
			set
			{
				images = value;
				setImages();
			}
		}

		/// <summary>
		/// Title height is copied into a group only in groups_AddedItem; this setter changes no
		/// existing group.
		/// </summary>
		int tth = 0;

		/// <summary>
		/// 组标签高度
		/// </summary>
		[ Description( "组标签高度" )]
		[ Browsable( true )]
		public int TitleHeight
		{
			get
			{
				return tth;
			}
			set
			{
				tth = value;
			}
		}

		/// <summary>
		/// 组
		/// </summary>
		public HJListViewGroups Groups
		{
			get
			{
				return groups;
			}
		}

		int indentation = 5;

		/// <summary>
		/// 左缩进
		/// </summary>
		[ Description( "左缩进" )]
		[ Browsable( true )]
		public int Indentation
		{
			get
			{
				return indentation;
			}
			set
			{
				indentation = value;
				// Re-lays out every group from index 0, which also reapplies widths using the new
				// indent.
				groups_ReDrawListView( 0 );	
			}
		}

		/// <summary>
		/// 色带
		/// </summary>
		[ Description( "色带" )]
		[ Browsable( true )]
		public Color labelLineCo
		{
			get
			{
				return linecolors;
			}
			set
			{
				linecolors = value;
				setLineColor();
			}
		}

		Font ttFont;
		/// <summary>
		/// 标题字体
		/// </summary>
		[ Description( "标题字体" )]
		[ Browsable( true )]
		public Font TTFont
		{
			get 
			{
				return ttFont;
			}
			set
			{
				ttFont = value;
				setTTFont();
			}
		}

		/// <summary>
		/// construct method
		/// </summary>
		public HJListView()
		{
			// Init.
			InitializeComponent();
			InitVars();
			InitEvents();
		}

		private void InitVars()
		{
			groups = new HJListViewGroups( this.Controls );
			group_listview = new Hashtable();

			// Stacked groups can exceed the control's height, so scrollbars appear as needed.
			this.AutoScroll = true;
			
			images = new ImageList();
            // A 32-bit depth keeps the alpha channel of the icons.
            images.ColorDepth = ColorDepth.Depth32Bit ;
			// The default title font is a bold copy of the control's own font.
			ttFont = new Font(this.Font.Name,this.Font.Size,FontStyle.Bold);

		}

		private void InitEvents()
		{
			groups.ReDrawListView += new HJListViewGroups.ReDrawListViewHandler( groups_ReDrawListView );
			groups.AddedItem += new HJListViewGroups.AddedItemHandler( groups_AddedItem );
		}

		/// <summary>
		/// outls SizeChanged 事件虚方法
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			// Only widths follow a resize; vertical positions stay as they were last laid out.
			for( int i = 0; i < groups.Length; i++ )
			{
				setWidth( groups[ i ] );
			}
		}

		private void setContexMenu()
		{
			for( int i = 0; i < groups.Length; i++ )
			{
				groups[ i ].LV.ContextMenu = contexMenu;
			}
		}

		private void setImages()
		{
			for( int i = 0; i < groups.Length; i++ )
			{
				setImages( groups[ i ] );
			}
		}

		private void setLineColor()
		{
			for( int i = 0; i < groups.Length; i++ )
			{
				setLineColor( groups[ i ] );
			}
		}

		private void setTTHeight()
		{
			for( int i = 0; i < groups.Length; i++ )
			{
				setTTHeight( groups[ i ] );
			}
		}
		
		private void setTTFont()
		{
			for( int i = 0; i < groups.Length; i++ )
			{
				setTTFont( groups[ i ] );
			}
		}

		private void setImages( HJListViewGroup lvg )
		{
			lvg.LV.SmallImageList = images;
		}

		private void groups_ReDrawListView( int afterThisIndex )
		{
			// Running y offset: each visible title and each list adds its height. For example, a
			// title of 20 and a list of 100 put the title at 0, the list at 20 and the next group
			// at 120.
			int TOP = 0;

			if( afterThisIndex == 0 )
			{
				for( int i = 0; i < groups.Length; i++ )
				{
					HJListViewGroup lvg = groups[ i ];
					setVisible( lvg );
					// The title takes space only when ShowTT is set and the group has items;
					// otherwise the list sits directly at TOP.
					if( lvg.ShowTT && lvg.Items.Count > 0 )
					{
						lvg.lvgl.Top = TOP;
						TOP += lvg.lvgl.Height;
					}
					else 
						lvg.lvgl.Visible = false;
					lvg.LV.Top = TOP;
					TOP += lvg.LV.Height;
					setWidth( lvg );
				}
			}
			else
			{
				// Resumes below the previous group's list, so afterThisIndex must be between 1 and
				// Length-1; for example, an index of 2 starts at groups[1].LV.Bottom.
				TOP = groups[ afterThisIndex-1 ].LV.Bottom;
				for( int i = afterThisIndex; i < groups.Length; i++ )
				{
					HJListViewGroup lvg = groups[ i ];
					setVisible( lvg );
					if( lvg.ShowTT && lvg.Items.Count > 0 )
					{
						lvg.lvgl.Top = TOP;
						TOP += lvg.lvgl.Height;
					}
					else 
						lvg.lvgl.Visible = false;
					lvg.LV.Top = TOP;
					TOP += lvg.LV.Height;
					setWidth( lvg );
				}
			}
		}

		private void setVisible( HJListViewGroup lvg )
		{
			// An empty group hides both its title and its list; the layout may hide the title
			// again when ShowTT is off.
			if( lvg.Items.Count > 0 )
				lvg.lvgl.Visible = lvg.LV.Visible = true;
			else
				lvg.lvgl.Visible = lvg.LV.Visible = false;
		}

		/// <summary>
		/// For example, with Width 200 and indentation 5, the title is 200 wide, the list is 195
		/// wide at left 5, and the first column is 194.
		/// </summary>
		private void setWidth( HJListViewGroup lvg )
		{
			lvg.lvgl.Width = this.Width;
			lvg.LV.Width = this.Width - indentation;
			lvg.LV.Left = indentation;
			if( lvg.LV.Columns.Count > 0 )
				lvg.LV.Columns[0].Width = this.Width - indentation - 1;
		}

		private void setTTHeight( HJListViewGroup lvg )
		{
			lvg.TTH = tth;
		}

		private void setTTFont( HJListViewGroup lvg )
		{
			lvg.lvgl.Font = ttFont;
		}

		private void setLineColor( HJListViewGroup lvg )
		{
			lvg.labelLineCo = linecolors;
			// Calling Update after Invalidate paints the title immediately, so the new line color
			// shows at once.
			lvg.lvgl.Invalidate();
			lvg.lvgl.Update();
		}
		
		/// <summary>
		/// Runs when a group raises AddedItem, bringing that group in line with the control's
		/// current settings.
		/// </summary>
		private void groups_AddedItem( HJListViewGroup lvg )
		{
			setImages( lvg );
			setWidth( lvg );
			setLineColor( lvg );
			setTTHeight( lvg );
			setTTFont( lvg );
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			// Name
			this.Name = "HJListView";
		}
	}
}
