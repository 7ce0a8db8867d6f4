namespace HJCommon
{
	/// <summary>
	/// 工作状态切换方式
	/// </summary>
	public enum WorkStateChangeStyle : int
	{		
		/// <summary>
		/// 手动
		/// </summary>
		Hand = 0,

		/// <summary>
		/// 自动
		/// </summary>
		Auto
	}
}
