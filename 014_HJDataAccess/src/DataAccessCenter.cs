/*
 * Holds every dataset the client keeps in memory and decides which of them are read from and
 * written to the local cache. Getters that go through Load fill their dataset from CacheHelper on
 * first use, but only once a company name is known; login settings need no company name. The other
 * getters return memory-only data. The Save methods write a dataset back through those same
 * getters. Datasets are created once and never replaced, so references and bindings taken earlier
 * stay valid.
 */
using System;
using System.Collections;
using System.Data;
using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;
using HJCommon.HJEnum;
using HJSystemParams;

namespace HJDataAccess
{
	/// <summary>
	/// 本地数据中心：保存客户端使用的各本地数据集，由 DataAccessHelper 按名称加载。
	/// 需要本地保存的数据集经 CacheHelper 读写 LiveChatProfile 目录（登录设置在目录根下，其余在公司子目录下），
	/// 在第一次取用时读入（公司数据要在登录凭据有公司名后），Save 方法写回。
	/// </summary>
	public class DataAccessCenter : IDataAccessCenter
	{
		#region 异步对象
		/// <summary>
		/// Plain objects with no other role here; each getter always returns the same instance, so
		/// code that locks on one shares a single monitor for that dataset.
		/// </summary>
		private object asyncMonitorPage = new object();
		private object asyncMonitorFilter = new object();
		private object asyncDepartment = new object();
		private object asyncOperDept = new object();
		private object asyncOperatorList = new object();
		private object asyncDataVersion = new object();
		private object asyncOnlineStatus = new object();

		public object AsyncMonitorPage { get { return asyncMonitorPage; } }
		public object AsyncMonitorFilter { get { return asyncMonitorFilter; } }
		public object AsyncDepartment { get { return asyncDepartment; } }
		public object AsyncOperDept { get { return asyncOperDept; } }
		public object AsyncOperatorList { get { return asyncOperatorList; } }
		public object AsyncDataVersion { get { return asyncDataVersion; } }
		public object AsyncOnlineStatus { get { return asyncOnlineStatus; } }
		#endregion

		#region 本地数据
		private DataSetVisiterStoneInfos visiterStoneInfos = new DataSetVisiterStoneInfos();
		private DataSetVisitPageMonitor visitPageMonitorHistory = new DataSetVisitPageMonitor();
		private DataSetVisitPageMonitor visitPageMonitor = new DataSetVisitPageMonitor();
		private DataSetMonitorPage monitorPage = new DataSetMonitorPage();
		private DataSetMonitorFilter monitorFilter = new DataSetMonitorFilter();
		private DataSetDepartment department = new DataSetDepartment();
		private DataSetCompany company = new DataSetCompany();
		private DataSetOperDept operDept = new DataSetOperDept();
		private DataSetOperator operatorList = new DataSetOperator();
		private DataSetDataVersion dataVersion = new DataSetDataVersion();
		/// <summary>
		/// Online status, languages, search engines and the LS server list start from
		/// LiveChatConfig defaults; online status can later be replaced by saved data on its first
		/// load.
		/// </summary>
		private DataSetOnlineStatus onlineStatus = LiveChatConfig.GetDefaultOnlineStatus();
		private DataSetLoginSetting loginSettings = new DataSetLoginSetting();
		private DataSetProvisionMessage provisionMessage = new DataSetProvisionMessage();
		/// <summary>
		/// Starts empty, and is the only member with a setter.
		/// </summary>
		private ArrayList fsServerList = new ArrayList();
		private ArrayList lsServerList = LiveChatConfig.GetLSServerInformation();
		private DataSetDomainBinding domainBinding = new DataSetDomainBinding();
		private DataSetLanguages languages = LiveChatConfig.GetDefaultLanguage();
		private DataSetSearchEngine searchEngine = LiveChatConfig.GetSearchEngine();
		private DataSetHelloMessage helloMessage = new DataSetHelloMessage();
		private DataSetBlankIP blankIP = new DataSetBlankIP();
		private DataSetPersonalSettings personalSettings = new DataSetPersonalSettings();
		private DataSetProductInfo productInfo = new DataSetProductInfo();
		private DataSetLeaveWord leaveWord = new DataSetLeaveWord();
		private DatasetLeaveWordResponse leaveWordResponse = new DatasetLeaveWordResponse();
		private DataSetInviteWord inviteWord = new DataSetInviteWord();
		private DataSetShortcut shortcut = new DataSetShortcut();
		private DataSetCallerStickTime callerStickTime = new DataSetCallerStickTime();
		private DatasetGridColumnSetting gridColumnSetting = new DatasetGridColumnSetting();
		private DataSetClientInfor clientInfor = new DataSetClientInfor();
		private DataSetVoipPhone voipPhone = new DataSetVoipPhone();
		private DataSetOperatorTelphone operatorTelphone = new DataSetOperatorTelphone();
		private DatasetVoipRecord voipRecord = new DatasetVoipRecord();
		private DataSetChatRecords chatRecords = new DataSetChatRecords();
		private DataSetChatRecords historyChatRecords = new DataSetChatRecords();

