/*
 * Shared types for the personal settings pages: the page kind, save result callbacks, an add/edit
 * state, and a string-backed record field.
 */
namespace HJMainUI.SectionPersonalSetting
{
    /// <summary>
    /// 个人设置页的类型，值即为FrmPersonalSettingMain中选项卡的序号
    /// </summary>
    public enum SettingType
    {
        /// <summary>
        /// Later members count up from 0 in order, so Welcome is 2 and SmsSetting is 5.
        /// </summary>
        Noraml = 0,     //常规
        PersonalInfor,  //个人信息
        Welcome,        //问候语
        Setting,        //提示
        Invite,         //邀请语
        SmsSetting      //短信
    }

    /// <summary>
    /// 设置页保存成功
    /// </summary>
    public delegate void SaveSuccessEventHandler(FrmPersonalBase frmObj);

    /// <summary>
    /// 设置页保存失败
    /// </summary>
    public delegate void SaveFailureEventHandler(FrmPersonalBase frmObj);

    /// <summary>
    /// 输入框当前是添加还是修改
    /// </summary>
    public enum State
    {
        Add,
        Edit
    }

    /// <summary>
    /// 记录(RecordItem)中的一个字段
    /// </summary>
    public class subRecordItem
    {
        private string content;

        public subRecordItem(string content)
        {
            this.content = content;
        }

        public override string ToString()
        {
            return content;
        }

        //记录中的字段以字符串保存
        public static implicit operator string(subRecordItem item)
        {
            // A null item converts to null instead of throwing.
            return item == null ? null : item.content;
        }
    }
}
