// Stands in for Infragistics NetAdvantage's Infragistics.Win.Misc.UltraLabel: a WinForms Label with an Appearance.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraLabel : Label
	{
		private Appearance appearance;

		public UltraLabel()
		{
			appearance = Appearance.Swap(null, null, AppearanceChanged);
		}

		private void AppearanceChanged(object sender, System.EventArgs e) { ApplyAppearance(); }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(appearance, value, AppearanceChanged); ApplyAppearance(); }
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			appearance.ApplyTo(this);
			// Only the image is taken, and the Label keeps its own ImageAlign. Infragistics places
			// a label's image by the Appearance's image alignment.
			if (appearance.Image is Image) Image = (Image)appearance.Image;
			if (appearance.TextHAlign == HAlign.Default && appearance.TextVAlign == VAlign.Default) return;
			int h = appearance.TextHAlign == HAlign.Center ? 1 : appearance.TextHAlign == HAlign.Right ? 2 : 0;
			int v = appearance.TextVAlign == VAlign.Middle ? 1 : appearance.TextVAlign == VAlign.Bottom ? 2 : 0;
			TextAlign = (ContentAlignment)(1 << (v * 4 + h));
		}
	}
}
