namespace HJCommon.Communication
{
	/// <summary>
	/// MsgComingEventHandler 物理包替换协议包后的分析事件
	/// </summary>
	public delegate void MsgComingEventHandler(string key,MsgPack mp);
}
