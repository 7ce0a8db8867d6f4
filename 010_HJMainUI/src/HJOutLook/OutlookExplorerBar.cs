/*
 * Outlook-style navigation pane that holds OutLookSections and tracks the active one. Selecting a
 * section raises its activation, marks its group selected and asks MainUIManageCenter to show its
 * ActiveView. Clicking a group whose section is a URL section opens its URL and then re-selects
 * the current section with IsUrl set, so the flag lets that pass through the same-section check.
 * SelectSection(string) finds the group by key and takes the same URL or select path.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using HJMainUI.Pattens;

namespace HJMainUI.HJOutLook
{
	/// <summary>
	/// OutlookExplorerBar 的摘要说明。
	/// </summary>
	public class OutlookExplorerBar : UltraExplorerBar
	{
		private Infragistics.Win.Appearance headerAppearance;
		private Infragistics.Win.Appearance navigationAppearance;
		private OutLookSection activeSection;
        /// <summary>
        /// True only inside the URL branch of the group-click handler, where it lets SelectSection
        /// repeat the work for the already active section.
        /// </summary>
        bool IsUrl;//是否正点Url导致的切换
        /// <summary>
        /// Null until the first SelectSection call with a section object, and both
        /// SelectSection(string) and the URL click path dereference it, so a section must be
        /// selected first.
        /// </summary>
        public OutLookSection ActiveSection
		{
			get
			{
				return activeSection;
			}
		}
		

        public void SelectSection(OutLookSection section)
		{
            //链接切换Section
            if (IsUrl)
            {
                // Here activeSection is not reassigned; the section is re-notified, which passes
                // false after its first activation.
                section.OnSectionActivedChanged();
                section.SectionBarGroup.Selected = true;
                MainUIManageCenter.Instance.ShowOutLookView(section.ActiveView);
            }
            else if (activeSection != section)
			{
				// Activation runs first so a lazily built section control exists before the view
				// is shown. activeSection is set before ShowOutLookView, so a view's SetParent
				// reads the new section from the main explorer bar.
				section.OnSectionActivedChanged();
				activeSection = section;
				section.SectionBarGroup.Selected = true;
				MainUIManageCenter.Instance.ShowOutLookView(section.ActiveView);
			}
		}

		public void SelectSection(string sectionName)
		{
			// Asking for the already active key is ignored.
			if (activeSection.SectionBarGroup.Key != sectionName)
			{
				// The group must be a SectionBarGroup; the as-cast yields null otherwise and the
				// next line fails.
				SectionBarGroup sectionBarGroup = (this.Groups[sectionName] as SectionBarGroup);
				if (sectionBarGroup.Section.IsUrlSection)
				{
					sectionBarGroup.Section.OpenUrl();
				}
				else
				{
					SelectSection(sectionBarGroup.Section);
				}
			}

		}

  
		/// <summary>
		/// The section's constructor has already attached the container to its group, so adding
		/// both here is enough for the group to show that control.
		/// </summary>
		public void AddSection(OutLookSection section)
		{
			this.Controls.Add(section.SectionControlContainer);
			this.Groups.Add(section.SectionBarGroup);
		}

		private void OutlookExplorerBar_GroupClick(object sender, GroupEventArgs e)
		{
			// Clicks on groups that are not SectionBarGroups are ignored.
			SectionBarGroup sectionBarGroup = (e.Group as SectionBarGroup);
			if (sectionBarGroup != null)
			{
				if (!sectionBarGroup.Section.IsUrlSection)
				{
					SelectSection(sectionBarGroup.Section);
				}
                else
                {
                    sectionBarGroup.Section.OpenUrl();
                    IsUrl = true;
                    // Re-runs selection of the section that was active before the click, and the
                    // flag is cleared straight afterwards.
                    SelectSection(activeSection);
                    IsUrl = false;
                }
			}
		}
        
		public OutlookExplorerBar()
		{
            IsUrl = false;
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Sound;

			this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this.GroupSettings.HeaderVisible = Infragistics.Win.DefaultableBoolean.True;
			this.GroupSettings.ItemAreaInnerMargins.Bottom = 0;
			this.GroupSettings.ItemAreaInnerMargins.Left = 0;
			this.GroupSettings.ItemAreaInnerMargins.Right = 0;
			this.GroupSettings.ItemAreaInnerMargins.Top = 0;

			this.GroupSettings.ItemAreaOuterMargins.Bottom = 0;
			this.GroupSettings.ItemAreaOuterMargins.Left = 0;
			this.GroupSettings.ItemAreaOuterMargins.Right = 0;
			this.GroupSettings.ItemAreaOuterMargins.Top = 0;
            // This assignment replaces the ControlContainer style set above, so groups use
            // LargeImages.
            this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImages;
            this.ImageSizeSmall = new System.Drawing.Size(24, 24);
			this.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.Location = new System.Drawing.Point(0, 0);
			this.Margins.Bottom = 0;
			this.Margins.Left = 0;
			this.Margins.Top = 0;
			this.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigationPane;
			this.UseLargeGroupHeaderImages = Infragistics.Win.DefaultableBoolean.False;
			this.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2003;
			this.ShowDefaultContextMenu = false;

			this.headerAppearance = new Infragistics.Win.Appearance();
			this.headerAppearance.FontData.SizeInPoints = OutlookConsts.outlookSectionFontSize;

			this.navigationAppearance = new Infragistics.Win.Appearance();
			this.navigationAppearance.FontData.SizeInPoints = OutlookConsts.outlookTopHeaderFontSize;

			this.GroupSettings.AppearancesSmall.HeaderAppearance = headerAppearance;
			this.GroupSettings.AppearancesSmall.NavigationPaneHeaderAppearance = this.navigationAppearance;
			this.SupportThemes = false;
 
			// Group clicks go through the URL or select logic in OutlookExplorerBar_GroupClick.
			this.GroupClick += new GroupClickEventHandler(OutlookExplorerBar_GroupClick);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true);
		}

  
	}
}
