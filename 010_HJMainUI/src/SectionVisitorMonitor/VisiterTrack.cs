/*
 * Shows one visitor's page track in a grid. UpdataTrackList copies the given rows into a private
 * dataset table, skipping rows whose SearchEngineId is "_chatpage", and records the SNID of the
 * first row. Each grid row's InitializeRow then refills its display cells from the shared local
 * history table, looked up by pageId. A context menu copies the referring URL, which is captured
 * when the menu pops up. Cell buttons in columns 7 and 10 open the page or the referrer in
 * iexplore.
 */
using System;
using System.Windows.Forms;
using System.Data;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;

using HJCommon;
using HJCommon.DataAccess;
using HJCommon.Helper;//DataAccessHelper
using HJMainUI.HJControls;

namespace HJMainUI.SectionVisitorMonitor
{
	public partial class VisiterTrack : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Holds the SNID of the first row from the last non-null UpdataTrackList call, or "" after
		/// an empty array; a null array leaves it unchanged.
		/// </summary>
		private string snid="";
		public string SNID
		{
			get{	return snid;}
		}

		

		/// <summary>
		/// Order matters: InitBinding binds to the dataset that InitVars creates, so swapping them
		/// would bind to null.
		/// </summary>
		public VisiterTrack()
		{
			// 该调用是 Windows.Forms 窗体设计器所必需的。
			InitializeComponent();

			InitDG();
			InitVars();
			InitBinding();
			InitEvents();
			
		}

		private void InitEvents()
		{
			DG_visiterTrack.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(DG_visiterTrack_InitializeRow);
			this.DG_visiterTrack.ClickCellButton += new Infragistics.Win.UltraWinGrid.CellEventHandler(DG_visiterTrack_ClickCellButton);
			this.trackMenu = new ContextMenu();
			this.DG_visiterTrack.ContextMenu = this.trackMenu;
			// This is the only menu item, so trackMenu_Popup reaches it as MenuItems[0].
			MenuItem mi = new MenuItem("复制来源网页地址");
			this.trackMenu.Popup += new EventHandler(trackMenu_Popup);
			mi.Click +=new EventHandler(mi_Click);
			this.trackMenu.MenuItems.Add(mi);
		}
		private void InitDG()
		{
			DG_visiterTrack.Create();
		}

		private void InitVars()
		{
			dsDSPM_track = new DataSetVisitPageMonitor();
		}


		private void InitBinding()
		{
			DG_visiterTrack.DataSource=dsDSPM_track.VisitPageMonitor;
		}

		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal,
		/// e.g. O'Brien becomes O''Brien; null gives "".
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		/// <summary>
		/// Fills display cells from the first history row whose PageId matches this row's pageId.
		/// If there is no match, it deletes this control's own row that has the same SNID and whose
		/// Page column equals the pageId. Any exception, such as a missing cell or a null value, is
		/// swallowed and leaves the row as it was.
		/// </summary>
		private void DG_visiterTrack_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			try
			{
				string pageId = (string)e.Row.Cells["pageId"].Value;
				DataRow[] vpm = DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.Select(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor.PageIdColumn.ColumnName+" = '"+EscapeFilterValue(pageId)+"'");
				if(vpm.Length>0)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow row = vpm[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
					e.Row.Cells["SearchEngineId"].Value = FunctionUtility.Instance.getSearchEngine(row);
					e.Row.Cells["Keyword"].Value = FunctionUtility.Instance.getKeyWord(row.Keyword);
					e.Row.Cells["ReferedPageUrl"].Value = row.ReferedPageUrl;
					e.Row.Cells["Page"].Value= FunctionUtility.Instance.GetPageName(row.Page, "");
					e.Row.Cells["EnterTime"].Value = row.EnterTime;
					e.Row.Cells["LeftTime"].Value = row.LeftTime;
                    e.Row.Cells["VisitState"].Value = FunctionUtility.Instance.GetPageName(row.Page, row.CustomPageName);
                    // A living area containing "铁通" gets "[参考数据]" appended; other values are shown
                    // unchanged.
                    e.Row.Cells["LivingArea"].Value = (row.LivingArea.IndexOf("铁通") > -1 ? row.LivingArea + "[参考数据]" : row.LivingArea);
				}
				else
				{
					DataSetVisitPageMonitor.VisitPageMonitorDataTable dt = this.dsDSPM_track.VisitPageMonitor;
					DataRow[] rowsdt = dt.Select(dsDSPM_track.VisitPageMonitor.SNIDColumn.ColumnName+" = '"+EscapeFilterValue(e.Row.Cells["SNID"].Value.ToString())+"' and "+dsDSPM_track.VisitPageMonitor.PageColumn.ColumnName + " = '"+EscapeFilterValue(e.Row.Cells["pageId"].Value.ToString())+"'");
					if(rowsdt.Length>0)
					{
						DataSetVisitPageMonitor.VisitPageMonitorRow rdt = rowsdt[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
						rdt.Delete();
					}
				}
			}
			catch
			{}
		}


