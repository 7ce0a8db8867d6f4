// Stands in for Infragistics NetAdvantage's Infragistics.Win.Misc.UltraDropDownButton: a split button; a click on
// its arrow part raises DroppingDown and shows the PopupItemProvider's menu named PopupItemKey, a click elsewhere
// raises Click.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraDropDownButton : UltraButton
	{
		private const int ArrowWidth = 16;
		private bool downOnArrow;

		public IPopupItemProvider PopupItemProvider { get; set; }
		public string PopupItemKey { get; set; }
		public event CancelEventHandler DroppingDown;

		public UltraDropDownButton()
		{
			Padding = new Padding(0, 0, ArrowWidth, 0);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			downOnArrow = e.X >= Width - ArrowWidth;
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (downOnArrow)
			{
				downOnArrow = false;
				DropDown();
			}
			else
				base.OnClick(e);
		}

		/// <summary>Shows the drop-down menu under the button unless a DroppingDown handler cancels it.</summary>
		public void DropDown()
		{
			CancelEventArgs args = new CancelEventArgs();
			if (DroppingDown != null)
				DroppingDown(this, args);
			if (!args.Cancel && PopupItemProvider != null)
				PopupItemProvider.ShowPopup(PopupItemKey, this, PointToScreen(new Point(0, Height)));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int x = Width - ArrowWidth / 2, y = Height / 2;
			e.Graphics.FillPolygon(SystemBrushes.ControlText, new Point[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
		}
	}
}
