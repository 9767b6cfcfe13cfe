/*
 * Tests the copy, cut, paste, paste-multiple, duplicate-in-place and paste-style actions, which
 * get their clipboard work from these tests as delegates. CreateClip fills the clip field with
 * copies of the selected figures. Paste reads that same field and inserts fresh copies through
 * TDClipboardUtils.InsertPastedFigure, so a paste needs an earlier copy or cut in the same test.
 * Copies are made by writing a figure with StreamingBinaryPersistenceManager and reading it back,
 * using the type map that the static constructor builds once.
 */
using System;
using System.IO;
using System.Linq;
using IxdeRia.Clipboard;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Persistence;
using IxdeRia.Units;
using Meltetix.Collections;
using Meltetix.TouchDraw.Editor.Actions;
using Xunit;

namespace Program.Tests.Actions
{
    /// <summary>
    /// The clipboard actions run on the delegates the app gives them; here a clip is a
    /// ClipboardFigure of copies, and a paste places copies of it through TDClipboardUtils.
    /// </summary>
    [Collection("Console output")]
    public class ClipboardActionTests
    {
        /// <summary>
        /// Maps each type name to its Type in both directions for the persistence manager; it holds
        /// the three figure types these tests write and read.
        /// </summary>
        private static readonly BiDirectionalOneToOneDictionary<string, Type> Types = new BiDirectionalOneToOneDictionary<string, Type>();
        private readonly StyleTestView test = new StyleTestView();
        private readonly RectangleFigure box;
        private ClipboardFigure clip;

        static ClipboardActionTests()
        {
            foreach (Type vType in new[] { typeof(RectangleFigure), typeof(OvalFigure), typeof(ClipboardFigure) })
            {
                Types.Add(vType.Name, vType);
            }
        }

        public ClipboardActionTests()
        {
            // Red fill, stroke 5 and the text "box" let the tests check which properties a paste
            // or a style paste carries over.
            box = test.Add(new RectangleFigure(10, 20, 30, 40));
            box.FillPaint = new EWPaint(EWColor.FromArgb(255, 255, 0, 0));
            box.StrokeSize = 5;
            box.TextContent = "box";
        }

        private static byte[] Write(Figure aFigure)
        {
            MemoryStream vStream = new MemoryStream();
            new StreamingBinaryPersistenceManager(Types).Write(aFigure, vStream, false);
            return vStream.ToArray();
        }

        private static Figure Copy(Figure aFigure)
        {
            // The write-then-read round trip gives a new object with the same written state, not a
            // shared reference.
            return new StreamingBinaryPersistenceManager(Types).Read(new MemoryStream(Write(aFigure)));
        }

        private object CreateClip(DrawingView aView)
        {
            // Each call replaces the clip, so a later paste uses the most recent copy or cut.
            clip = new ClipboardFigure();
            foreach (Figure vFigure in aView.SelectedFigures)
            {
                clip.AddFigure(Copy(vFigure));
            }
            return clip;
        }

        /// <summary>aCount copies of the clip, each displaced by the offset from the one before, become the selection.</summary>
        private void Paste(DrawingView aView, float aOffsetX, float aOffsetY, int aCount)
        {
            aView.ClearSelection();
            // Counting from 1 moves even the first copy by one offset; the test expects two copies
            // at 10 and 20 to the right of box.
            for (int i = 1; i <= aCount; i++)
            {
                // This starts null for each copy and is passed by ref, so whatever
                // InsertPastedFigure stores there carries from one figure of the clip to the next
                // within one copy.
                EWPoint vOffset = null;
                foreach (Figure vFigure in clip.Figures)
                {
                    TDClipboardUtils.InsertPastedFigure(Copy(vFigure), aView, aOffsetX * i, aOffsetY * i, ref vOffset, clip.Bounds, null);
                }
            }
        }

        private string Figures()
        {
            // Lists each figure's type and bounds, so whole drawings can be compared across undo
            // and redo.
            return string.Join(" ", test.Drawing.AllFigures.Select(_ => _.GetType().Name + _.Bounds));
        }