		/// <summary>
		/// Rebuilds the table each time. Rows are new rows filled through ItemArray, because a
		/// DataRow that already belongs to another table cannot be added here directly.
		/// </summary>
		public void UpdataTrackList(DataRow[] dr)
		{
			if(dr!=null)
			{
				if(dr.Length>0)
				{
					DataSetVisitPageMonitor.VisitPageMonitorRow vpm = dr[0] as DataSetVisitPageMonitor.VisitPageMonitorRow;
					if(vpm!=null)
						this.snid = vpm.SNID;
				}
				else
					snid="";
				
				

				dsDSPM_track.VisitPageMonitor.Clear();

				if(dr.Length>0)
				{
					for(int i=0;i<dr.Length;i++)
					{
						DataSetVisitPageMonitor.VisitPageMonitorRow r = (DataSetVisitPageMonitor.VisitPageMonitorRow)dr[i];
						DataSetVisitPageMonitor.VisitPageMonitorRow row = dsDSPM_track.VisitPageMonitor.NewVisitPageMonitorRow();
						row.ItemArray = r.ItemArray;
						if(row.SearchEngineId !="_chatpage")
							dsDSPM_track.VisitPageMonitor.AddVisitPageMonitorRow(row);


					}
				}
				
				
			}
			else
				dsDSPM_track.VisitPageMonitor.Clear();
		}

		/// <summary>
		/// Enables the copy item only when a row is selected and its ReferedPageUrl is non-empty,
		/// and stores that URL for mi_Click to read.
		/// </summary>
		private void trackMenu_Popup(object sender,EventArgs e)
		{
			if(this.DG_visiterTrack.Selected.Rows.Count>0)
			{
				this.trackMenu.MenuItems[0].Enabled=true;
				DataRow dr = this.DG_visiterTrack.FindRowFromDataTable("PageId");
				DataSetVisitPageMonitor.VisitPageMonitorRow row = dr as DataSetVisitPageMonitor.VisitPageMonitorRow;
				if(row.ReferedPageUrl == "")
				{
					this.trackMenu.MenuItems[0].Enabled=false;
					selectedRURL="";
				}
				else
					selectedRURL = row.ReferedPageUrl;
			}
			else
				this.trackMenu.MenuItems[0].Enabled=false;
		}

		private void mi_Click(object sender,EventArgs e)
		{
			// Passing true keeps the text on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(selectedRURL,true);
		}

		string selectedRURL="";

		private void DG_visiterTrack_ClickCellButton(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e)
		{
			string sid = e.Cell.Row.Cells["SNID"].Value.ToString();
			string pid = e.Cell.Row.Cells["PageId"].Value.ToString();
			// Resolves the clicked row to its history entry by SNID and PageId; nothing happens if
			// there is none.
			DataSetVisitPageMonitor.VisitPageMonitorRow peerpage = FunctionUtility.Instance.GetVPMRfromLocalVisiterPageMonitor(DataAccessHelper.Instance.AccessCenter.LocalVisitPageMonitorHistory.VisitPageMonitor,sid,pid);
			if(peerpage ==null)return;

			// Column 7 opens the visited page and column 10 opens the referring page; empty or
			// null URLs are skipped.
			if(e.Cell.Column.Index ==7 )
			{
				string url =  peerpage.Page;
				if (url !="" && url!=null)
				{
					System.Diagnostics.Process.Start("iexplore.exe",url);
				}
			}
			else  if(e.Cell.Column.Index ==10 )
			{
				string url ="";
				url = peerpage.ReferedPageUrl;
				if (url !="" && url!=null)
				{
					System.Diagnostics.Process.Start("iexplore.exe",url);
				}
			}


		}
	}
}
