using System;
using IxdeRia.Graphics;

namespace Meltetix.TouchDraw.Editor.Toolbar
{
	/// <summary>
	/// A toolbar button that raises StateChanged and passes itself as the argument.
	/// </summary>
	public interface ToolbarButton
	{
		event Action<ToolbarButton> StateChanged;

		/// <summary>
		/// Raised when the button is chosen, which makes it the active button of its group.
		/// </summary>
		event Action<ToolbarButton> BecameActive;

		string ButtonId { get; }

		/// <summary>
		/// Selection state, which is separate from IsPressed, the pressed state.
		/// </summary>
		ToolbarButtonState State { get; set; }
		ToolbarButtonGroup ButtonGroup { get; set; }

		bool IsDefault { get; }
		bool IsPressed { get; }
		bool IsNested { get; set; }

		/// <summary>
		/// The colours the button gives its tool's figures; null keeps the figure's own.
		/// </summary>
		EWColor StrokeColor { get; }
		EWColor FillColor { get; }

		ToolbarButtonImage ButtonImage { get; }
	}
}
