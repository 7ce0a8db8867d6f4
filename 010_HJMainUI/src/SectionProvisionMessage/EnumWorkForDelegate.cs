namespace HJMainUI.SectionProvisionMessage
{
    /// <summary>
    /// 各项工作等待服务器回应的超时秒数(StartSaveWorking/StartDeleteWorking的参数)
    /// </summary>
    public static class EnumWorkForDelegate
    {
        //预存信息(与预存消息、预存文件窗口相同)
        public const int ProvisionMessage = 30;
    }
}
