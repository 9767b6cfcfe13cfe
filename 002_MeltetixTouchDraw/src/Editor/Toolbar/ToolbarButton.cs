using System;
using System.Windows.Controls;
using Microsoft.Phone.Controls;

namespace Meltetix.TouchDraw.Editor.Toolbar
{
	/// <summary>
	/// A toolbar button that raises StateChanged and passes itself as the argument.
	/// </summary>
	public interface ToolbarButton
	{
		event Action<ToolbarButton> StateChanged;

		string ButtonId { get; }

		/// <summary>
		/// Selection state, which is separate from IsPressed, the pressed state.
		/// </summary>
		ToolbarButtonState ButtonState { get; set; }
		ToolbarButtonGroup ButtonGroup { get; set; }

		bool IsDefault { get; }
		bool IsPressed { get; }
		bool IsNested { get; set; }
	}
}
