/*
 * Delegate that hands a received BuffClip to its listeners.
 */
namespace HJCommon.Communication
{
	public delegate void DataReceivedHandler(BuffClip buffClip);
}
