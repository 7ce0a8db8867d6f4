/*
 * Turns a LinkLabel into one entry of a single-choice menu. Selecting it by a link click,
 * ExecuteClick or SelectedIndex climbs the parent chain to the nearest SectionControl, or else to
 * the topmost parent. It then resets every other HJLinkLabel beneath that container to its
 * unselected look and paints itself with the selected colors. Mouse hover and leave change colors
 * only while the label is unselected. OnCreateControl sets the starting colors and font once and
 * applies IsDefault.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using HJMainUI.HJOutLook;

namespace HJMainUI.HJControls
{
	/// <summary>
	/// HJLinkLabel 的摘要说明。
	/// </summary>
	public class HJLinkLabel : LinkLabel
	{
		Color _selectedColor = Color.Red;
		/// <summary>
		/// Link color of the unselected state. It is filled in OnCreateControl, and the hover,
		/// leave and reset paths all restore LinkColor from it.
		/// </summary>
		Color _oldColor = Color.Red;
		Color selectedBackColor = Color.FromArgb(17,68,157);
		Color mouseUpBackColor = Color.FromArgb(218,233,254);
		/// <summary>
		/// Alpha is 0, so this is a fully transparent back color, used for the unselected,
		/// non-hovered state.
		/// </summary>
		Color transportBackColor = Color.FromArgb(0,255,255,255);
		bool _isDefault = false;
        bool _isSelected = false;

        /// <summary>
        /// Limits the setup in OnCreateControl to a single run, even if the handle is created
        /// again.
        /// </summary>
        bool isCreate = false;

		private System.ComponentModel.IContainer components = null;

        [System.ComponentModel.Browsable(false)]
		[DesignOnly(true)]
        [Description("当前是否处于选中状态")]
        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }
        

		/// <summary>
		/// 选中后背景颜色
		/// </summary>
		[Browsable(true),Description("选中背景颜色")]
		public Color SelectedBackColor
		{
			get { return selectedBackColor; }
			set	{ selectedBackColor = value; }
		}
		/// <summary>
		/// 鼠标移上背景颜色
		/// </summary>
		[Browsable(true),Description("鼠标移上背景颜色")]
		public Color MouseUpBackColor
		{
			get { return mouseUpBackColor; }
			set	{ mouseUpBackColor = value; }
		}

		/// <summary>
		/// 选中后的颜色
		/// </summary>
		[Browsable(true),Description("选中后颜色")]
		[Editor(typeof(System.Windows.Forms.ColorDialog),typeof(System.Drawing.Design.ColorEditor))]
		public Color SelectedColor
		{
			get { return _selectedColor; }
			set 
			{ 
				_selectedColor = value;
			}
		}

		/// <summary>
		/// 是否默认选中
		/// </summary>
		[Browsable(true),Description("是否默认选中")]
		public bool IsDefault
		{
			get{return _isDefault;}
			set{_isDefault = value;}
		}

		public HJLinkLabel()
		{
			InitializeComponent();
		}

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!isCreate)
            {
                this.LinkColor = Color.FromArgb(17, 68, 157);
                // Selected text becomes white here, replacing whatever SelectedColor held before
                // creation.
                _selectedColor = Color.FromArgb(255, 255, 255);
                this.VisitedLinkColor = this.LinkColor;
                _oldColor = this.LinkColor;
                // Builds a 10-point font of the current family, assigns a clone of it and then
                // disposes the temporary.
                Font font = new Font(this.Font.FontFamily, 10f);
                this.Font = font.Clone() as Font;
                font.Dispose();
                // Default selection is applied only at run time, and unlike SelectedSelf it does
                // not reset sibling labels.
                if (_isDefault && !DesignMode)
                {
                    LinkColor = _selectedColor;
                    this.BackColor = selectedBackColor;
                    this.ActiveLinkColor = _selectedColor;
                    _isSelected = true;
                }
                isCreate = true;
            }
        }

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
		{
			base.OnLinkClicked(e);	
            SelectedSelf();
        }
        /// <summary>
        /// 触发选中效果
        /// </summary>
        public void ExecuteClick()
        {
            // Passes null, so LinkClicked handlers receive a null event argument when selection is
            // triggered this way.
            OnLinkClicked(null);
        }

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// A selected label keeps selectedBackColor; only unselected labels show the hover
			// color.
			if(!_isSelected)
			{
				this.BackColor = mouseUpBackColor;
				this.LinkColor = _oldColor;
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);
			if(!_isSelected)
			{
				this.BackColor = transportBackColor;
				this.LinkColor = _oldColor;
			}
		}

        /// <summary>
        /// 选中项
        /// </summary>
		public void SelectedIndex()
		{
			SelectedSelf();
		}

		/// <summary>
		/// 选中对象
		/// </summary>
		private void SelectedSelf()
		{
			// If no SectionControl is found, control ends as the topmost ancestor, so the reset
			// covers that whole control tree.
			Control control = null;
			GetControlParent(this,ref control);
			ChangeSelectedState(control);
			this.LinkColor = _selectedColor;
			this.BackColor = selectedBackColor;
			this.ActiveLinkColor = _selectedColor;
			_isSelected = true;
		}		

		//获得父控件
		private void GetControlParent(Control control ,ref Control parentControl)
		{
			// Each step overwrites parentControl and stops at the first SectionControl; for
			// example, a label in a Panel inside a SectionControl yields the SectionControl.
			if(control.Parent != null)
			{
				parentControl = control.Parent;
				if(parentControl is SectionControl)
					return;
				GetControlParent(parentControl,ref parentControl);
			}
		}

		//改变所有LinkLable的颜色
		private void ChangeSelectedState(Control control)
		{
			// Depth-first walk over every descendant. Each HJLinkLabel other than this one gets
			// its _oldColor link colors back, along with a transparent back color and IsSelected
			// set to false.
			for(int i = 0 ; i < control.Controls.Count ; i ++)
			{
				if (control.Controls[i] is HJMainUI.HJControls.HJLinkLabel && control.Controls[i] != this)
				{
					((HJMainUI.HJControls.HJLinkLabel)control.Controls[i]).LinkColor = ((HJMainUI.HJControls.HJLinkLabel)control.Controls[i])._oldColor;
                    ((HJMainUI.HJControls.HJLinkLabel)control.Controls[i]).VisitedLinkColor = ((HJMainUI.HJControls.HJLinkLabel)control.Controls[i])._oldColor; ;
					((HJMainUI.HJControls.HJLinkLabel)control.Controls[i]).BackColor = transportBackColor;
					((HJMainUI.HJControls.HJLinkLabel)control.Controls[i]).IsSelected = false;
				}
				// Recurses into each child; a child with no controls of its own just runs the loop
				// zero times.
				if(control.Controls.Count > 0)
					ChangeSelectedState(control.Controls[i]);
			}
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Links are never underlined, so only colors mark the hover and selected states.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.LinkBehavior = LinkBehavior.NeverUnderline;
			this.ResumeLayout(false);
		}
	}
}
