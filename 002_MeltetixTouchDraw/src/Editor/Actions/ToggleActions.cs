/*
 * Declares the margin sides and the handle policies.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo;
using IxdeRia.Graphics;
using IxdeRia.Document;

using IxdeRia.Tools;
using Meltetix.TouchDraw.Figures;
using IxdeRia.Figures;
using IxdeRia.Decorations;
using Meltetix.TouchDraw.Library;
using IxdeRia.Tools;

namespace Meltetix.TouchDraw.Editor.Actions
{
	public enum MarginType { Top, Left, Bottom, Right }
}

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// In HandlesOf, SHOW_ACTIVE shows handles only on the last selected figure, and HIDE_FOR_PATHS
	/// hides them on path figures.
	/// </summary>
	public enum HandlePolicy { SHOW_ALWAYS, HIDE_FOR_PATHS, SHOW_ACTIVE }
}
