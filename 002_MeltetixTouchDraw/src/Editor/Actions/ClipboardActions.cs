/*
 * Delegate types for testing for and fetching local clipboard content, for pasting copies at an
 * offset into a view, and for checking whether paste is enabled.
 */
using Meltetix.Actions;
using IxdeRia.Core;
using IxdeRia.Undo;
using IxdeRia.Graphics;
using IxdeRia.Clipboard;

namespace Meltetix.TouchDraw.Editor.Actions
{
    public delegate bool ClipboardContainsLocalType();
    public delegate ClipboardFigure ClipboardContentsAsLocalType();
    public delegate void PasteDelegate(DrawingView aDrawingView, float aPasteOffsetX, float aPasteOffsetY, int aNumberOfCopies);
    public delegate bool PasteEnabled(DrawingView aDrawingView);
}
