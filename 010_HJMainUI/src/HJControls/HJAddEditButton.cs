/*
 * A button that switches between an add mode and an edit mode, showing the matching caption and
 * raising a click event specific to that mode. All three setters keep Text in step with the
 * caption of the current mode. OnClick first runs the base click, so ordinary Click handlers fire,
 * and then raises only the event for the current mode.
 */
using System;
using System.ComponentModel;

namespace HJMainUI.HJControls
{
    /// <summary>
    /// 添加/编辑两用按钮：AddEdit为true时显示AddText并在点击时引发AddClicked，
    /// 为false时显示EditText并引发EditClicked
    /// </summary>
    public class HJAddEditButton : HJBaseButton
    {
        /// <summary>
        /// The button starts in add mode, which is why the constructor shows _addText.
        /// </summary>
        private bool _addEdit = true;
        private string _addText = "添加";
        private string _editText = "编辑";

        public event EventHandler AddClicked;
        public event EventHandler EditClicked;

        public HJAddEditButton()
        {
            this.Text = _addText;
        }

        /// <summary>
        /// true:添加状态 false:编辑状态
        /// </summary>
        [Browsable(true), Description("true为添加状态，false为编辑状态")]
        public bool AddEdit
        {
            get { return _addEdit; }
            set
            {
                _addEdit = value;
                this.Text = _addEdit ? _addText : _editText;
            }
        }

        /// <summary>
        /// 添加状态下的文字
        /// </summary>
        [Browsable(true)]
        public string AddText
        {
            get { return _addText; }
            set
            {
                // A caption for the mode that is not active is only stored; it appears when
                // AddEdit switches to that mode.
                _addText = value;
                if (_addEdit)
                    this.Text = value;
            }
        }

        /// <summary>
        /// 编辑状态下的文字
        /// </summary>
        [Browsable(true)]
        public string EditText
        {
            get { return _editText; }
            set
            {
                _editText = value;
                if (!_addEdit)
                    this.Text = value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The mode is read after base.OnClick, so a Click handler that flips AddEdit also
            // changes which event fires.
            if (_addEdit)
            {
                if (AddClicked != null)
                    AddClicked(this, e);
            }
            else
            {
                if (EditClicked != null)
                    EditClicked(this, e);
            }
        }
    }
}
