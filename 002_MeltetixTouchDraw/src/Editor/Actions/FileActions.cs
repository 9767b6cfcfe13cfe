/*
 * Declares a delegate that makes a clip from a view, and the print-size axes.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace Meltetix.TouchDraw.Editor.Actions
{
    public delegate object CreateClip(DrawingView aDrawingView);
    public enum PrintSizeType { Width, Height }
}
