// Stands in for Infragistics NetAdvantage's Infragistics.Win.Misc.UltraButton: a WinForms Button whose Appearance
// (colours, font, image) is put on the button.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// UltraButton derives from the WinForms Button here and takes its Button members, whereas
	/// Infragistics' UltraButton derives from Infragistics' own control base, not from Button.
	/// </summary>
	public class UltraButton : Button, ISupportInitialize
	{
		private Appearance appearance;

		public UltraButton()
		{
			appearance = Appearance.Swap(null, null, AppearanceChanged);
			HotTrackAppearance = new Appearance();
			PressedAppearance = new Appearance();
		}

		private void AppearanceChanged(object sender, System.EventArgs e) { ApplyAppearance(); }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(appearance, value, AppearanceChanged); ApplyAppearance(); }
		}
		/// <summary>
		/// HotTrackAppearance and PressedAppearance are only stored. ApplyAppearance reads neither,
		/// but Infragistics uses them while the mouse is over the button or while it is pressed.
		/// </summary>
		public Appearance HotTrackAppearance { get; set; }
		public Appearance PressedAppearance { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public Size ImageSize { get; set; }
		public bool ShowFocusRect { get; set; }
		public bool ShowOutline { get; set; }
		public bool SupportThemes { get; set; }
		public bool FlatMode { get; set; }

		public void BeginInit() { }
		public void EndInit() { ApplyAppearance(); }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ApplyAppearance();
		}

		protected override bool ShowFocusCues { get { return ShowFocusRect && base.ShowFocusCues; } }

		/// <summary>Puts the Appearance's colours, font and image on the button.</summary>
		protected void ApplyAppearance()
		{
			appearance.ApplyTo(this);
			Image img = appearance.Image as Image;
			if (img != null && !ImageSize.IsEmpty && img.Size != ImageSize)
				img = new Bitmap(img, ImageSize);
			if (img != null)
			{
				Image = img;
				ImageAlign = appearance.ImageHAlign == HAlign.Right ? ContentAlignment.MiddleRight
					: appearance.ImageHAlign == HAlign.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
				TextImageRelation = TextImageRelation.ImageBeforeText;
			}
		}
	}
}
