/*
 * Shows read-only product usage: start, trial-end and expiry times and the operator count. Every
 * activation starts the working state and asks for a fresh download. The completion handler ends
 * the working state, then either shows the error or fills the label from the returned data.
 */
using System;
using System.Windows.Forms;
using HJCommon.Helper;
using HJCommon.DataAccess;
using HJMainUI.HJOutLook;

namespace HJMainUI.SectionSystemSetting
{
    /// <summary>
    /// 使用状况：产品的开通、试用、到期时间和客服数(9020)，只读
    /// </summary>
    public class FrmUseInfor : OutLookViewbase
    {
        private System.Windows.Forms.Label lblCaption;
        private System.Windows.Forms.Label lblInfor;

        public FrmUseInfor()
        {
            InitializeComponent();
            this.Caption = "使用状况";

            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadProductUserInfoCompleted += new HJCommon.HJBusiness.DownloadProductUserInfoCompletedEventHandler(IhjBusinessControl_DownloadProductUserInfoCompleted);
        }

        /// <summary>
        /// 每次进入都重新下载，显示服务器上的当前值
        /// </summary>
        public override void OnViewActivedChanged()
        {
            this.StartDownLoadWorking(30);
            BusinessHelper.BusinessHelperInstance.IhjBusinessControl.DownloadProductUserInfo();
            base.OnViewActivedChanged();
        }

        private void IhjBusinessControl_DownloadProductUserInfoCompleted(string errMsg, DataSetProductInfo dsProduct)
        {
            // The working state is ended on both the error and the success path.
            this.StopWorking();
            if (errMsg != "")
            {
                MsgBoxHelper.ShowErrorMessage(errMsg);
                return;
            }
            // Only the first row is read, and the four values are separated by blank lines.
            DataSetProductInfo.ProductInfoRow row = dsProduct.ProductInfo[0];
            lblInfor.Text = "开通时间：" + row.StartTime + "\r\n\r\n"
                + "试用期至：" + row.TrialTime + "\r\n\r\n"
                + "到期时间：" + row.ExpireTime + "\r\n\r\n"
                + "客服数量：" + row.OperCount;
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblCaption = new System.Windows.Forms.Label();
            this.lblInfor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblCaption
            // 
            this.lblCaption.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lblCaption.Location = new System.Drawing.Point(32, 24);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(300, 20);
            this.lblCaption.Text = "产品使用状况";
            // 
            // lblInfor
            // 
            this.lblInfor.Location = new System.Drawing.Point(32, 56);
            this.lblInfor.Name = "lblInfor";
            this.lblInfor.Size = new System.Drawing.Size(400, 160);
            // 
            // FrmUseInfor
            // 
            this.BackColor = System.Drawing.Color.FromArgb(247, 248, 253);
            this.ClientSize = new System.Drawing.Size(664, 486);
            this.Controls.Add(this.lblCaption);
            this.Controls.Add(this.lblInfor);
            this.Name = "FrmUseInfor";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
