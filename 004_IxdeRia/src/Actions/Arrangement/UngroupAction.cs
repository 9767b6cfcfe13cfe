/*
 * Handles the selected groups in FigureOrder.ByIndex order: each child is moved out of the group
 * into the group's parent, just above the group, and then the emptied group is removed. The old
 * selection is registered for undo first. The new selection is the other selected figures plus all
 * moved children.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Breaks selected groups into their children, which take the group's place and become the
    /// selection. Locked groups are left as they are.
    /// </summary>
    public class UngroupAction : UndoAwareSelectionAction {

        public UngroupAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            List<AbstractGroupFigure> vGroups = FigureOrder.ByIndex(aSelectedFigures).OfType<AbstractGroupFigure>().ToList();
            if (vGroups.Count == 0) {
                return;
            }
            RegisterUndos(aContext);
            List<Figure> vSelection = aSelectedFigures.Where(_ => !vGroups.Contains(_)).ToList();
            foreach (AbstractGroupFigure vGroup in vGroups) {
                CompositeFigure vParent = FigureOrder.ParentOf(vGroup);
                int vIndex = vParent.Figures.IndexOf(vGroup);
                foreach (Figure vFigure in vGroup.Figures.ToList()) {
                    RemoveInPlace(vFigure);
                    vParent.AddFigure(vFigure);
                    // Pre-incrementing puts the first child just above the group and each next one
                    // above the last, keeping their order.
                    vParent.SetIndex(vFigure, ++vIndex);
                    vSelection.Add(vFigure);
                }
                RemoveInPlace(vGroup);
            }
            aContext.ClearSelection();
            vSelection.ForEach(aContext.AddSelection);
        }
    }
}
