/*
 * Tests that the adjustment actions move, resize, centre, rotate and flip the selected figures,
 * and that one Undo takes each change back. ActionView builds a drawing view holding two
 * rectangles and an oval. Select replaces the selection before an action runs. Box prints bounds
 * as x,y,width,height so that tests can compare strings before and after Undo. The actions get
 * their parameters either from static AdjustmentContext fields or as arguments.
 */
using System.Linq;
using IxdeRia.Actions;
using IxdeRia.Actions.Adjustment;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Actions
{
    /// <summary>A drawing view on a drawing of two rectangles and an oval, for the action tests.</summary>
    internal class ActionView
    {
        public readonly StandardDrawingViewDelegate View = new StyleTestView().View;
        /// <summary>
        /// The arguments are x, y, width and height, as the Box strings in the tests show: First
        /// spans 10 to 50 across and 10 to 30 down.
        /// </summary>
        public readonly RectangleFigure First = new RectangleFigure(10, 10, 40, 20);
        public readonly RectangleFigure Second = new RectangleFigure(100, 50, 20, 30);
        public readonly OvalFigure Third = new OvalFigure(200, 0, 10, 10);

        public ActionView()
        {
            View.Drawing.AddFigure(First);
            View.Drawing.AddFigure(Second);
            View.Drawing.AddFigure(Third);
        }

        /// <summary>
        /// Clearing first makes the arguments the whole selection; returning this lets a test reach
        /// View in the same expression.
        /// </summary>
        public ActionView Select(params Figure[] aFigures)
        {
            View.ClearSelection();
            foreach (Figure vFigure in aFigures)
            {
                View.AddSelection(vFigure);
            }
            return this;
        }

        public void Undo()
        {
            View.UndoManager.Undo();
        }

        public static string Box(Figure aFigure)
        {
            EWRectangle vBounds = aFigure.Bounds;
            return vBounds.x + "," + vBounds.y + "," + vBounds.width + "," + vBounds.height;
        }
    }

    public class AdjustTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test gets its own
        /// drawing and undo history.
        /// </summary>
        private readonly ActionView fixture = new ActionView();

        [Fact]
        public void MoveBySkipsLockedFiguresAndUndoesInOneStep()
        {
            fixture.Second.Locked = true;
            fixture.Select(fixture.First, fixture.Second);
            // These are static, so the test sets both values itself; First should move from 10,10
            // to 15,7 while the locked Second stays put.
            AdjustmentContext.MoveByX = 5;
            AdjustmentContext.MoveByY = -3;

            new MoveByAction().Invoke(fixture.View);

            Assert.Equal("15,7,40,20", ActionView.Box(fixture.First));
            Assert.Equal("100,50,20,30", ActionView.Box(fixture.Second));
            fixture.Undo();
            Assert.Equal("10,10,40,20", ActionView.Box(fixture.First));
        }

        [Fact]
        public void NothingSelectedDisablesTheSelectionActions()
        {
            Assert.False(new MoveByAction().GetEnabled(fixture.View));
            Assert.True(new MoveByAction().GetEnabled(fixture.Select(fixture.First).View));
        }

        [Fact]
        public void AContinuousEditOfAValueUndoesToTheValueBeforeIt()
        {
            fixture.Select(fixture.First, fixture.Second);
            SetWidthAction vAction = new SetWidthAction();

            // A call with false followed by one with true counts as a single edit: one Undo goes
            // back to widths 40 and 20, not to the 60 in between, and leaves Dirty false.
            vAction.SetValue(fixture.View, 60, false);
            vAction.SetValue(fixture.View, 70, true);

            Assert.Equal(70, fixture.First.Width);
            Assert.Equal(70, fixture.Second.Width);
            fixture.Undo();
            Assert.Equal("10,10,40,20", ActionView.Box(fixture.First));
            Assert.Equal("100,50,20,30", ActionView.Box(fixture.Second));
            Assert.False(vAction.Dirty);
        }

        [Fact]
        public void SetCenterCentresEachFigureOnTheValueAndUndoPutsThemBack()
        {
            fixture.Select(fixture.First, fixture.Second);

            // Centring on 100,100 subtracts half of each size: First, 40 by 20, goes to 80,90, and
            // Second, 20 by 30, goes to 90,85.
            new SetCenterAction().SetValue(fixture.View, new EWPoint(100, 100), true);

            Assert.Equal("80,90,40,20", ActionView.Box(fixture.First));
            Assert.Equal("90,85,20,30", ActionView.Box(fixture.Second));
            fixture.Undo();
            Assert.Equal("10,10,40,20", ActionView.Box(fixture.First));
            Assert.Equal("100,50,20,30", ActionView.Box(fixture.Second));
        }

        [Fact]
        public void RotateAndFlipAreUndone()
        {
            fixture.Select(fixture.First);

            new RotateAction(15).Invoke(fixture.View);
            new FlipAction(true).Invoke(fixture.View);

            Assert.Equal(15, fixture.First.Rotation);
            Assert.True(fixture.First.FlippedHorizontal);
            // Rotate and flip are two undo steps, so it takes two Undo calls to bring back
            // rotation 0 and no flip.
            fixture.Undo();
            fixture.Undo();
            Assert.Equal(0, fixture.First.Rotation);
            Assert.False(fixture.First.FlippedHorizontal);
        }
    }
}
