/*
 * Reads, applies and undoes the text colour of a figure and of each Textual figure under it.
 * Colours are passed around wrapped in EWPaint and unwrapped with Color when applied.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Actions.Text
{
    public class SetFontColorAction : UndoAwareSelectionValueAction<EWPaint>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override EWPaint GetValue(IxdeRia.Core.Figure aFigure)
        {
            // Keeps default(EWPaint) when no Textual figure is found; otherwise it holds a new
            // EWPaint around the last visited figure's colour.
            EWPaint vValue = default(EWPaint);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = new EWPaint(t.TextFontColor));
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

        /// <summary>
        /// Only the paint's Color reaches the figures.
        /// </summary>
        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, EWPaint aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetFontColor(aValue.Color));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, EWPaint aValue)
        {
            List<EWPaint> oldValues = new List<EWPaint>();
            // The walk wraps each old colour in its own EWPaint before giving the figure aValue's
            // colour, so the change is applied here as well.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(new EWPaint(t.TextFontColor));
                                                              t.SetFontColor(aValue.Color);
                                                          });

            // Collected by a second walk in the same order, so allFigures[i] matches oldValues[i].
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);               

            // Undo unwraps each saved paint and sets that colour back on its figure. Redo calls
            // SetValueImpl, which walks aFigure as it is at redo time.
            DrawingView.AddUndoRedo("Set Font Color", () =>
                                                        {
                                                            int count = 0;
                                                            foreach (var figure in allFigures)
                                                            {
                                                                figure.SetFontColor(oldValues[count].Color);
                                                                count++;
                                                            }
                                                        },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
