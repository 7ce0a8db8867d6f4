/*
 * A delete button whose click can be stopped by a yes/no prompt. When IsAwoke is true and
 * AwokeInfor passes the IsNullOrEmpty check, the message is shown and a No answer swallows the
 * click; in every other case the click reaches the base button.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using HJCommon.Helper;

namespace HJMainUI.HJControls   
{
	/// <summary>
	/// HJDeleteButton 的摘要说明。
	/// </summary>
	public class HJDeleteButton : HJBaseButton
	{
		private System.ComponentModel.Container components = null;
		private string _awokeInfor;
		private bool _isAwoke = true;
		[Browsable(true), Description("系统提示信息")]
		public string AwokeInfor
		{
			get{return _awokeInfor;}
			set{_awokeInfor=value;}
		}

		[Browsable(true),Description("是否需要提示")]
		public bool IsAwoke
		{
			get{return _isAwoke;}
			set{_isAwoke=value;}
		}
		public HJDeleteButton()
		{
			InitializeComponent();
			this.Text = "删除";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void OnClick(EventArgs e)
		{
			// Both conditions must hold before the prompt appears, so clearing IsAwoke or leaving
			// AwokeInfor unset lets each click through without confirmation.
			if(_isAwoke && !FunctionUtility.Instance.IsNullOrEmpty(_awokeInfor))
			{
				if(MsgBoxHelper.ShowYesNoQuestion(_awokeInfor)== DialogResult.No)
				{
					return;
				}
			}
			base.OnClick (e);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
