/*
 * Declares a contract that takes an IMsg request and reports success or failure through its
 * events.
 */
namespace HJCommon.CommunicationWeb
{
	/// <summary>
	/// IRequestData web系统访问接口
	/// </summary>
	public interface IRequestData
	{
		event WebReqSucessHandle RecObjectSucessEvent ;
		event WebReqErrorHandle RecErrorEvent;
		int SetReqData(IMsg req);
	}
}
