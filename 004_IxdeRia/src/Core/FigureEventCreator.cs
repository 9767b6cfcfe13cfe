/*
 * Builds the FigureEvent objects that figures raise when something about them changes. Plain
 * events carry a type plus a value, such as a point with an index or the figure whose highlight
 * changed. Undoable events instead carry a closure that captures the earlier value. When run
 * against a figure, that closure casts the figure to the interface owning the property and writes
 * the earlier value back. The figure arrives as the closure's argument rather than being captured,
 * so it must implement the cast interface or the cast throws InvalidCastException.
 */
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Lines;

namespace IxdeRia.Core
{
    /// <summary>
    /// Builds the events figures fire when a value changes. The undoable ones hold the replaced
    /// value and put it back on undo.
    /// </summary>
    public static class FigureEventCreator
    {
        /// <summary>
        /// The point travels as object, so a listener casts it back according to aEventType; aIndex
        /// is carried as given.
        /// </summary>
        public static FigureEvent CreatePointEventWith(FigureEventType aEventType, object aPoint, int aIndex)
        {
            return new FigureEvent(aEventType, aPoint, aIndex);
        }

        public static FigureEvent CreateHighlightChanged(Figure aFigure)
        {
            return new FigureEvent(FigureEventType.HIGHLIGHT_CHANGED, aFigure);
        }

        public static FigureEvent CreateBounds(EWRectangle aOriginalBounds)
        {
            // The rectangle is captured by reference and not copied here, so changing it later
            // changes what undo restores; the figure must implement SizeableFromBounds.
            return new FigureUndoableEvent(_ => ((SizeableFromBounds)_).SetBounds(aOriginalBounds));
        }

        public static FigureEvent CreateScaleUndoableEvent(float aFactor, Figure aFigure)
        {
            // Undo scales by the reciprocal, so a change by a factor of 2 is undone with 0.5; the
            // second argument to Scale is always true here.
            return new FigureUndoableEvent(_ => ((Scalable)_).Scale(1f / aFactor, true));
        }

        public static FigureEvent CreateTransformUndoableEvent(EWAffineTransformStack aInverse)
        {
            // The caller supplies a transform that is already inverted; undo only applies it and
            // inverts nothing itself.
            return new FigureUndoableEvent(_ => ((Transformable)_).Transform(aInverse));
        }

        /// <summary>
        /// A flip is undone by flipping again and moving back to where the figure began: aOrigin
        /// is its earlier left (or top) edge.
        /// </summary>
        public static FigureEvent CreateMirroUndoableEvent(Mirror aMirror, float aOrigin)
        {
            return new FigureUndoableEvent(_ =>
            {
                // Example: a figure whose left edge was 10 is flipped, and after the undo flip its
                // X is 40; it then moves by 10 − 40 = −30, so X is back at 10. Any value other
                // than HORIZONTAL takes the vertical branch.
                if (aMirror == Mirror.HORIZONTAL)
                {
                    ((Flippable)_).FlipHorizontal();
                    _.Move(aOrigin - _.X, 0);
                }
                else
                {
                    ((Flippable)_).FlipVertical();
                    _.Move(0, aOrigin - _.Y);
                }
            });
        }

        public static FigureEvent CreateTextUndoableEvent(string aOriginal, Textual aFigure)
        {
            // The text, font, colour, margin, alignment and expand methods below all follow one
            // pattern: capture the earlier value, then on undo write it back through the Textual
            // setter.
            return new FigureUndoableEvent(_ => ((Textual)_).TextContent = aOriginal);
        }

        public static FigureEvent CreateFontNameUndoableEvent(string aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).FontName = aOriginal);
        }

        public static FigureEvent CreateFontSizeUndoableEvent(float aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).FontSize = aOriginal);
        }

        public static FigureEvent CreateTextFontColorUndoableEvent(EWColor aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).TextFontColor = aOriginal);
        }

        public static FigureEvent CreateMarginUndoableEvent(float aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).Margin = aOriginal);
        }

        public static FigureEvent CreateHorizontalAlignmentUndoableEvent(EWHorizontalAlignment aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).HorizontalAlignment = aOriginal);
        }

        public static FigureEvent CreateVerticalAlignmentUndoableEvent(EWVerticalAlignment aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).VerticalAlignment = aOriginal);
        }

        public static FigureEvent CreateExpandVariablesUndoableEvent(bool aOriginal, Textual aFigure)
        {
            return new FigureUndoableEvent(_ => ((Textual)_).ExpandVariables = aOriginal);
        }

        public static FigureEvent CreateStrokeVisibleUndoableEvent(bool aOriginal, Stroked aFigure)
        {
            return new FigureUndoableEvent(_ => ((Stroked)_).StrokeVisible = aOriginal);
        }

        public static FigureEvent CreateStrokeLocationUndoableEvent(EWStrokeLocation aOriginal, StrokedShape aFigure)
        {
            // This one casts to StrokedShape rather than Stroked, so only shapes that expose a
            // stroke location can be undone with it.
            return new FigureUndoableEvent(_ => ((StrokedShape)_).StrokeLocation = aOriginal);
        }

        public static FigureEvent CreateDecorationStartUndoableEvent(LineDecoration aOriginal, PathLineFigure aFigure)
        {
            return new FigureUndoableEvent(_ => ((PathLineFigure)_).StartDecoration = aOriginal);
        }

        /// <summary>
        /// This overload is picked by a float argument and restores the decoration's scale; the
        /// LineDecoration overload above restores the decoration itself.
        /// </summary>
        public static FigureEvent CreateDecorationStartUndoableEvent(float aOriginalScale, PathLineFigure aFigure)
        {
            return new FigureUndoableEvent(_ => ((PathLineFigure)_).StartDecorationScale = aOriginalScale);
        }

        public static FigureEvent CreateDecorationEndUndoableEvent(LineDecoration aOriginal, PathLineFigure aFigure)
        {
            return new FigureUndoableEvent(_ => ((PathLineFigure)_).EndDecoration = aOriginal);
        }

        public static FigureEvent CreateDecorationEndUndoableEvent(float aOriginalScale, PathLineFigure aFigure)
        {
            return new FigureUndoableEvent(_ => ((PathLineFigure)_).EndDecorationScale = aOriginalScale);
        }

        public static FigureEvent CreateConnectionEndUndoableEvent(ConnectionPoint aOriginal, Connection aFigure)
        {
            return new FigureUndoableEvent(_ => ((Connection)_).End = aOriginal);
        }

        /// <summary>
        /// Reports a new free start point; the attachment change fired with it is what undo
        /// restores.
        /// </summary>
        public static FigureEvent CreateStartUndoableEvent(EWImmutablePoint aPoint, Connection aFigure)
        {
            // Index 1 marks the start point, while CreateEndUndoableEvent uses 2, so listeners
            // tell the two ends apart by this index; no undo closure is attached here.
            return new FigureEvent(FigureEventType.POINTS_CHANGED, aPoint, 1);
        }

        public static FigureEvent CreateEndUndoableEvent(EWImmutablePoint aPoint, Connection aFigure)
        {
            // Counterpart for the end point, using index 2 and likewise a plain POINTS_CHANGED
            // event.
            return new FigureEvent(FigureEventType.POINTS_CHANGED, aPoint, 2);
        }
    }
}
