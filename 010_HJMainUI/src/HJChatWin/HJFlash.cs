using AxShockwaveFlashObjects;

namespace HJMainUI.HJChatWin
{
	/// <summary>
	/// Hosts the Shockwave Flash ActiveX control for chat windows; adds only a designer component
	/// container.
	/// </summary>
	public class HJFlash : AxShockwaveFlash
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJFlash()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container exists only after InitializeComponent runs, so it is checked before
			// disposing.
			if( disposing && components != null )
			{
				components.Dispose();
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
