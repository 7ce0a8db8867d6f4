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
		Auto,

		// 调用方使用的别名
		HandChange = Hand,
		StyleNormal = Hand,
		AutoChange = Auto,
		StyleChanged = Auto
	}
}
