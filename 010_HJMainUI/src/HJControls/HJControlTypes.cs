/*
 * Declares the shared enums, the common interface for the system's custom input controls, and the
 * delegate signatures that controls use for their events. None of these types holds state.
 * FeedBackState chooses the success or failure look of the bottom toolbar's response label, and
 * the request and transfer enums come from the HJMainUI namespace. The Http and Ftp handlers
 * receive the operation kind, and their completion handlers also carry an error message string.
 * InitItemsEventHandler is placed in the HJAreaCombox namespace so code there can use it
 * unqualified.
 */
using System;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 控件绑定字段的数据类型
    /// </summary>
    public enum HJDataType
    {
        /// <summary>
        /// String is the only member, so every control declaring a DataType reports String.
        /// </summary>
        String
    }

    /// <summary>
    /// 文字对齐方式
    /// </summary>
    public enum TextAlign
    {
        /// <summary>
        /// Left is value 0, the default for an unassigned TextAlign field.
        /// </summary>
        Left,
        Center
    }

    /// <summary>
    /// 操作反馈状态
    /// </summary>
    public enum FeedBackState
    {
        /// <summary>
        /// Success is value 0, so an unset FeedBackState field reads as Success.
        /// </summary>
        Success,
        Failure
    }

    /// <summary>
    /// 系统自定义输入控件的公共接口
    /// </summary>
    public interface IHJBaseControl
    {
        /// <summary>控件初始值</summary>
        string ControlOldValue { get; }
        /// <summary>控件所绑定字段的数据类型</summary>
        HJDataType DataType { get; set; }
        /// <summary>控件所绑定的字段名称</summary>
        string ColumnName { get; set; }
        /// <summary>控件的文本</summary>
        string ControlText { get; set; }
        /// <summary>控件复位</summary>
        void Reset();
        /// <summary>设置控件只读</summary>
        void SetReadOnly(bool flag);
    }

    #region 事件定义
    /// <summary>进度条超时</summary>
    public delegate void PrograssOverTimeEventHandler(Control control);
    /// <summary>表格列设置完成</summary>
    public delegate void DataGridColumnSettingEventHandler();
    /// <summary>Http上传下载开始</summary>
    public delegate void BeginHttpPostWorkingEventHandler(EnumHttpPostType operatorType);
    /// <summary>Http上传下载完成</summary>
    public delegate void HttpPostWorkingCompletedEventHandler(EnumHttpPostType operatorType, string errMsg);
    /// <summary>Ftp上传下载开始</summary>
    public delegate void BeginFtpWorkingEventHandler(EnumFtpType operatorType);
    /// <summary>Ftp上传下载完成</summary>
    public delegate void FtpWorkingCompletedEventHandler(EnumFtpType operatorType, string errMsg);
    /// <summary>上传文件名改变</summary>
    public delegate void FileNameChangedEventHandler(string oldFile, string newFile);
    /// <summary>表格单元格双击</summary>
    public delegate void CellDoubleClickedHandler(EventArgs e);
    /// <summary>表格单元格右击</summary>
    public delegate void CellRightClickedHandler(EventArgs e);
    /// <summary>表格中按下删除键</summary>
    public delegate void DeletePressKeyUpEventHandler(KeyEventArgs e);
    #endregion
}

namespace HJMainUI.HJControls.HJAreaCombox
{
    /// <summary>上级下拉框重新加载项目时通知下级</summary>
    public delegate void InitItemsEventHandler();
}
