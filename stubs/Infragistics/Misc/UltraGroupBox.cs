// Stands in for Infragistics NetAdvantage's Infragistics.Win.Misc.UltraGroupBox (and its GroupBoxBorderStyle,
// GroupBoxHeaderPosition): a WinForms GroupBox with the look settings kept as properties.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle { Default, Applique, Button, Etched, HeaderOnly, MaterialBorder, RectangleEtched, RectangularSolid, Rounded3, Solid, Style3D }

	public enum GroupBoxHeaderPosition { Default, TopInsideBorder, TopOnBorder }

	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		private Appearance appearance;

		public UltraGroupBox()
		{
			appearance = Appearance.Swap(null, null, AppearanceChanged);
			ContentAreaAppearance = new Appearance();
			HeaderAppearance = new Appearance();
		}

		private void AppearanceChanged(object sender, System.EventArgs e) { appearance.ApplyTo(this); }

		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = Appearance.Swap(appearance, value, AppearanceChanged); appearance.ApplyTo(this); }
		}
		public Appearance ContentAreaAppearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		/// <summary>
		/// BorderStyle and HeaderPosition are only stored, so the GroupBox keeps its own frame and
		/// caption place. Infragistics draws the chosen border and puts the header where it is set.
		/// </summary>
		public GroupBoxBorderStyle BorderStyle { get; set; }
		public GroupBoxHeaderPosition HeaderPosition { get; set; }
		public bool SupportThemes { get; set; }

		public void BeginInit() { }
		public void EndInit() { }

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			appearance.ApplyTo(this);
		}
	}
}
