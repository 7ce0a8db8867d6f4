/*
 * Collects shared helpers for the business layer: draining buffered server commands, tracking list
 * versions against the server, connecting to a server, URL text handling, sound playback and
 * domain checks for page jumps. FillServerToLocalVersionList stores server versions per list ID,
 * CompareDataVersion picks the lists whose local copy is stale, and ModifyLocalDataVersion marks a
 * list current. All three lock the same AsyncDataVersion object around the shared LocalDataVersion
 * data set. The domain checks chain IFDomainJump to IFRegistedDomain, MatchesDomain and GetDomain.
 * Instance members are reached through the mutex-guarded Instance property, and the other members
 * are static.
 */
using System;
using System.Text;
using HJCommon;
using HJCommon.Helper;
using System.Collections;
using HJCommon.DataAccess;
using HJCommon.Communication;
using HJCommon.HJEnum;
using System.Threading;
using System.Runtime.InteropServices;
using System.Web;

namespace HJBusiness.HJBusinessFunLab
{
    /// <summary>
    /// 通用的系统业务处理方法
    /// </summary>
    public class BusinessGeneralFunLab
    {
        #region 播放声音
        // See PlaySound API
        public const uint SND_SYNC = 0x0000; // play synchronously (default) 
        public const uint SND_ASYNC = 0x0001; // play asynchronously 
        public const uint SND_NODEFAULT = 0x0002; // silence (!default) if sound not found 
        public const uint SND_MEMORY = 0x0004; // pszSound points to a memory file 
        public const uint SND_LOOP = 0x0008; // loop the sound until next sndPlaySound 
        public const uint SND_NOSTOP = 0x0010; // don’t stop any currently playing sound 
        public const uint SND_NOWAIT = 0x00002000; // don’t wait if the driver is busy 
        public const uint SND_ALIAS = 0x00010000; // name is a registry alias 
        public const uint SND_ALIAS_ID = 0x00110000; // alias is a predefined ID 
        public const uint SND_FILENAME = 0x00020000; // name is file name 
        public const uint SND_RESOURCE = 0x00040004; // name is resource name or atom 
        public const uint SND_PURGE = 0x0040; // purge non-static events for task 
        public const uint SND_APPLICATION = 0x0080; // look for application specific association 


        /// <summary>
        /// hmod is only needed for SND_RESOURCE. PlaySoundFile passes IntPtr.Zero because it names
        /// sounds by file path.
        /// </summary>
        [DllImport("Winmm.dll", CharSet = CharSet.Auto)]
        private static extern bool PlaySound(string pszSound, IntPtr hmod, uint fdwSound);

        #endregion

        #region 实现单态模式

        /// <summary>
        /// Serialises the null check and creation in Instance, so concurrent first calls share one
        /// object.
        /// </summary>
        private static Mutex mutex = new Mutex();

        private static BusinessGeneralFunLab instance = null;


        public static BusinessGeneralFunLab Instance
        {
            get 
            {
                mutex.WaitOne();
                if (instance == null) instance = new BusinessGeneralFunLab();
                mutex.ReleaseMutex();
                return instance;
            }

        }

        /// <summary>
        /// Private, so Instance is the only way to obtain an object.
        /// </summary>
        private BusinessGeneralFunLab()
        {
        }


        #endregion       

        #region 处理业务缓冲命令

        /// <summary>
        /// Shared by every caller. DoBuffedCommands both fills it and drains it.
        /// </summary>
        public static CommandBuff commBuff = new CommandBuff();

        /// <summary>
        /// 根据业务缓存逐个命令执行业务命令
        /// </summary>
        /// <param name="bmps">需要加入缓存的命令</param>
        public static void DoBuffedCommands(HJBusinessMsgProcess.BMsgPack bmps)
        {
            //把登录成功。，“当前用户：”的数据编码命令到存在缓存中，如果有数据返回，再产生一个命令到缓存中存放
            if (bmps != null)
                commBuff.In(bmps);
            //依次从缓存中出去命令
            ExceptionHelper.Instance.WriteConsoleLog("-------开始执行缓冲的命令--------");
            // Count is re-read on every pass, so commands added to the buffer while an earlier one
            // is being processed are drained in the same call. Each item taken out is cast to
            // BMsgPack, so an item of any other type makes the cast throw.
            while (commBuff.Count > 0)
            {
                HJBusinessMsgProcess.BMsgPack bmpCache = (HJBusinessMsgProcess.BMsgPack)commBuff.Out();
                HJBusinessMsgProcess.HjBusinessMPinstance.ServerMsgProcess(bmpCache);
            }
            ExceptionHelper.Instance.WriteConsoleLog("-------缓冲的命令执行完成--------");
            ExceptionHelper.Instance.WriteConsoleLog("-------设置登陆状态--------");
            // Login is marked complete only after the buffer is empty, and the work state is
            // synchronised after that. A null bmps skips the enqueue but still drains the buffer
            // and completes login.
            Login.LoginCompleted();
            //根据我的工作状态同步
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.ChangeMyState(HJSession.Instance.WorkingStateCode);
        }
     


