namespace HJControlLibrary.Classes
{
	/// <summary>
	/// BitBlt 的光栅操作码 (gdi32)
	/// </summary>
	public enum TernaryRasterOperations : uint
	{
		SRCCOPY = 0x00CC0020
	}
}
