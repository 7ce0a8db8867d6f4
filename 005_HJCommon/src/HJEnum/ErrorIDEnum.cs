using System;
using System.Text;
using HJCommon.Helper;

namespace HJCommon.HJEnum
{
    /// <summary>
    /// Server error codes compared as strings, so leading zeros count: "0011" is not "11".
    /// </summary>
    public class ErrorIDEnum
    {

        /// <summary>
        /// 客户端版本不匹配
        /// </summary>
        public const String 客户端版本末更新 = "5107";

        #region 服务器返回的类型
        /// <summary>
        /// 无效的公司ID
        /// </summary>
        public const String 无相应公司记录 = "2";

        /// <summary>
        /// 公司到期时间有误
        /// </summary>
        public const String 公司到期时间有误 = "3";

        /// <summary>
        /// 公司已经过期
        /// </summary>
        public const String 公司已经过期 = "4";

        /// <summary>
        /// 公司ID不在有效范围内
        /// </summary>
        public const String 公司或者用户ID不存在 = "6";

        /// <summary>
        /// 该客服密码错误
        /// </summary>
        public const String 客服密码错误 = "7";

        /// <summary>
        /// 该客服已经在其它地方登录
        /// </summary>
        public const String 你已经在其它地方登录 = "0011";
        /// <summary>
        /// 该客服已被管理员禁止
        /// </summary>
        public const String 该客服已被管理员禁止 = "0012";

        /// <summary>
        /// 服务器不再允许客服登录
        /// </summary>
        public const String 已超过公司的客服数 = "0015";

        /// <summary>
        /// 预存消息更新该失败s
        /// </summary>
        public const String 预存消息更新失败 = "1621";

        /// <summary>
        /// 无相应客服信息
        /// </summary>
        public const String 无相应客服信息 = "0019";

        /// <summary>
        /// 公司信息验证未通过
        /// </summary>
        public const String 公司信息验证未通过 = "0025";           /// <summary>
        /// 在线客服不能删除
        /// </summary>
        public const String 在线客服不能删除 = "1944";
        /// <summary>
        /// 客服服务器出错
        /// </summary>
        public const String 服务器读取数据库出错 = "1000";

        /// <summary>
        /// 客户端要邀请的访客已经离开页面
        /// </summary>
        public const String 访客所在页面已经离开 = "1011";
        /// <summary>
        /// 访客已被邀请过就不再邀请
        /// </summary>
        public const String 访客目前不允许再次邀请 = "1012";

        /// <summary>
        /// 公司支付客服数出错
        /// </summary>
        public const String 超过公司最大购买客服数 = "1903";

        /// <summary>
        /// 客服插入出错
        /// </summary>
        public const String 客服插入出错 = "1001";

        /// <summary>
        /// 客服服务器忙
        /// </summary>
        public const String 服务器忙绿 = "2000";

        /// <summary>
        /// 电话座席的数量已经到达上限
        /// </summary>
        public const String 电话已达到上限 = "8024";
        #endregion
        /// <summary>
        /// Looks up the text under key "FSError" + code, e.g. "7" gives "FSError7".
        /// </summary>
        public static string GetErrorString(string errID)
        {
            return ResourceHelper.Instance.GetString("FSError" + errID);
        }
    }
}
