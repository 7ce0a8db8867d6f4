namespace HJMainUI.HJChatWin
{
    partial class FrmScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FrmScreen));
            this.picPropmt = new System.Windows.Forms.PictureBox();
            this.allpicture = new System.Windows.Forms.PictureBox();
            this.timerFlash = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // picPropmt
            // 
            this.picPropmt.Image = ((System.Drawing.Image)(resources.GetObject("picPropmt.Image")));
            this.picPropmt.Location = new System.Drawing.Point(0, 0);
            this.picPropmt.Name = "picPropmt";
            this.picPropmt.Size = new System.Drawing.Size(205, 130);
            this.picPropmt.TabIndex = 0;
            this.picPropmt.TabStop = false;
            this.picPropmt.MouseEnter += new System.EventHandler(this.picPropmt_MouseEnter);
            // 
            // allpicture
            // 
            this.allpicture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allpicture.Location = new System.Drawing.Point(0, 0);
            this.allpicture.Name = "allpicture";
            this.allpicture.Size = new System.Drawing.Size(456, 392);
            this.allpicture.TabIndex = 1;
            this.allpicture.TabStop = false;
            this.allpicture.MouseUp += new System.Windows.Forms.MouseEventHandler(this.allpicture_MouseUp);
            this.allpicture.DoubleClick += new System.EventHandler(this.allpicture_DoubleClick);
            this.allpicture.MouseMove += new System.Windows.Forms.MouseEventHandler(this.allpicture_MouseMove);
            this.allpicture.MouseDown += new System.Windows.Forms.MouseEventHandler(this.allpicture_MouseDown);
            // 
            // timerFlash
            // 
            this.timerFlash.Interval = 20;
            this.timerFlash.Tick += new System.EventHandler(this.timerFlash_Tick);
            // 
            // FrmScreen
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(456, 392);
            this.Controls.Add(this.picPropmt);
            this.Controls.Add(this.allpicture);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmScreen";
            this.Text = "FrmScreen";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FrmScreen_Closing);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmScreen_KeyPress);
            this.Load += new System.EventHandler(this.FrmScreen_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
