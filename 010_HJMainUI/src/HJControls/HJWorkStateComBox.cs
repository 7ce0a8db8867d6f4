/*
 * Builds the status drop-down from the local online-status table once the control is created at
 * run time. Every row except code A becomes an item whose value is the code and whose text is the
 * name, and codes C, B and D get their own images.
 */
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using Infragistics.Win;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 工作状态下拉列表
	/// <remarks>HJWorkStateComBox 主要作用就是方便显示当前的工作状态</remarks>
	/// </summary>
	public class HJWorkStateComBox : HJComBox
	{
		private System.ComponentModel.Container components = null;

		public HJWorkStateComBox()
		{
			InitializeComponent();
		}
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		  // The DesignMode check keeps the designer from reaching the data layer; a null table
		  // leaves the list empty.
		  if(!this.DesignMode
				 &&DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus!=null)
			{
				System.Data.DataRow[] list=DataAccessHelper.Instance.AccessCenter.LocalOnlineStatus.OnlineStatus.Select();

				foreach(System.Data.DataRow dr in list)
				{
					DataSetOnlineStatus.OnlineStatusRow row=(DataSetOnlineStatus.OnlineStatusRow)dr;

					if(row.Code!="A")
					{
						ValueListItem item=new ValueListItem();
						item.DataValue=row.Code;
						item.DisplayText=row.Name;

						// Rows with any other code are still added, just without an image.
						if(row.Code=="C")
							item.Appearance.Image=ResourceHelper.Instance.GetPicture("chatwin_v4_ppl_online.gif");
						if(row.Code=="B")
							item.Appearance.Image=ResourceHelper.Instance.GetPicture("chatwin_v4_ppl_offline.gif");
						if(row.Code=="D")
							item.Appearance.Image=ResourceHelper.Instance.GetPicture("chatwin_v4_ppl_nochat_2.gif");

						this.Items.Add(item);
					}
				}
			}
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

		#region 自动生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
