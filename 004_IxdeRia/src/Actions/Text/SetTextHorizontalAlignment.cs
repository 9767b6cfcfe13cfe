/*
 * Reads, applies and undoes the horizontal text alignment of a figure and of every Textual figure
 * nested in it. Each walk visits the parent first, then children in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Text
{
    public class SetTextHorizontalAlignment : UndoAwareSelectionValueAction<EWHorizontalAlignment>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override EWHorizontalAlignment GetValue(IxdeRia.Core.Figure aFigure)
        {
            // Left as the enum's zero value when no Textual figure exists; otherwise it is the
            // last visited figure's alignment.
            EWHorizontalAlignment vValue = default(EWHorizontalAlignment);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = t.HorizontalAlignment);
            return vValue;
        }

        /// <summary>
        /// True when aFigure is, or holds, a text figure.
        /// </summary>
        protected override bool IsInstance(IxdeRia.Core.Figure aFigure)
        {
            bool vFound = false;
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vFound = true);
            return vFound;
        }

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, EWHorizontalAlignment aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetHorizontalAlignment(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, EWHorizontalAlignment aValue)
        {
            List<EWHorizontalAlignment> oldValues = new List<EWHorizontalAlignment>();
            // Saving the old alignment and setting aValue happen together for each figure, so this
            // method also performs the change.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(t.HorizontalAlignment);
                                                              t.SetHorizontalAlignment(aValue);
                                                          });

            // A second walk lists the figures. Because the tree is walked the same way, this list
            // lines up with oldValues by index.
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);               

            // Undo sets each captured figure back to its own saved alignment, so mixed alignments
            // are restored. Redo reapplies aValue to whatever aFigure holds at redo time.
            DrawingView.AddUndoRedo("Set Text Horizontal Alignment",
                                      () =>
                                          {
                                              int count = 0;
                                              foreach (var figure in allFigures)
                                              {
                                                  figure.SetHorizontalAlignment(oldValues[count]);
                                                  count++;
                                              }
                                          },
                                      () => SetValueImpl(aFigure, aValue));
        }
    }
}
