// Stands in for Infragistics NetAdvantage's UI elements (Infragistics.Win.UIElement, UIElementEventArgs): a grid
// reports the part under the mouse; callers compare its ToString() (the type's full name).
using System;

namespace Infragistics.Win
{
	public class UIElement { }

	/// <summary>The text part of a grid cell.</summary>
	public class EditorWithTextDisplayTextUIElement : UIElement { }

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element) { Element = element; }
		public UIElement Element { get; private set; }
	}
}
