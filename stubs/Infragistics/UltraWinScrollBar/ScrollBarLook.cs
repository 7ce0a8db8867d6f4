// Stands in for Infragistics NetAdvantage's UltraWinScrollBar ScrollBarLook: the scroll bar look a grid layout is given,
// kept as a plain setting (WinForms scroll bars take no colours).
namespace Infragistics.Win.UltraWinScrollBar
{
	public class ScrollBarLook
	{
		private Appearance appearance;

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; }
		}
	}
}
