// Stands in for the enums of Infragistics NetAdvantage's Infragistics.Win.UltraWinGrid namespace (only the values
// 010_HJMainUI names).
namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew { Default, No, Yes, TemplateOnTop, FixedAddRowOnTop, FixedAddRowOnBottom }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
	public enum SelectType { Default, None, Single, Extended }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Deferred, Immediate }
	public enum RowConnectorStyle { Default, None, Dotted, Dashed, Solid }
	public enum ColumnStyle { Default, Edit, Button, DropDown, DropDownList, DropDownValidate, CheckBox }
	public enum ButtonDisplayStyle { OnMouseEnter, Always, OnCellActivate, OnRowActivate }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand }
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
}
