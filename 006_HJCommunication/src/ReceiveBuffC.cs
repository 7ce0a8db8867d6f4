/*
 * A fixed-size receive buffer that belongs to the ReceiveBuffsManage pool; it carries its pool
 * slot index and a flag saying whether it can be handed out again.
 */
using System;


namespace HJCommunication
{
    /// <summary>
    /// receiverbuffer
    /// </summary>
    public class ReceiveBuffC
    {
        public byte[] buf;
        private int _length;//能够装的长度
        private int index;

        private bool empty = true;//is empty

        public ReceiveBuffC(int buf, int index)
        {
            this.buf = new byte[buf];
            this._length = buf;
            this.index = index;
            // New buffers start marked empty, so the pool can hand them out at once.
            clear();
        }

        #region property

        public int length
        {
            get { return _length; }
        }

        public int Index
        {
            get { return index; }
        }

        public bool Empyt
        {
            set { empty = value; }
            get { return empty; }
        }
        #endregion

        /// <summary>
        /// 获取缓冲区（byte[]）中内容
        /// </summary>
        /// <param name="datas">数据</param>
        /// <param name="count">字节数</param>
        public void getData(ref byte[] datas, int count)
        {
            // Copies only the first count bytes; datas must hold at least count bytes, and bytes
            // after count in buf are left over from earlier receives.
            Buffer.BlockCopy(buf, 0, datas, 0, count);
        }
        
        /// <summary>
        /// 清空数据
        /// </summary>
        public void clear()
        {
            // Only the flag is reset and the bytes are not zeroed, which is why getData takes an
            // explicit count.
            Empyt = true;
        }
    }
}
