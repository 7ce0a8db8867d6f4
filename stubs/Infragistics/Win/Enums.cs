// Stands in for the enums of Infragistics NetAdvantage's Infragistics.Win namespace (only the values 010_HJMainUI names).
namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum GradientStyle { None, Default, Vertical, Horizontal, BackwardDiagonal, ForwardDiagonal, Rectangular, VerticalBump, HorizontalBump, VerticalBottomTop, VerticalLeftOffCenter }

	public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel, OpaqueAlphaValue, OutsideSolid }

	public enum HAlign { Default, Left, Center, Right }

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum UIElementButtonStyle { Default, Button3D, ButtonSoft, Flat, FlatBorderless, FlatButton, Borderless, PopupBorderless, VisualStudio2005Button, Office2007RibbonButton, WindowsVista, WindowsVistaButton }

	public enum UIElementBorderStyle { Default, None, Solid, Etched, Raised, RaisedSoft }

	public enum BackHatchStyle { Default, None, Horizontal, Percent20, DarkUpwardDiagonal }

	public enum TextTrimming { Default, None, EllipsisCharacter }

	public enum AlphaBlendMode { Disabled, Optimized, Standard }

	public enum DropDownStyle { Default, DropDown, DropDownList }
}