		/// <summary>
		/// 已从本地文件读入的缓存类型
		/// </summary>
		private Hashtable loaded = new Hashtable();

		public string DefaultRowID { get { return "-1"; } }
		/// <summary>
		/// Getters that skip Load never touch the cache, so their data lives only in memory.
		/// </summary>
		public DataSetVisiterStoneInfos LocalVisiterStoneInfos { get { return visiterStoneInfos; } }
		public DataSetVisitPageMonitor LocalVisitPageMonitorHistory { get { return visitPageMonitorHistory; } }
		public DataSetVisitPageMonitor LocalVisitPageMonitor { get { return visitPageMonitor; } }
		public DataSetMonitorPage LocalMonitorPage { get { return Load(monitorPage, CacheObjectType.DataSetMonitorPage); } }
		public DataSetMonitorFilter LocalMonitorFilter { get { return Load(monitorFilter, CacheObjectType.DataSetMonitorFilter); } }
		public DataSetDepartment LocalDepartment { get { return Load(department, CacheObjectType.DataSetDepartment); } }
		public DataSetCompany LocalCompany { get { return Load(company, CacheObjectType.DataSetCompany); } }
		public DataSetOperDept LocalOperDept { get { return Load(operDept, CacheObjectType.DataSetOperDept); } }
		/// <summary>
		/// A read before a company name is known returns the in-memory set without marking it
		/// loaded, so the first read after login still brings in the saved list.
		/// </summary>
		public DataSetOperator LocalOperatorList { get { return Load(operatorList, CacheObjectType.DataSetOperator); } }
		public DataSetDataVersion LocalDataVersion { get { return Load(dataVersion, CacheObjectType.DataSetDataVersion); } }

		public DataSetOnlineStatus LocalOnlineStatus { get { return Load(onlineStatus, CacheObjectType.DataSetOnlineStatus); } }

		/// <summary>
		/// 登录设置为所有公司共用，始终有一行
		/// </summary>
		public DataSetLoginSetting LocalLoginSettings
		{
			get
			{
				// The default row is added only after loading, so it appears only when there was
				// no file or the file held no row.
				Load(loginSettings, CacheObjectType.LoginSettings);
				if (loginSettings.PersonalSetting.Rows.Count == 0)
					loginSettings.PersonalSetting.AddPersonalSettingRow(loginSettings.PersonalSetting.NewPersonalSettingRow());
				return loginSettings;
			}
		}

		public DataSetProvisionMessage LocalProvisionMessage { get { return Load(provisionMessage, CacheObjectType.DataSetProvisionMessage); } }

		public ArrayList FSServerList
		{
			get { return fsServerList; }
			set { fsServerList = value; }
		}

		public ArrayList LSServerList { get { return lsServerList; } }
		public DataSetDomainBinding LocalDomainBinding { get { return Load(domainBinding, CacheObjectType.DomainBinding); } }
		public DataSetLanguages LocalLanguages { get { return languages; } }
		public DataSetSearchEngine LocalSearchEngine { get { return searchEngine; } }
		public DataSetHelloMessage LocalHelloMessage { get { return helloMessage; } }
		public DataSetBlankIP LocalBlankIP { get { return Load(blankIP, CacheObjectType.DataSetBlankIP); } }

