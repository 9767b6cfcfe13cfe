namespace Meltetix.TouchDraw.Editor.Toolbar
{
	/// <summary>
	/// Sticky is a third state alongside NotSelected and Selected.
	/// </summary>
	public enum ToolbarButtonState { NotSelected, Selected, Sticky }
}
