/*
 * Handles server replies that carry system bulletins and upgrade notices, reached through the
 * shared BulletinInstance. OnReceiveBulletin checks the single result argument, splits each data
 * field on ';' and hands the parts to HJBusinessControl, which receives upgrade records and
 * ordinary bulletins through two separate callbacks.
 */
using System;
using HJCommon;
using System.Threading;

/// <summary>
/// 系统公告与软件升级
/// </summary>
namespace HJBusiness{
    using HJCommon.Helper;
    using HJCommon.Communication;
    using HJCommon.HJEnum;

    public class Bulletin
    {
        /// <summary>
        /// Guards the lazy creation in BulletinInstance, so concurrent first calls still produce
        /// one shared object.
        /// </summary>
        private static Mutex mutex = new Mutex();

        private static Bulletin Bulletininstance;

        public static Bulletin BulletinInstance
        {
            get
            {
                mutex.WaitOne();
                if (Bulletininstance == null)
                    Bulletininstance = new Bulletin();
                mutex.ReleaseMutex();
                return Bulletin.Bulletininstance;
            }
        }

        public void OnReceiveBulletin(HJBusinessMsgProcess.BMsgPack receivePack)
        {

            // Replies with any argument count other than one are dropped without logging. Only a
            // single result code is handled: "0" means success and any other value is logged as an
            // error.
            if (receivePack.msgPack.commandArgs.Length == 1)
            {
                if (receivePack.msgPack.commandArgs[0] == "0")
                {
                    string[] BulletinRecord = null;
                    RecordItem[] items = receivePack.msgPack.datas;
                    if (items != null)
                    {
                        foreach (RecordItem row in items)
                        {
                            for (int i = 0; i < row.length; i++)
                            {
                                BulletinRecord = row[i].Split(';');

                                // The last ';'-separated field picks the route: "a;b;1" goes to
                                // the upgrade callback, while "a;b;0" or any other ending goes to
                                // the bulletin callback. The whole field array is passed on in
                                // either case.
                                if (BulletinRecord != null)
                                    if (BulletinRecord[BulletinRecord.Length-1] == "1")
                                        HJBusinessControl.HjBusinessControlInstance.OnUpdataBulletinCompleted(BulletinRecord);
                                    else
                                        HJBusinessControl.HjBusinessControlInstance.OnReceiveBulletinCompleted(BulletinRecord);
                                BulletinRecord = null;
                            }
                        }
                    }
                }
                else
                    HJCommon.WriteLog.Instance.AppendErrorLog("系统公告或升级发生错误");
            }
        }
    }
}
