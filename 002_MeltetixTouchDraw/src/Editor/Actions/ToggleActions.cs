using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor.Generic;
using IxdeRia.Document;

using IxdeRia.Tools;
using Meltetix.TouchDraw.Editor.Dimensions;
using Meltetix.TouchDraw.Figures;
using Meltetix.TouchDraw.Printing;
using Meltetix.WindowsPhone;
using IxdeRia.Figures;
using Meltetix.TouchDraw.Editor.Callouts;
using Meltetix.TouchDraw.Vector.Handles;
using Meltetix.TouchDraw.Vector;
using Meltetix.TouchDraw.Gradients;
using IxdeRia.Figures.Handles;
using IxdeRia.Gradients;
using IxdeRia.Attribute;
using Meltetix.TouchDraw.Editor.Command;
using IxdeRia.Decorations;
using Meltetix.TouchDraw.Library;
using Meltetix.TouchDraw.Editor.Command;
using IxdeRia.Rotation;
using Meltetix.TouchDraw.Editor.CreationTools;
using IxdeRia.Tools;
using Meltetix.TouchDraw.Start;

namespace Meltetix.TouchDraw.Editor.Actions
{
	/// <summary>
	/// Identifies which page margin a setting applies to.
	/// </summary>
	public enum MarginType { Top, Left, Bottom, Right }
}

namespace Meltetix.TouchDraw.Editor
{
	/// <summary>
	/// When handles are shown: always, hidden for paths, or only for the active figure.
	/// </summary>
	public enum HandlePolicy { SHOW_ALWAYS, HIDE_FOR_PATHS, SHOW_ACTIVE }
}