        #endregion

        #region 格式内容转化成不同编码方式

        /// <summary>
        /// 目标编码转换
        /// </summary>
        /// <param name="str">指定的字符串</param>
        /// <param name="encodeName">转换编码字符串</param>
        /// <returns>%2C；%2E；%2F转换为：','.'/'</returns>
        public string TextEncodeTo(string str, string encodeName)
        {
            // Starts as the input so that the failure paths can return it unchanged. On success,
            // percent escapes are decoded with the named encoding, for example "a%2Cb" becomes
            // "a,b".
            string result = str;
            System.Text.Encoding encode = System.Text.Encoding.GetEncoding(encodeName);
            if (encode == null)
            {
                ExceptionHelper.Instance.WriteConsoleLog("编码转换时，提供的编码名不正确。");
                return str;
            }
            else
            {
                try
                {
                    //转换编码
                    result = System.Web.HttpUtility.UrlDecode(str, encode);
                    return result;
                }
                catch (Exception ex)
                {
                    ExceptionHelper.Instance.WriteConsoleLog("编码转换时出错。" + ex.ToString());
                    return str;
                }
            }
        }

        #endregion

        #region 检查连接服务器状态

        /// <summary>
        /// 公共：检查连接服务器状态
        /// </summary>
        /// <param name="serverinfo"></param>
        /// <param name="communicateKey">key</param>
        /// <returns>true:与服务器保持通信连接；false：连接失败</returns>
        public bool ConnectedToServer(string communicateKey, params ServerInformation[] serverinfo)
        {
            bool result = false;
            // An existing connection counts as success without using serverinfo. Otherwise servers
            // are tried in array order and the first one that connects wins. A failed attempt
            // removes the communication entry for communicateKey before the next server is tried.
            // An empty serverinfo gives false, and each Port must be integer text for int.Parse.
            if (HJSession.Instance.SocketState != SocketState.Connected)
            {
                for (int i = 0; i < serverinfo.Length; i++)
                {
                    if (CommunicationHelper.CommunicationInstance.CreateCommunctionSystem(communicateKey, serverinfo[i].Ip, int.Parse(serverinfo[i].Port)))
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        CommunicationHelper.CommunicationInstance.RemoveCommunictionSystem(communicateKey);
                    }

                }
            }
            else
                result = true;
            return result;
        }
        #endregion

        #region 通用：检查登录后需请求的列表版本

        /// 通用：检查登录后需请求的列表版本
        /// <summary>
        /// 通用：检查登录后需请求的列表版本
        /// </summary>
        /// <param name="CompareIDs">需要在服务器比对的listID数组</param>
        /// <returns>返回需从服务器更新的listID数组</returns>
        public string[] CompareDataVersion(string[] CompareIDs)
        {
            ArrayList arrayListID = new ArrayList();
            //9005不做判断，直接下载
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                DataSetDataVersion.DataVersionDataTable LocalTable = DataAccessHelper.Instance.AccessCenter.LocalDataVersion.DataVersion;
                // A list is requested when its server version is empty or differs from the local
                // one: local "3" with server "4" is requested, and "4" with "4" is not. Each ID
                // needs an existing row, such as the rows FillServerToLocalVersionList creates.
                for (int i = 0; i < CompareIDs.Length; i++)
                {
                    DataSetDataVersion.DataVersionRow LocalVersionRow = LocalTable.FindByID(CompareIDs[i]);

                    if (LocalVersionRow.ServerVersion == "" || LocalVersionRow.LocalVersion != LocalVersionRow.ServerVersion)
                    {
                        //记录需要从服务器更新的listID
                        arrayListID.Add(CompareIDs[i]);
                        ExceptionHelper.Instance.WriteConsoleLog("本地比对结果，请求新" + CompareIDs[i]);
                    }

                }
            }
            
