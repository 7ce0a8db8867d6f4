/*
 * Static wrappers around MessageBox.Show that take their titles from resource strings, so callers
 * supply only the message text.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace HJCommon.Helper
{
    public class MsgBoxHelper
    {
        private MsgBoxHelper()
        { }
        public static DialogResult ShowYesNoQuestion(String message)
        {
            // Yes/No questions reuse the information title key; callers compare the returned
            // DialogResult with Yes or No.
            return MessageBox.Show(message, ResourceHelper.Instance.GetString("SCommonMessageBoxInformationTitle"),
                   MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static void ShowErrorMessage(String message)
        {
            // Errors use their own title key and an error icon.
            MessageBox.Show(message, ResourceHelper.Instance.GetString("SCommonMessageBoxErrorTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInformation(String message)
        {
            MessageBox.Show(message, ResourceHelper.Instance.GetString("SCommonMessageBoxInformationTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
