/*
 * Reads, applies and undoes the font name on a figure and on every Textual figure below it. Each
 * method walks the tree parent first, then children in list order.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Text
{
    public class SetFontAction : UndoAwareSelectionValueAction<string>
    {
        /// <summary>
        /// The value of the last text figure found in aFigure.
        /// </summary>
        protected override string GetValue(IxdeRia.Core.Figure aFigure)
        {
            // Null when no Textual figure is found, because string defaults to null; otherwise the
            // last visited name wins.
            string vValue = default(string);
            aFigure.VisitAllSubFiguresOfType<Textual>(t => vValue = t.FontName);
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

        protected override void SetValueImpl(IxdeRia.Core.Figure aFigure, string aValue)
        {
            aFigure.VisitAllSubFiguresOfType<Textual>(t => t.SetFontName(aValue));
        }

        protected override void RegisterUndo(IxdeRia.Core.Figure aFigure, string aValue)
        {
            List<string> oldValues = new List<string>();
            // Saving and applying happen in the same visit: each figure gets aValue right after
            // its old name is stored.
            aFigure.VisitAllSubFiguresOfType<Textual>(t =>
                                                          {
                                                              oldValues.Add(t.FontName);
                                                              t.SetFontName(aValue);
                                                          });

            // A second walk over the same tree lists the figures in the order the names were
            // saved, which the undo's index relies on.
            IList<Textual> allFigures = new List<Textual>();
            aFigure.VisitAllSubFiguresOfType<Textual>(allFigures.Add);

            // Undo gives each listed figure back its own saved name, so two figures with different
            // fonts return to their different fonts. Redo reapplies aValue to the tree as it is
            // then.
            DrawingView.AddUndoRedo("Set Font", () =>
                                                    {
                                                        int count = 0;
                                                        foreach (var figure in allFigures)
                                                        {
                                                            figure.SetFontName(oldValues[count]);
                                                            count++;
                                                        }
                                                    },
                                    () => SetValueImpl(aFigure, aValue));
        }
    }
}
