/*
 * Downloads the files of a newer version chunk by chunk on a worker thread, shows progress in a
 * fixed dialog, then writes them to a cache folder, copies them over the application's files and
 * records the new version in the application's configuration file. Load creates the HJAutoUpload
 * client, reads the chunk size and starts DowloadFiles on a new thread. DowloadFiles fills one
 * MemoryStream per listed file and passes control to SaveFiles whenever a file list was obtained.
 * Both run off the UI thread, so every label, progress-bar and close call goes through Invoke with
 * the private delegates at the end. The flag field marks work in progress, and the close, stop and
 * exit paths abort the worker thread.
 */
namespace HJAutoUpdate {
  using HJInAutoUpdate.AutoLoad;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Resources;
  using System.Security.Cryptography;
  using System.Threading;
  using System.Windows.Forms;
  using System.Xml;

  public class DownLoad : Form {
    private const int WEBSERVICETYPE = 0;
    private Label label1;
    private ProgressBar progressBar1;
    private Button hjButton2;
    private Button hjButton1;
    private Label label2;
    private ProgressBar progressBar2;
    private Label label3;
    private Label label4;
    private Label label5;
    private HJAutoUpload autoLoad;
    private DateTime beginDate;
    private Container components = null;
    private bool uploadFlag = false;
    private Thread thread = null;
    private string[] fileList = null;
    private MemoryStream[] streams = null;
    /// <summary>
    /// Step size for progressBar1, computed on the worker thread and applied by ChangeStep1 on the
    /// UI thread.
    /// </summary>
    private double db = 0.0;
    /// <summary>
    /// True while the worker is downloading or saving; OnClosing and the exit button ask for
    /// confirmation only while it is set.
    /// </summary>
    private bool flag = false;
    /// <summary>
    /// Total kilobytes reported by the server for this update, used as the denominator of the
    /// overall percentage.
    /// </summary>
    private decimal downloadSize = 0M;
    private string serverVersion = System.String.Empty;
    private string localVersion = System.String.Empty;
    /// <summary>
    /// Chunk size in bytes, replaced in DownLoad_Load by the server's value; DowloadFiles seeks to
    /// chunk index times this size before each write.
    /// </summary>
    private int bufferSize = 0x400;

    public bool UploadFlag => this.uploadFlag;

    /// <summary>
    /// version is written into the configuration once saving succeeds; currentVersion is sent to
    /// the server to choose which files to fetch.
    /// </summary>
    public DownLoad(string version, string currentVersion) {
      this.InitializeComponent();
      this.serverVersion = version;
      this.localVersion = currentVersion;
    }

