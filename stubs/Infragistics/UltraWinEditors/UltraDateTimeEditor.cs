// Stands in for Infragistics NetAdvantage's Infragistics.Win.UltraWinEditors.UltraDateTimeEditor: a WinForms
// DateTimePicker; Value is the date as an object, DateTime the same as a DateTime.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
	{
		private Appearance appearance = new Appearance();
		private bool readOnly;

		public UltraDateTimeEditor()
		{
			ButtonAppearance = new Appearance();
		}

		public event CancelEventHandler BeforeDropDown;

		public new object Value
		{
			get { return base.Value; }
			set { if (value != null && value != DBNull.Value) base.Value = Convert.ToDateTime(value); }
		}
		public DateTime DateTime
		{
			get { return base.Value; }
			set { base.Value = value; }
		}

		/// <summary>A read-only editor can't be changed by the user (it is disabled).</summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; Enabled = !value; }
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); }
		}
		public Appearance ButtonAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public char PromptChar { get; set; }
		public bool FlatMode { get; set; }
		public bool SupportThemes { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnDropDown(EventArgs e)
		{
			if (BeforeDropDown != null)
				BeforeDropDown(this, new CancelEventArgs());
			base.OnDropDown(e);
		}

		protected override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			OnValueChanged(this, e);
		}

		/// <summary>Called after the date changed (the ValueChanged event is raised by the picker itself).</summary>
		protected virtual void OnValueChanged(object sender, EventArgs args) { }
	}
}
