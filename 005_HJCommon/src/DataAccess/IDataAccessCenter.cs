/*
 * Declares one access point for the client's data. Server-side objects for asynchronous access are
 * typed as plain object. Local data is exposed as typed DataSet proxies, one for each kind of
 * record, plus server lists, VoIP phone and recording data, and live and history chat records.
 * Save methods persist selected local sets, and ClearMemeryDatas clears what is held in memory.
 */
using System.Collections;

namespace HJCommon.DataAccess
{
	/// <summary>
	/// IDataAccessCenter 自动生成管理的本地数据代理对象与异步访问服务端数据对象
	/// </summary>
	public interface IDataAccessCenter
	{
		#region 异步对象
		/// <summary>
		/// The asynchronous objects are exposed as object, so callers must cast them to the
		/// concrete type they expect.
		/// </summary>
		object AsyncMonitorPage{get;}
		object AsyncMonitorFilter{get;}
		object AsyncDepartment{get;}
		object AsyncOperDept{get;}
		object AsyncOperatorList{get;}
		object AsyncDataVersion{get;}
		object AsyncOnlineStatus{get;}
		#endregion

		#region 本地数据代理对象
		string DefaultRowID{get;}	
		DataSetVisiterStoneInfos LocalVisiterStoneInfos{get;}	
        DataSetVisitPageMonitor LocalVisitPageMonitorHistory { get; }
		DataSetVisitPageMonitor LocalVisitPageMonitor{get;}		
		DataSetMonitorPage LocalMonitorPage{get;}
		DataSetMonitorFilter LocalMonitorFilter{get;}
		DataSetDepartment LocalDepartment{get;}
		DataSetCompany LocalCompany{get;}
		DataSetOperDept LocalOperDept{get;}
		DataSetOperator LocalOperatorList{get;}
		DataSetDataVersion LocalDataVersion{get;}
		DataSetOnlineStatus LocalOnlineStatus{get;}
		DataSetLoginSetting LocalLoginSettings{get;}
		DataSetProvisionMessage LocalProvisionMessage{get;}
		/// <summary>
		/// Only the FS server list has a setter here; the LS list can be read but not replaced
		/// through this interface.
		/// </summary>
		ArrayList FSServerList{get;set;}
		ArrayList LSServerList{get;}
        DataSetDomainBinding LocalDomainBinding { get; }
        DataSetLanguages LocalLanguages { get; }
        DataSetSearchEngine LocalSearchEngine { get; }
        DataSetHelloMessage LocalHelloMessage { get; }
        DataSetBlankIP LocalBlankIP { get; }
        DataSetPersonalSettings LocalPersonalSettings { get; }
        DataSetProductInfo LocalProductInfo { get; }
        DataSetLeaveWord LocalLeaveWord { get; }
        DatasetLeaveWordResponse LocalLeaveWordResponse { get; }
        DataSetInviteWord LocalInviteWord { get; }
        DataSetShortcut LocalShortcut { get; }
        DataSetCallerStickTime LocalCallerStickTime { get; }
        DatasetGridColumnSetting LocalGridColumnSetting { get;}
		#endregion

		#region 保存本地数据
		/// <summary>
		/// Not every local proxy above has a matching save method; for example, none is declared
		/// for the leave-word or chat-record sets.
		/// </summary>
		void SaveLocalCallerStickTime();
		void SaveLocalOnlineStatus();
		void SaveLocalOperator();
        void SaveLocalColumnSetting();
		void SaveLocalVersion();
		void SaveLocalOperDept();
		void SaveLocalDepartment();
        void SaveLocalDomainBinding();
		void SaveLocalCompany();
        void SaveLocalBlankIP();
		void SaveLoginSettings();
		void SaveLocalMonitorPage();
		void SaveLocalMonitorFilter();
		void SaveProvisionMessage();
		/// <summary>
		/// Operator list settings travel as an XML string rather than a DataSet, saved here and
		/// read back with GetLocalOperatorListSetting.
		/// </summary>
		void SaveOperatorListSetting(string XmlStr);
		string GetLocalOperatorListSetting();
        void SaveLocalPersonalSettings();
        void SaveLocalShortcut();
        DataSetClientInfor LocalClientInfor{get;}
		void SaveLocalClientInfor();
		void ClearMemeryDatas();
		#endregion

		#region 电话录音管理
		DataSetVoipPhone LocalVoipPhone
		{
			get;
		}
		DataSetOperatorTelphone LocalOperatorTelphone
		{
			get;
		}
		DatasetVoipRecord LocalVoipRecord
		{
			get;
		}
		/// <summary>
		/// Unlike the LocalOperatorTelphone property, this is a method, though it returns the same
		/// DataSet type.
		/// </summary>
		DataSetOperatorTelphone GetOperatorData();
		#endregion

		string FakeProxySendURL{get;}

        #region 聊天内容列表展示
        DataSetChatRecords LocalChatRecords { get; }
        DataSetChatRecords LocalHistoryChatRecords { get; }
        #endregion
	}	
}
