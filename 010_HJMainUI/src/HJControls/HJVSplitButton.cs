/*
 * Splits the window vertically and puts a picture button in the middle that collapses the left
 * control to zero width and brings it back on the next click. The constructor moves the starting
 * MinSize into leftWidth and sets MinSize to 0, so the click handler can compare against MinSize
 * to tell whether the panel is collapsed. The right control is redrawn after each toggle and after
 * each drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HJCommon;
using HJCommon.Helper;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// HJVSplitButton 的摘要说明。
    /// </summary>
    public class HJVSplitButton : System.Windows.Forms.Splitter
    {
        private System.Windows.Forms.Control leftControl;
        private System.Windows.Forms.Control rightControl;
        /// <summary>
        /// Width to restore after a collapse. It starts as the MinSize in effect at construction
        /// and is overwritten on every collapse.
        /// </summary>
        private int leftWidth = 0;
        private System.Windows.Forms.PictureBox picButton;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

        [Description("左边的控件"), Browsable(true)]
        public Control LeftControl
        {
            get { return leftControl; }
            set { leftControl = value; }
        }

        [Description("右边的控件"), Browsable(true)]
        public Control RigthControl
        {
            get { return rightControl; }
            set { rightControl = value; }
        }
        #region 控件设计器生产的代码
        public HJVSplitButton()
        {
            // 该调用是控件设计器所必需的。
            InitializeComponent();

            picButton.Image = ResourceHelper.Instance.GetPicture("VSpliterLeft.gif");

            // Order matters: MinSize is read before it is zeroed, so the first restore uses the
            // original minimum width.
            leftWidth = MinSize;
            MinSize = 0;
        }
        #endregion
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region 设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.picButton = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();				// 
            // picButton
            // 
            this.picButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picButton.Location = new System.Drawing.Point(0, 156);
            this.picButton.Name = "picButton";
            this.picButton.Size = new System.Drawing.Size(7, 55);
            this.picButton.TabIndex = 0;
            this.picButton.TabStop = false;
            this.toolTip1.SetToolTip(this.picButton, "点击此处可关闭/打开窗口；拖动边框可调整窗口");
            this.picButton.Click += new System.EventHandler(this.picButton_Click);
            // 
            // HJVSplitButton
            // 
            this.BackColor = System.Drawing.SystemColors.Control; this.Controls.Add(this.picButton);
            this.Size = new System.Drawing.Size(10, 433);
            this.toolTip1.SetToolTip(this, "点击此处可关闭/打开窗口；拖动边框可调整窗口");
            this.ResumeLayout(false);

        }

        #endregion
        #region 事件区域
        private void picButton_Click(object sender, System.EventArgs e)
        {
            // A width equal to MinSize (0) counts as collapsed. For example, a 200-pixel panel is
            // saved into leftWidth and set to 0; the next click sets it back to 200 and swaps the
            // arrow image.
            if (leftControl.Width == MinSize)
            {
                leftControl.Width = leftWidth;
                picButton.Image = ResourceHelper.Instance.GetPicture("VSpliterLeft.gif");
            }
            else
            {
                leftWidth = leftControl.Width;
                leftControl.Width = MinSize;
                picButton.Image = ResourceHelper.Instance.GetPicture("VSpliterRight.gif");
            }
            rightControl.Refresh();
        }
        #endregion
        #region 事件函数
        protected override void OnResize(System.EventArgs e)
        {
            BackColor = SystemColors.InactiveCaptionText;
            // Keeps X and centres the button vertically. With a 433-pixel-high splitter and a
            // 55-pixel button, Y = (433 − 55) / 2 = 189.
            picButton.Location = new Point(picButton.Location.X
                , (ClientRectangle.Height - picButton.Height) / 2);
        }

        protected override void OnSplitterMoved(System.Windows.Forms.SplitterEventArgs sevent)
        {
            base.OnSplitterMoved(sevent);
            // Redraws the right control after a drag, and is skipped when no right control is
            // assigned.
            if (rightControl != null) rightControl.Refresh();
        }
        #endregion
    }
}
