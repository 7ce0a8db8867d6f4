/*
 * Connects IRequestData to the HJWebService getData operation. SetReqData turns the message's
 * key/value pairs into map entries and starts an asynchronous call, passing the message type as
 * the call state. GetDataCompleted reads that type back, so both the success event and the error
 * event carry the type of the request they answer.
 */
using System;
using System.Net;
using HJCommon;
using HJCommon.CommunicationWeb;
using HJCommunicationWeb.WebReference;

namespace HJCommunicationWeb
{
	/// <summary>
	/// HJWebBusinessMsgProcess 通过Web服务异步获取数据：
	///		成功时触发 RecObjectSucessEvent(行数组, 请求类型)，失败时触发 RecErrorEvent(异常, 请求类型)。
	///		由 CommunicationWebHelper 只创建一次，所有请求共用同一个代理和Session。
	/// </summary>
	public class HJWebBusinessMsgProcess : IRequestData
	{
		public event WebReqSucessHandle RecObjectSucessEvent;
		public event WebReqErrorHandle RecErrorEvent;

		private HJWebService webService;

		public HJWebBusinessMsgProcess()
		{
			webService = new HJWebService();
			// The cookie container makes the proxy keep server cookies between calls, so all
			// requests share one server session.
			webService.CookieContainer = new CookieContainer();
		}

		/// <summary>
		/// 发送请求后立即返回 0，结果由事件返回
		/// </summary>
		public int SetReqData(IMsg req)
		{
			string type = req.GetMsgType();
			string[][] strs = req.ToStrings();
			string2anyTypeMapEntry[] request = new string2anyTypeMapEntry[strs.Length];
			for (int i = 0; i < strs.Length; i++)
			{
				request[i] = new string2anyTypeMapEntry();
				// Each inner array is read as key at index 0 and value at index 1.
				request[i].key = strs[i][0];
				request[i].value = strs[i][1];
			}
			try
			{
				webService.BegingetData(HJSession.Instance.WebServerCode, request, new AsyncCallback(GetDataCompleted), type);
			}
			catch (Exception e)
			{
				// A failure to start the call goes to the same error event as a failed reply, and
				// the method still returns 0.
				OnRecError(e, type);
			}
			return 0;
		}

		private void GetDataCompleted(IAsyncResult ar)
		{
			string type = (string)ar.AsyncState;
			string2anyTypeMapEntry[][] rows;
			try
			{
				rows = webService.EndgetData(ar);
			}
			catch (Exception e)
			{
				OnRecError(e, type);
				return;
			}
			if (RecObjectSucessEvent != null)
				RecObjectSucessEvent(rows, type);
		}

		private void OnRecError(Exception e, string type)
		{
			if (RecErrorEvent != null)
				RecErrorEvent(e, type);
		}
	}
}