		/// <summary>
		/// 当前操作员没有常规设置时加入一行默认设置
		/// </summary>
		public DataSetPersonalSettings LocalPersonalSettings
		{
			get
			{
				Load(personalSettings, CacheObjectType.DataSetPersonalSettings);
				// Requires a logged-in user id; the added row reaches the file only when
				// SaveLocalPersonalSettings is called.
				if (HJSession.Instance.Credential != null && !String.IsNullOrEmpty(HJSession.Instance.Credential.UserId)
					&& personalSettings.PersonalNormal.FindByUserId(HJSession.Instance.Credential.UserId) == null)
				{
					DataSetPersonalSettings.PersonalNormalRow row = personalSettings.PersonalNormal.NewPersonalNormalRow();
					row.UserId = HJSession.Instance.Credential.UserId;
					// 邀请过期时间(分钟)的默认值, 与个人设置窗口的默认值相同
					row.InviteExpireTime = "5";
					personalSettings.PersonalNormal.AddPersonalNormalRow(row);
				}
				return personalSettings;
			}
		}

		public DataSetProductInfo LocalProductInfo { get { return productInfo; } }
		public DataSetLeaveWord LocalLeaveWord { get { return leaveWord; } }
		public DatasetLeaveWordResponse LocalLeaveWordResponse { get { return leaveWordResponse; } }
		public DataSetInviteWord LocalInviteWord { get { return inviteWord; } }
		public DataSetShortcut LocalShortcut { get { return Load(shortcut, CacheObjectType.DataSetShortcut); } }
		public DataSetCallerStickTime LocalCallerStickTime { get { return Load(callerStickTime, CacheObjectType.DataSetCallerStick); } }
		public DatasetGridColumnSetting LocalGridColumnSetting { get { return Load(gridColumnSetting, CacheObjectType.DataSetGridSetting); } }
		public DataSetClientInfor LocalClientInfor { get { return Load(clientInfor, CacheObjectType.DataSetClientInfor); } }
		public DataSetVoipPhone LocalVoipPhone { get { return voipPhone; } }
		public DataSetOperatorTelphone LocalOperatorTelphone { get { return operatorTelphone; } }
		public DatasetVoipRecord LocalVoipRecord { get { return voipRecord; } }
		public DataSetChatRecords LocalChatRecords { get { return chatRecords; } }
		public DataSetChatRecords LocalHistoryChatRecords { get { return historyChatRecords; } }

		/// <summary>
		/// Returns the same dataset as LocalOperatorTelphone.
		/// </summary>
		public DataSetOperatorTelphone GetOperatorData()
		{
			return operatorTelphone;
		}

		public string FakeProxySendURL
		{
			// Read from SystemParams on every access rather than stored.
			get { return SystemParams.Instance.FakeProxySendUrl; }
		}
		#endregion

		#region 读写本地文件
		/// <summary>
		/// 公司数据要有公司名才能定位目录；登录设置不需要
		/// </summary>
		private bool CanUseFile(CacheObjectType cacheType)
		{
			// Before login Credential is null, so only LoginSettings passes; after login with a
			// company name every type passes.
			return cacheType == CacheObjectType.LoginSettings
				|| (HJSession.Instance.Credential != null && !String.IsNullOrEmpty(HJSession.Instance.Credential.CompanyName));
		}

		/// <summary>
		/// 第一次取用时以保存的数据替换内容（默认内容如在线状态被替换；对象不变，界面上的绑定仍然有效）
		/// </summary>
		private T Load<T>(T dataSet, CacheObjectType cacheType) where T : DataSet
		{
			// Both checks matter. Without loaded the file would be read on every getter call.
			// Without CanUseFile, a read before login would mark the type and the saved data would
			// never be loaded.
			if (!loaded.ContainsKey(cacheType) && CanUseFile(cacheType))
			{
				loaded[cacheType] = true;
				DataSet saved = CacheHelper.Instance.GetData(cacheType) as DataSet;
				// When the cache returns this very object the replace is skipped, because clearing
				// it first would also empty the source.
				if (saved != null && saved != dataSet)
				{
					// Clear then Merge keeps the same object, so earlier references and bindings
					// see the saved rows; AcceptChanges then marks those rows unchanged.
					dataSet.Clear();
					dataSet.Merge(saved);
					dataSet.AcceptChanges();
				}
			}
			return dataSet;
		}

