/*
 * Lays out a one-line status strip for the edit view with three labels: a bold step caption on the
 * left, a fixed-width response label on the right, and a tips label filling the space between
 * them. Callers push text in through the three setters. SetResponseText sends empty text to
 * ClearResponseText, so the response area is emptied of both its image and its text. ResponseText
 * reads back whatever the response label currently holds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 编辑视图底部的提示栏：当前步骤标题、操作提示和操作结果反馈
    /// </summary>
    public class HJBottomPanelToolbar : UserControl
    {
        private Label lblStepCaption;
        private HJAwokeLabel lblTips;
        private HJFeedBackLabel lblResponse;

        public HJBottomPanelToolbar()
        {
            this.lblStepCaption = new Label();
            this.lblTips = new HJAwokeLabel();
            this.lblResponse = new HJFeedBackLabel();

            // With AutoSize on and Dock Left, the caption's width follows its text, and the tips
            // label gets the rest.
            this.lblStepCaption.Dock = DockStyle.Left;
            this.lblStepCaption.AutoSize = true;
            // The font is derived from the control's own font, so the caption keeps the same
            // family and size and only turns bold.
            this.lblStepCaption.Font = new Font(this.Font, FontStyle.Bold);
            this.lblStepCaption.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTips.Dock = DockStyle.Fill;
            this.lblResponse.Dock = DockStyle.Right;
            // The response area keeps 260 pixels regardless of how long the tips text is.
            this.lblResponse.Width = 260;

            // The add order matters. WinForms lays out docked controls starting from the end of
            // the collection, so the Fill label, added first, is placed last and takes only what
            // the left and right labels leave.
            this.Controls.Add(this.lblTips);
            this.Controls.Add(this.lblResponse);
            this.Controls.Add(this.lblStepCaption);
            // This is the default size; the host usually re-docks or resizes the strip.
            this.Size = new Size(600, 24);
        }

        /// <summary>
        /// 设置当前步骤的标题
        /// </summary>
        public void SetStepCaption(string caption)
        {
            this.lblStepCaption.Text = caption;
        }

        /// <summary>
        /// 设置操作提示
        /// </summary>
        public void SetTips(string tips)
        {
            this.lblTips.Text = tips;
        }

        /// <summary>
        /// 显示操作结果
        /// </summary>
        /// <param name="isError">true为错误信息，false为成功信息</param>
        /// <param name="text">信息</param>
        public void SetResponseText(bool isError, string text)
        {
            // Null or "" never shows an icon next to empty text; it clears the area instead.
            if (text == null || text == "")
            {
                this.ClearResponseText();
                return;
            }
            // isError true maps to Failure and false maps to Success; the label picks its image
            // from that state.
            this.lblResponse.SetTextWithImage(isError ? FeedBackState.Failure : FeedBackState.Success, text);
        }

        /// <summary>
        /// 清除操作结果
        /// </summary>
        public void ClearResponseText()
        {
            // Both the image and the text are reset, so after this ResponseText returns "".
            this.lblResponse.AwokeImage = null;
            this.lblResponse.Text = "";
        }

        /// <summary>
        /// 当前显示的操作结果
        /// </summary>
        public string ResponseText
        {
            get { return this.lblResponse.Text; }
        }
    }
}
