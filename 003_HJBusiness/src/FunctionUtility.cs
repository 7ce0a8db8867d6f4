/*
 * Exposes one lazily created FunctionUtility that takes all its behaviour from
 * FunctionUtilitybase. The private constructor makes callers, such as the call-record handler, go
 * through Instance.
 */
using System.Windows.Forms;
using HJCommon;

namespace HJBusiness
{
    public class FunctionUtility : FunctionUtilitybase
    {
        private static FunctionUtility instance;
        /// <summary>
        /// 用于获得FunctionUtility的唯一实例
        /// </summary>
        public static FunctionUtility Instance
        {
            get
            {
                if (instance == null)
                    instance = new FunctionUtility();
                return instance;
            }
        }

        /// <summary>
        /// 构建函数私有化
        /// </summary>
        private FunctionUtility() { }
    }
}
