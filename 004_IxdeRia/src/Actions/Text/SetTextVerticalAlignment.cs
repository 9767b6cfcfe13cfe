/*
 * Reads, applies and undoes the vertical text alignment of a figure and of all Textual figures
 * under it. Each walk visits a parent before its children, in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Text
{
    public class SetTextVerticalAlignment : UndoAwareSelectionValueAction<EWVerticalAlignment>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override EWVerticalAlignment GetValue(IxdeRia.Core.Figure aFigure)
        {
            // The enum's zero value when no Textual figure is found; otherwise the alignment of
            // the last figure visited.
            EWVerticalAlignment vValue = default(EWVerticalAlignment);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = t.VerticalAlignment);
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

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, EWVerticalAlignment aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetVerticalAlignment(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, EWVerticalAlignment aValue)
        {
            List<EWVerticalAlignment> oldValues = new List<EWVerticalAlignment>();
            // Each figure's old alignment is saved just before aValue replaces it, so registering
            // the undo also makes the change.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(t.VerticalAlignment);
                                                              t.SetVerticalAlignment(aValue);
                                                          });

            // The tree is walked in the same order as above. As long as it did not change in
            // between, allFigures and oldValues have equal length and matching indexes.
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);

            // Undo restores each figure to the alignment saved for it, not to one common value.
            // Redo reapplies aValue by walking aFigure at redo time.
            DrawingView.AddUndoRedo("Set Text Vertical Alignment",
                                      () =>
                                          {
                                              int count = 0;
                                              foreach (var figure in allFigures)
                                              {
                                                  figure.SetVerticalAlignment(oldValues[count]);
                                                  count++;
                                              }
                                          },
                                      () => SetValueImpl(aFigure, aValue));
        }
    }
}
