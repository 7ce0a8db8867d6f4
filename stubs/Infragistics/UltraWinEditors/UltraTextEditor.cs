// Stands in for Infragistics NetAdvantage's Infragistics.Win.UltraWinEditors.UltraTextEditor: a WinForms TextBox
// whose Value is its text and which raises ValueChanged when the text changes.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextBox, ISupportInitialize
	{
		private Appearance appearance;

		public UltraTextEditor()
		{
			appearance = Appearance.Swap(null, null, AppearanceChanged);
			NullTextAppearance = new Appearance();
		}

		public event EventHandler ValueChanged;

		private void AppearanceChanged(object sender, System.EventArgs e) { appearance.ApplyTo(this); }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(appearance, value, AppearanceChanged); appearance.ApplyTo(this); }
		}
		public Appearance NullTextAppearance { get; set; }
		/// <summary>
		/// Every style but None gives the TextBox's 3D border, and reading it back gives Default
		/// for any such style, such as Solid. Infragistics draws each UIElementBorderStyle as set
		/// and returns it unchanged.
		/// </summary>
		public new UIElementBorderStyle BorderStyle
		{
			get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? UIElementBorderStyle.None : UIElementBorderStyle.Default; }
			set { base.BorderStyle = value == UIElementBorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D; }
		}
		public ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
		public bool FlatMode { get; set; }
		public bool SupportThemes { get; set; }
		public bool ShowOverflowIndicator { get; set; }

		/// <summary>The text, as the editor's value.</summary>
		public object Value
		{
			get { return Text; }
			set { Text = value == null || value == DBNull.Value ? "" : value.ToString(); }
		}

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			appearance.ApplyTo(this);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			OnValueChanged(this, e);
		}

		protected virtual void OnValueChanged(object sender, EventArgs args)
		{
			if (ValueChanged != null)
				ValueChanged(this, args);
		}
	}
}
