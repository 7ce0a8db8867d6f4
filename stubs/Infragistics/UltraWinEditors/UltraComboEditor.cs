// Stands in for Infragistics NetAdvantage's Infragistics.Win.UltraWinEditors.UltraComboEditor: a WinForms ComboBox
// listing ValueListItems (data value + display text); Value is the selected item's DataValue; a text not the
// selected item's selects none.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraComboEditor : ComboBox, ISupportInitialize
	{
		private readonly ValueListItemsCollection items;
		private Appearance appearance;
		private bool readOnly;

		public UltraComboEditor()
		{
			appearance = Appearance.Swap(null, null, AppearanceChanged);
			items = new ValueListItemsCollection(base.Items);
			ButtonAppearance = new Appearance();
			ItemAppearance = new Appearance();
		}

		public event EventHandler ValueChanged;
		public event EventHandler SelectionChanged;

		public new ValueListItemsCollection Items { get { return items; } }

		public new ValueListItem SelectedItem
		{
			get { return base.SelectedItem as ValueListItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>The selected item's DataValue; with no selection, the typed text (DropDown style) or null.</summary>
		public object Value
		{
			get
			{
				ValueListItem item = SelectedItem;
				if (item != null) return item.DataValue;
				return base.DropDownStyle == ComboBoxStyle.DropDownList || Text.Length == 0 ? null : Text;
			}
			set
			{
				int i = items.IndexOfDataValue(value);
				SelectedIndex = i;
				if (i < 0 && base.DropDownStyle != ComboBoxStyle.DropDownList)
					Text = value == null || value == DBNull.Value ? "" : value.ToString();
			}
		}

		/// <summary>A text that is not the selected item's leaves no item selected (as Infragistics does; Mono's ComboBox keeps it).</summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (SelectedIndex >= 0 && value != items[SelectedIndex].ToString()) SelectedIndex = -1;
				base.Text = value;
			}
		}

		/// <summary>An index outside the list selects nothing new (as Infragistics does) instead of throwing.</summary>
		public new int SelectedIndex
		{
			get { return base.SelectedIndex; }
			set { if (value < base.Items.Count) base.SelectedIndex = value; }
		}

		public new DropDownStyle DropDownStyle
		{
			get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? Infragistics.Win.DropDownStyle.DropDownList : Infragistics.Win.DropDownStyle.DropDown; }
			set { base.DropDownStyle = value == Infragistics.Win.DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>A read-only combo can't be changed by the user (it is disabled).</summary>
		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; Enabled = !value; }
		}

		private void AppearanceChanged(object sender, System.EventArgs e) { appearance.ApplyTo(this); }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(appearance, value, AppearanceChanged); appearance.ApplyTo(this); }
		}
		public Appearance ButtonAppearance { get; set; }
		public Appearance ItemAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public bool FlatMode { get; set; }
		public bool SupportThemes { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			appearance.ApplyTo(this);
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			OnSelectionChanged(this, e);
			OnValueChanged(this, e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (base.DropDownStyle != ComboBoxStyle.DropDownList && SelectedIndex < 0)
				OnValueChanged(this, e);
		}

		protected virtual void OnSelectionChanged(object sender, EventArgs args)
		{
			if (SelectionChanged != null)
				SelectionChanged(this, args);
		}

		protected virtual void OnValueChanged(object sender, EventArgs args)
		{
			if (ValueChanged != null)
				ValueChanged(this, args);
		}
	}
}
