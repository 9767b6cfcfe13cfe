/*
 * Exercises the layer actions on a StyleTestView drawing. Its layers are rendered as one string,
 * which is compared before an action, after it, after one undo and after one redo. The fixture
 * fields give every test the same rectangle and oval, and ThreeLayers builds the starting stack
 * each test relies on, with the middle layer left active. Each action takes the view as its
 * context and records itself on the view's undo stack, so a single Undo call restores the earlier
 * string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IxdeRia.Actions.Layers;
using IxdeRia.Core;
using IxdeRia.Figures;
using Xunit;

namespace Program.Tests.Actions
{
    /// <summary>
    /// Puts the class in the xUnit collection named Console output, so these tests never run in
    /// parallel with the other classes in that collection.
    /// </summary>
    [Collection("Console output")]
    public class LayerActionTests
    {
        /// <summary>
        /// xUnit builds the class anew for each test method, so every test gets its own view and
        /// its own two figures.
        /// </summary>
        private readonly StyleTestView test = new StyleTestView();
        private readonly RectangleFigure bottom = new RectangleFigure(0, 0, 10, 10);
        private readonly OvalFigure top = new OvalFigure(20, 0, 10, 10);

        /// <summary>Layers bottom first, each as its name and the types of its figures.</summary>
        private string Layers()
        {
            // For the three-layer stack this gives "Layer 1:RectangleFigure | Layer 2:OvalFigure |
            // Layer 3: active 2". An empty layer leaves nothing after its colon, and the active
            // layer is printed as its index.
            return string.Join(" | ", test.Drawing.Layers.Select(_ => _.Name + ":" + string.Join(",", _.Figures.Select(f => f.GetType().Name))))
                + " active " + test.Drawing.ActiveLayer;
        }

        /// <summary>Runs the action, then checks that one undo gives the layers back and redo its result.</summary>
        private void InvokeUndoRedo(Action aAction, string aExpected)
        {
            // Taken before the action, so that undo must return exactly the same names, order,
            // contents and active index.
            string vBefore = Layers();
            aAction();
            Assert.Equal(aExpected, Layers());
            // Only one undo step is taken, so each action must be recorded as a single undoable
            // edit.
            test.Undo.Undo();
            Assert.Equal(vBefore, Layers());
            test.Undo.Redo();
            Assert.Equal(aExpected, Layers());
        }

        /// <summary>Three layers: the bottom one with a rectangle, the middle one with an oval, an empty top one.</summary>
        private void ThreeLayers()
        {
            // The rectangle goes on the layer that is active at the start. Each AddLayerAction
            // then adds a layer above and makes it active, so the oval lands on the second layer
            // and the third stays empty.
            test.Drawing.AddFigure(bottom);
            new AddLayerAction().Invoke(test.View);
            test.Drawing.AddFigure(top);
            new AddLayerAction().Invoke(test.View);
            Assert.Equal("Layer 1:RectangleFigure | Layer 2:OvalFigure | Layer 3: active 2", Layers());
        }

        [Fact]
        public void AddDeleteAndDuplicateLayers()
        {
            ThreeLayers();
            // Index 1 is the middle layer, the one holding the oval.
            test.Drawing.ActiveLayer = 1;
            // Deleting it leaves Layer 3 with its name unchanged, and the active index stays 1,
            // now pointing at Layer 3.
            InvokeUndoRedo(() => new DeleteLayerAction().Invoke(test.View), "Layer 1:RectangleFigure | Layer 3: active 1");
            // This undo brings the middle layer back, so the duplicate starts from the same three
            // layers.
            test.Undo.Undo();
            // Keyed by short type name, here "Layer" and "OvalFigure", the two types the copied
            // layer is made of.
            Dictionary<string, Type> vTypes = new[] { typeof(Layer), typeof(OvalFigure) }.ToDictionary(_ => _.Name);
            // The copy keeps the name Layer 2 and is inserted just above the original. The active
            // index stays 2, which now points at the copy.
            InvokeUndoRedo(() => new DuplicateLayerAction(vTypes).Invoke(test.View), "Layer 1:RectangleFigure | Layer 2:OvalFigure | Layer 2:OvalFigure | Layer 3: active 2");
            // Index 2 is the copy. Its oval must be a new object with the same bounds, not the
            // original figure shared between two layers.
            Assert.NotSame(top, test.Drawing.Layers[2].Figures[0]);
            Assert.Equal(top.Bounds.ToString(), test.Drawing.Layers[2].Figures[0].Bounds.ToString());
        }

        [Fact]
        public void MergeAndMoveLayersKeepTheDrawingOrder()
        {
            ThreeLayers();
            test.Drawing.ActiveLayer = 1;
            // Merging down appends the oval after the rectangle on the lower layer, which keeps
            // its name, and moves the active index down to 0.
            InvokeUndoRedo(() => new MergeLayerDownAction().Invoke(test.View), "Layer 1:RectangleFigure,OvalFigure | Layer 3: active 0");
            test.Undo.Undo();
            // Merging up absorbs the empty Layer 3. The result keeps the name Layer 2, and the
            // active index stays 1.
            InvokeUndoRedo(() => new MergeLayerUpAction().Invoke(test.View), "Layer 1:RectangleFigure | Layer 2:OvalFigure active 1");
            test.Undo.Undo();
            // Merging all keeps the bottom layer's name and its figures in drawing order, bottom
            // first.
            InvokeUndoRedo(() => new MergeAllLayers().Invoke(test.View), "Layer 1:RectangleFigure,OvalFigure active 0");
            test.Undo.Undo();
            // Moving up swaps the active layer with the one above, and the active index follows it
            // to 2.
            InvokeUndoRedo(() => new MoveLayerUpAction().Invoke(test.View), "Layer 1:RectangleFigure | Layer 3: | Layer 2:OvalFigure active 2");
            test.Undo.Undo();
            // Moving down swaps it with Layer 1, and the active index follows it to 0.
            InvokeUndoRedo(() => new MoveLayerDownAction().Invoke(test.View), "Layer 2:OvalFigure | Layer 1:RectangleFigure | Layer 3: active 0");
            test.Undo.Undo();
            // The selected oval is the figure moved, and 2 is the index of the target layer. The
            // active index stays 1, on the layer the oval left.
            test.View.AddSelection(top);
            InvokeUndoRedo(() => new MoveToLayerAction(2).Invoke(test.View), "Layer 1:RectangleFigure | Layer 2: | Layer 3:OvalFigure active 1");
        }

        [Fact]
        public void LayerFlagsAreSetOnTheActiveLayer()
        {
            ThreeLayers();
            // Held before the actions run. Index 2 is the active layer ThreeLayers leaves, so each
            // flag action must change this very object.
            Layer vLayer = test.Drawing.Layers[2];
            new LayerLockingAction(true).Invoke(test.View);
            new LayerVisibilityAction(false).Invoke(test.View);
            new BackgroundLayerAction().Invoke(test.View);
            Assert.True(vLayer.Locked && !vLayer.Visible && vLayer.Background);
            // Three undos, one per action, so each flag change must be its own undo step.
            test.Undo.Undo();
            test.Undo.Undo();
            test.Undo.Undo();
            Assert.True(!vLayer.Locked && vLayer.Visible && !vLayer.Background);
        }
    }
}
