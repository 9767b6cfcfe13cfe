using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Figures.Handles;
using IxdeRia.Graphics;
using IxdeRia.Localization;
using IxdeRia.Service;
using Meltetix.TouchDraw.Core;
using Meltetix.TouchDraw.Editor;
using Meltetix.TouchDraw.Editor.Callouts;
using Meltetix.TouchDraw.Editor.Coloring;
using Meltetix.TouchDraw.Editor.Commands;
using Meltetix.TouchDraw.Editor.Dimensions;
using Meltetix.TouchDraw.Editor.Generic;
using Meltetix.TouchDraw.Editor.Handle;
using Meltetix.TouchDraw.Gradients;
using Meltetix.TouchDraw.Propagation;
using Meltetix.TouchDraw.Vector;
using Meltetix.TouchDraw.Vector.Handles;
using Meltetix.WindowsPhone.Models;
using IxdeRia.Undo;
using IxdeRia.Rotation;
using IxdeRia.CoreGraphics;

namespace Meltetix.TouchDraw.Figures
{
	/// <summary>
	/// Raised with the drawing that changed and the event details.
	/// </summary>
	public delegate void DrawingEventHandler(TDDrawing aDrawing, TDDrawingEvent aEventArgs);
	/// <summary>
	/// Name changes are the only event type defined.
	/// </summary>
	public enum TDDrawingEventType { NAME_CHANGED }
}
