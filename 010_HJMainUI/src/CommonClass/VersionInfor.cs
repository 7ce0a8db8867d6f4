/*
 * Lazily created, stateless singleton whose two properties return fixed edition numbers as
 * strings: 基础版 gives "1" and 标准版 gives "2".
 */
namespace HJMainUI.CommonClass
{
    /// <summary>
    /// 产品版本号(与服务器9022下发、保存在HJSession.VersionNo中的版本号比较)
    /// </summary>
    public class VersionInfor
    {
        private static VersionInfor instance;

        public static VersionInfor Instance
        {
            get
            {
                if (instance == null)
                    instance = new VersionInfor();
                return instance;
            }
        }

        private VersionInfor()
        {
        }

        /// <summary>
        /// 基础版的版本号
        /// </summary>
        public string 基础版
        {
            get { return "1"; }
        }

        /// <summary>
        /// 标准版的版本号
        /// </summary>
        public string 标准版
        {
            get { return "2"; }
        }
    }
}
