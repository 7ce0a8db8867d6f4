/*
 * Stateless helper methods for the client UI. They turn database values (null, DBNull, empty) into
 * typed results with defaults, format dates and durations, and check input with regexes or a list
 * of forbidden characters. They also build display text by looking up rows in local cached tables
 * through DataAccessHelper and strings through ResourceHelper. No instance state is kept, so any
 * instance behaves the same.
 */
using System;
using System.Diagnostics;
using System.Data;
using System.Web.Mail;
using System.Text;
using System.Security.Cryptography;
using System.Text.RegularExpressions;

namespace HJCommon
{
	/// <summary>
	/// Function
	/// </summary>
	public class FunctionUtilitybase
	{
		public FunctionUtilitybase()
		{

		}

		/// <summary>
		/// 验证Email 参数的合法性，正确返回true, 错误返回false
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public bool CheckEmail(string parm)
		{
			string strRex = @"\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*";
			return System.Text.RegularExpressions.Regex.IsMatch(parm, strRex);
		}

		/// <summary>
		/// 验证URL参数的合法性，正确返回true, 错误返回false
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public bool CheckUrl(string parm)
		{
			string strRex = @"http(s)?://([\w-]+\.)+[\w-]+(/[\w- ./?%&=]*)?";
			return System.Text.RegularExpressions.Regex.IsMatch(parm, strRex);
		}

		/// <summary>
		/// 返回含有800携带号格式的服务电话
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public string GetTelephoneBy800Number(string number800)
		{
			// Looks the 800 number up by key in the cached VoipPhone table and returns that row's
			// Telphone value, or "" when there is no row.
			DataAccess.DataSetVoipPhone.TelphoneRow voipPhoneRow=
				Helper.DataAccessHelper.Instance.AccessCenter.LocalVoipPhone.Telphone.FindByNumber800(number800);
			if(null!=voipPhoneRow)
				return voipPhoneRow.Telphone;
			else
				return "";
		}


