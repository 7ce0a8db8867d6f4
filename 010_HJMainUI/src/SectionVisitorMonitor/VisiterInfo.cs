/*
 * Lists one visitor-monitoring row as item/value pairs in a two-column list with no header.
 * UpdataVisiterInfo rebuilds the list and remembers the row's SNID and page id, which the SNID and
 * PageId properties expose so callers can tell which visitor is shown. ChangeName edits the name
 * entry in place without rebuilding the list.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using HJCommon.DataAccess;

namespace HJMainUI.SectionVisitorMonitor
{
	/// <summary>
	/// 访客信息：显示访客监控中选中访客(当前页面)的信息
	/// </summary>
	public class VisiterInfo : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView listInfo;
		private System.Windows.Forms.ColumnHeader columnItem;
		private System.Windows.Forms.ColumnHeader columnValue;
		/// <summary>
		/// Both stay empty until a row is shown, and a null row resets them.
		/// </summary>
		private string snid = "";
		private string pageId = "";

		public VisiterInfo()
		{
			InitializeComponent();
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.listInfo = new System.Windows.Forms.ListView();
			this.columnItem = new System.Windows.Forms.ColumnHeader();
			this.columnValue = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listInfo
			// 
			this.listInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.listInfo.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.columnItem,
																					   this.columnValue});
			this.listInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listInfo.FullRowSelect = true;
			this.listInfo.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listInfo.Location = new System.Drawing.Point(0, 0);
			this.listInfo.Name = "listInfo";
			this.listInfo.Size = new System.Drawing.Size(790, 188);
			this.listInfo.TabIndex = 0;
			this.listInfo.View = System.Windows.Forms.View.Details;
			// 
			// columnItem
			// 
			this.columnItem.Text = "项目";
			this.columnItem.Width = 100;
			// 
			// columnValue
			// 
			this.columnValue.Text = "内容";
			this.columnValue.Width = 660;
			// 
			// VisiterInfo
			// 
			this.Controls.Add(this.listInfo);
			this.Name = "VisiterInfo";
			this.Size = new System.Drawing.Size(790, 188);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 当前显示的访客SNID，没有时为空串
		/// </summary>
		public string SNID
		{
			get { return snid; }
		}

		/// <summary>
		/// 当前显示的页面ID，没有时为空串
		/// </summary>
		public string PageId
		{
			get { return pageId; }
		}

		/// <summary>
		/// 显示访客信息，row 为空时清空
		/// </summary>
		public void UpdataVisiterInfo(DataSetVisitPageMonitor.VisitPageMonitorRow row)
		{
			listInfo.BeginUpdate();
			listInfo.Items.Clear();
			if (row == null)
			{
				snid = "";
				pageId = "";
				// EndUpdate must also run on this early return, or the list would stay suspended.
				listInfo.EndUpdate();
				return;
			}
			FunctionUtility fu = FunctionUtility.Instance;
			snid = Value(row, "SNID");
			pageId = Value(row, "PageId");
			// The custom name is preferred; the nickname is used only when the custom name is
			// empty.
			string name = Value(row, "VisiterCustomName");
			if (name == "")
				name = Value(row, "VisiterNick");
			Add("访客ID", fu.GetShortSNID(snid));
			Add("访客名称", name);
			Add("状态", fu.GetVisiterStartName(Value(row, "VisitState")));
			string url = HttpUtility.UrlDecode(Value(row, "Page"));
			string pageName = fu.GetPageName(Value(row, "Page"), Value(row, "CustomPageName"));
			// The page name is shown alone when it equals the decoded URL; otherwise it is
			// followed by two spaces and the URL. The name lookup receives the raw, undecoded Page
			// value.
			Add("当前页面", pageName == url ? url : pageName + "  " + url);
			Add("来源页面", HttpUtility.UrlDecode(Value(row, "ReferedPageUrl")));
			Add("搜索引擎", fu.getSearchEngine(Value(row, "SearchEngineId")));
			Add("关键词", fu.getKeyWord(Value(row, "Keyword")));
			Add("IP地址", Value(row, "VisiterIP"));
			Add("所在地区", Value(row, "LivingArea"));
			Add("访问次数", Value(row, "VisitTimes"));
			Add("对话次数", Value(row, "TalkTimes"));
			Add("首次浏览", fu.FormatLongDateTime(Value(row, "FirstVisitTime")));
			Add("上次浏览", fu.FormatLongDateTime(Value(row, "LastVisiteTime")));
			Add("进入时间", fu.FormatLongDateTime(Value(row, "EnterTime")));
			string op = Value(row, "ServicingOP");
			// An empty ServicingOP gives an empty cell and skips the name lookup.
			Add("接待客服", op == "" ? "" : fu.GetOPname(op));
			Add("备注", Value(row, "VisiterNote"));
			listInfo.EndUpdate();
		}

		/// <summary>
		/// 访客改名后更新显示的名称
		/// </summary>
		public void ChangeName(string newName)
		{
			foreach (ListViewItem item in listInfo.Items)
			{
				// Matches on the caption text, so it must stay the same as the caption used in
				// UpdataVisiterInfo.
				if (item.Text == "访客名称")
					item.SubItems[1].Text = newName;
			}
		}

		private void Add(string item, string value)
		{
			listInfo.Items.Add(new ListViewItem(new string[] { item, value }));
		}

		private static string Value(DataRow row, string column)
		{
			// A missing column is treated like a null value, so rows from tables that lack some
			// columns still display.
			if (!row.Table.Columns.Contains(column) || row.IsNull(column))
				return "";
			return row[column].ToString();
		}
	}
}
