/*
 * A toolbar button that also holds and enumerates the buttons added to it.
 */
using System.Collections;
using System.Collections.Generic;

namespace Meltetix.TouchDraw.Editor.Toolbar
{
	public interface ToolbarGroupButton : ToolbarButton , IEnumerable<ToolbarButton> {
		void AddButton(ToolbarButton button);
	}
}
