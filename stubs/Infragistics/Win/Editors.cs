// Stands in for Infragistics NetAdvantage's embeddable editors (Infragistics.Win.EmbeddableEditorBase, EditorWithText,
// EditorWithMask, EditorWithCombo, CheckEditor, OptionSetEditor, DateTimeEditor, ColorPickerEditor, FontNameEditor) and
// their DefaultEditorOwner/DefaultEditorOwnerSettings. A grid column given one of them shows its cells through it
// (see UltraGridColumn.Editor).
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public class DefaultEditorOwnerSettings
	{
		public Type DataType { get; set; }
		public string Format { get; set; }
		public string MaskInput { get; set; }
		public ValueList ValueList { get; set; }
	}

	public class DefaultEditorOwner
	{
		public DefaultEditorOwner() : this(new DefaultEditorOwnerSettings()) { }
		public DefaultEditorOwner(DefaultEditorOwnerSettings settings) { Settings = settings; }
		public DefaultEditorOwnerSettings Settings { get; private set; }
	}

	public abstract class EmbeddableEditorBase
	{
		protected EmbeddableEditorBase(DefaultEditorOwner owner) { DefaultOwner = owner ?? new DefaultEditorOwner(); }
		public DefaultEditorOwner DefaultOwner { get; private set; }

		/// <summary>The text a cell shows for value: the ValueList item's text, else value formatted by Format.</summary>
		public virtual string GetDisplayText(object value)
		{
			DefaultEditorOwnerSettings s = DefaultOwner.Settings;
			if (s.ValueList != null)
			{
				int i = s.ValueList.ValueListItems.IndexOfDataValue(value);
				if (i >= 0) return s.ValueList.ValueListItems[i].ToString();
			}
			if (value == null || value == DBNull.Value) return "";
			IFormattable f = value as IFormattable;
			if (f != null && !string.IsNullOrEmpty(s.Format)) return f.ToString(s.Format, null);
			return value.ToString();
		}
	}

	/// <summary>
	/// These editors differ only in type in this stub: all show text through the base
	/// GetDisplayText, so none draws a check box, calendar, colour swatch or dropdown as the
	/// library editors do.
	/// </summary>
	public class EditorWithText : EmbeddableEditorBase { public EditorWithText(DefaultEditorOwner owner) : base(owner) { } }
	public class EditorWithMask : EmbeddableEditorBase { public EditorWithMask(DefaultEditorOwner owner) : base(owner) { } }
	public class EditorWithCombo : EmbeddableEditorBase { public EditorWithCombo(DefaultEditorOwner owner) : base(owner) { } }
	public class OptionSetEditor : EmbeddableEditorBase { public OptionSetEditor(DefaultEditorOwner owner) : base(owner) { } }
	public class DateTimeEditor : EmbeddableEditorBase { public DateTimeEditor(DefaultEditorOwner owner) : base(owner) { } }
	public class ColorPickerEditor : EmbeddableEditorBase { public ColorPickerEditor(DefaultEditorOwner owner) : base(owner) { } }
	public class FontNameEditor : EmbeddableEditorBase { public FontNameEditor(DefaultEditorOwner owner) : base(owner) { } }

	public class CheckEditor : EmbeddableEditorBase
	{
		public CheckEditor(DefaultEditorOwner owner) : base(owner) { }
		public bool ThreeState { get; set; }
		public ContentAlignment CheckAlign { get; set; }
	}
}
