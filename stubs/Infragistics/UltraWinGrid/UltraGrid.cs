// Stands in for Infragistics NetAdvantage's Infragistics.Win.UltraWinGrid.UltraGrid, built on a WinForms
// DataGridView: it shows the rows of the bound DataSet (its first table)/DataTable/DataView with the columns,
// captions, widths and order set on DisplayLayout.Bands[0], raises InitializeLayout on binding, InitializeRow for
// each row (also after a reset of the list, for a row whose values changed and for the rows whose data changed place), AfterSelectChange once when the current row changes and is selected (not for the rows Mono's DataGridView picks while it
// removes or refills rows or follows the list's position; a selected row deleted or filtered out is reported after it has gone; a row the list moves, or whose neighbours come and go,
// stays current; a refilled list keeps the selected row where it still holds it; while no row is selected, a row that becomes current for the list stays unselected, as the first row
// added to an empty list, since the original follows the list's position; a click on a row selected in code reports it again; rows shown again from the top once all fit, after rows are removed or the grid grows), ClickCellButton for clicks on
// Button-style columns and CellChange while a cell is edited; CheckBox columns show check boxes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGrid : DataGridView
	{
		private readonly UltraGridLayout layout = new UltraGridLayout();
		private readonly RowsCollection rows;
		private readonly Selected selected;
		private object dataSource;
		private IBindingList boundList;
		private bool initializing;
		private bool layoutPending;
		private bool binding;
		private DataTable watchedTable;
		private bool deleting;
		private bool removed;
		private bool resetting;
		private CurrencyManager manager;
		private DataGridViewRow reportedRow;
		private object reportedItem;
		private bool reportedByClick;
		private bool clicking;
		private bool following;
		private bool followed;
		private DataGridViewRow currentSeen;

		public UltraGrid()
		{
			rows = new RowsCollection(this);
			selected = new Selected(this);
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			BackgroundColor = SystemColors.Window;
			layout.Override.Changed = delegate { ApplySettings(); };
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;
		public event AfterSelectChangeEventHandler AfterSelectChange;
		public event CellEventHandler ClickCellButton;
		public event CellEventHandler CellChange;

		public UltraGridLayout DisplayLayout { get { return layout; } }
		public new RowsCollection Rows { get { return rows; } }
		public Selected Selected { get { return selected; } }
		internal DataGridViewRowCollection BaseRows { get { return base.Rows; } }
		public bool FlatMode { get; set; }
		public bool SupportThemes { get; set; }

		/// <summary>A DataSet (its first table is shown), DataTable or DataView.</summary>
		public new object DataSource
		{
			get { return dataSource; }
			set
			{
				if (boundList != null) boundList.ListChanged -= BoundListChanged;
				if (watchedTable != null) { watchedTable.RowDeleting -= TableRowLeaving; watchedTable.RowDeleted -= TableRowLeft; watchedTable.RowChanging -= TableRowLeaving; watchedTable.RowChanged -= TableRowLeft; }
				dataSource = value;
				layoutPending = true;
				DataSet ds = value as DataSet;
				binding = true;
				// Mono's DataGridView fails to size cells of columns added while binding: size them after.
				DataGridViewAutoSizeColumnsMode sizeMode = AutoSizeColumnsMode;
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				try
				{
					base.DataSource = value;
					base.DataMember = ds != null && ds.Tables.Count > 0 ? ds.Tables[0].TableName : "";
				}
				finally { binding = false; AutoSizeColumnsMode = sizeMode; }
				boundList = value == null ? null : ListBindingHelper.GetList(value, base.DataMember) as IBindingList;
				if (boundList != null) boundList.ListChanged += BoundListChanged;
				watchedTable = boundList is DataView ? ((DataView)boundList).Table : null;
				if (watchedTable != null) { watchedTable.RowDeleting += TableRowLeaving; watchedTable.RowDeleted += TableRowLeft; watchedTable.RowChanging += TableRowLeaving; watchedTable.RowChanged += TableRowLeft; }
				ClearActiveRow();
			}
		}

		/// <summary>Binds the DataSource again and re-raises InitializeLayout and InitializeRow.</summary>
		public void DataBind()
		{
			object ds = dataSource;
			base.DataSource = null;
			DataSource = ds;
		}

		public void BeginInit() { ((ISupportInitialize)this).BeginInit(); }
		public void EndInit() { ((ISupportInitialize)this).EndInit(); }

		/// <summary>The row with the current cell, or null; set to a row of this grid (not Mono's blank new row), or null.</summary>
		public UltraGridRow ActiveRow
		{
			get { return CurrentRow == null || CurrentRow.Index < 0 ? null : Wrap(CurrentRow); }
			set
			{
				if (!initializing) following = false;
				if (value == null || value.GridRow.DataGridView != this || value.GridRow.IsNewRow) { CurrentCell = null; return; }
				foreach (DataGridViewCell cell in value.GridRow.Cells)
					if (cell.Visible) { CurrentCell = cell; return; }
			}
		}

		internal UltraGridRow Wrap(DataGridViewRow row)
		{
			UltraGridRow r = row.Tag as UltraGridRow;
			if (r == null || r.GridRow != row)
				row.Tag = r = new UltraGridRow(this, row);
			return r;
		}

		#region binding: columns, InitializeLayout, InitializeRow
		protected override void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e)
		{
			base.OnDataBindingComplete(e);
			// Subscribed after the DataGridView's own handler, so ManagerListChanged sees each list change done.
			if (manager != null) { manager.ListChanged -= ManagerListChanged; manager.CurrentChanged -= ManagerCurrentChanged; }
			manager = BindingContext == null ? null : BindingContext[base.DataSource, base.DataMember] as CurrencyManager;
			if (manager != null) { manager.ListChanged += ManagerListChanged; manager.CurrentChanged += ManagerCurrentChanged; }
			// BoundListChanged ends a list change, after the CurrencyManager (made by now) has handled it.
			if (boundList != null) { boundList.ListChanged -= BoundListChanged; boundList.ListChanged += BoundListChanged; }
			resetting = false;
			if (initializing || e.ListChangedType != ListChangedType.Reset || Columns.Count == 0) return;
			initializing = true;
			try
			{
				ApplyLayout();
				if (layoutPending)
				{
					layoutPending = false;
					OnInitializeLayout(new InitializeLayoutEventArgs(layout));
				}
				ShowCheckBoxes();
				for (int i = 0; i < base.Rows.Count; i++)
					RaiseInitializeRow(i);
			}
			finally { initializing = false; }
			ClearActiveRow();
		}

		/// <summary>As in the original, a freshly bound grid has no active or selected row.</summary>
		private void ClearActiveRow()
		{
			bool was = initializing;
			initializing = true;
			try
			{
				CurrentCell = null;
				ClearSelection();
				reportedRow = null;
			}
			finally { initializing = was; }
		}

		/// <summary>Mono's DataGridView refills all rows on a list reset and selects the current one: not told as a selection.</summary>
		protected override void OnRowsRemoved(DataGridViewRowsRemovedEventArgs e)
		{
			base.OnRowsRemoved(e);
			removed = deleting;
			if (base.Rows.Count == 0) resetting = true;
			else ShowRowsFromTopOnceAllFit();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ShowRowsFromTopOnceAllFit();
		}

		/// <summary>
		/// Mono's DataGridView keeps its first shown row and drops the scroll bar once all rows fit (rows removed, or the grid
		/// grown): the rows above it could no longer be seen. It shows them from the top then (a resize has it follow the scroll bar again).
		/// </summary>
		void ShowRowsFromTopOnceAllFit()
		{
			if (VerticalScrollingOffset > 0 && base.Rows.GetRowsHeight(DataGridViewElementStates.Visible) + (ColumnHeadersVisible ? ColumnHeadersHeight : 0)
				+ (HorizontalScrollBar.Visible ? HorizontalScrollBar.Height : 0) <= Height)
			{
				VerticalScrollBar.Value = 0;
				base.OnResize(EventArgs.Empty);
			}
		}

		private void ManagerListChanged(object sender, ListChangedEventArgs e)
		{
			bool reset = resetting && e.ListChangedType == ListChangedType.Reset;
			resetting = false;
			// The rows were refilled (a filter or the sort changed) in a shown grid: the row last reported stays selected where the
			// list still holds it; else no row is, and that is reported. With none reported, the current row follows the list's position.
			if (reset && !IsHandleCreated) reportedRow = null;
			else if (reset && reportedRow != null)
			{
				DataGridViewRow again = null;
				foreach (DataGridViewRow r in base.Rows)
					if (ItemOf(r.DataBoundItem) == reportedItem) again = r;
				initializing = true;
				try
				{
					if (again == null) CurrentCell = null;
					else { ActiveRow = Wrap(again); manager.Position = again.Index; }
				}
				finally { initializing = false; }
				if (again == null) RaiseAfterSelectChange();
				else reportedRow = again;
			}
			// A row moved in the list (a sorted field changed) or added before the current one (the position has moved on):
			// Mono's DataGridView refills or appends its rows and keeps the current place; as in the original, the current
			// row stays on its data row, and that is no selection change.
			if ((e.ListChangedType == ListChangedType.ItemMoved || e.ListChangedType == ListChangedType.ItemAdded) && CurrentRow != null && !initializing)
			{
				int at = CurrentRow.Index, to = e.ListChangedType == ListChangedType.ItemAdded ? (manager.Position == at + 1 ? at + 1 : at)
					: at == e.OldIndex ? e.NewIndex : at > e.OldIndex && at <= e.NewIndex ? at - 1 : at < e.OldIndex && at >= e.NewIndex ? at + 1 : at;
				initializing = true;
				try
				{
					if (to != at) ActiveRow = rows[to];
					if (reportedRow != null) reportedRow = CurrentRow;
				}
				finally { initializing = false; }
			}
			// The first row added to an empty list becomes the active row, not selected (Mono's DataGridView would make it
			// current only on the next addition, and select and report it then): a row the code selects is reported at once.
			else if (e.ListChangedType == ListChangedType.ItemAdded && CurrentRow == null && !initializing && e.NewIndex == 0 && boundList.Count == 1)
			{
				initializing = true;
				try { ActiveRow = rows[0]; ClearSelection(); }
				finally { initializing = false; }
			}
			// Mono's DataGridView refills its rows on a list reset (Clear, Merge) without DataBindingComplete.
			if (e.ListChangedType != ListChangedType.Reset || initializing || binding) return;
			RaiseInitializeRows(0, base.Rows.Count);
		}

		/// <summary>
		/// The list's position moves (the CurrencyManager tells CurrentChanged before PositionChanged, which Mono's DataGridView
		/// follows by selecting the row there). Where this grid moved it (a click, a key, the code), its current row has moved
		/// already (it tells CurrentCellChanged after); else the list moved it (rows added, deleted or refilled), and a row selected
		/// until the change is done is not reported.
		/// </summary>
		private void ManagerCurrentChanged(object sender, EventArgs e) { if (!initializing && CurrentRow == currentSeen) following = true; }

		protected override void OnCurrentCellChanged(EventArgs e)
		{
			base.OnCurrentCellChanged(e);
			currentSeen = CurrentRow;
		}

		/// <summary>A list change is done. What is drawn selected is the row last reported: while none is, a row selected for the list is deselected.</summary>
		private void EndFollowing()
		{
			following = false;
			if (!followed) return;
			followed = false;
			if (reportedRow != null) return;
			initializing = true;
			try { ClearSelection(); }
			finally { initializing = false; }
		}

		/// <summary>
		/// A row whose values changed gets its InitializeRow, and so does each row whose data changed place (the DataGridView has
		/// them by now): Mono's DataGridView appends a row for a row added to the list (the bound items follow the list's order,
		/// so from the added row on each row shows the next data row), and makes all rows again for a row moved.
		/// </summary>
		private void BoundListChanged(object sender, ListChangedEventArgs e)
		{
			EndFollowing();
			ListChangedType type = e.ListChangedType;
			if (initializing || type != ListChangedType.ItemAdded && type != ListChangedType.ItemChanged && type != ListChangedType.ItemMoved
				|| e.NewIndex < 0 || e.NewIndex >= base.Rows.Count) return;
			RaiseInitializeRows(type == ListChangedType.ItemMoved ? 0 : e.NewIndex, type == ListChangedType.ItemChanged ? e.NewIndex + 1 : base.Rows.Count);
		}

		/// <summary>InitializeRow for the rows from <paramref name="from"/> up to <paramref name="to"/> (not Mono's blank new row); what the handlers write is no list change of its own.</summary>
		private void RaiseInitializeRows(int from, int to)
		{
			initializing = true;
			try
			{
				for (int i = from; i < to; i++)
					if (i != NewRowIndex) RaiseInitializeRow(i);
			}
			finally { initializing = false; }
		}

		private void RaiseInitializeRow(int index)
		{
			UltraGridRow row = Wrap(base.Rows[index]);
			OnInitializeRow(new InitializeRowEventArgs(row, false));
			DataRowView view = row.ListObject as DataRowView;
			if (view != null && view.IsEdit) view.EndEdit();
		}

		/// <summary>Links Bands[0]'s columns to the generated DataGridView columns and puts the grid-wide settings on.</summary>
		private void ApplyLayout()
		{
			if (layout.Bands.Count == 0) layout.Bands.Add(new UltraGridBand("Band 0", -1));
			UltraGridBand band = layout.Bands[0];
			// Layout columns with no field in the data stay as unbound columns (filled in InitializeRow).
			foreach (UltraGridColumn bc in band.Columns)
				if (DataIndexOf(bc.Key) < 0 && Columns[bc.Key] == null)
					Columns.Add(new DataGridViewTextBoxColumn { Name = bc.Key });
			foreach (DataGridViewColumn c in Columns)
			{
				string key = c.DataPropertyName.Length > 0 ? c.DataPropertyName : c.Name;
				UltraGridColumn col = band.Columns.Find(key) ?? band.Columns.Add(new UltraGridColumn(key));
				col.Attach(c);
			}
			ReorderColumns();

			ApplySettings();
		}

		/// <summary>Puts the layout's selection, editing and row colour settings on the DataGridView.</summary>
		private void ApplySettings()
		{
			UltraGridOverride o = layout.Override;
			CellClickAction click = layout.Bands.Count > 0 && layout.Bands[0].Override.CellClickAction != CellClickAction.Default
				? layout.Bands[0].Override.CellClickAction : o.CellClickAction;
			ReadOnly = click == CellClickAction.RowSelect || o.AllowUpdate == DefaultableBoolean.False;
			MultiSelect = o.SelectTypeRow == SelectType.Extended;
			// Mono's DataGridView shows its blank new row wherever rows may be added: only where the cells can be edited.
			AllowUserToAddRows = o.AllowAddNew == AllowAddNew.Yes && !ReadOnly;
			AllowUserToDeleteRows = o.AllowDelete == DefaultableBoolean.True;
			if (!o.RowAlternateAppearance.BackColor.IsEmpty) AlternatingRowsDefaultCellStyle.BackColor = o.RowAlternateAppearance.BackColor;
			if (!o.SelectedRowAppearance.BackColor.IsEmpty) DefaultCellStyle.SelectionBackColor = o.SelectedRowAppearance.BackColor;
			if (!o.SelectedRowAppearance.ForeColor.IsEmpty) DefaultCellStyle.SelectionForeColor = o.SelectedRowAppearance.ForeColor;
			// ColumnAutoSizeMode is how a double click on a header's edge sizes the column: the layout's widths hold.
			AutoSizeColumnsMode = layout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			if (layout.Bands.Count > 0)
				foreach (UltraGridColumn col in layout.Bands[0].Columns)
					col.Apply();
		}

		/// <summary>Columns with a CheckEditor or the CheckBox style get a check box column in place of the text column.</summary>
		private void ShowCheckBoxes()
		{
			foreach (UltraGridColumn col in layout.Bands[0].Columns)
			{
				DataGridViewColumn c = col.GridColumn;
				if (c == null || c.DataGridView != this || c is DataGridViewCheckBoxColumn || !(col.Editor is CheckEditor || col.Style == ColumnStyle.CheckBox)) continue;
				DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn { CellTemplate = new TextCheckBoxCell(), Name = c.Name, DataPropertyName = c.DataPropertyName, ValueType = c.ValueType, ReadOnly = c.ReadOnly };
				int i = c.Index;
				Columns.RemoveAt(i);
				Columns.Insert(i, check);
				col.Attach(check);
			}
			ReorderColumns();
		}

		/// <summary>The place of a field among the bound list's fields, or -1.</summary>
		internal int DataIndexOf(string key)
		{
			ITypedList typed = boundList as ITypedList;
			if (typed == null) return -1;
			PropertyDescriptorCollection props = typed.GetItemProperties(null);
			for (int i = 0; i < props.Count; i++)
				if (string.Equals(props[i].Name, key, StringComparison.OrdinalIgnoreCase)) return i;
			return -1;
		}

		/// <summary>
		/// Puts the columns with a Header.VisiblePosition in that order, the others after them. The columns are moved
		/// (not only given a DisplayIndex), so the order holds on Mono's DataGridView too.
		/// </summary>
		internal void ReorderColumns()
		{
			if (layout.Bands.Count == 0 || Columns.Count == 0) return;
			List<UltraGridColumn> ordered = new List<UltraGridColumn>();
			foreach (UltraGridColumn col in layout.Bands[0].Columns)
				if (col.GridColumn != null && col.GridColumn.DataGridView == this && col.Header.VisiblePosition >= 0) ordered.Add(col);
			if (ordered.Count == 0) return;
			ordered.Sort((a, b) => a.Header.VisiblePosition.CompareTo(b.Header.VisiblePosition));
			bool was = initializing;
			initializing = true;
			try
			{
				for (int i = 0; i < ordered.Count; i++)
				{
					DataGridViewColumn c = ordered[i].GridColumn;
					if (c.Index != i)
					{
						Columns.Remove(c);
						Columns.Insert(i, c);
					}
				}
				foreach (DataGridViewColumn c in Columns)
					c.DisplayIndex = c.Index;
			}
			finally { initializing = was; }
		}

		#endregion

		#region cells: colours, display text, buttons, edits
		private UltraGridColumn BandColumn(int columnIndex)
		{
			if (columnIndex < 0 || layout.Bands.Count == 0) return null;
			DataGridViewColumn c = Columns[columnIndex];
			return layout.Bands[0].Columns.Find(c.DataPropertyName.Length > 0 ? c.DataPropertyName : c.Name);
		}

		protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
		{
			base.OnCellFormatting(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			UltraGridColumn col = BandColumn(e.ColumnIndex);
			UltraGridRow row = base.Rows[e.RowIndex].Tag as UltraGridRow;
			Appearance cellApp = col != null ? col.CellAppearance : null;
			Appearance rowApp = row != null ? row.Appearance : null;
			if (rowApp != null && !rowApp.ForeColor.IsEmpty) e.CellStyle.ForeColor = rowApp.ForeColor;
			else if (cellApp != null && !cellApp.ForeColor.IsEmpty) e.CellStyle.ForeColor = cellApp.ForeColor;
			if (rowApp != null && !rowApp.BackColor.IsEmpty && rowApp.BackColor.A == 255) e.CellStyle.BackColor = rowApp.BackColor;
			if (cellApp != null)
			{
				Font f = cellApp.FontData.Resolve(e.CellStyle.Font ?? Font);
				if (f != null) e.CellStyle.Font = f;
				if (cellApp.TextHAlign != HAlign.Default)
					e.CellStyle.Alignment = cellApp.TextHAlign == HAlign.Center ? DataGridViewContentAlignment.MiddleCenter
						: cellApp.TextHAlign == HAlign.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleLeft;
			}
			UltraGridCell cell = row != null && col != null ? row.Cells.Peek(col.Key) : null;
			if (cell != null && cell.Hidden)
			{
				e.Value = null;
				e.FormattingApplied = true;
			}
			else if (col != null && col.Editor != null && !(col.Editor is CheckEditor) && Columns[e.ColumnIndex] is DataGridViewTextBoxColumn)
			{
				e.Value = col.Editor.GetDisplayText(e.Value);
				e.FormattingApplied = true;
			}
		}

		protected override void OnCellClick(DataGridViewCellEventArgs e)
		{
			base.OnCellClick(e);
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			UltraGridColumn col = BandColumn(e.ColumnIndex);
			if ((col != null && col.Style == ColumnStyle.Button) || Columns[e.ColumnIndex] is DataGridViewButtonColumn)
				OnClickCellButton(new CellEventArgs(CellAt(e.RowIndex, e.ColumnIndex)));
		}

		/// <summary>A click on a check box ends the edit (writing the value to the row) and raises CellChange.</summary>
		protected override void OnCellContentClick(DataGridViewCellEventArgs e)
		{
			base.OnCellContentClick(e);
			DataGridViewCheckBoxCell cell = e.RowIndex >= 0 && e.ColumnIndex >= 0 ? base.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell : null;
			if (cell == null || !cell.EditingCellValueChanged) return;
			EndEdit();
			OnCellChange(new CellEventArgs(CellAt(e.RowIndex, e.ColumnIndex)));
		}

		protected override void OnCellMouseMove(DataGridViewCellMouseEventArgs e)
		{
			base.OnCellMouseMove(e);
			UltraGridColumn col = e.RowIndex >= 0 ? BandColumn(e.ColumnIndex) : null;
			Cursor = col != null && col.CellAppearance.Cursor != null ? col.CellAppearance.Cursor : Cursors.Default;
		}

		protected override void OnCurrentCellDirtyStateChanged(EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (!IsCurrentCellDirty || CurrentCell == null) return;
			if (CurrentCell is DataGridViewCheckBoxCell || CurrentCell is DataGridViewComboBoxCell)
				CommitEdit(DataGridViewDataErrorContexts.Commit);
			OnCellChange(new CellEventArgs(CellAt(CurrentCell.RowIndex, CurrentCell.ColumnIndex)));
		}

		private UltraGridCell CellAt(int rowIndex, int columnIndex)
		{
			DataGridViewColumn c = Columns[columnIndex];
			return Wrap(base.Rows[rowIndex]).Cells[c.DataPropertyName.Length > 0 ? c.DataPropertyName : c.Name];
		}

		protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseEnter(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				OnMouseEnterElement(new UIElementEventArgs(new EditorWithTextDisplayTextUIElement()));
		}

		protected override void OnCellMouseLeave(DataGridViewCellEventArgs e)
		{
			base.OnCellMouseLeave(e);
			if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
				OnMouseLeaveElement(new UIElementEventArgs(new EditorWithTextDisplayTextUIElement()));
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			base.OnSelectionChanged(e);
			// While the list has changed and the grid not yet (or a deleted row, or a changed one that leaves the view's filter, has been
			// taken out), Mono's DataGridView moves the selection to a row of its own choosing: that is not reported.
			bool stale = boundList != null && boundList.Count != base.Rows.Count - (NewRowIndex >= 0 ? 1 : 0);
			if (following || resetting || stale) followed = true;
			if (!initializing && !binding && !resetting && !(deleting && removed) && !following && !stale)
				RaiseAfterSelectChange();
		}

		/// <summary>A row is deleted or changed (a changed row may leave the view's filter).</summary>
		private void TableRowLeaving(object sender, DataRowChangeEventArgs e) { if (e.Action == DataRowAction.Delete || e.Action == DataRowAction.Change) deleting = true; }

		/// <summary>
		/// After a deletion or a change the reported row stays selected, at the list's position too (Mono's CurrencyManager may
		/// have moved it elsewhere); if it was the one that left, no row is selected and that is reported once: a deleted row at
		/// once, a changed one after the code that changed it has returned (it may go on to read the form about that row).
		/// </summary>
		private void TableRowLeft(object sender, DataRowChangeEventArgs e)
		{
			if (e.Action != DataRowAction.Delete && e.Action != DataRowAction.Change) return;
			bool left = e.Action == DataRowAction.Delete || removed;   // a changed row that stays in the view changes no selection
			deleting = removed = false;
			if (!left || reportedRow == null || (CurrentRow == reportedRow && manager.Position == reportedRow.Index)) return;
			bool lost = reportedRow.DataGridView != this;
			bool was = initializing;
			initializing = true;
			try
			{
				if (lost) CurrentCell = null;
				else { ActiveRow = Wrap(reportedRow); manager.Position = reportedRow.Index; }
			}
			finally { initializing = was; }
			if (lost && e.Action == DataRowAction.Change && IsHandleCreated) BeginInvoke((MethodInvoker)delegate { if (!IsDisposed) RaiseAfterSelectChange(); });
			else if (lost) RaiseAfterSelectChange();
		}

		/// <summary>
		/// AfterSelectChange once per change of the current row, once it is selected (Mono's DataGridView clears the
		/// old selection after it has moved the current cell, and selects the new row after that); a click on the row
		/// last reported for the code (which may have shown something else since) reports it again.
		/// </summary>
		private void RaiseAfterSelectChange()
		{
			if ((CurrentRow == reportedRow && (reportedByClick || !clicking || CurrentRow == null)) || (CurrentRow != null && !CurrentRow.Selected)) return;
			reportedRow = CurrentRow;
			reportedItem = CurrentRow == null ? null : ItemOf(CurrentRow.DataBoundItem);
			reportedByClick = clicking;
			OnAfterSelectChange(new AfterSelectChangeEventArgs(typeof(UltraGridRow)));
		}

		private static object ItemOf(object item) { DataRowView view = item as DataRowView; return view == null ? item : view.Row; }

		/// <summary>Mono's DataGridView changes nothing for a click on the selected current row: one selected in code is reported for the click.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			clicking = true;
			following = false;
			try
			{
				base.OnMouseDown(e);
				if (e.Button == MouseButtons.Left && CurrentRow != null && HitTest(e.X, e.Y).RowIndex == CurrentRow.Index) RaiseAfterSelectChange();
			}
			finally { clicking = false; }
		}

		/// <summary>Keeps data errors (e.g. a value the column's type refuses) from popping the default dialog.</summary>
		protected override void OnDataError(bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e)
		{
			base.OnDataError(false, e);
		}
		#endregion

		/// <summary>A check box cell that also reads text values: "true" (any case) or "1" is checked.</summary>
		private class TextCheckBoxCell : DataGridViewCheckBoxCell
		{
			protected override object GetValue(int rowIndex)
			{
				object v = base.GetValue(rowIndex);
				return v == null || v is bool || v is CheckState ? v : (object)(v.ToString() == "1" || string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));
			}
		}

		#region the On… methods that raise the grid's events
		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e) { if (InitializeLayout != null) InitializeLayout(this, e); }
		protected virtual void OnInitializeRow(InitializeRowEventArgs e) { if (InitializeRow != null) InitializeRow(this, e); }
		protected virtual void OnAfterSelectChange(AfterSelectChangeEventArgs e) { if (AfterSelectChange != null) AfterSelectChange(this, e); }
		protected virtual void OnClickCellButton(CellEventArgs e) { if (ClickCellButton != null) ClickCellButton(this, e); }
		protected virtual void OnCellChange(CellEventArgs e) { if (CellChange != null) CellChange(this, e); }
		protected virtual void OnMouseEnterElement(UIElementEventArgs e) { }
		protected virtual void OnMouseLeaveElement(UIElementEventArgs e) { }
		#endregion
	}
}
