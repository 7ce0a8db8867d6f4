/*
 * Lazily created shared accessor whose four XmlDocument properties each forward to a document on
 * ProjectResource.Instance on every read.
 */
using System;
using System.Xml;
using Resource.CalmeVan;

namespace HJCommon.Helper
{
    public class XmlHelper : IDisposable
    {
        private static XmlHelper instance;
        public static XmlHelper Instance
        {
            get
            {
                // Created without locking on first access; later reads return the same object.
                if (instance == null)
                {
                    instance = new XmlHelper();
                }
                return instance;
            }
        }



        public XmlDocument XmlCountry
        {
            get
            {
                // Nothing is cached here, so each read returns whatever ProjectResource.Instance
                // exposes at that moment.
                return ProjectResource.Instance.CountryDocument;
            }

        }

        /// <summary>
        /// 行业
        /// </summary>
        public XmlDocument XmlIndustry
        {
            get
            {
                return ProjectResource.Instance.IndustryDocument;
            }

        }

        /// <summary>
        /// 对话记录
        /// </summary>
        public XmlDocument XmlChatRecords
        {
            get
            {
                return ProjectResource.Instance.UIChatRecordsDocument;

            }

        }

        /// <summary>
        /// 留言信箱
        /// </summary>
        public XmlDocument XmlLeaveword
        {
            get
            {
                return ProjectResource.Instance.UILeaveWordState;
            }

        }

        #region IDisposable 成员

        /// <summary>
        /// Dispose does nothing, so disposing the shared instance leaves it usable.
        /// </summary>
        public void Dispose()
        {

          
        }

        #endregion
    }
}
