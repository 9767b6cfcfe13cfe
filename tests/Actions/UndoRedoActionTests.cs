/*
 * Runs undo and redo either as window actions given a DrawingWindow, or as view actions given the
 * view itself. Both are run against one opacity change recorded on the view's undo stack.
 */
using IxdeRia;
using IxdeRia.Actions.Misc;
using IxdeRia.Actions.Undo;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Actions;
using Meltetix.TouchDraw.Editor.Actions;
using Xunit;

namespace Program.Tests.Actions
{
    [Collection("Console output")]
    public class UndoRedoActionTests
    {
        /// <summary>
        /// A minimal DrawingWindow whose GetView returns the view set in its field, so the window
        /// actions reach the test's view.
        /// </summary>
        private class Window : DrawingWindow
        {
            public DrawingView View;
            public DrawingView GetView() { return View; }
        }

        /// <summary>
        /// Redo with nothing undone leaves the change; undo takes it back and redo puts it again,
        /// through the window actions of 004 and the view actions of 002.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void UndoUndoesAndRedoRedoes(bool aThroughWindow)
        {
            StyleTestView vTest = new StyleTestView();
            RectangleFigure vBox = vTest.Add(new RectangleFigure(0, 0, 10, 10));
            float vBefore = vBox.Opacity;
            // Recorded as one undo step that takes the opacity from vBefore to 0.25.
            new SetOpacityAction().SetValue(vTest.View, 0.25f, true);
            object vContext = aThroughWindow ? new Window { View = vTest.View } : (object) vTest.View;
            ContextualAction vUndo = aThroughWindow ? new DrawingViewUndoAction() : new UndoAction();
            ContextualAction vRedo = aThroughWindow ? new DrawingViewRedoAction() : new RedoAction();

            // Nothing is undone yet, so redo must leave 0.25 in place.
            vRedo.Invoke(vContext);
            Assert.Equal(0.25f, vBox.Opacity);
            // Undo and redo then move the figure back and forth between the two values.
            vUndo.Invoke(vContext);
            Assert.Equal(vBefore, vBox.Opacity);
            vRedo.Invoke(vContext);
            Assert.Equal(0.25f, vBox.Opacity);
        }
    }
}
