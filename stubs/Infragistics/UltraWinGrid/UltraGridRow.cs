// Stands in for Infragistics NetAdvantage's UltraGridRow, UltraGridCell, CellsCollection, RowsCollection and
// Selected: wrappers over the DataGridView's rows; a cell's Value is read from and written to the bound data row.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridRow
	{
		private readonly UltraGrid grid;
		private readonly CellsCollection cells;

		internal UltraGridRow(UltraGrid grid, DataGridViewRow gridRow)
		{
			this.grid = grid;
			GridRow = gridRow;
			cells = new CellsCollection(this);
			Appearance = new Appearance();
		}

		internal DataGridViewRow GridRow { get; private set; }
		internal UltraGrid Grid { get { return grid; } }

		/// <summary>Colours of this row (applied when its cells are drawn).</summary>
		public Appearance Appearance { get; set; }
		public CellsCollection Cells { get { return cells; } }
		public int Index { get { return GridRow.Index; } }
		public UltraGridBand Band { get { return grid.DisplayLayout.Bands.Count > 0 ? grid.DisplayLayout.Bands[0] : null; } }
		/// <summary>The bound item (a DataRowView for DataSet/DataTable/DataView sources).</summary>
		public object ListObject { get { return GridRow.DataBoundItem; } }
		public bool Hidden { get { return !GridRow.Visible; } set { GridRow.Visible = !value; } }

		public bool Selected
		{
			get { return GridRow.Selected; }
			set { GridRow.Selected = value; }
		}

		/// <summary>Commits the values written to the row's cells to the data row.</summary>
		public bool Update()
		{
			// This stub's Update always returns true and only ends a pending DataRowView edit,
			// whereas the library's Update returns false when the row could not be updated.
			DataRowView view = GridRow.DataBoundItem as DataRowView;
			if (view != null && view.IsEdit) view.EndEdit();
			grid.InvalidateRow(GridRow.Index);
			return true;
		}

		public void Refresh() { grid.InvalidateRow(GridRow.Index); }
	}

	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, string key) { Row = row; Key = key; }

		internal string Key { get; private set; }
		public UltraGridRow Row { get; private set; }

		public UltraGridColumn Column
		{
			get
			{
				UltraGridBand band = Row.Band;
				return band == null ? null : band.Columns.Find(Key);
			}
		}

		public object Value
		{
			get
			{
				DataRowView view = Row.GridRow.DataBoundItem as DataRowView;
				if (view != null && view.DataView.Table.Columns.Contains(Key)) return view[Key];
				return Row.GridRow.Cells[Key].Value;
			}
			set
			{
				DataRowView view = Row.GridRow.DataBoundItem as DataRowView;
				if (view != null && view.DataView.Table.Columns.Contains(Key)) view[Key] = value ?? DBNull.Value;
				else Row.GridRow.Cells[Key].Value = value;
			}
		}

		/// <summary>A hidden cell shows no value.</summary>
		public bool Hidden { get; set; }

		public string ToolTipText
		{
			get { DataGridViewCell c = GridCell; return c == null ? "" : c.ToolTipText; }
			set { DataGridViewCell c = GridCell; if (c != null) c.ToolTipText = value; }
		}

		internal DataGridViewCell GridCell
		{
			get
			{
				foreach (DataGridViewColumn c in Row.Grid.Columns)
					if (string.Equals(c.DataPropertyName.Length > 0 ? c.DataPropertyName : c.Name, Key, StringComparison.OrdinalIgnoreCase))
						return Row.GridRow.Cells[c.Index];
				return null;
			}
		}

		public string Text
		{
			get
			{
				object v = Value;
				UltraGridColumn col = Column;
				if (col != null && col.Editor != null) return col.Editor.GetDisplayText(v);
				return v == null ? "" : v.ToString();
			}
		}
	}

	public class CellsCollection
	{
		private readonly UltraGridRow row;
		private readonly Dictionary<string, UltraGridCell> cells = new Dictionary<string, UltraGridCell>(StringComparer.OrdinalIgnoreCase);

		internal CellsCollection(UltraGridRow row) { this.row = row; }

		internal UltraGridCell Peek(string key)
		{
			UltraGridCell cell;
			return cells.TryGetValue(key, out cell) ? cell : null;
		}

		public int Count { get { return row.GridRow.Cells.Count; } }

		public UltraGridCell this[string key]
		{
			get
			{
				UltraGridCell cell;
				if (!cells.TryGetValue(key, out cell))
				{
					DataRowView view = row.GridRow.DataBoundItem as DataRowView;
					if ((view == null || !view.DataView.Table.Columns.Contains(key)) && row.Grid.Columns[key] == null)
						throw new ArgumentException("Key not found: " + key, "key");
					cells[key] = cell = new UltraGridCell(row, key);
				}
				return cell;
			}
		}

		public UltraGridCell this[int index] { get { return this[row.Grid.Columns[index].DataPropertyName.Length > 0 ? row.Grid.Columns[index].DataPropertyName : row.Grid.Columns[index].Name]; } }
	}

	public class RowsCollection : IEnumerable
	{
		private readonly UltraGrid grid;
		internal RowsCollection(UltraGrid grid) { this.grid = grid; }

		public int Count { get { return grid.BaseRows.Count; } }
		public UltraGridRow this[int index] { get { return grid.Wrap(grid.BaseRows[index]); } }

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}

	public class SelectedRowsCollection : IEnumerable
	{
		private readonly UltraGrid grid;
		internal SelectedRowsCollection(UltraGrid grid) { this.grid = grid; }

		public int Count { get { return grid.SelectedRows.Count; } }
		public UltraGridRow this[int index] { get { return grid.Wrap(grid.SelectedRows[index]); } }

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < Count; i++)
				yield return this[i];
		}
	}

	public class Selected
	{
		internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); }
		public SelectedRowsCollection Rows { get; private set; }
	}
}
