/*
 * Dialog that collects a remark: OK validates the text box and closes with DialogResult.OK, after
 * which the caller reads RemarkString.
 */
using System;
using System.Windows.Forms;
using HJCommon;

namespace HJMainUI.SectionChatRecord
{
    /// <summary>
    /// 添加备注窗体
    /// </summary>
    public partial class FrmAddRemark : HJFormbase
    {
        /// <summary>
        /// 备注字符串
        /// </summary>
        public string RemarkString
        {
            get
            {
                return txtRemark.Text;
            }
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Empty checking is switched on only when OK is pressed, since the designer leaves it
            // off. An empty remark returns without setting DialogResult, so the dialog stays open.
            txtRemark.IsCheckingEmpty = true;
            if (txtRemark.IsEmpty) return;
            this.DialogResult = DialogResult.OK;
        }
    }
}
