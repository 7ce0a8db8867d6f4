/*
 * Gives screens one shared DataView over the local LeaveWord table through a lazily created
 * singleton. The view is fetched the first time Dv is read and is then cached for every later
 * read.
 */
using System.Data;
using HJCommon.Helper;

namespace HJMainUI.SectionLeaveWord
{
    /// <summary>
    /// 储存已加载的留言数据的类
    /// </summary>
    public class LeaveWordData
    {
        private LeaveWordData(){ }

        private static LeaveWordData instance;
        public static LeaveWordData Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new LeaveWordData();
                }
                return instance;
            }
        }

        private DataView _dv = null;
        /// <summary>
        /// 存储已加载的数据
        /// </summary>
        public DataView Dv
        {
            get
            {
                if (_dv == null)
                {
                    // The empty DataView is replaced at once by the table's DefaultView. Any sort
                    // or filter set through Dv is therefore shared with other users of that
                    // DefaultView.
                    _dv = new DataView();
                    _dv = DataAccessHelper.Instance.AccessCenter.LocalLeaveWord.LeaveWord.DefaultView;
                }
                return _dv;
            }
        }
    }
}
