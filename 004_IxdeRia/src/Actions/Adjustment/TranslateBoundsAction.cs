/*
 * GetValueFromSelection unions the bounds of the figures taking part, and SetValueForSelection
 * maps each of them from that union onto the given rectangle. The composite value base fixes the
 * figures at the first value of an edit and also stores their bounds for undo.
 * TranslateWidthAction and TranslateHeightAction call GetValue and SetValue here.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Applies one rectangle to the whole selection as a group: the value is the new bounds of the
    /// figures together, and each figure is moved and sized with them.
    /// </summary>
    public class TranslateBoundsAction : UndoAwareSelectionCompositeValueAction<EWRectangle> {

        public TranslateBoundsAction() {
        }

        protected override EWRectangle GetValueFromSelection(IEnumerable<Figure> aSelectedFigures) {
            EWRectangle vBounds = null;
            foreach (Figure vFigure in aSelectedFigures) {
                vBounds = vBounds == null ? vFigure.Bounds.Clone() : vBounds.Union(vFigure.Bounds);
            }
            // An empty selection gives EWRectangle.Create() rather than null.
            return vBounds ?? EWRectangle.Create();
        }

        protected override EWRectangle GetValueForUndo(Figure aFigure) {
            return aFigure.Bounds.Clone();
        }

        protected override bool IsInstance(Figure aFigure) {
            return aFigure is SizeableFromBounds;
        }

        protected override bool IsToolApplicable(DrawingView aDrawingView, IEnumerable<Figure> aSelectedFigures) {
            return aSelectedFigures.Any(IsInstance);
        }

        /// <summary>
        /// A side of zero length keeps the scale of that axis.
        /// </summary>
        protected override void SetValueForSelection(IEnumerable<Figure> aSelectedFigures, EWRectangle aValue) {
            // Read afresh on each call, so within an edit each value is mapped from where the last
            // one left the figures.
            EWRectangle vFrom = GetValueFromSelection(aSelectedFigures);
            float vScaleX = vFrom.width == 0 ? 1 : aValue.width / vFrom.width;
            float vScaleY = vFrom.height == 0 ? 1 : aValue.height / vFrom.height;
            // Offsets from the block's corner are scaled: block (0,0,100,50) set to (10,10,200,50)
            // takes a figure at (50,0,50,50) to (110,10,100,50).
            foreach (Figure vFigure in aSelectedFigures) {
                EWRectangle vBounds = vFigure.Bounds;
                ((SizeableFromBounds) vFigure).SetBounds(EWRectangle.FromLTWH(
                    aValue.x + (vBounds.x - vFrom.x) * vScaleX,
                    aValue.y + (vBounds.y - vFrom.y) * vScaleY,
                    vBounds.width * vScaleX,
                    vBounds.height * vScaleY));
            }
        }

        protected override void RegisterUndo(Figure aFigure, object aValue) {
            EWRectangle vValue = (EWRectangle) aValue;
            aFigure.RegisterUndo((SizeableFromBounds) aFigure, _ => _.SetBounds(vValue));
        }            
    }
}
