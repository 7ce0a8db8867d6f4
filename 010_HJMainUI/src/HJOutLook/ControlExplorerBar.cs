/*
 * An explorer bar that fills its parent and uses control-container groups, double-buffered user
 * painting and no default context menu. Its colours and the vertical-gradient group headers are
 * applied in OnCreateControl, not in the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinExplorerBar;

namespace HJMainUI.HJOutLook
{
	/// <summary>
	/// ControlExplorerBar 的摘要说明。
	/// </summary>
	public class ControlExplorerBar : UltraExplorerBar
	{
		public ControlExplorerBar()
		{
			Margins.Bottom = 0;
            Margins.Left = 1;
            Margins.Right = 1;
            Margins.Top = 2;
			ShowDefaultContextMenu = false;

			this.Dock = DockStyle.Fill;
			this.GroupSpacing = OutlookConsts.controlGroupSpacing;

			this.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ControlContainer;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint,true);

		}

        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlExplorerBar));
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.Appearance = appearance1;

            appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(248)), ((System.Byte)(253)));
            this.GroupSettings.AppearancesSmall.Appearance = appearance2;

            appearance3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(175)), ((System.Byte)(200)), ((System.Byte)(245)));
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(90)), ((System.Byte)(135)), ((System.Byte)(215)));
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.GroupSettings.AppearancesSmall.HeaderAppearance = appearance3;

			this.SupportThemes = false;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

		/// <summary>
		/// Appearances are applied after the base creates the control; SupportThemes is forced off
		/// again afterwards.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
            InitializeComponent();

			// 支持主题背景定制
			this.SupportThemes = false;
		}


	}
}
