/*
 * Exposes the generate-code section of the Outlook-style navigation as one lazily created shared
 * instance, whose icon, caption, name and key come from the arguments its private constructor
 * passes to the OutlookUrlSection base.
 */
using System;
using System.Text;
using HJMainUI.HJOutLook;
using System.Web;
using System.Net;
using System.IO;
using HJSystemParams;
using System.Security.Cryptography;
using System.Web.Security;
using HJCommon.Helper;

namespace HJMainUI
{
    public class OutlookGenerateCode : OutlookUrlSection
    {
        #region 单键模式
        private static OutlookGenerateCode instance;

        public static OutlookGenerateCode Instance
        {
            get
            {
                if (instance == null)
                    instance = new OutlookGenerateCode();
                return instance;
            }
        }

        /// <summary>
        /// The caption is looked up in the resources by key on first access to Instance.
        /// </summary>
        private OutlookGenerateCode(): base("icon_scdm.gif", ResourceHelper.Instance.GetString("SMainUIGenerateCodeSection"), "OutlookGenerateCode", "code5")
        {
        }

        #endregion
    }
}
