namespace HJCommon
{
	/// <summary>
	/// 进度变化时的代理
	/// </summary>
	public delegate void ProcessPercentageChangedEventHandler(int percentage);
}
