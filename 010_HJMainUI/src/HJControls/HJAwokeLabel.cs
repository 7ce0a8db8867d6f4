/*
 * A label that shows an optional icon at its left and a message with a prefix. SetText treats text
 * as a resource name, looks it up through ResourceHelper, optionally formats it with parameters,
 * then prepends spaces when an image is set, followed by FrontText.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HJCommon.Helper;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 提示标签：左边显示提示图片，文字前加提示前缀(FrontText)
    /// </summary>
    public class HJAwokeLabel : Label
    {
        private Image _awokeImage = null;
        private string _frontText = "";

        public HJAwokeLabel()
        {
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.AutoSize = true;
        }

        /// <summary>
        /// 提示图片
        /// </summary>
        [Browsable(true)]
        public Image AwokeImage
        {
            get { return _awokeImage; }
            set
            {
                _awokeImage = value;
                this.Image = value;
            }
        }

        /// <summary>
        /// 提示文字的前缀
        /// </summary>
        [Browsable(true)]
        public string FrontText
        {
            get { return _frontText; }
            // A null value is stored as empty, so the getter never returns null.
            set { _frontText = value == null ? "" : value; }
        }

        /// <summary>
        /// 设置提示文字。有参数时text为资源名称，按参数格式化资源中的文字；
        /// 资源中没有该名称时直接显示text
        /// </summary>
        public void SetText(string text, params string[] parms)
        {
            string showText = text;
            if (text != null && text != "")
            {
                string resText = ResourceHelper.Instance.GetString(text);
                // For example, if resource "X" holds "{0} items" and parms is ["3"], the label
                // shows "3 items". If the resource is missing or empty, text is shown as given and
                // parms are ignored.
                if (resText != null && resText != "")
                    showText = (parms != null && parms.Length > 0) ? string.Format(resText, parms) : resText;
            }
            // 留出图片的位置
            string pad = _awokeImage == null ? "" : "     ";
            // The padding and prefix are applied only when SetText is called, so changing
            // AwokeImage or FrontText later does not update text already shown.
            this.Text = pad + _frontText + showText;
        }

        /// <summary>
        /// 清除提示文字
        /// </summary>
        public void Reset()
        {
            // Only the text is cleared; the image and FrontText stay in place.
            this.Text = "";
        }
    }
}