    protected override void Dispose(bool disposing) {
      if (disposing && this.components != null) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the fixed layout. Both progress bars start with Maximum 400, but the worker replaces
    /// these maximums at run time.
    /// </summary>
    private void InitializeComponent() {
      ResourceManager resources = new ResourceManager(typeof(DownLoad));
      this.label1 = new Label();
      this.progressBar1 = new ProgressBar();
      this.hjButton2 = new Button();
      this.hjButton1 = new Button();
      this.label2 = new Label();
      this.progressBar2 = new ProgressBar();
      this.label3 = new Label();
      this.label4 = new Label();
      this.label5 = new Label();
      base.SuspendLayout();
      this.label1.AutoSize = true;
      this.label1.Location = new Point(4, 94);
      this.label1.Name = "label1";
      this.label1.Size = new Size(0x114, 0x11);
      this.label1.TabIndex = 0;
      this.label1.Text = "正在联系服务器，以获取最新版本，请稍候......";
      this.progressBar1.Location = new Point(6, 120);
      this.progressBar1.Maximum = 400;
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new Size(0x157, 0x17);
      this.progressBar1.TabIndex = 3;
      this.hjButton2.Cursor = Cursors.Hand;
      this.hjButton2.Location = new Point(0x76, 150);
      this.hjButton2.Name = "hjButton2";
      this.hjButton2.Size = new Size(0x3f, 0x17);
      this.hjButton2.TabIndex = 5;
      this.hjButton2.Text = "停 止";
      this.hjButton2.Click += new EventHandler(this.hjButton2_Click);
      this.hjButton1.Cursor = Cursors.Hand;
      this.hjButton1.Location = new Point(0xbb, 150);
      this.hjButton1.Name = "hjButton1";
      this.hjButton1.Size = new Size(0x3f, 0x17);
      this.hjButton1.TabIndex = 6;
      this.hjButton1.Text = "退 出";
      this.hjButton1.Click += new EventHandler(this.hjButton1_Click);
      this.label2.AutoSize = true;
      this.label2.Location = new Point(4, 0x20);
      this.label2.Name = "label2";
      this.label2.Size = new Size(0x5b, 0x11);
      this.label2.TabIndex = 8;
      this.label2.Text = "正在下载......";
      this.progressBar2.Location = new Point(6, 0x37);
      this.progressBar2.Maximum = 400;
      this.progressBar2.Name = "progressBar2";
      this.progressBar2.Size = new Size(0x157, 0x17);
      this.progressBar2.TabIndex = 9;
      this.label3.AutoSize = true;
      this.label3.Location = new Point(350, 60);
      this.label3.Name = "label3";
      this.label3.Size = new Size(0x1d, 0x11);
      this.label3.TabIndex = 10;
      this.label3.Text = "100%";
      this.label4.AutoSize = true;
      this.label4.Location = new Point(350, 0x7d);
      this.label4.Name = "label4";
      this.label4.Size = new Size(0x1d, 0x11);
      this.label4.TabIndex = 11;
      this.label4.Text = "100%";
      this.label5.AutoSize = true;
      this.label5.Location = new Point(4, 9);
      this.label5.Name = "label5";
      this.label5.Size = new Size(0x12d, 0x11);
      this.label5.TabIndex = 12;
      this.label5.Text = "建议您进行本次升级，否则可能会造成您不能正常使用";
      base.AutoScaleBaseSize = new Size(6, 14);
      base.ClientSize = new Size(0x17e, 0xb7);
      base.Controls.Add(this.label5);
      base.Controls.Add(this.label4);
      base.Controls.Add(this.label3);
      base.Controls.Add(this.label2);
      base.Controls.Add(this.label1);
      base.Controls.Add(this.progressBar2);
      base.Controls.Add(this.hjButton1);
      base.Controls.Add(this.hjButton2);
      base.Controls.Add(this.progressBar1);
      base.FormBorderStyle = FormBorderStyle.FixedSingle;
      base.Icon = (Icon)resources.GetObject("$this.Icon");
      base.MaximizeBox = false;
      base.MinimizeBox = false;
      base.Name = "DownLoad";
      base.ShowInTaskbar = false;
      base.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "5107网站伴侣自动升级";
      base.Load += new EventHandler(this.DownLoad_Load);
      base.ResumeLayout(false);
    }

    /// <summary>
    /// Runs on the worker thread. An exception anywhere in the download only clears flag, and
    /// SaveFiles still runs when a file list exists, so its length check is what rejects an
    /// incomplete download.
    /// </summary>
    private void DowloadFiles() {
      try {
        this.flag = true;
        this.fileList = this.autoLoad.GetNewFiles(this.localVersion);
        if (this.fileList != null) {
          // Invoke marshals every control update onto the UI thread that owns the controls.
          this.label4.Invoke(new ChangeTotal(this.ChangeTotal1), new object[] { "0%" });
          this.downloadSize = (decimal)this.autoLoad.GetNeedUpdateFileSize(this.localVersion);
          this.progressBar1.Invoke(new ChangePrograssSize(this.ChangePrograss1Size1), new object[] { this.fileList.Length, 1 });
          // Maximum was just set to the file count, so this integer division gives 1 for any
          // non-empty list; an empty list makes it throw, which the catch below absorbs.
          this.db = this.progressBar1.Maximum / this.fileList.Length;
          this.progressBar1.Invoke(new ChangeStep(this.ChangeStep1));
          this.label1.Invoke(new ChangeText(this.ChangeText1), new object[] { "需要下载 " + Math.Round(this.downloadSize, 0).ToString() + "KB(" + this.fileList.Length.ToString() + "个文件)，已下载 " + Math.Round(this.GetDownLoadSize(), 0).ToString() + "KB(0个文件)，请稍候..." });
          this.streams = new MemoryStream[this.fileList.Length];
          for (int i = 0; i < this.fileList.Length; i++) {
            this.label3.Invoke(new ChangeSingle(this.ChangeSingle1), new object[] { "0%" });
            int num2 = 0;
            double num3 = 0.0;
            int tag = 1;
            long length = 0L;
            // num2 is the chunk count for this file and length its byte size; a file with no
            // chunks keeps an empty stream.
            num2 = this.autoLoad.GetByteCounts(this.fileList[i], 0, out length);
            // Only the text after the first backslash is shown: "bin\a.dll" becomes "a.dll", and a
            // name without a backslash stays whole because IndexOf returns -1.
            this.label2.Invoke(new ChangeLabel2Text(this.ChangeLabel2Text1), new object[] { "正在下载 " + this.fileList[i].Substring(this.fileList[i].IndexOf(@"\") + 1) + "(" + this.GetSizeByLength(length).ToString() + "KB)" });
            if (num2 > 0) {
              this.streams[i] = new MemoryStream();
              this.progressBar2.Invoke(new ChangePrograssSize(this.ChangePrograss1Size1), new object[] { num2, 2 });
              // As for progressBar1, Maximum now equals num2, so the step works out to 1 per
              // chunk.
              num3 = this.progressBar2.Maximum / num2;
              this.progressBar2.Invoke(new ChangeStep2(this.ChangeStep21), new object[] { num3 });
              for (int j = 0; j < num2; j++) {
                // tag is passed by reference, so whatever value this call leaves in it is passed
                // to the next chunk request.
                byte[] streamByFileName = this.autoLoad.GetStreamByFileName(this.fileList[i], ref tag, num2, 0);
                // Positioning by chunk index places each chunk at its offset even though chunks
                // are written in order.
                this.streams[i].Seek((long)(j * this.bufferSize), SeekOrigin.Begin);
                this.streams[i].Write(streamByFileName, 0, int.Parse(streamByFileName.Length.ToString()));
                this.progressBar2.Invoke(new PerfetStep2(this.PerfetStep21));
                this.label3.Invoke(new ChangeSingle(this.ChangeSingle1), new object[] { this.GetBili(this.streams[i].Length, length) });
              }
              this.label1.Invoke(new ChangeText(this.ChangeText1), new object[] { "需要下载 " + Math.Round(this.downloadSize, 0).ToString() + "KB(" + this.fileList.Length.ToString() + "个文件)，已下载 " + Math.Round(this.GetDownLoadSize(), 0).ToString() + "KB(" + (i + 1).ToString() + "个文件)，请稍候..." });
              this.progressBar1.Invoke(new PerfetStep(this.PerfetStep1));
              this.label4.Invoke(new ChangeTotal(this.ChangeTotal1), new object[] { this.GetBili((long)this.GetDownLoadSize(), (long)this.downloadSize) });
            }
            else
              this.streams[i] = new MemoryStream();
          }
        }
      }
      catch {
        this.flag = false;
      }
      if (this.fileList != null) {
        this.SaveFiles();
      }
    }

    private void ChangeText1(string parm) {
      this.label1.Text = parm;
    }

    /// <summary>
    /// Step is the truncated value of db, raised to 1 when it truncates to zero so the bar still
    /// moves, and Value is reset to Minimum so the bar restarts.
    /// </summary>
    private void ChangeStep1() {
      this.progressBar1.Step = (int)this.db;
      if (this.progressBar1.Step == 0) {
        this.progressBar1.Step = 1;
      }
      this.progressBar1.Value = this.progressBar1.Minimum;
    }

    private void PerfetStep1() {
      this.progressBar1.PerformStep();
    }

    private void button2_Click(object sender, EventArgs e) {
      this.progressBar1.PerformStep();
    }

    /// <summary>
    /// Also runs on the worker thread. It verifies every stream against the server's length, writes
    /// each to the cache folder, copies it into place, then updates the version keys in the
    /// configuration file.
    /// </summary>
    private void SaveFiles() {
      try {
        int count = 0;
        // The maximum leaves room beyond one step per stream for the verification and cache-folder
        // steps that also advance the bar.
        this.progressBar1.Invoke(new ChangePrograssSize(this.ChangePrograss1Size1), new object[] { this.streams.Length + 3, 1 });
        this.db = this.progressBar1.Maximum / this.streams.Length + 3;
        this.progressBar1.Invoke(new ChangeStep(this.ChangeStep1));
        this.label1.Invoke(new ChangeText(this.ChangeText1), new object[] { "正在替换原有文件，请稍候..." });
        for (count = 0; count < this.fileList.Length; count++) {
          // A stream that is missing or whose length differs from the server's value aborts the
          // whole update before any file is written.
          if (this.streams[count] == null || this.streams[count].Length != this.autoLoad.GetLengthByFileName(this.fileList[count], 0)) {
            MessageBox.Show("在下载更新版本过程中发生未知错误，请稍候再试......", "5107网站伴侣系统提示");
            this.flag = false;
            // Close must run on the UI thread; flag was cleared first so OnClosing does not ask
            // for confirmation.
            base.Invoke(new CloseWindow(this.CloseWindow1));
            return;
          }
        }
        this.progressBar1.Invoke(new PerfetStep(this.PerfetStep1));
        string path = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache);
        if (path == "") {//Mono 没有此文件夹：改用 HJAutoLoad 暂存的用户文件夹
          path = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        }
        // Downloaded files are staged under this subfolder before they replace the application's
        // files.
        path += @"\HJLiveChat\";
        if (!Directory.Exists(path)) {
          Directory.CreateDirectory(path);
        }
        this.progressBar1.Invoke(new PerfetStep(this.PerfetStep1));
        for (count = 0; count < this.streams.Length; count++) {
          if (this.streams[count] != null) {
            // GetPathInFolder throws if the name resolves outside the cache folder, which ends the
            // update in the catch below.
            string tempFileName = this.GetPathInFolder(path, this.fileList[count].Substring(this.fileList[count].IndexOf(@"\") + 1));
            if (File.Exists(tempFileName)) {
              File.Delete(tempFileName);
            }
            // The earlier delete makes CreateNew succeed even when a file from a previous run
            // remains.
            FileStream destination = File.Open(tempFileName, FileMode.CreateNew, FileAccess.Write);
            this.streams[count].WriteTo(destination);
            destination.Close();
            this.streams[count].Close();
          }
          this.progressBar1.Invoke(new PerfetStep(this.PerfetStep1));
        }
        // updateFilesPath is read by the same index as fileList, so both arrays must list files in
        // the same order.
        string[] updateFilesPath = this.autoLoad.GetUpdateFilesPath(this.localVersion);
        count = 0;
        while (count < this.fileList.Length) {
          string fileName = this.fileList[count].Substring(this.fileList[count].IndexOf(@"\") + 1);
          string sourceFileName = this.GetPathInFolder(path, fileName);
          // A non-empty entry is a subfolder of the startup folder, created if needed; an empty
          // entry puts the file directly in the startup folder.
          if (updateFilesPath[count] != "") {
            string targetFolder = this.GetPathInFolder(System.Windows.Forms.Application.StartupPath, updateFilesPath[count]);
            this.CreateFolder(targetFolder);
            string targetFileName = this.GetPathInFolder(targetFolder, fileName);
            // Attributes are reset first so that overwriting a read-only target does not fail.
            this.ChangeFileInfor(targetFileName);
            File.Copy(sourceFileName, targetFileName, true);
          }
          else {
            string targetFileName = this.GetPathInFolder(Application.StartupPath, fileName);
            this.ChangeFileInfor(targetFileName);
            File.Copy(sourceFileName, targetFileName, true);
          }
          count++;
        }
        this.label1.Invoke(new ChangeText(this.ChangeText1), new object[] { "更新完成，正在启动新的系统，请稍候..." });
        System.Xml.XmlDocument document = new System.Xml.XmlDocument();
        document.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        // ProgrameVersion and ServerVersion must already exist; a missing key leaves node null,
        // and the resulting exception is shown by the catch below.
        XmlNode node = document.SelectSingleNode(string.Format("//add[@key='{0}']", "ProgrameVersion"));
        node.Attributes["value"].Value = this.serverVersion;
        node = document.SelectSingleNode(string.Format("//add[@key='{0}']", "ServerVersion"));
        node.Attributes["value"].Value = this.serverVersion;
        // DownLoadVersion is added under the first appSettings element when absent, otherwise its
        // value is overwritten.
        node = document.SelectSingleNode(string.Format("//add[@key='{0}']", "DownLoadVersion"));
        if (node == null) {
          node = document.CreateElement("add");
          XmlAttribute attribute = document.CreateAttribute("key");
          XmlAttribute attribute2 = document.CreateAttribute("value");
          attribute.Value = "DownLoadVersion";
          attribute2.Value = this.serverVersion;
          node.Attributes.Append(attribute);
          node.Attributes.Append(attribute2);
          XmlNode firstChild = document.GetElementsByTagName("appSettings")[0];
          firstChild.AppendChild(node);
        }
        else {
          node.Attributes["value"].Value = this.serverVersion;
        }
        document.Save(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
        document = null;
      }
      catch (Exception exception) {
        MessageBox.Show(exception.ToString());
        this.flag = false;
        return;
      }
      this.flag = false;
      base.Invoke(new CloseWindow(this.CloseWindow1));
    }

    /// <summary>
    /// The chunk size must be read before the thread starts, because DowloadFiles uses it to
    /// position every write.
    /// </summary>
    private void DownLoad_Load(object sender, EventArgs e) {
      this.BackColor = Color.FromArgb(220, 0xe9, 0xff);
      this.beginDate = DateTime.Now;
      this.label1.Text = "正在联系服务器，以获取最新版本，请稍候......";
      this.autoLoad = new HJAutoUpload();
      this.bufferSize = this.autoLoad.GetDownLoadSize(0);
      this.thread = new Thread(new ThreadStart(this.DowloadFiles));
      this.thread.Start();
    }

    /// <summary>
    /// While work is in progress the user may cancel the close; otherwise the worker is aborted and
    /// the stream references are dropped.
    /// </summary>
    protected override void OnClosing(CancelEventArgs e) {
      if (this.flag) {
        if (MessageBox.Show("正在下载更新版本，是否退出？", "5107网站伴侣系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
          e.Cancel = true;
          return;
        }
        this.uploadFlag = false;
      }
      this.flag = false;
      if (this.thread != null) {
        if ((this.thread.ThreadState == ThreadState.Running) || (this.thread.ThreadState == ThreadState.WaitSleepJoin)) {
          this.thread.Abort();
        }
        this.thread = null;
      }
      if (this.streams != null) {
        for (int i = 0; i < this.streams.Length; i++) {
          this.streams[i] = null;
        }
      }
    }

    private void CloseWindow1() {
      base.Close();
    }

    /// <summary>
    /// Sums whole kilobytes per stream; streams that are still null count as zero.
    /// </summary>
    private decimal GetDownLoadSize() {
      if (this.streams != null) {
        decimal d = 0M;
        for (int i = 0; i < this.streams.Length; i++) {
          d += (decimal)this.GetMBySize(this.streams[i]);
        }
        return d;
      }
      return 0M;
    }

    /// <summary>
    /// Returns whole kilobytes: the long division truncates before the cast, so 2500 bytes gives 2.
    /// </summary>
    private double GetMBySize(MemoryStream stream) {
      if (stream != null) {
        return (double)(stream.Length / 0x400L);
      }
      return 0.0;
    }

    /// <summary>
    /// Stops the worker but leaves the dialog open; flag is cleared so a later close does not ask
    /// again.
    /// </summary>
    private void hjButton2_Click(object sender, EventArgs e) {
      this.flag = false;
      if (this.thread != null) {
        if ((this.thread.ThreadState == ThreadState.Running) || (this.thread.ThreadState == ThreadState.WaitSleepJoin)) {
          this.thread.Abort();
        }
        this.thread = null;
      }
      MessageBox.Show("5107网站伴侣自动升级被停止！", "5107网站伴侣系统提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// After confirmation, flag is cleared before Close, so the OnClosing that Close triggers does
    /// not ask a second time.
    /// </summary>
    private void hjButton1_Click(object sender, EventArgs e) {
      if (this.flag) {
        if (MessageBox.Show("正在下载更新版本，是否退出？", "5107网站伴侣系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
          return;
        }
        this.uploadFlag = false;
      }
      this.flag = false;
      if (this.thread != null) {
        if ((this.thread.ThreadState == ThreadState.Running) || (this.thread.ThreadState == ThreadState.WaitSleepJoin)) {
          this.thread.Abort();
        }
        this.thread = null;
      }
      base.Close();
    }

    /// <summary>
    /// Setting Normal clears read-only and other attributes so File.Copy can overwrite the file.
    /// </summary>
    private void ChangeFileInfor(string filePath) {
      if (File.Exists(filePath)) {
        File.SetAttributes(filePath, FileAttributes.Normal);
      }
    }

    private void pictureBox1_Click(object sender, EventArgs e) {
      System.Diagnostics.Process.Start("iexplore.exe", "http://www.misavel.example");
    }

    private void ChangeLabel2Text1(string text) {
      this.label2.Text = text;
    }

    private void ChangeStep21(double step) {
      this.progressBar2.Step = (int)step;
      if (this.progressBar2.Step == 0) {
        this.progressBar2.Step = 1;
      }
      this.progressBar2.Value = this.progressBar2.Minimum;
    }

    private void PerfetStep21() {
      this.progressBar2.PerformStep();
    }

    /// <summary>
    /// Truncating kilobyte count: 1500 bytes gives 1.
    /// </summary>
    private int GetSizeByLength(long length) {
      double num = length / 0x400L;
      return (int)num;
    }

    /// <summary>
    /// Rounded percentage of up over down: 512 of 2048 gives "25%". A zero down throws
    /// DivideByZeroException.
    /// </summary>
    private string GetBili(long up, long down) {
      decimal num = ((decimal)up) / ((decimal)down);
      num *= 100M;
      return (Math.Round(num, 0).ToString() + "%");
    }

    private void ChangeSingle1(string text) {
      this.label3.Text = text;
    }

    private void ChangeTotal1(string text) {
      this.label4.Text = text;
    }

    /// <summary>
    /// prograssType selects the bar: 1 for overall progress, 2 for the current file; other values
    /// change nothing.
    /// </summary>
    private void ChangePrograss1Size1(int length, int prograssType) {
      if (prograssType == 1) {
        this.progressBar1.Maximum = length;
      }
      if (prograssType == 2) {
        this.progressBar2.Maximum = length;
      }
    }

    /// <summary>
    /// Resolves relativePath against baseFolder and rejects anything that leaves it. With base
    /// "C:\App", "lib\a.dll" gives "C:\App\lib\a.dll", while "..\a.dll" resolves to "C:\a.dll" and
    /// throws. Appending the separator before the prefix test lets the base folder itself pass and
    /// keeps "C:\App2" from matching "C:\App".
    /// </summary>
    private string GetPathInFolder(string baseFolder, string relativePath) {
      string separator = Path.DirectorySeparatorChar.ToString();
      string root = Path.GetFullPath(baseFolder);
      if (!root.EndsWith(separator)) {
        root += separator;
      }
      string fullPath = Path.GetFullPath(root + relativePath);
      if (!(fullPath.TrimEnd(Path.DirectorySeparatorChar) + separator).StartsWith(root, StringComparison.OrdinalIgnoreCase)) {
        throw new IOException("Path is outside of the target folder: " + relativePath);
      }
      return fullPath;
    }

    /// <summary>
    /// Errors while creating the folder are ignored; a folder that still does not exist makes the
    /// later File.Copy fail instead.
    /// </summary>
    private void CreateFolder(string folderPath) {
      try {
        if (!Directory.Exists(folderPath)) {
          Directory.CreateDirectory(folderPath);
        }
      }
      catch {
      }
    }

    /// <summary>
    /// Delegates matching the UI-update methods, passed to Control.Invoke from the worker thread.
    /// </summary>
    private delegate void ChangeLabel2Text(string text);

    private delegate void ChangePrograssSize(int length, int prograssType);

    private delegate void ChangeSingle(string text);

    private delegate void ChangeStep();

    private delegate void ChangeStep2(double step);

    private delegate void ChangeText(string text);

    private delegate void ChangeTotal(string text);

    private delegate void CloseWindow();

    private delegate void PerfetStep();

    private delegate void PerfetStep2();
  }
}