        [Fact]
        public void CopyThenPastePlacesAnEqualFigureOffsetAndPasteMultipleCascades()
        {
            new CopyAction(CreateClip).Invoke(test.View);
            new PasteAction(Paste, _ => clip != null).Invoke(test.View);

            RectangleFigure vPasted = (RectangleFigure) test.View.SelectedFigures.Single();
            Assert.NotSame(box, vPasted);
            // box starts at 10,20, so a single paste lands 10 to the right and 10 down.
            Assert.Equal(new EWRectangle(20, 30, 30, 40).ToString(), vPasted.Bounds.ToString());
            Assert.Equal(box.FillPaint.Color.ToString(), vPasted.FillPaint.Color.ToString());
            Assert.Equal(5, vPasted.StrokeSize);
            Assert.Equal("box", vPasted.TextContent);
            string vPastedOnce = Figures();
            // Undo leaves only the original; Redo must rebuild exactly the same figures.
            test.Undo.Undo();
            Assert.Equal(box, test.Drawing.AllFigures.Single());
            test.Undo.Redo();
            Assert.Equal(vPastedOnce, Figures());

            new PasteMultipleAction(Paste, _ => true) { Count = 2 }.Invoke(test.View);
            Assert.Equal(new[] { 10f, 20f }, test.View.SelectedFigures.Select(_ => _.Bounds.x - box.Bounds.x));
            // One Undo removes both copies, so a multiple paste is a single step.
            test.Undo.Undo();
            Assert.Equal(vPastedOnce, Figures());
        }

        [Fact]
        public void NothingIsPastedFromAnEmptyClipboard()
        {
            new PasteAction(Paste, _ => false).Invoke(test.View);
            Assert.Equal(box, test.Drawing.AllFigures.Single());
        }

        [Fact]
        public void CutRemovesTheSelectionAndDuplicateInPlaceCopiesIt()
        {
            // Cut both empties the drawing and leaves one copy in the clip.
            new CutAction(CreateClip).Invoke(test.View);
            Assert.Empty(test.Drawing.AllFigures);
            Assert.Single(clip.Figures);
            test.Undo.Undo();
            Assert.Equal(box, test.Drawing.AllFigures.Single());

            // The duplicate keeps box's bounds, with no offset, and becomes the only selected
            // figure.
            test.View.AddSelection(box);
            new DuplicateInPlaceAction(CreateClip, Paste).Invoke(test.View);
            Assert.Equal(2, test.Drawing.AllFigures.Count());
            Assert.Equal(box.Bounds.ToString(), test.View.SelectedFigures.Single().Bounds.ToString());
        }

        [Fact]
        public void PasteStyleCopiesOnlyTheStyle()
        {
            new CopyAction(CreateClip).Invoke(test.View);
            test.View.ClearSelection();
            OvalFigure vOval = test.Add(new OvalFigure(100, 100, 20, 10));
            vOval.FillPaint = new EWPaint(EWColor.FromArgb(255, 0, 0, 255));
            vOval.TextContent = "oval";

            // Only the fill and stroke come from the clip; the oval's text and bounds stay its
            // own, and Undo brings back the blue fill.
            new PasteStyleAction(() => clip != null, () => clip).Invoke(test.View);

            Assert.Equal(box.FillPaint.Color.ToString(), vOval.FillPaint.Color.ToString());
            Assert.Equal(5, vOval.StrokeSize);
            Assert.Equal("oval", vOval.TextContent);
            Assert.Equal(new EWRectangle(100, 100, 20, 10).ToString(), vOval.Bounds.ToString());
            test.Undo.Undo();
            Assert.Equal(EWColor.FromArgb(255, 0, 0, 255).ToString(), vOval.FillPaint.Color.ToString());
        }

        [Fact]
        public void AClipReadsBackAsItWasWritten()
        {
            ClipboardFigure vClip = new ClipboardFigure();
            vClip.AddFigure(new RectangleFigure(1, 2, 3, 4));
            vClip.Units = Inches.INSTANCE;
            vClip.Zoom = 2;
            // Comparing the bytes of a re-written copy with the first bytes checks every written
            // field at once, including Units and Zoom.
            byte[] vWritten = Write(vClip);
            Assert.Equal(vWritten, Write(Copy(vClip)));
        }
    }
}
