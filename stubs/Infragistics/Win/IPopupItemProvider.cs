// Stands in for Infragistics NetAdvantage's Infragistics.Win.IPopupItemProvider: what an UltraDropDownButton drops down
// (010 gives it an UltraToolbarsManager, whose ShowPopup(key, owner, point) fits this interface).
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface IPopupItemProvider
	{
		/// <summary>Shows the popup menu with this key at a screen location, owned by owner.</summary>
		void ShowPopup(string popupItemKey, Control owner, Point screenLocation);
	}
}
