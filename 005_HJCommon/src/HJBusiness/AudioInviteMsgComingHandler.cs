namespace HJCommon.HJBusiness
{
	/// <summary>
	/// AudioInviteMsgComingHandler 收到对方发来的音频邀请消息
	/// </summary>
    public delegate void AudioInviteMsgComingHandler(string groupid, string roomId, string inviterId, string replay);
}
