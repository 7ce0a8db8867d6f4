/*
 * Synchronous SOAP client for the update service: each method passes its arguments in declared
 * order to Invoke, which blocks until the reply arrives and returns an object array whose element
 * 0 is the return value and whose later elements are out or ref values in order. Network or server
 * faults surface as exceptions from Invoke, and a reply of another type fails the cast. A download
 * is driven in steps: sizes and file lists first, then repeated GetStreamByFileName calls that
 * carry startIndex forward from one call to the next.
 */
using System.Web.Services;
using System.Web.Services.Protocols;

namespace HJInAutoUpdate.AutoLoad
{
	/// <summary>
	/// 自动更新服务 HJAutoUpload.asmx 的代理 (SOAP 1.1, document/literal)。
	/// 地址取自 SystemParams.UpdateUrl; 002 与 008 共用此代理。
	/// </summary>
	[WebServiceBinding(Name = "HJAutoUploadSoap", Namespace = "http://tempuri.org/")]
	public class HJAutoUpload : SoapHttpClientProtocol
	{
		/// <summary>
		/// The URL is read once here; changing UpdateUrl later does not affect instances already
		/// created.
		/// </summary>
		public HJAutoUpload()
		{
			this.Url = HJSystemParams.SystemParams.Instance.UpdateUrl;
		}

		[SoapDocumentMethod("http://tempuri.org/GetLastVersion", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string GetLastVersion()
		{
			// There are no parameters, so the argument array is empty; the wrapped reply still
			// puts the return value at index 0.
			return (string)this.Invoke("GetLastVersion", new object[0])[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetDownLoadSize", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int GetDownLoadSize(int type)
		{
			return (int)this.Invoke("GetDownLoadSize", new object[] { type })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/NeedUpdate", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public bool NeedUpdate(int type)
		{
			return (bool)this.Invoke("NeedUpdate", new object[] { type })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/NNeedShowInfor", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int NNeedShowInfor(string localVersion)
		{
			return (int)this.Invoke("NNeedShowInfor", new object[] { localVersion })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetNewFiles", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] GetNewFiles(string localVersion)
		{
			return (string[])this.Invoke("GetNewFiles", new object[] { localVersion })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetNeedUpdateFileSize", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public double GetNeedUpdateFileSize(string localVersion)
		{
			return (double)this.Invoke("GetNeedUpdateFileSize", new object[] { localVersion })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetByteCounts", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int GetByteCounts(string fileName, int type, out long fileLength)
		{
			// The reply holds the return value at index 0 and the out parameter fileLength at
			// index 1.
			object[] results = this.Invoke("GetByteCounts", new object[] { fileName, type });
			fileLength = (long)results[1];
			return (int)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetStreamByFileName", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public byte[] GetStreamByFileName(string fileName, ref int startIndex, int totalCounts, int type)
		{
			// startIndex is sent as a request value and then overwritten with the server's value
			// from index 1, so a caller looping over chunks passes each call's updated startIndex
			// into the next.
			object[] results = this.Invoke("GetStreamByFileName", new object[] { fileName, startIndex, totalCounts, type });
			startIndex = (int)results[1];
			return (byte[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetLengthByFileName", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public long GetLengthByFileName(string fileName, int type)
		{
			return (long)this.Invoke("GetLengthByFileName", new object[] { fileName, type })[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetUpdateFilesPath", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public string[] GetUpdateFilesPath(string localVersion)
		{
			return (string[])this.Invoke("GetUpdateFilesPath", new object[] { localVersion })[0];
		}
	}
}
