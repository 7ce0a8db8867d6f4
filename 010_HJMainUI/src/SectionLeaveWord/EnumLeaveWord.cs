/*
 * Leave-word states 0 to 4; rows hold them as strings, and a moved message gets "0".
 */
namespace HJMainUI.SectionLeaveWord
{
    /// <summary>
    /// 留言状态(与左边栏"留言状态"下拉框的值一致)
    /// </summary>
    public enum EnumLeaveWord
    {
        新留言 = 0,
        未处理 = 1,
        已回复 = 2,
        已处理 = 3,
        无效 = 4
    }
}
