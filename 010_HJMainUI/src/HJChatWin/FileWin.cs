/*
 * Dialog that picks either a local file, chosen through the chat's Flash uploader, or a preset
 * file whose download address is stored in the local provision message table. InitSelf loads the
 * presets into the combo box. Browsing asks Flash to open a file picker, and Flash reports the
 * chosen path back through updataFilePath. On OK, Fileurl is set before the dialog closes and
 * before cui.uploadFileAfterSelected runs, so it is already final when that call starts.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;
using HJCommon.DataAccess;

namespace HJMainUI.HJChatWin
{
	/// <summary>
	/// 选择要发送给对方的文件：本地文件(由上传Flash选择并上传)，或一个预存文件(直接发送其下载地址)。
	/// 确定后调用 ChatUI.uploadFileAfterSelected。
	/// </summary>
	public class FileWin : HJFormbase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.RadioButton rbLocal;
		private System.Windows.Forms.TextBox txtPath;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.RadioButton rbProvision;
		private System.Windows.Forms.ComboBox cmbFiles;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		private ChatUI cui;
		private string fileurl = null;

		/// <summary>
		/// 选中的预存文件的下载地址；发送本地文件时为null
		/// </summary>
		public string Fileurl
		{
			get { return fileurl; }
		}

		public FileWin(ChatUI cui)
		{
			this.cui = cui;
			InitializeComponent();
			InitSelf();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 组件设计器生成的代码
		private void InitializeComponent()
		{
			this.rbLocal = new System.Windows.Forms.RadioButton();
			this.txtPath = new System.Windows.Forms.TextBox();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.rbProvision = new System.Windows.Forms.RadioButton();
			this.cmbFiles = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rbLocal
			// 
			this.rbLocal.Checked = true;
			this.rbLocal.Location = new System.Drawing.Point(12, 10);
			this.rbLocal.Name = "rbLocal";
			this.rbLocal.Size = new System.Drawing.Size(200, 20);
			this.rbLocal.TabIndex = 0;
			this.rbLocal.TabStop = true;
			this.rbLocal.Text = "发送本地文件";
			// 
			// txtPath
			// 
			this.txtPath.Location = new System.Drawing.Point(30, 34);
			this.txtPath.Name = "txtPath";
			this.txtPath.ReadOnly = true;
			this.txtPath.Size = new System.Drawing.Size(226, 21);
			this.txtPath.TabIndex = 1;
			// 
			// btnBrowse
			// 
			this.btnBrowse.Location = new System.Drawing.Point(262, 33);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.Size = new System.Drawing.Size(60, 23);
			this.btnBrowse.TabIndex = 2;
			this.btnBrowse.Text = "浏览...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// rbProvision
			// 
			this.rbProvision.Location = new System.Drawing.Point(12, 64);
			this.rbProvision.Name = "rbProvision";
			this.rbProvision.Size = new System.Drawing.Size(200, 20);
			this.rbProvision.TabIndex = 3;
			this.rbProvision.Text = "发送预存文件";
			// 
			// cmbFiles
			// 
			this.cmbFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFiles.Location = new System.Drawing.Point(30, 88);
			this.cmbFiles.Name = "cmbFiles";
			this.cmbFiles.Size = new System.Drawing.Size(292, 20);
			this.cmbFiles.TabIndex = 4;
			this.cmbFiles.SelectedIndexChanged += new System.EventHandler(this.cmbFiles_SelectedIndexChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(166, 122);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "发 送";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(247, 122);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "取 消";
			// 
			// FileWin
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
			this.ClientSize = new System.Drawing.Size(334, 156);
			this.Controls.Add(this.rbLocal);
			this.Controls.Add(this.txtPath);
			this.Controls.Add(this.btnBrowse);
			this.Controls.Add(this.rbProvision);
			this.Controls.Add(this.cmbFiles);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FileWin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "发送文件";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private void InitSelf()
		{
			// 上传用的Flash在第一次发送文件时才初始化
			cui.InitUpOrDownloadFlash();
			// 预存文件：MsgType为'2'的有效记录，Subject是文件的下载地址
			DataSetProvisionMessage.ProvisionMessageDataTable dt = DataAccessHelper.Instance.AccessCenter.LocalProvisionMessage.ProvisionMessage;
			// Column names come from the typed table, so the filter follows any renamed column.
			DataRow[] rows = dt.Select(dt.MsgTypeColumn.ColumnName + " = '2' and " + dt.StatusColumn.ColumnName + " = 'A'");
			foreach (DataRow row in rows)
			{
				DataSetProvisionMessage.ProvisionMessageRow pmr = (DataSetProvisionMessage.ProvisionMessageRow)row;
				cmbFiles.Items.Add(new ProvisionFileItem(pmr.Subject, pmr.MsgContent));
			}
			// With no presets, both preset controls are disabled and the designer-checked local
			// option is the only choice.
			rbProvision.Enabled = cmbFiles.Enabled = cmbFiles.Items.Count > 0;
		}

		/// <summary>
		/// 上传Flash选中了本地文件后回调
		/// </summary>
		public void updataFilePath(string path)
		{
			txtPath.Text = path;
			// Picking a local file switches the mode back to local, even if a preset was selected.
			rbLocal.Checked = true;
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			rbLocal.Checked = true;
			// 由Flash打开文件选择框，选中后Flash以"selected"回调
			cui.Fcom.InvokeMethod("Fun", new object[] { "browse" });
		}

		private void cmbFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Choosing a list item switches the mode to preset.
			rbProvision.Checked = true;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// On an invalid choice, a message is shown and the dialog stays open with no result
			// set.
			if (rbProvision.Checked)
			{
				if (cmbFiles.SelectedItem == null)
				{
					MsgBoxHelper.ShowInformation("请选择一个预存文件！");
					return;
				}
				fileurl = ((ProvisionFileItem)cmbFiles.SelectedItem).Url;
			}
			else
			{
				if (txtPath.Text == "")
				{
					MsgBoxHelper.ShowInformation("请先选择要发送的文件！");
					return;
				}
				// Keeps Fileurl null for local sends.
				fileurl = null;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
			cui.uploadFileAfterSelected();
		}

		/// <summary>
		/// 预存文件列表项
		/// </summary>
		private class ProvisionFileItem
		{
			public string Url;
			private string text;
			/// <summary>
			/// Display text is the part of the address after the last '/', with the content in
			/// parentheses when it is not empty. For example, "files/report.doc" with content "Q1"
			/// shows "report.doc (Q1)", and an address with no '/' is shown whole.
			/// </summary>
			public ProvisionFileItem(string url, string content)
			{
				Url = url;
				string name = url;
				int i = url.LastIndexOf('/');
				if (i != -1) name = url.Substring(i + 1);
				text = content == null || content == "" ? name : name + " (" + content + ")";
			}
			public override string ToString()
			{
				return text;
			}
		}
	}
}
