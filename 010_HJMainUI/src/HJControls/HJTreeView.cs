/*
 * Provides a TreeView subclass that adds no behavior of its own; the constructor builds an empty
 * component container, and Dispose releases it when disposing is true, before the base TreeView
 * cleanup.
 */
using System.ComponentModel;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJTreeView의 요약 설명입니다.
	/// </summary>
	public class HJTreeView : System.Windows.Forms.TreeView
	{
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public HJTreeView()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// 사용하는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Designer 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
