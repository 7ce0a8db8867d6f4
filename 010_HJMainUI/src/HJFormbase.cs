using System.Windows.Forms;

namespace HJCommon
{
    /// <summary>
    /// 系统所有窗体的基类（HJMainForm、FrmUIBase、PopWin、FrmChat 等由此派生）
    /// </summary>
    public class HJFormbase : Form
    {
        public HJFormbase()
        {
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
        }
    }
}
