/*
 * Abstract base for a navigation section. It pairs a SectionBarGroup header with a container
 * control that holds the section's SectionControl, and the group, section and control all point
 * back at one another. A subclass supplies ActiveView and can build its control lazily in
 * InitlizeSectionControl, which runs on the first activation. Each activation raises
 * SectionActivedChanged with true the first time a subscriber is present and false after that.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;
using HJMainUI;

namespace HJMainUI.HJOutLook
{
	/// <summary>
	/// OutLookSection 的摘要说明。
	/// </summary>
	public abstract class OutLookSection
	{
		private SectionBarGroup sectionBarGroup;
		private SectionControl sectionControl;
		private UltraExplorerBarContainerControl sectionControlContainer;
		/// <summary>
		/// Counts first activation only; it moves from 0 to 1 once and never back.
		/// </summary>
		private int activeNumber = 0;

		public OutLookSection()
		{
			sectionBarGroup = new SectionBarGroup();
            sectionBarGroup.Section = this;
			sectionControlContainer = new UltraExplorerBarContainerControl();
			// One Appearance object is shared by the active item, the header and the navigation
			// header, so SectionImage changes the image on all three.
			activeAppearance = new Infragistics.Win.Appearance();

			sectionBarGroup.Container = sectionControlContainer;
			sectionBarGroup.ItemSettings.AppearancesSmall.ActiveAppearance = activeAppearance;
			sectionBarGroup.Settings.AppearancesSmall.HeaderAppearance = activeAppearance;
			sectionBarGroup.Settings.AppearancesSmall.NavigationPaneHeaderAppearance = activeAppearance;
 			sectionBarGroup.Settings.Style = GroupStyle.ControlContainer;

		}
        /// <summary>
        /// When true, OutlookExplorerBar calls OpenUrl instead of selecting this section.
        /// </summary>
        bool isUrlSection=false;
        public bool IsUrlSection
        {
            get { return isUrlSection; }
            set { isUrlSection = value; }
        }
        #region 重载虚方法
  
		/// <summary>
		/// 切换调用
		/// </summary>
		public void OnSectionActivedChanged()
		{
            // An override of InitlizeSectionControl must assign SectionControl, because the next
            // line dereferences it.
            if (sectionControl == null)
                InitlizeSectionControl();
			this.SectionControl.OnControlActiveChanged();
            if (sectionActivedChanged != null)
			{
				// Activations made before any handler is attached do not advance the counter, so
				// the first subscribed call still receives true.
				if (activeNumber == 0)
				{
					activeNumber++;
					sectionActivedChanged(true);
				}
				else
					sectionActivedChanged(false);
			}
            	
		}

		//事件聚集
        SectionActivedChangedEventHandler sectionActivedChanged;
        public event SectionActivedChangedEventHandler SectionActivedChanged
		{
			add
			{
                sectionActivedChanged += value;
			}
			remove
			{
                sectionActivedChanged -= value;
			}
		}
		
		//属性
        public abstract OutLookViewbase ActiveView
		{
			get;
		}
		/// <summary>
		/// 限定单个类型窗体
		/// </summary>
		public SectionControl SectionControl
		{
			get
			{
				return sectionControl;
			}
			set
			{
				// Any earlier control is removed from the container, so it holds only one section
				// control at a time.
				if (sectionControlContainer.Controls.Count>0)
					sectionControlContainer.Controls.Clear();
				sectionControl = value;
				// Sets the back-reference before docking and adding; a null value fails here.
				sectionControl.Section = this;
				sectionControl.Dock = DockStyle.Fill;
				sectionControlContainer.Controls.Add(sectionControl);
			}
			
		}

		public string SectionKey
		{
			get 
			{ 
				// This key is what OutlookExplorerBar.SelectSection(string) looks up in its
				// Groups.
				return sectionBarGroup.Key;
			}
			set
			{
				sectionBarGroup.Key = value;
			}
		}

		public virtual void InitlizeSectionControl()
		{

		}

		public string SectionCaption
		{
			get
			{
				return sectionBarGroup.Text;
			}
			set
			{
				// The getter returns the prefixed text; assigning "Mail" reads back as six spaces
				// followed by "Mail".
				sectionBarGroup.Text=OutlookConsts.outlookSectionTextPos + value;
			}
		}

		public Image SectionImage
		{
			set
			{
				activeAppearance.Image=value;
			}
		}

		public UltraExplorerBarContainerControl SectionControlContainer
		{
			get
			{
				return sectionControlContainer;
			}
		}
		public SectionBarGroup SectionBarGroup
		{
			get
			{
				return sectionBarGroup;
			}
		}

		/// <summary>
		/// Does nothing by default; sections with IsUrlSection true override it to open their page.
		/// </summary>
		public virtual void OpenUrl()
        {
        }
 
		private Infragistics.Win.Appearance activeAppearance;

        #endregion
    }
}
