// Stands in for Infragistics NetAdvantage's Infragistics.Win.Appearance and FontData: the look settings the
// designer code assigns. Colours and font are applied to a WinForms control by ApplyTo where it has the same property.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
		public DefaultableBoolean Underline { get; set; }
		public float SizeInPoints { get; set; }
		public string Name { get; set; }

		public string BoldAsString
		{
			get { return Bold.ToString(); }
			set { Bold = value == "True" ? DefaultableBoolean.True : value == "False" ? DefaultableBoolean.False : DefaultableBoolean.Default; }
		}

		/// <summary>The font to use instead of baseFont, or baseFont when nothing is set.</summary>
		public Font Resolve(Font baseFont)
		{
			if (baseFont == null || (Bold == DefaultableBoolean.Default && Underline == DefaultableBoolean.Default && SizeInPoints <= 0 && string.IsNullOrEmpty(Name)))
				return baseFont;
			FontStyle style = baseFont.Style;
			if (Bold != DefaultableBoolean.Default) style = Bold == DefaultableBoolean.True ? style | FontStyle.Bold : style & ~FontStyle.Bold;
			if (Underline != DefaultableBoolean.Default) style = Underline == DefaultableBoolean.True ? style | FontStyle.Underline : style & ~FontStyle.Underline;
			return new Font(string.IsNullOrEmpty(Name) ? baseFont.FontFamily.Name : Name, SizeInPoints > 0 ? SizeInPoints : baseFont.SizeInPoints, style);
		}
	}

	public class Appearance
	{
		private FontData fontData = new FontData();
		private Color backColor, backColor2, borderColor, borderColor3DBase, foreColor;
		private Alpha backColorAlpha, borderAlpha, themedElementAlpha;
		private GradientStyle backGradientStyle;
		private BackHatchStyle backHatchStyle;
		private object image;
		private HAlign imageHAlign, textHAlign;
		private VAlign imageVAlign, textVAlign;
		private TextTrimming textTrimming;
		private Cursor cursor;

		/// <summary>Raised when a property changes, so the control using this appearance can show it.</summary>
		public event EventHandler PropertyChanged;

		private void Set<T>(ref T field, T value)
		{
			field = value;
			if (PropertyChanged != null) PropertyChanged(this, EventArgs.Empty);
		}

		public Color BackColor { get { return backColor; } set { Set(ref backColor, value); } }
		public Color BackColor2 { get { return backColor2; } set { Set(ref backColor2, value); } }
		public Alpha BackColorAlpha { get { return backColorAlpha; } set { Set(ref backColorAlpha, value); } }
		public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { Set(ref backGradientStyle, value); } }
		public BackHatchStyle BackHatchStyle { get { return backHatchStyle; } set { Set(ref backHatchStyle, value); } }
		public Alpha BorderAlpha { get { return borderAlpha; } set { Set(ref borderAlpha, value); } }
		public Color BorderColor { get { return borderColor; } set { Set(ref borderColor, value); } }
		public Color BorderColor3DBase { get { return borderColor3DBase; } set { Set(ref borderColor3DBase, value); } }
		public Color ForeColor { get { return foreColor; } set { Set(ref foreColor, value); } }
		/// <summary>An Image (or anything the designer's resources hold).</summary>
		public object Image { get { return image; } set { Set(ref image, value); } }
		public HAlign ImageHAlign { get { return imageHAlign; } set { Set(ref imageHAlign, value); } }
		public VAlign ImageVAlign { get { return imageVAlign; } set { Set(ref imageVAlign, value); } }
		public HAlign TextHAlign { get { return textHAlign; } set { Set(ref textHAlign, value); } }
		public VAlign TextVAlign { get { return textVAlign; } set { Set(ref textVAlign, value); } }
		public TextTrimming TextTrimming { get { return textTrimming; } set { Set(ref textTrimming, value); } }
		public Alpha ThemedElementAlpha { get { return themedElementAlpha; } set { Set(ref themedElementAlpha, value); } }
		public Cursor Cursor { get { return cursor; } set { Set(ref cursor, value); } }

		public FontData FontData { get { return fontData; } }

		/// <summary>For a control's Appearance setter: the new appearance (a fresh one for null), with the control's change handler moved onto it.</summary>
		internal static Appearance Swap(Appearance old, Appearance value, EventHandler changed)
		{
			if (old != null) old.PropertyChanged -= changed;
			if (value == null) value = new Appearance();
			value.PropertyChanged += changed;
			return value;
		}

		/// <summary>Puts the set colours and font on a WinForms control.</summary>
		public void ApplyTo(Control control)
		{
			if (control == null) return;
			if (!BackColor.IsEmpty && (BackColor.A == 255 || control is Label || control is Panel || control is GroupBox))
				control.BackColor = BackColor;
			if (!ForeColor.IsEmpty) control.ForeColor = ForeColor;
			Font f = fontData.Resolve(control.Font);
			if (f != control.Font) control.Font = f;
			if (Cursor != null) control.Cursor = Cursor;
		}
	}
}
