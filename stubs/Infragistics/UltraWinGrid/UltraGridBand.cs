// Stands in for Infragistics NetAdvantage's UltraGridBand, ColumnsCollection, UltraGridColumn and ColumnHeader.
// A column keeps its settings and, once the grid is bound, puts them on the DataGridViewColumn of the same key
// (Hidden -> Visible, Header.Caption -> HeaderText, Header.VisiblePosition -> DisplayIndex, Width, CellActivation ->
// ReadOnly).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridBand
	{
		private readonly ColumnsCollection columns;
		private readonly UltraGridOverride over = new UltraGridOverride();

		/// <summary>
		/// parentIndex is ignored, so every band stands alone. In Infragistics it is the index of
		/// the parent band, and -1 marks the root band.
		/// </summary>
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			columns = new ColumnsCollection(this);
		}

		public string Key { get; private set; }
		public ColumnsCollection Columns { get { return columns; } }
		public UltraGridOverride Override { get { return over; } }
		public bool GroupHeadersVisible { get; set; }
	}

	public class ColumnsCollection : IEnumerable
	{
		private readonly List<UltraGridColumn> columns = new List<UltraGridColumn>();
		private readonly UltraGridBand band;

		internal ColumnsCollection(UltraGridBand band) { this.band = band; }

		public int Count { get { return columns.Count; } }
		public UltraGridColumn this[int index] { get { return columns[index]; } }
		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn col = Find(key);
				if (col == null) throw new ArgumentException("Key not found: " + key, "key");
				return col;
			}
		}

		public bool Exists(string key) { return Find(key) != null; }
		public int IndexOf(UltraGridColumn column) { return columns.IndexOf(column); }

		public UltraGridColumn Add(UltraGridColumn column)
		{
			column.Band = band;
			columns.Add(column);
			return column;
		}

		public UltraGridColumn Add(string key) { return Add(new UltraGridColumn(key)); }

		internal UltraGridColumn Find(string key)
		{
			return columns.Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public IEnumerator GetEnumerator() { return columns.GetEnumerator(); }
	}

	public class ColumnHeader
	{
		private readonly UltraGridColumn column;
		private string caption;
		private int visiblePosition = -1;

		internal ColumnHeader(UltraGridColumn column) { this.column = column; }

		public string Caption
		{
			get { return caption ?? column.Key; }
			set { caption = value; column.Apply(); }
		}

		/// <summary>The place of the column among the shown ones (-1: where the data puts it).</summary>
		public int VisiblePosition
		{
			get { return visiblePosition; }
			set { visiblePosition = value; column.Reorder(); }
		}

		internal bool HasCaption { get { return caption != null; } }
	}

	public class UltraGridColumn
	{
		private bool hidden;
		private int width;
		private Activation cellActivation = Activation.AllowEdit;

		public UltraGridColumn(string key)
		{
			Key = key;
			Header = new ColumnHeader(this);
			CellAppearance = new Appearance();
			CellButtonAppearance = new Appearance();
		}

		public string Key { get; private set; }
		public UltraGridBand Band { get; internal set; }
		/// <summary>The column's place in the bound data (its place in Band.Columns while unbound).</summary>
		public int Index
		{
			get
			{
				UltraGrid grid = GridColumn == null ? null : GridColumn.DataGridView as UltraGrid;
				int i = grid == null ? -1 : grid.DataIndexOf(Key);
				return i >= 0 ? i : Band == null ? -1 : Band.Columns.IndexOf(this);
			}
		}
		public ColumnHeader Header { get; private set; }
		public object Tag { get; set; }
		public Appearance CellAppearance { get; set; }
		public Appearance CellButtonAppearance { get; set; }
		public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
		public ColumnStyle Style { get; set; }
		/// <summary>Shows the cells' values as text (its ValueList texts, its Format).</summary>
		public EmbeddableEditorBase Editor { get; set; }

		public bool Hidden { get { return hidden; } set { hidden = value; Apply(); } }
		public int Width
		{
			get { return GridColumn != null ? GridColumn.Width : width; }
			set { width = value; Apply(); }
		}
		public Activation CellActivation { get { return cellActivation; } set { cellActivation = value; Apply(); } }

		/// <summary>The DataGridView column showing this column while the grid is bound.</summary>
		internal DataGridViewColumn GridColumn { get; private set; }

		internal void Attach(DataGridViewColumn gridColumn)
		{
			GridColumn = gridColumn;
			Apply();
		}

		/// <summary>
		/// Only Disabled and NoEdit make the column read-only here, so ActivateOnly cells stay
		/// editable and Disabled cells can still be entered. In Infragistics ActivateOnly also
		/// blocks editing, and Disabled also stops the cell from being activated.
		/// </summary>
		internal void Apply()
		{
			DataGridViewColumn c = GridColumn;
			if (c == null) return;
			c.Visible = !hidden;
			if (Header.HasCaption) c.HeaderText = Header.Caption;
			if (width > 0) c.Width = width;
			if (cellActivation == Activation.Disabled || cellActivation == Activation.NoEdit) c.ReadOnly = true;
		}

		internal void Reorder()
		{
			UltraGrid grid = GridColumn == null ? null : GridColumn.DataGridView as UltraGrid;
			if (grid != null) grid.ReorderColumns();
		}
	}
}
