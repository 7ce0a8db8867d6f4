/*
 * Shows one borderless, topmost window with an operator's name, account, state, departments and
 * contact details, built from the local operator and operator-department data. The static show
 * builds the text, creates the window on first use or after disposal, moves it and shows it; hide
 * hides it. All callers share the one instance, so each show replaces the previous text and
 * position.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using HJCommon.DataAccess;
using HJCommon.Helper;

namespace HJMainUI.SectionVisitorMonitor
{
	/// <summary>
	/// 鼠标停在客服列表的客服图片上时显示的客服资料窗口(只有一个，show 移动并刷新它)
	/// </summary>
	public class UserInfoWin : System.Windows.Forms.Form
	{
		private static UserInfoWin instance;
		private System.Windows.Forms.Label lblInfo;

		/// <summary>
		/// The label sits at 6,6, and the right and bottom padding of 6 gives the same margin on
		/// every side as the form grows and shrinks to fit the label.
		/// </summary>
		private UserInfoWin()
		{
			this.lblInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Location = new System.Drawing.Point(6, 6);
			this.lblInfo.Name = "lblInfo";
			// 
			// UserInfoWin
			// 
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Info;
			this.Controls.Add(this.lblInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "UserInfoWin";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 6, 6);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Returning true lets Show display the window without taking focus from the window that
		/// has it.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>
		/// 在屏幕坐标(x, y)左侧显示客服 opid 的资料；本地客服列表中没有该客服时不显示
		/// </summary>
		public static void show(int x, int y, string opid)
		{
			// An operator missing from the local list also hides any window left from an earlier
			// call.
			string text = GetOperatorInfo(opid);
			if (text == null)
			{
				hide();
				return;
			}
			if (instance == null || instance.IsDisposed)
				instance = new UserInfoWin();
			instance.lblInfo.Text = text;
			Size size = instance.GetPreferredSize(Size.Empty);
			// The window is placed left of x with a 4-pixel gap and clamped at 0. For x 300 and
			// width 180 the left edge is 116; for x 100 it would be -84, so it is placed at 0.
			int left = x - size.Width - 4;
			instance.Location = new Point(left < 0 ? 0 : left, y);
			// Show is called only while the window is hidden; a visible window is just moved and
			// given new text.
			if (!instance.Visible)
				instance.Show();
		}

		public static void hide()
		{
			if (instance != null && !instance.IsDisposed && instance.Visible)
				instance.Hide();
		}

		/// <summary>
		/// 客服的姓名、帐号、状态、部门和联系方式
		/// </summary>
		private static string GetOperatorInfo(string opid)
		{
			DataSetOperator.OperatorRow row = DataAccessHelper.Instance.AccessCenter.LocalOperatorList.Operator.FindByID(opid);
			if (row == null)
				return null;
			StringBuilder sb = new StringBuilder();
			sb.Append("姓名：").Append(Value(row, "Name")).Append(Environment.NewLine);
			sb.Append("帐号：").Append(Value(row, "Username")).Append(Environment.NewLine);
			// The raw Status is first turned into a letter code; StateName maps C to online, D to
			// busy and everything else to offline.
			string state = BusinessHelper.BusinessHelperInstance.IhjBusinessControl.GetOperatorStateLikeABCDById(Value(row, "Status"));
			sb.Append("状态：").Append(StateName(state)).Append(Environment.NewLine);
			StringBuilder depts = new StringBuilder();
			foreach (DataSetOperDept.OperDeptRow od in DataAccessHelper.Instance.AccessCenter.LocalOperDept.OperDept)
			{
				// Deleted rows are skipped before any value is read, because reading the current
				// values of a deleted DataRow throws; rows of other operators are skipped too.
				if (od.RowState == System.Data.DataRowState.Deleted || Value(od, "OperID") != opid)
					continue;
				// Department names are joined with a full-width comma.
				if (depts.Length > 0)
					depts.Append("，");
				depts.Append(FunctionUtility.Instance.GetDeptNameById(Value(od, "DepID")));
			}
			sb.Append("部门：").Append(depts.ToString()).Append(Environment.NewLine);
			sb.Append("邮箱：").Append(Value(row, "Email")).Append(Environment.NewLine);
			sb.Append("电话：").Append(Value(row, "Tel"));
			// The duty line is added only when the column has text.
			if (Value(row, "Duty") != "")
				sb.Append(Environment.NewLine).Append("职务：").Append(Value(row, "Duty"));
			return sb.ToString();
		}

		private static string StateName(string state)
		{
			switch (state)
			{
				case "C":
					return "在线";
				case "D":
					return "忙碌";
				default:
					return "离线";
			}
		}

		private static string Value(System.Data.DataRow row, string column)
		{
			// Null columns become empty strings, so DBNull never reaches the text.
			return row.IsNull(column) ? "" : row[column].ToString();
		}
	}
}
