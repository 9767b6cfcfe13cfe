/*
 * Reads, applies and undoes the stroke width of a figure and of every Stroked figure under it, for
 * the selection-value action base. Each method walks the tree with VisitAllSubFiguresOfType: the
 * parent first, then its children in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Stroke
{
    public class SetStrokeSizeAction : UndoAwareSelectionValueAction<float>
    {
        /// <summary>
        /// The value of the last stroked figure found in aFigure.
        /// </summary>
        protected override float GetValue(IxdeRia.Core.Figure aFigure)
        {
            // Stays 0 when no Stroked figure is found. Each visit overwrites it, so a group
            // holding widths 1 then 3 reports 3.
            float vValue = default(float);
            aFigure.VisitAllSubFiguresOfType<Stroked>(t => vValue = t.StrokeSize);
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

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, float aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Stroked>(t => t.SetStrokeSize(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, float aValue)
        {
            List<float> oldValues = new List<float>();
            // This pass saves each old width and also applies aValue, so the new width is already
            // shown when the undo entry is added.
            aFigure.VisitAllSubFiguresOfType<Stroked>(t =>
                                                          {
                                                              oldValues.Add(t.StrokeSize);
                                                              t.SetStrokeSize(aValue);
                                                          });

            // Walking the unchanged tree again gives the same order, so allFigures[i] is the
            // figure whose old width is oldValues[i].
            IList<Stroked> allFigures = new List<Stroked>();
            aFigure.VisitAllSubFiguresOfType<Stroked>(allFigures.Add);

            // Undo puts the saved widths back on the captured figures by index. Redo walks aFigure
            // afresh, so it reaches whatever is under it at that time.
            DrawingView.AddUndoRedo("Set Stroke Size", () =>
                                                       {
                                                           int count = 0;
                                                           foreach (var figure in allFigures)
                                                           {
                                                               figure.SetStrokeSize(oldValues[count]);
                                                               count++;
                                                           }
                                                       },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
