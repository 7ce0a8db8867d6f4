// Stands in for Infragistics NetAdvantage's UltraWinProgressBar UltraProgressBar: a WinForms ProgressBar (Minimum, Maximum,
// Value, Step, PerformStep come from it); the Infragistics style and appearances are kept as plain settings.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ProgressBarStyle { Default, Continuous, Segmented }

	public class UltraProgressBar : ProgressBar
	{
		private ProgressBarStyle style;
		private Appearance appearance;
		private Appearance fillAppearance;

		public new ProgressBarStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks;
			}
		}

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}

		/// <summary>The look of the filled part; its BackColor becomes the bar colour.</summary>
		public Appearance FillAppearance
		{
			get { if (fillAppearance == null) fillAppearance = new Appearance(); return fillAppearance; }
			set { fillAppearance = value; if (value != null && !value.BackColor.IsEmpty) ForeColor = value.BackColor; }
		}

		public UIElementBorderStyle BorderStyle { get; set; }
	}
}