            //公告和升级消息一直处理
            arrayListID.Add("9005");
            // "9005" is appended after the loop without a version check, so it is in the result
            // even when CompareIDs is empty.
            return (string[])arrayListID.ToArray(typeof(string));
        }
        #endregion

        /// <summary>
        /// 将登录返回数据更新到本地数据集
        /// </summary>
        /// <param name="bmp">所需更新数据</param>
        public void FillServerToLocalVersionList(HJBusinessMsgProcess.BMsgPack bmp)
        {
            string commmandKey = bmp.Key;
            MsgPack msgPack = bmp.msgPack;
            DataSetDataVersion dataSet;
            // Uses the same lock as CompareDataVersion and ModifyLocalDataVersion, so these three
            // methods do not interleave on the version rows.
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                dataSet = DataAccessHelper.Instance.AccessCenter.LocalDataVersion;
            
                // commandArgs[3] through commandArgs[9] hold the server versions for lists 9002 to
                // 9007 and 9010 in that order, so the reply needs at least ten arguments. A
                // missing row is added with an empty local version and an empty last column. An
                // existing row keeps its local version and gets only the new server version, which
                // is what lets CompareDataVersion see it as stale.
                if (dataSet.DataVersion.FindByID("9002") == null)
                    dataSet.DataVersion.AddDataVersionRow("9002", "", msgPack.commandArgs[3], "");
                else
                    dataSet.DataVersion.FindByID("9002").ServerVersion = msgPack.commandArgs[3];
                if (dataSet.DataVersion.FindByID("9003") == null)
                    dataSet.DataVersion.AddDataVersionRow("9003", "", msgPack.commandArgs[4], "");
                else
                    dataSet.DataVersion.FindByID("9003").ServerVersion = msgPack.commandArgs[4];
                if (dataSet.DataVersion.FindByID("9004") == null)
                    dataSet.DataVersion.AddDataVersionRow("9004", "", msgPack.commandArgs[5], "");
                else
                    dataSet.DataVersion.FindByID("9004").ServerVersion = msgPack.commandArgs[5];
                if (dataSet.DataVersion.FindByID("9005") == null)
                    dataSet.DataVersion.AddDataVersionRow("9005", "", msgPack.commandArgs[6], "");
                else
                    dataSet.DataVersion.FindByID("9005").ServerVersion = msgPack.commandArgs[6];
                if (dataSet.DataVersion.FindByID("9006") == null)
                    dataSet.DataVersion.AddDataVersionRow("9006", "", msgPack.commandArgs[7], "");
                else
                    dataSet.DataVersion.FindByID("9006").ServerVersion = msgPack.commandArgs[7];
                if (dataSet.DataVersion.FindByID("9007") == null)
                    dataSet.DataVersion.AddDataVersionRow("9007", "", msgPack.commandArgs[8], "");
                else
                    dataSet.DataVersion.FindByID("9007").ServerVersion = msgPack.commandArgs[8];
                if (dataSet.DataVersion.FindByID("9010") == null)
                    dataSet.DataVersion.AddDataVersionRow("9010", "", msgPack.commandArgs[9], "");
                else
                    dataSet.DataVersion.FindByID("9010").ServerVersion = msgPack.commandArgs[9];
            }
        }

        /// <summary>
        /// 下载数据成功后，1修改本地数据集版本
        /// </summary>
        public void ModifyLocalDataVersion(string listID, string version)
        {
            DataSetDataVersion.DataVersionRow row;
            lock (DataAccessHelper.Instance.AccessCenter.AsyncDataVersion)
            {
                row = DataAccessHelper.Instance.AccessCenter.LocalDataVersion.DataVersion.FindByID(listID);
                if (row != null)
                {
                    // Setting both columns to the same value makes CompareDataVersion skip this
                    // list until a different server version is stored. AcceptChanges clears the
                    // row's modified state. An unknown listID is ignored.
                    row.LocalVersion = row.ServerVersion = version;
                    row.AcceptChanges();
                }
            }
        }

        /// <summary>
        /// 显示用户代码
        /// </summary>
        /// <param name="snids"></param>
        /// <returns></returns>
        public string getSNIDNUB(string snids)
        {
            // Drops the first three characters and then any leading zeros, so "ABC000123" becomes
            // "000123" and then "123". An all-zero remainder such as "000" is returned as it is.
            // Input shorter than three characters makes Substring throw.
            snids = snids.Substring(3);
            for (int i = 0; i < snids.Length; i++)
            {
                if (snids[i] != '0')
                {
                    snids = snids.Substring(i);
                    break;
                }

            }
            return snids;
        }

        public static bool PlaySoundFile(string soundFilePath, bool synchronous)
        {
            bool result = false;

            try
            {
                // SND_FILENAME makes pszSound a file path. When synchronous is true, 0 (SND_SYNC)
                // is added and the call blocks until playback ends; otherwise SND_ASYNC makes it
                // return at once. Exceptions from the call are logged and reported as false.
                result = PlaySound(soundFilePath, IntPtr.Zero, SND_FILENAME | (synchronous ? (uint)0 : SND_ASYNC));
            }
            catch
            {
                ExceptionHelper.Instance.WriteConsoleLog("加载声音地址出错!");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 用于字符串字段的UrlEncode
        /// </summary>
        /// <param name="msg"></param>
        public static string UrlEncode_partial(string msg)
        {
            // Null and empty strings are returned as they are.
            if (msg == "" || msg == null) return msg;
            string[] sPartList = { "%", "&", "<", ">", ";", "\"", "'", "^", "$", "~", ":" };
            string[] sReplaceList = new string[sPartList.Length];
            for (int i = 0; i < sPartList.Length; i++)
                sReplaceList[i] = HttpUtility.UrlEncode(sPartList[i]);
            // '%' is first in sPartList, so it is encoded before the later replacements add their
            // own escapes. "a&b" becomes "a%26b", whereas encoding '%' afterwards would turn that
            // into "a%2526b". Characters that are not in the list are left untouched.
            for (int i = 0; i < sPartList.Length; i++)
                if (msg.IndexOf(sPartList[i]) != -1)
                    msg = msg.Replace(sPartList[i], sReplaceList[i]);
            return msg;
        }

        /// <summary>
        /// 检查创建网页请求的跳转是否符合规定
        /// </summary>
        /// <param name="url">创建网页的URL</param>
        /// <param name="RFurl">创建网页的Referrer属性RF。url域名不在列表内，则rf域名在相应类型域名列表内,则域名匹配成功</param>
        /// <param name="onlyRFdomain">域名匹配成功的条件是否取决于原网页的域名：新网页url为黑名单中设置的网址，对这样新页面进行检测</param>
        /// <returns></returns>
        public static bool IFDomainJump(string url, string RFurl, bool onlyRFdomain)
        {
            bool ret = false;                   //判断条件：url域名不在注册域名列表内，则rf域名在相应类型域名列表内
            bool ret1 = false;                  //RF域=新网页URL域
            bool ret2 = false;                  //新网页URL域名是注册域名
            string urlDomain = GetDomain(url);
            string rfDomain = GetDomain(RFurl);
            ret = IFRegistedDomain(url);        //url域名是注册域名
            ret2 = IFRegistedDomain(RFurl);     //rf域名是注册域名
            if (rfDomain == urlDomain)          //新网页URL域名等于RF域名
                ret1 = true;
            if (onlyRFdomain)
                return ret1;                    //根据新创建URL域名是否是注册域名判断
            else if (ret2 && ret1 != false)
                return true;
            else return false;
        }

        #region
        /// <summary>
        /// 判断url是否是注册域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool IFRegistedDomain(string url)
        {
            string urlDomain = GetDomain(url);
            // Walks the bound domains in table order and stops at the first match. An empty
            // binding table gives false.
            if (DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding.Count > 0)
            {
                foreach (DataSetDomainBinding.DomainBindingRow drDomainBinding in DataAccessHelper.Instance.AccessCenter.LocalDomainBinding.DomainBinding)
                {

                    //注意大小写
                    if (MatchesDomain(urlDomain, drDomainBinding.WebUrl))
                        return true;
                }
            }
            else
                return false;
            return false;
        }

        private static bool MatchesDomain(string urlDomain, string boundUrl)
        {
            string bound = GetDomain(boundUrl).TrimStart('.');
            if (bound.Length == 0)
                return false;
            string host = urlDomain;
            // Any query or fragment is cut off before the host is read.
            int q = host.IndexOfAny(new char[] { '?', '#' });
            if (q >= 0)
                host = host.Substring(0, q);
            // Text before the last '@' is user info and is not compared. The port is dropped
            // unless the bound entry names a port itself.
            int at = host.LastIndexOf('@');
            if (at >= 0)
                host = host.Substring(at + 1);
            int colon = host.IndexOf(':');
            if (bound.IndexOf(':') == -1 && colon != -1)
                host = host.Substring(0, colon);
            return host == bound || host.EndsWith("." + bound, StringComparison.Ordinal);
        }
        #region 获取域名
        /// <summary>
        /// 查询网页的域名
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string GetDomain(string url)
        {
            string urlDomain = "";

            int i = url.IndexOf("://");
            if (i >= 0)
            {
                urlDomain = url.Substring(i + 3);
                urlDomain = urlDomain.Split('/')[0];
            }
            else
                urlDomain = url.Split('/')[0];
            return urlDomain;
        }
        #endregion
        #endregion
    }
}
