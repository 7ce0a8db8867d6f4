// Stands in for Infragistics NetAdvantage's UltraWinStatusBar: UltraStatusBar (a WinForms StatusStrip) and UltraStatusPanel
// (one ToolStripStatusLabel each), panels found by index or key; a panel's Text, Width, spring sizing and image show on its label.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelSizingMode { Default, Fixed, Automatic, Adjustable, Spring }

	public class UltraStatusPanel
	{
		private ToolStripStatusLabel label = new ToolStripStatusLabel();
		private Appearance appearance;
		private int width;
		private PanelSizingMode sizingMode;

		public UltraStatusPanel()
		{
			Key = "";
			label.TextAlign = ContentAlignment.MiddleLeft;
			label.ImageAlign = ContentAlignment.MiddleLeft;
		}

		public string Key { get; set; }

		public string Text
		{
			get { return label.Text; }
			set { label.Text = value; ShowImage(); }
		}

		public int Width
		{
			get { return width; }
			set { width = value; ApplySize(); }
		}

		public PanelSizingMode SizingMode
		{
			get { return sizingMode; }
			set { sizingMode = value; ApplySize(); }
		}

		/// <summary>The panel's look; its Image shows on the panel when assigned and each time the text is set.</summary>
		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; ShowImage(); }
		}

		internal ToolStripStatusLabel Label { get { return label; } }

		private void ApplySize()
		{
			label.Spring = sizingMode == PanelSizingMode.Spring;
			label.AutoSize = label.Spring || width <= 0;
			if (!label.AutoSize)
				label.Width = width;
		}

		private void ShowImage()
		{
			if (appearance == null)
				return;
			label.Image = appearance.Image as Image;
			// Only Right alignments are applied here, and they stay after the appearance changes
			// back; the library panel also honours Left and Center.
			if (appearance.TextHAlign == HAlign.Right)
				label.TextAlign = ContentAlignment.MiddleRight;
			if (appearance.ImageHAlign == HAlign.Right)
				label.TextImageRelation = TextImageRelation.TextBeforeImage;
		}
	}

	public class StatusPanelsCollection : IEnumerable
	{
		private List<UltraStatusPanel> list = new List<UltraStatusPanel>();
		private UltraStatusBar bar;

		internal StatusPanelsCollection(UltraStatusBar bar)
		{
			this.bar = bar;
		}

		public int Count { get { return list.Count; } }

		public UltraStatusPanel this[int index] { get { return list[index]; } }

		public UltraStatusPanel this[string key]
		{
			get
			{
				foreach (UltraStatusPanel p in list)
					if (string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase))
						return p;
				throw new ArgumentException("No panel with key " + key);
			}
		}

		public UltraStatusPanel Add(UltraStatusPanel panel)
		{
			list.Add(panel);
			bar.Items.Add(panel.Label);
			return panel;
		}

		public void AddRange(UltraStatusPanel[] panels)
		{
			foreach (UltraStatusPanel p in panels)
				Add(p);
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}
	}

	public class UltraStatusBar : StatusStrip
	{
		private StatusPanelsCollection panels;
		private Appearance appearance;

		public UltraStatusBar()
		{
			panels = new StatusPanelsCollection(this);
		}

		public StatusPanelsCollection Panels { get { return panels; } }

		public Appearance Appearance
		{
			get { if (appearance == null) appearance = new Appearance(); return appearance; }
			set { appearance = value; if (value != null) value.ApplyTo(this); }
		}

		/// <summary>
		/// PanelAppearance, the border and button styles and SupportThemes are only stored in this
		/// stub and change nothing drawn, unlike the library status bar, which renders with them.
		/// </summary>
		public Appearance PanelAppearance { get; set; }
		public UIElementBorderStyle BorderStyle { get; set; }
		public UIElementBorderStyle BorderStylePanel { get; set; }
		public UIElementButtonStyle ButtonStyle { get; set; }
		public bool SupportThemes { get; set; }
	}
}
