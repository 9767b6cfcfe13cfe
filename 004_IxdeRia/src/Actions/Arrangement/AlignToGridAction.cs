using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Figures;

namespace IxdeRia.Actions.Arrangement {
    /// <summary>
    /// Snaps the selection using a PointConstrainer, given through the constructor or the setter.
    /// </summary>
    public class AlignToGridAction : UndoAwareMoveOrResizeAction {
        private PointConstrainer pointContrainer;

        public AlignToGridAction() {
        }

        public AlignToGridAction(PointConstrainer aPointConstrainer) {
        }

        public PointConstrainer PointConstrainer {
            set { pointContrainer = value; }
        }

        protected override void InvokeImpl(DrawingView aDrawingView, List<Figure> aSelectedFigures) {
        }
    }
}
