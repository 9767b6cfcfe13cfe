/*
 * Runs the path actions on the fixture's drawing, which the assertions expect to start with three
 * figures, fixture.First and fixture.Second among them. Each test selects figures with
 * fixture.Select, invokes an action on the view, and checks the figures and selection it leaves.
 * It then calls fixture.Undo and checks that the earlier state is back. Boxes are compared as the
 * text ActionView.Box gives, and figure sets through the Figures snapshot.
 */
using System.Linq;
using IxdeRia.Actions.Adjustment;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Xunit;

namespace Program.Tests.Actions
{
    public class PathTests
    {
        private readonly ActionView fixture = new ActionView();

        /// <summary>
        /// ToArray makes a new array on each read, so an array taken before an action is not
        /// changed by it.
        /// </summary>
        private Figure[] Figures => fixture.View.Drawing.AllFigures.ToArray();

        [Fact]
        public void ConvertToPathReplacesTheFigureAndUndoBringsItBack()
        {
            new ConvertToPathAction().Invoke(fixture.Select(fixture.First).View);

            PathFigure vPath = Assert.IsAssignableFrom<PathFigure>(fixture.View.SelectedFigures.Single());
            Assert.Equal("10,10,40,20", ActionView.Box(vPath));
            Assert.DoesNotContain(fixture.First, Figures);
            fixture.Undo();
            Assert.Contains(fixture.First, Figures);
            Assert.DoesNotContain(vPath, Figures);
            Assert.Same(fixture.First, fixture.View.SelectedFigures.Single());
        }

        [Fact]
        public void BooleanAddMakesOneFigureOfTheUnion()
        {
            // Read as x, y, width and height, the path box 10,10,40,20 of the first figure spans
            // 10 to 50 across and 10 to 30 down, and this box spans 30 to 70 and 20 to 60, so
            // their union spans 10 to 70 and 10 to 60, which is 10,10,60,50.
            fixture.Second.SetBounds(new EWRectangle(30, 20, 40, 40));

            new BooleanPathAction(PathActionType.Add).Invoke(fixture.Select(fixture.First, fixture.Second).View);

            Figure vUnion = fixture.View.SelectedFigures.Single();
            Assert.Equal("10,10,60,50", ActionView.Box(vUnion));
            // The two selected figures become one and the third stays, so three figures become
            // two.
            Assert.Equal(2, Figures.Length);
            fixture.Undo();
            Assert.Equal(3, Figures.Length);
        }

        [Fact]
        public void JoinThenSeparateAndCloseWorkOnSubpaths()
        {
            new ConvertToPathAction().Invoke(fixture.Select(fixture.First, fixture.Second).View);
            new JoinPathsAction().Invoke(fixture.View);
            PathFigure vJoined = (PathFigure) fixture.View.SelectedFigures.Single();
            // Size counts subpaths: one from each converted figure.
            Assert.Equal(2, vJoined.Path.Size);

            new SeperatePathAction().Invoke(fixture.View);
            Assert.Equal(2, fixture.View.SelectionCount);
            // The first undo takes back the separation and the second the join, which leaves the
            // two converted paths, each with one subpath, selected again.
            fixture.Undo();
            fixture.Undo();
            Assert.Equal(2, fixture.View.SelectionCount);
            Assert.Equal(1, ((PathFigure) fixture.View.SelectedFigures.First()).Path.Size);

            // Two segments, from 0,0 to 5,5 and on to 0,5, end away from where they start, so the
            // path is open until the action closes it.
            PathFigure vOpen = new PathLineFigure(EWPath.StraightLine(new EWPoint(0, 0), new EWPoint(5, 5)).Modify(_ => _.LineTo(0, 5)));
            fixture.View.Drawing.AddFigure(vOpen);
            new ClosePathAction().Invoke(fixture.Select(vOpen).View);
            Assert.True(vOpen.Path.Closed);
            fixture.Undo();
            Assert.False(vOpen.Path.Closed);
        }

        [Fact]
        public void TrimCutsCrossingLinesToTheirLongerPartsAndIsUndone()
        {
            LineFigure vLine1 = new LineFigure(0, 0, 100, 0);
            LineFigure vLine2 = new LineFigure(30, -10, 30, 90);
            fixture.View.Drawing.AddFigure(vLine1);
            fixture.View.Drawing.AddFigure(vLine2);

            new TrimPathsAction().Invoke(fixture.Select(vLine1, vLine2).View);

            // The lines cross at 30,0. The first splits into 0 to 30 and 30 to 100 and keeps the
            // 70 long part, so its start moves to x 30. The second splits into -10 to 0 and 0 to
            // 90 and keeps the 90 long part, so its start moves to y 0.
            Assert.Equal(30, vLine1.Point1.x, 3);
            Assert.Equal(100, vLine1.Point2.x);
            Assert.Equal(0, vLine2.Point1.y, 3);
            Assert.Equal(90, vLine2.Point2.y);
            fixture.Undo();
            Assert.Equal(0, vLine1.Point1.x);
            Assert.Equal(-10, vLine2.Point1.y);
        }

        [Fact]
        public void TextToPathsPutsAGlyphOutlineWhereEachLetterIsDrawnAndUndoTakesThemBack()
        {
            fixture.First.SetBounds(new EWRectangle(0, 0, 200, 100));
            fixture.First.TextContent = "Hi";
            fixture.First.FontSize = 40;

            new TextToPathsAction().Invoke(fixture.Select(fixture.First).View);

            PathShapeFigure[] vGlyphs = fixture.View.SelectedFigures.OfType<PathShapeFigure>().ToArray();
            Assert.Equal(2, vGlyphs.Length);
            Assert.Equal("", fixture.First.TextContent);
            EWRectangle vText = fixture.View.Drawing.BoundingRectForList(vGlyphs);
            // Ranges rather than exact values leave room for the font's metrics: the glyphs' top
            // must fall between 30 and 50 and their bottom between 50 and 70.
            Assert.InRange(vText.y, 30, 50);
            Assert.InRange(vText.y + vText.height, 50, 70);
            Assert.True(vGlyphs[0].Bounds.x < vGlyphs[1].Bounds.x);
            fixture.Undo();
            Assert.Equal("Hi", fixture.First.TextContent);
            Assert.Equal(3, Figures.Length);

            // A second line goes one font size below the first.
            fixture.First.TextContent = "H\nH";
            new TextToPathsAction().Invoke(fixture.Select(fixture.First).View);
            vGlyphs = fixture.View.SelectedFigures.OfType<PathShapeFigure>().ToArray();
            Assert.Equal(40, vGlyphs[1].Bounds.y - vGlyphs[0].Bounds.y, 1);
        }
    }
}
