/*
 * Shared image sizes, bar styles, spacing, font sizes and the caption prefix used by the explorer
 * bars and sections.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;

namespace HJMainUI.HJOutLook
{
	/// <summary>
	/// OutlookConsts 的摘要说明。
	/// </summary>
	public class OutlookConsts
	{
		/// <summary>
		/// This is a static field and not a constant, so any code can reassign it at run time.
		/// </summary>
		public static Size mainOutlookImageSize = new Size(24,24);

		public const UltraExplorerBarViewStyle controlOutlookViewStyle = UltraExplorerBarViewStyle.Office2003;
		public const UltraExplorerBarStyle controlOutlookStyle = UltraExplorerBarStyle.Default;

		public const UltraExplorerBarViewStyle mainOutlookViewStyle = UltraExplorerBarViewStyle.VisualStudio2005;

		/// <summary>
		/// Used as ControlExplorerBar's GroupSpacing.
		/// </summary>
		public const int controlGroupSpacing = 1;

		public const float outlookSectionFontSize = 9f;
		public const float outlookTopHeaderFontSize = 10f;

		/// <summary>
		/// OutLookSection.SectionCaption puts this prefix in front of every caption.
		/// </summary>
		public const string outlookSectionTextPos = "      ";

	}
}
