// Stands in for the event args and handlers of Infragistics NetAdvantage's UltraGrid (InitializeRow,
// InitializeLayout, AfterSelectChange, ClickCellButton/CellChange).
using System;

namespace Infragistics.Win.UltraWinGrid
{
	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize) { Row = row; ReInitialize = reInitialize; }
		public UltraGridRow Row { get; private set; }
		public bool ReInitialize { get; private set; }
	}

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
		public UltraGridLayout Layout { get; private set; }
	}

	public class AfterSelectChangeEventArgs : EventArgs
	{
		public AfterSelectChangeEventArgs(Type type) { Type = type; }
		/// <summary>What kind of item the selection holds (UltraGridRow here).</summary>
		public Type Type { get; private set; }
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell) { Cell = cell; }
		public UltraGridCell Cell { get; private set; }
	}

	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
	public delegate void CellEventHandler(object sender, CellEventArgs e);
}
