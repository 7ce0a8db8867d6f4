using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// 取消按钮
	/// </summary>
	public class HJCancelButton : HJBaseButton
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJCancelButton()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

            // Set after InitializeComponent, so this caption replaces any text the designer set.
            this.Text = "取消";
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

		#region 组件设计器生成的代码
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
