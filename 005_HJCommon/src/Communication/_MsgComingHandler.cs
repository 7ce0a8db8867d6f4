/*
 * Delegate that passes an IMsgParse together with a BuffClip to listeners.
 */
namespace HJCommon.Communication
{
	public delegate void MsgComingHandler(IMsgParse imp,BuffClip buffClip);
}
