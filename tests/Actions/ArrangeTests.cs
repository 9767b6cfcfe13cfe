/*
 * Tests the arrangement actions on the ActionView fixture: how many selected figures each action
 * needs before it is enabled, where it puts the figures, and that Undo restores their former
 * positions, sizes and lock state.
 */
using IxdeRia.Actions.Arrangement;
using IxdeRia.Core;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Actions
{
    public class ArrangeTests
    {
        private readonly ActionView fixture = new ActionView();

        [Fact]
        public void AlignLeftNeedsTwoFiguresAndIsUndone()
        {
            AlignLeftAction vAction = new AlignLeftAction();
            // With one figure selected, alignment is disabled; with two, Second moves to First's
            // left edge at 10.
            Assert.False(vAction.GetEnabled(fixture.Select(fixture.First).View));

            vAction.Invoke(fixture.Select(fixture.First, fixture.Second).View);

            Assert.Equal(10, fixture.Second.X);
            fixture.Undo();
            Assert.Equal(100, fixture.Second.X);
        }

        [Fact]
        public void DistributeEqualsTheGapsAndNeedsThreeFigures()
        {
            DistributeAction vAction = new DistributeAction(DistributionType.Horizontal);
            Assert.False(vAction.GetEnabled(fixture.Select(fixture.First, fixture.Second).View));

            // The figures are selected in the order Third, First, Second. The expected 115 is 50 +
            // (150 - 20) / 2: First's right edge plus an equal gap of 65 before Second.
            vAction.Invoke(fixture.Select(fixture.Third, fixture.First, fixture.Second).View);

            // 10..50 and 200..210 stay; the 20 wide figure sits in the middle of the 150 between.
            Assert.Equal(115, fixture.Second.X);
            Assert.Equal(10, fixture.First.X);
            fixture.Undo();
            Assert.Equal(100, fixture.Second.X);
        }

        [Fact]
        public void PackLeavesNoOverlapAndIsUndone()
        {
            // This is static, so the test sets it; with no padding, packed figures may touch but
            // must not overlap.
            ArrangementContext.PackPadding = 0;
            new PackAction().Invoke(fixture.Select(fixture.First, fixture.Second, fixture.Third).View);

            EWRectangle vA = fixture.First.Bounds, vB = fixture.Second.Bounds;
            // Two boxes overlap only when both their x ranges and their y ranges cross, so edges
            // that merely touch count as no overlap.
            Assert.False(vA.x < vB.getMaxX() && vB.x < vA.getMaxX() && vA.y < vB.getMaxY() && vB.y < vA.getMaxY());
            Assert.Equal(0, fixture.First.X);
            fixture.Undo();
            Assert.Equal("10,10,40,20", ActionView.Box(fixture.First));
            Assert.Equal("200,0,10,10", ActionView.Box(fixture.Third));
        }

        [Fact]
        public void LockUnlockAndTextSizeAreUndone()
        {
            fixture.Select(fixture.First);
            float vSize = fixture.First.FontSize;

            new LockAction().Invoke(fixture.View);
            Assert.True(fixture.First.Locked);
            new UnlockAction().Invoke(fixture.View);
            new TextBiggerAction().Invoke(fixture.View);

            Assert.Equal(vSize + 1, fixture.First.FontSize);
            // Lock, Unlock and TextBigger make three undo steps; two Undos take back the size
            // change and then the unlock, so the figure ends up locked again.
            fixture.Undo();
            Assert.Equal(vSize, fixture.First.FontSize);
            fixture.Undo();
            Assert.True(fixture.First.Locked);
        }
    }
}
