/*
 * Shows a visitor's system details as plain lines inside a group box titled 系统信息. Two sources feed
 * the same label. ParseVisitorSysInfor splits saved text from a chat record or a left message into
 * one item per line. UpdataSystemInfo formats fixed fields of a visit monitor row through
 * GetValue, which tolerates missing columns and null values. Both methods clear the label on null
 * or empty input, so InforText is always whatever was last shown.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using HJCommon.DataAccess;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 访客的系统信息(操作系统、浏览器、语言、Flash版本、屏幕)
    /// </summary>
    public class HJSystemInfor : HJControlbase
    {
        private HJGroupBox groupBox;
        private Label lblInfor;

        public HJSystemInfor()
        {
            this.groupBox = new HJGroupBox();
            this.lblInfor = new Label();
            // The label fills the group box and is transparent, so the group box background shows
            // behind the text.
            this.lblInfor.Dock = DockStyle.Fill;
            this.lblInfor.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.Text = "系统信息";
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Controls.Add(this.lblInfor);
            this.Controls.Add(this.groupBox);
        }

        /// <summary>
        /// 当前显示的系统信息
        /// </summary>
        public string InforText
        {
            get { return this.lblInfor.Text; }
        }

        /// <summary>
        /// 显示保存在聊天记录或留言中的系统信息
        /// </summary>
        /// <param name="sysInfor">系统信息的文字，每项一行</param>
        /// <param name="isLeaveWord">true:留言(以换行分隔)；false:聊天记录(以&lt;br&gt;分隔)</param>
        public void ParseVisitorSysInfor(string sysInfor, bool isLeaveWord)
        {
            // Whitespace-only input also counts as empty and clears the display.
            if (sysInfor == null || sysInfor.Trim() == "")
            {
                this.lblInfor.Text = "";
                return;
            }
            // Neither separator contains regex metacharacters, so Regex.Split here acts as a
            // literal split. For example, "Windows<br>IE 8<br><br>" splits to "Windows", "IE 8",
            // "", "".
            string[] lines = isLeaveWord ? Regex.Split(sysInfor, Environment.NewLine) : Regex.Split(sysInfor, "<br>");
            StringBuilder sb = new StringBuilder();
            foreach (string line in lines)
            {
                // Leave-word text can still carry <br> inside a line, so it is removed. Blank
                // pieces are dropped, which makes the example above display as "Windows\r\nIE
                // 8\r\n".
                string text = line.Replace("<br>", "").Trim();
                if (text != "")
                    sb.Append(text).Append(Environment.NewLine);
            }
            this.lblInfor.Text = sb.ToString();
        }

        /// <summary>
        /// 显示当前访客的系统信息
        /// </summary>
        public void UpdataSystemInfo(DataSetVisitPageMonitor.VisitPageMonitorRow row)
        {
            if (row == null)
            {
                this.lblInfor.Text = "";
                return;
            }
            StringBuilder sb = new StringBuilder();
            // Each line is a caption, tab padding, then the value. The tab count varies per
            // caption so the values line up.
            sb.Append("操作系统:\t").Append(GetValue(row, "OS")).Append(Environment.NewLine);
            sb.Append("浏览器:\t\t").Append(GetValue(row, "Explorer")).Append(Environment.NewLine);
            sb.Append("语言:\t\t").Append(GetValue(row, "Language")).Append(Environment.NewLine);
            sb.Append("Flash版本:\t").Append(GetValue(row, "PlayerVersion")).Append(Environment.NewLine);
            // For example, Xscreen 1024 and Yscreen 768 give "1024 x 768". If both are missing,
            // the line shows just " x ".
            sb.Append("屏幕分辨率:\t").Append(GetValue(row, "Xscreen")).Append(" x ").Append(GetValue(row, "Yscreen")).Append(Environment.NewLine);
            this.lblInfor.Text = sb.ToString();
        }

        /// <summary>
        /// Reads by column name through the untyped indexer, after checking Contains and IsNull. A
        /// table without the column, or a DBNull value, gives "" instead of an exception.
        /// </summary>
        private string GetValue(System.Data.DataRow row, string columnName)
        {
            if (!row.Table.Columns.Contains(columnName) || row.IsNull(columnName))
                return "";
            return row[columnName].ToString();
        }
    }
}