		private void Save(object value, CacheObjectType cacheType)
		{
			// Without a company name, saving any type other than login settings does nothing.
			if (CanUseFile(cacheType))
			{
				// Marking the type on save stops later getters from reading the file again.
				loaded[cacheType] = true;
				CacheHelper.Instance.Add(cacheType, value);
			}
		}
		#endregion

		#region 保存本地数据
		/// <summary>
		/// Each save reads through the matching getter, so a set that was never loaded is first
		/// loaded from its file and then written back.
		/// </summary>
		public void SaveLocalCallerStickTime() { Save(LocalCallerStickTime, CacheObjectType.DataSetCallerStick); }
		public void SaveLocalOnlineStatus() { Save(LocalOnlineStatus, CacheObjectType.DataSetOnlineStatus); }
		public void SaveLocalOperator() { Save(LocalOperatorList, CacheObjectType.DataSetOperator); }
		public void SaveLocalColumnSetting() { Save(LocalGridColumnSetting, CacheObjectType.DataSetGridSetting); }
		public void SaveLocalVersion() { Save(LocalDataVersion, CacheObjectType.DataSetDataVersion); }
		public void SaveLocalOperDept() { Save(LocalOperDept, CacheObjectType.DataSetOperDept); }
		public void SaveLocalDepartment() { Save(LocalDepartment, CacheObjectType.DataSetDepartment); }
		public void SaveLocalDomainBinding() { Save(LocalDomainBinding, CacheObjectType.DomainBinding); }
		public void SaveLocalCompany() { Save(LocalCompany, CacheObjectType.DataSetCompany); }
		public void SaveLocalBlankIP() { Save(LocalBlankIP, CacheObjectType.DataSetBlankIP); }
		public void SaveLoginSettings() { Save(LocalLoginSettings, CacheObjectType.LoginSettings); }
		public void SaveLocalMonitorPage() { Save(LocalMonitorPage, CacheObjectType.DataSetMonitorPage); }
		public void SaveLocalMonitorFilter() { Save(LocalMonitorFilter, CacheObjectType.DataSetMonitorFilter); }
		public void SaveProvisionMessage() { Save(LocalProvisionMessage, CacheObjectType.DataSetProvisionMessage); }
		public void SaveLocalPersonalSettings() { Save(LocalPersonalSettings, CacheObjectType.DataSetPersonalSettings); }
		public void SaveLocalShortcut() { Save(LocalShortcut, CacheObjectType.DataSetShortcut); }
		public void SaveLocalClientInfor() { Save(LocalClientInfor, CacheObjectType.DataSetClientInfor); }

		/// <summary>
		/// The operator list setting is cached as a string and never goes through Load or the
		/// loaded table.
		/// </summary>
		public void SaveOperatorListSetting(string XmlStr)
		{
			Save(XmlStr, CacheObjectType.OpratorListSetting);
		}

		/// <summary>
		/// 没有保存过时返回 null
		/// </summary>
		public string GetLocalOperatorListSetting()
		{
			// Before a company name is known this returns null, the same result as when nothing
			// was saved.
			if (!CanUseFile(CacheObjectType.OpratorListSetting))
				return null;
			return CacheHelper.Instance.GetData(CacheObjectType.OpratorListSetting) as string;
		}

		/// <summary>
		/// 清除只在内存中的访客、聊天和留言数据
		/// </summary>
		public void ClearMemeryDatas()
		{
			// Only memory-only sets are cleared; cached sets and the product, invite-word,
			// hello-message, VoIP phone and operator telephone data keep their contents.
			visiterStoneInfos.Clear();
			visitPageMonitor.Clear();
			visitPageMonitorHistory.Clear();
			chatRecords.Clear();
			historyChatRecords.Clear();
			leaveWord.Clear();
			leaveWordResponse.Clear();
			voipRecord.Clear();
		}
		#endregion
	}
}
