/*
 * Client proxy for the getData SOAP operation, using the URL from system parameters. getData calls
 * synchronously, while BegingetData and EndgetData split the same call for asynchronous use. Each
 * takes the return value from the first slot of the invoke result.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace HJCommunicationWeb.WebReference
{
	/// <summary>
	/// Web服务 HJWebService 的代理 (SOAP 1.1, document/literal)。
	/// 唯一的操作 getData(code, request) 返回多行数据，每行为一组 string2anyTypeMapEntry。
	/// </summary>
	[WebServiceBinding(Name = "HJWebServiceSoap", Namespace = "http://tempuri.org/")]
	public class HJWebService : SoapHttpClientProtocol
	{
		public HJWebService()
		{
			this.Url = HJSystemParams.SystemParams.Instance.WebServiceUrl;
		}

		/// <summary>
		/// The return attributes name the outer array items ArrayOfString2anyTypeMapEntry and the
		/// inner items string2anyTypeMapEntry, matching the jagged result.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/getData", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[return: XmlArrayItem("ArrayOfString2anyTypeMapEntry"), XmlArrayItem("string2anyTypeMapEntry", NestingLevel = 1)]
		public string2anyTypeMapEntry[][] getData(string code, string2anyTypeMapEntry[] request)
		{
			return (string2anyTypeMapEntry[][])this.Invoke("getData", new object[] { code, request })[0];
		}

		public IAsyncResult BegingetData(string code, string2anyTypeMapEntry[] request, AsyncCallback callback, object asyncState)
		{
			return this.BeginInvoke("getData", new object[] { code, request }, callback, asyncState);
		}

		public string2anyTypeMapEntry[][] EndgetData(IAsyncResult asyncResult)
		{
			return (string2anyTypeMapEntry[][])this.EndInvoke(asyncResult)[0];
		}
	}

	/// <summary>
	/// 请求与返回数据的一项 (键, 值)
	/// </summary>
	[XmlType(Namespace = "http://tempuri.org/")]
	public class string2anyTypeMapEntry
	{
		public string key;
		/// <summary>
		/// value is typed object, so the XML serializer writes it with an xsi:type that names its
		/// type.
		/// </summary>
		public object value;
	}
}
