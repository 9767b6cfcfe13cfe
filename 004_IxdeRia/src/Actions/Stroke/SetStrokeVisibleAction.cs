/*
 * Reads, applies and undoes stroke visibility on a figure and on each Stroked figure nested in it.
 * Each walk visits the parent first, then its children in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Stroke
{
    public class SetStrokeVisibleAction : UndoAwareSelectionValueAction<bool>
    {
        /// <summary>
        /// The value of the last stroked figure found in aFigure.
        /// </summary>
        protected override bool GetValue(IxdeRia.Core.Figure aFigure)
        {
            // False when the tree has no Stroked figure. Otherwise the last one visited decides,
            // so a group whose children are visible then hidden reports false.
            bool vValue = default(bool);
            aFigure.VisitAllSubFiguresOfType<Stroked>(t => vValue = t.StrokeVisible);
            return vValue;
        }

        /// <summary>
        /// True when aFigure is, or holds, a stroked figure.
        /// </summary>
        protected override bool IsInstance(IxdeRia.Core.Figure aFigure)
        {
            bool vFound = false;
            aFigure.VisitAllSubFiguresOfType<Stroked>(t => vFound = true);
            return vFound;
        }

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, bool aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Stroked>(t => t.SetStrokeVisible(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, bool aValue)
        {
            List<bool> oldValues = new List<bool>();
            // One walk both records every old flag and sets aValue, so the change is made here,
            // before the undo entry exists.
            aFigure.VisitAllSubFiguresOfType<Stroked>(t =>
                                                          {
                                                              oldValues.Add(t.StrokeVisible);
                                                              t.SetStrokeVisible(aValue);
                                                          });

            // The same walk order again pairs allFigures[i] with oldValues[i]. A group with
            // children A and B gives [A, B] and their two old flags.
            IList<Stroked> allFigures = new List<Stroked>();
            aFigure.VisitAllSubFiguresOfType<Stroked>(allFigures.Add);

            // Undo resets each captured figure to its own old flag, not to one shared value. Redo
            // reapplies aValue through SetValueImpl.
            DrawingView.AddUndoRedo("Set Stroke Visible", () =>
                                                      {
                                                          int count = 0;
                                                          foreach (var figure in allFigures)
                                                          {
                                                              figure.SetStrokeVisible(oldValues[count]);
                                                              count++;
                                                          }
                                                      },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
