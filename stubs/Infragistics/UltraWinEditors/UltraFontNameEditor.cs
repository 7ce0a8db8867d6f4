// Stands in for Infragistics NetAdvantage's Infragistics.Win.UltraWinEditors.UltraFontNameEditor: a combo listing the
// names of the installed font families.
using System.Drawing;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraFontNameEditor : UltraComboEditor
	{
		public UltraFontNameEditor()
		{
			foreach (FontFamily family in FontFamily.Families)
				Items.Add(family.Name, family.Name);
		}
	}
}
