namespace Meltetix.TouchDraw.Editor.Toolbar
{
	/// <summary>
	/// Sticky is a third state alongside Normal and Selected; Down and StickyPressed show a
	/// finger on the button.
	/// </summary>
	public enum ToolbarButtonState { Normal, Selected, Sticky, Down, StickyPressed }
}