		/// <summary>
		/// 字符串转换成日期时间字符串格式 yyyy-MM-dd  HH:mm:ss
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public string FormatLongDateTime(object parm)
		{
			try
			{
				// Null, DBNull, empty text and any text containing "1900-" give "", so that year
				// is shown as no date. Text that DateTime.Parse (current culture) rejects also
				// gives "".
				if (parm == null  ||  parm == System.DBNull.Value || parm.ToString().IndexOf("1900-")>=0 ||  parm.ToString() == "")
					return "";
				else
					return string.Format(System.DateTime.Parse(parm.ToString()).ToString("yyyy-MM-dd HH:mm:ss"));
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// 字符串转换成日期字符串格式 yyyy-MM-dd
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public string FormatShortDateTime(object parm)
		{
			try
			{
				if (parm == null  ||  parm == System.DBNull.Value  || parm.ToString().IndexOf("1900-")>=0  ||   parm.ToString() == "")
					return "";
				else
				{
					// Same rules as FormatLongDateTime, but the time of day is dropped.
					return string.Format(System.DateTime.Parse(parm.ToString()).ToString("yyyy-MM-dd"));
				}
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// 转换为字串
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public string ConvertToString(object parm)
		{
			// DBNull and null both become string.Empty; everything else uses its own ToString.
			if (parm == System.DBNull.Value || parm == null)
				return string.Empty;
			else
				return parm.ToString();

		}


		/// <summary>
		/// 带默认方向的转换为字符串
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public string ConvertToString(object parm,string direction)
		{
			// direction is returned as a default only when the value is missing or its text is
			// empty.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else
				return parm.ToString();
		}

		/// <summary>
		/// 转换对象为整数,布尔参数如果选择需要异常，将主动抛出异常
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public int ConvertToInt(object parm,bool bNeedException)
		{
			// Missing or empty input gives 0. With bNeedException true, int.Parse may throw
			// FormatException or OverflowException; with false, "12a" or "99999999999" give 0.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return 0;
			else if(bNeedException)
				return int.Parse(parm.ToString());
			else
			{
				try
				{
					return int.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}


		/// <summary>
		/// 转向整数,布尔参数如果选择需要异常，将主动抛出异常,
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="direction"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public int ConvertToInt(object parm,int direction,bool bNeedException)
		{
			// direction applies only to missing or empty input; a parse failure with
			// bNeedException false still gives 0, e.g. ("abc", 5, false) gives 0 while (null, 5,
			// false) gives 5.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else if(bNeedException)
				return int.Parse(parm.ToString());
			else
			{
				try
				{
					return int.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}


		/// <summary>
		/// 转换对象为双精度浮点数,布尔参数如果选择需要异常，将主动抛出异常
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public double ConvertToDouble(object parm,bool bNeedException)
		{
			// Parsing uses the current culture, so the decimal separator depends on the machine
			// settings.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return 0;
			else if(bNeedException)
				return double.Parse(parm.ToString());
			else
			{
				try
				{
					return double.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转向双精度浮点数,布尔参数如果选择需要异常，将主动抛出异常,
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="direction"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public double ConvertToDouble(object parm,double direction,bool bNeedException)
		{
			// As with the int overload, unparsable text gives 0 rather than direction.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else if(bNeedException)
				return double.Parse(parm.ToString());
			else
			{
				try
				{
					return double.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转换对象为浮点数,布尔参数如果选择需要异常，将主动抛出异常
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public float ConvertToFloat(object parm,bool bNeedException)
		{
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return 0;
			else if(bNeedException)
				return float.Parse(parm.ToString());
			else
			{
				try
				{
					return float.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转向浮点数,布尔参数如果选择需要异常，将主动抛出异常,
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="direction"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public float ConvertToFloat(object parm,float direction,bool bNeedException)
		{
			// Unparsable text with bNeedException false gives 0, not direction.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else if(bNeedException)
				return float.Parse(parm.ToString());
			else
			{
				try
				{
					return float.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转换对象为十进制数,布尔参数如果选择需要异常，将主动抛出异常
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public decimal ConvertToDecimal(object parm,bool bNeedException)
		{
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return 0;
			else if(bNeedException)
				return decimal.Parse(parm.ToString());
			else
			{
				try
				{
					return decimal.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转向十进制数,布尔参数如果选择需要异常，将主动抛出异常,
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="direction"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public decimal ConvertToDecimal(object parm,decimal direction,bool bNeedException)
		{
			// direction applies to missing or empty input only; parse failures give 0 when
			// exceptions are suppressed.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else if(bNeedException)
				return decimal.Parse(parm.ToString());
			else
			{
				try
				{
					return decimal.Parse(parm.ToString());
				}
				catch
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// 转换对象为时间类型,布尔参数如果选择需要异常，将主动抛出异常
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public DateTime ConvertToDateTime(object parm,bool bNeedException)
		{
			// Missing or empty input gives the current local time, and so does an unparsable value
			// when bNeedException is false.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return System.DateTime.Now;
			else if(bNeedException)
				return System.DateTime.Parse(parm.ToString());
			else
			{
				try
				{
					return System.DateTime.Parse(parm.ToString());
				}
				catch
				{
					return System.DateTime.Now;
				}
			}
		}

		/// <summary>
		/// 转向时间类型,布尔参数如果选择需要异常，将主动抛出异常,
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="direction"></param>
		/// <param name="bNeedException"></param>
		/// <returns></returns>
		public DateTime ConvertToDateTime(object parm,DateTime direction,bool bNeedException)
		{
			// Missing or empty input gives direction, but a parse failure with exceptions
			// suppressed gives DateTime.Now.
			if (parm == System.DBNull.Value || parm==null ||parm.ToString()=="")
				return direction;
			else if(bNeedException)
				return System.DateTime.Parse(parm.ToString());
			else
			{
				try
				{
					return System.DateTime.Parse(parm.ToString());
				}
				catch
				{
					return System.DateTime.Now;
				}
			}
		}


		/// <summary>
		/// 检查特殊字符，如果参数parm存在，则返回false,否则返回true
		/// </summary>
		/// <param name="parm"></param>
		/// <returns></returns>
		public bool CheckSpecilize(string parm)
		{
			// Null or empty text passes. Any one of the six characters < > { } " ^ fails it;
			// ToLower has no effect on these symbols.
			if(IsNullOrEmpty(parm))
				return true;
			string strSpecilize="<>{}\"^";
			foreach(char ch in parm)
			{
				if(strSpecilize.IndexOf(ch.ToString().ToLower()) >=0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 检查特殊字符，如果参数parm存在，则返回false和一个true,否则返回true和一个空
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="msgErroro">输出返回值</param>
		/// <returns></returns>
		public bool CheckSpecilize(string parm,out string msgError)
		{
			msgError=string.Empty;
			if(IsNullOrEmpty(parm))
				return true;
			string strSpecilize="<>{}\"^";
			foreach(char ch in parm)
			{
				if(strSpecilize.IndexOf(ch.ToString().ToLower()) >=0)
				{
					// The error text comes from the "SpecilizeCheck" resource, filled with the
					// forbidden character list.
					msgError=Helper.ResourceHelper.Instance.GetString("SpecilizeCheck", strSpecilize);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 获取检查特殊字符的结果信息
		/// </summary>
		/// <returns></returns>
		public string GetSpecilizeMsgError()
		{
			string strSpecilize="<>{}\"^";
			return  Helper.ResourceHelper.Instance.GetString("SpecilizeCheck", strSpecilize);
		}

		/// <summary>
		/// 从rec中获取字符串信息，内容为seconds代表的秒数，格式为hh小时mm分钟ss秒
		/// </summary>
		/// <param name="rec"></param>
		/// <returns></returns>
		public string GetParmFromSecond(int seconds)
		{
			int hour=0;
			int minute=0;
			int second=0;
		
			// 3725 seconds gives hour 1 and remainder 125, then minute 2 and second 5, so the
			// result is "01 时02分05秒". D2 is a minimum width, so 100 hours prints as "100".
			hour=seconds/3600;
			int remainSecond=seconds%3600;

			if(remainSecond>0)
			{
				minute=remainSecond/60;
				remainSecond=remainSecond%60;
				if(remainSecond >0)
					second=remainSecond;
			}
			return string.Format("{0:D2}",hour)+" 时"
				+string.Format("{0:D2}",minute)+"分"+string.Format("{0:D2}",second)+"秒";
		}



		/// <summary>
		/// 检查对象是否为空
		/// </summary>
		/// <param name="obj">对象</param>
		/// <returns>返回true为空，否则为false</returns>

		public  bool IsNullOrEmpty(object obj)
		{
			// Empty strings count as empty through their ToString.
			if (obj == null || obj == DBNull.Value)
				return true;
			else if(obj.ToString().Equals(""))
				return true;
			else
				return false;
		}


		/// <summary>
		/// 使用IE浏览器打开网页功能
		/// </summary>
		/// <param name="parms"></param>
		public void StartExplore(string parms)
		{
			OpenUrl(parms);
		}

		delegate void OpenUrlHandler(string url);

		void OpenUrl(string url)
		{
			// Starts iexplore.exe as a new process with the URL as its argument.
			Process.Start("iexplore.exe", url);
		}

		/// <summary>
		/// 按照由参数length指定的长度格式化数字字符串parm
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public string FormatString(string parm, int length)
		{
			try
			{
				// Left-pads an integer string with zeros: ("42", 5) gives "00042". Text that
				// int.Parse rejects is returned unchanged, and longer numbers are not cut.
				return string.Format("{0:D"+length.ToString()+"}", int.Parse(parm));
			}
			catch
			{
				return parm;
			}
		}

		/// <summary>
		/// 按照由参数length指定的长度格式化数字parm
		/// </summary>
		/// <param name="parm"></param>
		/// <param name="length"></param>
		/// <returns></returns>
		public string FormatString(int parm, int length)
		{
			// The D format puts a minus sign before the padding: -42 with length 5 gives "-00042".
			return string.Format("{0:D"+length.ToString()+"}", parm);
		}


		/// <summary>
		/// 将一个数组对象中的项全部转为字符串返回
		/// </summary>
		/// <param name="items"></param>
		/// <returns></returns>
		public string GetStringFromArrayIndex(string[] items, int index)
		{
			// An index at or past the end gives "" instead of throwing.
			if (items.Length > index)
				return items[index];
			return "";
		}

		/// <summary>
		/// 填充SMainUI端所有用到的general需要的两个格式化字段
		/// </summary>
		/// <param name="smainRow"></param>
		public  void FillProvisionFormattingFields(DataAccess.DataSetProvisionMessage.ProvisionMessageRow provisionRow)
		{
			// Status "B" picks the draft label and any other status the saved label. The sender
			// column prefers the operator's name, then the department's name, then the
			// system-message text, where "0" means unset.
			if(null==provisionRow) return;
		
			if(provisionRow.Status=="B")
				provisionRow.UIRemark =Helper.ResourceHelper.Instance.GetString("SMainUIProvisionMessageDraft");
			else
				provisionRow.UIRemark =Helper.ResourceHelper.Instance.GetString("SMainUIProvisionMessageSaved");

			//发送者
			if(provisionRow.OpID!="0")
				provisionRow.UIProvisionType =Helper.AuthorizationHelper.Instance.GetUserNameByID(provisionRow.OpID);
			else if(provisionRow.DeptID != "0")
				provisionRow.UIProvisionType =Helper.AuthorizationHelper.Instance.GetDepartmentName(provisionRow.DeptID);
			else
				provisionRow.UIProvisionType = Helper.ResourceHelper.Instance.GetString("SMainUIProvisionSysMessage");

			// ModifyDate goes through FormatLongDateTime, so a missing or "1900-" date shows as
			// "".
			provisionRow.UIModifyDate =FormatLongDateTime(provisionRow.ModifyDate);
		}

        
		/// <summary>
		///  1,gb2312 转gb2312无效
		///  2,big5 转gb2312
		///  0,utf-8
		///  在业务控件访客列表中，返回的症状字段全部都是gb2312编码，这是需要进行信息转换
		/// </summary>
		/// <param name="strs"></param>
		public string getKeyWord(string strs)
		{
			// The first character selects the source encoding: "0" utf-8, "1" gb2312, "2" big5.
			// Any other leading character returns the rest unchanged; for "1abc", "abc" is
			// converted from gb2312.
			if (strs.Length <= 0)
				return "";
			String m_OriginalContent = "";
			String strEncode = strs.Substring(0, 1);
			String ChannelContent = strs.Substring(1, strs.Length - 1);

			switch (strEncode)
			{
				case "0":
					m_OriginalContent =Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.TextEncodeTo(ChannelContent, "utf-8");
					break;

				case "1":
					m_OriginalContent = Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.TextEncodeTo(ChannelContent, "gb2312");
					break;

				case "2":
					m_OriginalContent = Helper.BusinessHelper.BusinessHelperInstance.IhjBusinessControl.TextEncodeTo(ChannelContent, "big5");
					break;

				default:
					m_OriginalContent = ChannelContent;
					break;
			}
			return m_OriginalContent;
		}


		/// <summary>
		/// 根据seManage的id和定义的字符串数组获取搜索引擎
		/// </summary>
		/// <param name="SearchEngineID"></param>
		/// <param name="htm"></param>
		/// <returns></returns>
		public string getSearchEngine(DataAccess.DataSetVisitPageMonitor.VisitPageMonitorRow pageRow)
		{
			string strSE = "";
		
			// A known engine row wins; otherwise the special ids map to resource strings. A
			// referring URL containing "ads.example" then overrides every earlier choice.
			DataAccess.DataSetSearchEngine.SearchEngineRow engineRow=Helper.DataAccessHelper.Instance.AccessCenter.LocalSearchEngine.SearchEngine.FindByID(pageRow.SearchEngineId);
			if(null!=engineRow)
				strSE=engineRow.Name;
			else if (pageRow.SearchEngineId == "_frendlink")
				strSE = Helper.ResourceHelper.Instance.GetString("SUnKnow");
			else if (pageRow.SearchEngineId == "_enterurl")
				strSE =Helper.ResourceHelper.Instance.GetString("SEnterUrl");
			else if (pageRow.SearchEngineId == "_chatpage")
				strSE = Helper.ResourceHelper.Instance.GetString("SMainUIRegistDomain");
			else
			{
				strSE=string.Empty;//显示为空
				// An id that contains "_enterurl" without being exactly "_enterurl" is written to
				// the error log and still shows as "".
				if(pageRow.SearchEngineId.IndexOf("_enterurl")>-1)
					WriteLog.Instance.AppendErrorLog("1111111111111111111111111"+pageRow.SearchEngineId+"");
			}

			if (pageRow.ReferedPageUrl.IndexOf("ads.example") > -1)
				strSE = Helper.ResourceHelper.Instance.GetString("AD5107");
		
			return strSE;
		}

		/// <summary>
		/// 根据seManage的id和定义的字符串数组获取搜索引擎
		/// </summary>
		/// <param name="SearchEngineID"></param>
		/// <param name="htm"></param>
		/// <returns></returns>
		public string getSearchEngine(string SearchEngineId)
		{
			string strSE = "";
		
			// Doubling single quotes keeps the id a single literal inside the DataTable.Select
			// filter; a null id filters on "".
			string escapedId = SearchEngineId == null ? "" : SearchEngineId.Replace("'", "''");
			// Only the first matching row is used.
			DataRow[] engineRows=Helper.DataAccessHelper.Instance.AccessCenter.LocalSearchEngine.SearchEngine.Select(Helper.DataAccessHelper.Instance.AccessCenter.LocalSearchEngine.SearchEngine.IDColumn.ColumnName+" = '"+escapedId+"'");
			if(engineRows.Length>0)
			{
				DataAccess.DataSetSearchEngine.SearchEngineRow engineRow=engineRows[0] as DataAccess.DataSetSearchEngine.SearchEngineRow;
				strSE=engineRow.Name;
			}
			else if (SearchEngineId == "_frendlink")
				strSE = Helper.ResourceHelper.Instance.GetString("SUnKnow");
			else if (SearchEngineId == "_enterurl")
				strSE =Helper.ResourceHelper.Instance.GetString("SEnterUrl");
			else if (SearchEngineId == "_chatpage")
				strSE = Helper.ResourceHelper.Instance.GetString("SMainUIRegistDomain");
			else
			{
				strSE=string.Empty;//显示为空
				if(SearchEngineId.IndexOf("_enterurl")>-1)
					WriteLog.Instance.AppendErrorLog("1111111111111111111111111"+SearchEngineId+"");
			}
		
			return strSE;
		}
		/// <summary>
		/// 根据部门ID返回部门名称
		/// </summary>
		/// <param name="id"></param>
		/// <returns></returns>
		public string GetDeptNameById(string id)
		{
			// An id longer than ten characters returns "" without a table lookup.
			if(id.Length>10)
				return "";
			//处理id int 越界 的问题
			DataAccess.DataSetDepartment.DepartmentRow deptNameRow=Helper.DataAccessHelper.Instance.AccessCenter.LocalDepartment.Department.FindByDepartmentId(id);
			if(null!=deptNameRow)
				return deptNameRow.DepartmentName;
			else
				return "";
		}


		/// <summary>
		/// 根得到简短的snid
		/// </summary>
		/// <param name="snid"></param>
		/// <returns></returns>
		public string GetShortSNID(string snid)
		{
			// Skips the first three characters and then any zeros: "AB000123" gives "123". Text
			// shorter than three is returned as is; exactly three characters, or only zeros after
			// them, give "".
			if(snid==null || snid=="")
				return "";
			if(snid.Length<3)
				return snid;
			for(int i=3;i<snid.Length;i++)
				if (snid[i] != '0')
					return snid.Substring(i);
			return "";
	
		}




		/// <summary>
		/// 根据给定的格式，得到当前的时间，格式为“HH时mm分ss秒”
		/// </summary>
		/// <param name="format"></param>
		/// <returns></returns>
		public string GetFormatTime(string format)
		{
			// Uses local machine time with no server offset; see GetServerTime for the adjusted
			// clock.
			return System.DateTime.Now.ToString(format);
		}

		/// <summary>
		/// 得到格式化的时间表示
		/// </summary>
		/// <param name="time"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public string GetFormatTime(string time,string format)
		{
			try
			{
				// Parses with the current culture; any failure returns the literal "time error.".
				System.DateTime t=System.DateTime.Parse(time);
				return t.ToString(format);
			}
			catch
			{
				return "time error.";
			}
		}

		private string GetStringOfTimeSpan(TimeSpan ts)
		{
			// Hours come from the floor of TotalHours, so spans beyond a day keep counting: 26 h 5
			// min 3 s gives "26:05:03".
			return System.Math.Floor(ts.TotalHours).ToString("00")+":"+ts.Minutes.ToString("00")+":"+ts.Seconds.ToString("00");

		}
		/// <summary>
		/// 以差值的形式返回时间长度，差值的最大时间差为48小时。
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public string GetFormatTimeSpan(string startTime,string endTime,System.TimeSpan offset)
		{
			// Parse failures throw here; offset is added after end minus start.
			System.DateTime start=System.DateTime.Parse(startTime);
			System.DateTime end= System.DateTime.Parse(endTime);
			TimeSpan ts=end-start;
			ts=ts+offset;
			return GetStringOfTimeSpan(ts);
		}

		public string GetFormatTimeSpan(string startTime,string endTime)
		{
			System.DateTime start=System.DateTime.Parse(startTime);
			System.DateTime end= System.DateTime.Parse(endTime);
			TimeSpan ts=end-start;
			return GetStringOfTimeSpan(ts);
		}
		/// <summary>
		/// 以后直接用此方法返回服务器上的时间，以毫秒为单位，所以建议用的时候加上你希望的不同格式。
		/// </summary>
		/// <param name="format"></param>
		/// <returns></returns>
		public string GetServerTime(string format)
		{
			System.DateTime dt=System.DateTime.Now;
			// The offset stored under the session key "SLtimeSpan" shifts local time; without it
			// no shift is applied. An empty format uses the default DateTime text.
			object time_span = HJSession.Instance.GetSession("SLtimeSpan");
			TimeSpan timeSpan=new TimeSpan(0);
			if(time_span != null)
				timeSpan=(TimeSpan)time_span;

			dt=dt.Add(timeSpan);

			if(format!="")
				return dt.ToString(format);
			else
				return dt.ToString();
		}

		/// <summary>
		/// 判断指定的字符串是否为国内手机号格式:
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public bool IsOkMobile(string input)
		{
			// Exactly 11 digits: a leading 1, a second digit from 1 to 9, then nine more digits.
			string pattern = @"^1[1-9]\d{9}$";
			return Regex.IsMatch(input,pattern);
		}

		/// <summary>
		/// 判断指定的字符串是否为国内电话号码
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public bool IsOkTelphone(string input)
		{
			// Either "010-" with eight digits, or a three- or four-digit area code of 0, then 2–9,
			// then one or two digits, a hyphen and 7 or 8 digits.
			string pattern = @"(^010-\d{8}$)|(^0[2-9]\d{1,2}-\d{7,8}$)";
			return Regex.IsMatch(input,pattern);
		}

		/// <summary>
		/// 检查七天内是否已经绑定过该号码，如果已经绑定过则不再进行绑定
		/// </summary>
		/// <param name="number800"></param>
		/// <returns></returns>
		public bool CheckBindNumber(string number800)
		{
			DataAccess.DataSetOperatorTelphone.OperatorTelphoneDataTable dt ;
			dt=Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone;
			// Every cached OperatorTelphone row is compared; a match in the Telphone column
			// returns false, and an empty table returns true.
			for(int i=0;i<dt.Rows.Count;i++)
			{
				if (number800==dt.Rows[i]["Telphone"].ToString())
					return false;
			}
			return true;
		}

		/// <summary>
		/// 检查七天内是否已经绑定过该号码，如果已经绑定过则不再进行绑定
		/// </summary>
		/// <param name="number800"></param>
		/// <returns></returns>
		public bool CheckBindOper(string operID)
		{
			DataAccess.DataSetOperatorTelphone.OperatorTelphoneDataTable dt ;
			dt=Helper.DataAccessHelper.Instance.AccessCenter.LocalOperatorTelphone.OperatorTelphone;
			// Same scan as CheckBindNumber, but against the OperID column.
			for(int i=0;i<dt.Rows.Count;i++)
			{
				if (operID==dt.Rows[i]["OperID"].ToString())
					return false;
			}
			return true;
		}
	}

}
