// Stands in for Infragistics NetAdvantage's UltraGridLayout, UltraGridOverride and BandsCollection: the grid-wide
// settings. Those that steer behaviour (row selection, editing, alternate/selected row colours, bands) are put on the
// DataGridView by UltraGrid; the rest only colour and are kept as properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridOverride
	{
		public UltraGridOverride()
		{
			AddRowAppearance = new Appearance(); CardAreaAppearance = new Appearance(); HeaderAppearance = new Appearance();
			RowAlternateAppearance = new Appearance(); RowAppearance = new Appearance(); RowSelectorAppearance = new Appearance();
			SelectedRowAppearance = new Appearance(); SummaryFooterAppearance = new Appearance();
			SummaryFooterCaptionAppearance = new Appearance(); SummaryValueAppearance = new Appearance();
			TemplateAddRowAppearance = new Appearance();
		}

		private AllowAddNew allowAddNew;
		private DefaultableBoolean allowDelete, allowUpdate;
		private CellClickAction cellClickAction;
		private ColumnAutoSizeMode columnAutoSizeMode;
		private SelectType selectTypeRow;

		/// <summary>Called when a setting the grid acts on changes.</summary>
		internal EventHandler Changed;

		private void Set<T>(ref T field, T value)
		{
			field = value;
			if (Changed != null) Changed(this, EventArgs.Empty);
		}

		public AllowAddNew AllowAddNew { get { return allowAddNew; } set { Set(ref allowAddNew, value); } }
		public DefaultableBoolean AllowDelete { get { return allowDelete; } set { Set(ref allowDelete, value); } }
		public DefaultableBoolean AllowUpdate { get { return allowUpdate; } set { Set(ref allowUpdate, value); } }
		public CellClickAction CellClickAction { get { return cellClickAction; } set { Set(ref cellClickAction, value); } }
		public ColumnAutoSizeMode ColumnAutoSizeMode { get { return columnAutoSizeMode; } set { Set(ref columnAutoSizeMode, value); } }
		public SelectType SelectTypeRow { get { return selectTypeRow; } set { Set(ref selectTypeRow, value); } }
		public DefaultableBoolean CellMultiLine { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public int RowSelectorWidth { get; set; }
		public DefaultableBoolean SummaryFooterCaptionVisible { get; set; }

		public Appearance AddRowAppearance { get; set; }
		public Appearance CardAreaAppearance { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public Appearance RowAlternateAppearance { get; set; }
		public Appearance RowAppearance { get; set; }
		public Appearance RowSelectorAppearance { get; set; }
		public Appearance SelectedRowAppearance { get; set; }
		public Appearance SummaryFooterAppearance { get; set; }
		public Appearance SummaryFooterCaptionAppearance { get; set; }
		public Appearance SummaryValueAppearance { get; set; }
		public Appearance TemplateAddRowAppearance { get; set; }
	}

	public class BandsCollection : IEnumerable
	{
		private readonly List<UltraGridBand> bands = new List<UltraGridBand>();

		public int Count { get { return bands.Count; } }
		public UltraGridBand this[int index] { get { return bands[index]; } }
		/// <summary>
		/// A key that no band has gives null here, and keys must match in case. Infragistics
		/// compares keys without regard to case and throws for a missing key.
		/// </summary>
		public UltraGridBand this[string key] { get { return bands.Find(b => b.Key == key); } }
		public void Add(UltraGridBand band) { bands.Add(band); }
		internal void Clear() { bands.Clear(); }
		public IEnumerator GetEnumerator() { return bands.GetEnumerator(); }
	}

	public class UltraGridLayout
	{
		private readonly BandsCollection bands = new BandsCollection();
		private readonly UltraGridOverride over = new UltraGridOverride();

		public UltraGridLayout()
		{
			Appearance = new Appearance();
			ScrollBarLook = new ScrollBarLook();
		}

		/// <summary>The bands: the root band (Bands[0]) is the one the grid shows.</summary>
		public BandsCollection Bands { get { return bands; } }
		/// <summary>Bands laid out before binding; the first becomes Bands[0].</summary>
		public BandsCollection BandsSerializer { get { return bands; } }
		public UltraGridOverride Override { get { return over; } }
		public Appearance Appearance { get; set; }
		public ScrollBarLook ScrollBarLook { get; set; }
		private bool autoFitColumns;
		public bool AutoFitColumns
		{
			get { return autoFitColumns; }
			set { autoFitColumns = value; if (over.Changed != null) over.Changed(this, EventArgs.Empty); }
		}
		public int InterBandSpacing { get; set; }
		public Color RowConnectorColor { get; set; }
		public RowConnectorStyle RowConnectorStyle { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
	}
}
