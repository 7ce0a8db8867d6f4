/*
 * Builds the tray icon's context menu as a toolbar manager and copies visual styling between
 * managers. InitNotifyIconMenu loads the menu layout from NotifyIconMenu.xml, and
 * SetToolBarManagerStyle then makes the new manager look like an existing one.
 */
using HJMainUI.HJControls;
using Resource.CalmeVan;
using Infragistics.Win.UltraWinToolbars;
namespace HJMainUI.SectionVisitorMonitor
{
	public class NotifyIconManager
	{
		public NotifyIconManager()
		{
		}
		public UltraToolbarsManager InitNotifyIconMenu()
		{
			UltraToolbarsManager toolBarManager =new UltraToolbarsManager();
			UltraToolbar ultraToolbar= new UltraToolbar("NoticIconMenu");
			HJMenuService  menu =new HJMenuService();
			menu.XmlDc =HJResourceManager.Instance.GetXmlDocument("NotifyIconMenu.xml");

			// The toolbar is added to the manager before CreateMainMenu fills it, because both are
			// passed to that call.
			toolBarManager.Toolbars.Add(ultraToolbar);

			menu.CreateMainMenu (ultraToolbar,toolBarManager);
			return toolBarManager;
		}
		/// <summary>
		/// Copies the appearance objects for the whole manager and for five menu parts, from old to
		/// new.
		/// </summary>
		public void SetToolBarManagerStyle(UltraToolbarsManager newToolBarManager,UltraToolbarsManager oldToolBarManager)
		{
			newToolBarManager.Appearance = oldToolBarManager.Appearance;
			newToolBarManager.MenuSettings.Appearance = oldToolBarManager.MenuSettings.Appearance;
			newToolBarManager.MenuSettings.IconAreaAppearance = oldToolBarManager.MenuSettings.IconAreaAppearance;
			newToolBarManager.MenuSettings.HotTrackAppearance = oldToolBarManager.MenuSettings.HotTrackAppearance;
			newToolBarManager.MenuSettings.ToolAppearance = oldToolBarManager.MenuSettings.ToolAppearance;
			newToolBarManager.MenuSettings.SideStripAppearance = oldToolBarManager.MenuSettings.SideStripAppearance;
		}
	}
}
