using System.Windows.Forms;

namespace HJCommon
{
    /// <summary>
    /// 系统所有窗体的基类（HJMainForm、FrmUIBase、PopWin、FrmChat 等由此派生）
    /// </summary>
    public class HJFormbase : Form
    {
        /// <summary>
        /// One font for every form: a form's own font could be finalized before the form, whose finalizer (a dialog shown
        /// and not disposed, with a form it owns) still lays out its text boxes with it.
        /// </summary>
        private static readonly System.Drawing.Font FormFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));

        public HJFormbase()
        {
            this.Font = FormFont;
        }
    }
}
