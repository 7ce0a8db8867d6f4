/*
 * A language chooser that, whenever its control is created, resets to one blank entry followed by
 * one item per row of the local Languages table, with ID as the value and Name as the text. In the
 * designer only the blank entry is shown. The components container and InitializeComponent are
 * standard designer plumbing, released in Dispose.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;

using HJCommon.Helper;
using HJCommon.DataAccess;

namespace HJMainUI.HJControls.HJUserRoleControl
{
    /// <summary>
    /// 选择语言使用的控件
    /// </summary>
    public class HJLanguageCombox : HJComBox
    {
        private System.ComponentModel.Container components = null;
        public HJLanguageCombox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 载入时初始化
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Clearing first keeps a repeated creation from appending a second set of languages.
            this.Items.Clear();
            // The blank entry is added in both the designer and at run time, so an empty choice is
            // always the first item.
            this.Items.Add("","");
            if (!DesignMode)
            {
                for (int i = 0; i < DataAccessHelper.Instance.AccessCenter.LocalLanguages.Languages.Rows.Count; i++)
                {
                    // Rows are cast to the typed LanguagesRow so that ID and Name can be read as
                    // properties.
                    DataSetLanguages.LanguagesRow lRow = DataAccessHelper.Instance.AccessCenter.LocalLanguages.Languages.Rows[i] as DataSetLanguages.LanguagesRow;
                    this.Items.Add(lRow.ID, lRow.Name);
                }
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not from a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            // 
            // HJLanguageCombox
            // 
            this.Name = "HJLanguageCombox";
            this.Size = new System.Drawing.Size(256, 128);
        }
    }
}
