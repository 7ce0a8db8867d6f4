/*
 * Holds a pool of ReceiveBuffC objects and hands out the first free one, marking it in use. The
 * caller frees a buffer by calling its clear method. When every buffer is in use, the pool doubles
 * its array and creates new buffers for the added half.
 */
using System;

namespace HJCommunication
{
    /// <summary>
    /// ReceiveBuffsManage：管理接收buff，分配空buff
    /// </summary>
    public class ReceiveBuffsManage //管理Receive区
    {
        public ReceiveBuffC[] receiveBuffs;
        public int defaultBuff;
        /// <summary>
        /// Current capacity; it is kept equal to receiveBuffs.Length, and getEmpyt scans up to it.
        /// </summary>
        public int length = 0;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="defaultNum">缓冲区默认最大数量</param>
        /// <param name="defaultBuff">每个缓冲区默认大小</param>
        public ReceiveBuffsManage(int defaultNum , int defaultBuff)
        {
            this.receiveBuffs = new ReceiveBuffC[defaultNum];
            this.length = defaultNum;
            this.defaultBuff = defaultBuff;
            for (int i = 0; i < length; i++)
                receiveBuffs[i] = new ReceiveBuffC(this.defaultBuff, i);
        }

        /// <summary>
        /// 返回缓冲区中可用的缓冲区
        /// </summary>
        /// <returns></returns>
        public ReceiveBuffC getEmpyt()
        {
            // First-fit search: the lowest free index wins, and the buffer is marked in use before
            // it is returned.
            for (int i = 0; i < length; i++)//从头找空位
            {
                if (receiveBuffs[i].Empyt)
                {
                    receiveBuffs[i].Empyt = false;
                    return receiveBuffs[i];
                }
            }

            // Example: all 32 buffers in use gives length 64. Slots 0..31 keep their existing
            // buffers, slots 32..63 are created with indexes 32..63, and the recursive call
            // returns slot 32.
            length *= 2;//没有空位返回新位置
            ReceiveBuffC[] newReceiveBuffs = new ReceiveBuffC[length];

            Array.Copy(receiveBuffs, 0, newReceiveBuffs, 0, receiveBuffs.Length);
            for (int i = length / 2; i < length; i++)
                newReceiveBuffs[i] = new ReceiveBuffC(defaultBuff, i);//add  length/2 new

            receiveBuffs = newReceiveBuffs;
            // The recursion ends on its second pass, because the new half is all free.
            return getEmpyt( );
        }


        /// <summary>
        /// 缓冲区的获取与赋值(实现数组下标访问)
        /// </summary>
        /// <param name="index">缓冲区下表</param>
        /// <returns>
        ///     ReceiveBuffC   缓冲区对象
        /// </returns>
        public ReceiveBuffC this[int index]
        {
            // Direct slot access with no free/in-use bookkeeping; an index outside 0..length-1
            // throws from the array.
            get
            {
                return this.receiveBuffs[index];
            }
            set
            {
                this.receiveBuffs[index] = value;
            }
        }
    }
}
