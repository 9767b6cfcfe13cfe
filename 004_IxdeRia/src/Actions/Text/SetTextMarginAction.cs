/*
 * Reads, applies and undoes the text margin of a figure and of each Textual figure below it. Each
 * method visits the parent before its children, in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Text
{
    public class SetTextMarginAction : UndoAwareSelectionValueAction<float>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override float GetValue(IxdeRia.Core.Figure aFigure)
        {
            // 0 when no Textual figure is found; otherwise the margin of the last one visited.
            float vValue = default(float);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = t.Margin);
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
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetMargin(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, float aValue)
        {
            List<float> oldValues = new List<float>();
            // In one walk each margin is saved and then replaced by aValue, so the change takes
            // effect here.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(t.Margin);
                                                              t.SetMargin(aValue);
                                                          });

            // A second, identical walk keeps allFigures[i] matched to oldValues[i]. With margins 4
            // and 8, the lists hold the two figures and [4, 8].
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);               
 
            // Undo writes those saved margins back by index to the captured figures. Redo calls
            // SetValueImpl to set aValue on the current tree.
            DrawingView.AddUndoRedo("Set Text Margin", () =>
                                                      {
                                                          int count = 0;
                                                          foreach (var figure in allFigures)
                                                          {
                                                              figure.SetMargin(oldValues[count]);
                                                              count++;
                                                          }
                                                      },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
