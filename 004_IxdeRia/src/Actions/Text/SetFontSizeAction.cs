/*
 * Reads, applies and undoes the font size of a figure and of every Textual figure it holds. Each
 * walk visits the parent first, then each child in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Text
{
    public class SetFontSizeAction : UndoAwareSelectionValueAction<float>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override float GetValue(IxdeRia.Core.Figure aFigure)
        {
            // 0 when there is no Textual figure; with sizes 12 then 18 in visit order, the result
            // is 18.
            float vValue = default(float);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = t.FontSize);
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

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, float aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetFontSize(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, float aValue)
        {
            List<float> oldValues = new List<float>();
            // Records each old size and sets aValue in one walk, so the figures are resized before
            // the undo entry is registered.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(t.FontSize);
                                                              t.SetFontSize(aValue);
                                                          });

            // The second walk repeats the order of the first, which lets the undo pair
            // allFigures[i] with oldValues[i].
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);               

            // With saved sizes [12, 18], undo gives the first listed figure 12 and the second 18.
            // Redo walks aFigure again to apply aValue.
            DrawingView.AddUndoRedo("Set Font Size",() =>
                                                        {
                                                            int count = 0;
                                                            foreach (var figure in allFigures)
                                                            {
                                                                figure.SetFontSize(oldValues[count]);
                                                                count++;
                                                            }
                                                        },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
