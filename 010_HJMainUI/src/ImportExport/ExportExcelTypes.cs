using System;

namespace HJMainUI.ImportExport
{
	/// <summary>
	/// 导出进度改变事件（percent：0～100）
	/// </summary>
	public delegate void ExportPercentChangedHandler(object sender, double percent);

	/// <summary>
	/// 单元格文本对齐方式
	/// </summary>
	public enum RangeTextAlignment
	{
		Left,
		Center,
		HCenter,
		VCenter
	}

	/// <summary>
	/// 公式名称
	/// </summary>
	public enum EnumFormulaName
	{
		SUM,
		AVERAGE
	}
}
