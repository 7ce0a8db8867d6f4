using System.ComponentModel;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJPanel 的摘要说明。
	/// </summary>
	public class HJPanel : System.Windows.Forms.Panel
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJPanel()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The designer may leave components null when nothing was added to the container.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public void Reset()
		{
			// Delegates the clearing to the shared command center, so what gets reset on this
			// panel and its children is decided there.
			CommonClass.ControlCommandCenter.Instance.ResetText(this);
		}

		#region 组件设计器生成的代码
		/// <summary> 
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
