using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using SixLabors.Fonts;

namespace IxdeRia.Actions.Adjustment {
    /// <summary>
    /// Turns the text of the selected textual figures into path figures as one undoable command:
    /// each glyph's outline becomes a path shape filled with the text colour, placed where the
    /// text is drawn, and the figure keeps its shape without the text. The glyphs come from the
    /// installed font of the figure's font name, else DejaVu Sans, else any installed family.
    /// Locked figures are left as they are.
    /// </summary>
    public class TextToPathsAction : UndoAwareSelectionAction {

        public TextToPathsAction() {
        }

        protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures) {
            List<Figure> vNew = new List<Figure>();
            foreach (Figure vFigure in aSelectedFigures) {
                Textual vTextual = vFigure as Textual;
                if (vTextual == null || string.IsNullOrEmpty(vTextual.TextContent) || vFigure.LockedInDrawing) {
                    continue;
                }
                string vText = vTextual.ExpandVariables ? ExpandTextVariables.Expand(vTextual.TextContent, aContext.Drawing) : vTextual.TextContent;
                foreach (EWPath vPath in GlyphOutlines(vFigure, vTextual, vText)) {
                    PathShapeFigure vGlyph = new PathShapeFigure(vPath);
                    vGlyph.FillColor = vTextual.TextFontColor;
                    vGlyph.FillVisible = true;
                    vGlyph.StrokeVisible = false;
                    vFigure.Parent.AddFigure(vGlyph);
                    vNew.Add(vGlyph);
                }
                vTextual.TextContent = string.Empty;
            }
            ReplaceFigures(aContext, new List<Figure>(), vNew);
        }

        /// <summary>
        /// One path per visible glyph, laid out as the figure draws its text: each line at the
        /// text locator's x for the alignment with its font-size line box ending at the locator's
        /// bottom, turned with the figure.
        /// </summary>
        private static List<EWPath> GlyphOutlines(Figure aFigure, Textual aTextual, string aText) {
            FontFamily vFamily;
            if (!SystemFonts.TryGet(aTextual.FontName ?? string.Empty, out vFamily) && !SystemFonts.TryGet("DejaVu Sans", out vFamily)) {
                vFamily = SystemFonts.Families.First();
            }
            TextLocator vLocator = new TextLocator(aFigure);
            EWHorizontalAlignment vAlignment = aTextual.HorizontalAlignment;
            float vX = vAlignment == EWHorizontalAlignment.LEFT ? vLocator.CalculateLeftX(aFigure, null) : vAlignment == EWHorizontalAlignment.RIGHT ? vLocator.CalculateRightX(aFigure, null) : vLocator.CalculateCenterX(aFigure, null);
            string[] vLines = TextUtil.ToStringArray(aText);
            // Lines are one font size apart, the block centred where a single line would be.
            TextOptions vOptions = new TextOptions(new Font(vFamily, aTextual.FontSize)) {
                Origin = new Vector2(vX, vLocator.CalculateBottomY(aFigure, null) - (vLines.Length - 1) * aTextual.FontSize / 2f),
                VerticalAlignment = VerticalAlignment.Bottom,
                HorizontalAlignment = vAlignment == EWHorizontalAlignment.LEFT ? HorizontalAlignment.Left : vAlignment == EWHorizontalAlignment.RIGHT ? HorizontalAlignment.Right : HorizontalAlignment.Center
            };
            GlyphPathRenderer vRenderer = new GlyphPathRenderer();
            foreach (string vLine in vLines) {
                TextRenderer.RenderTextTo(vRenderer, vLine, vOptions);
                vOptions.Origin += new Vector2(0, aTextual.FontSize);
            }
            if (vLocator.NeedsRotate()) {
                EWImmutablePoint vCenter = aFigure.Center;
                EWAffineTransformStack vRotation = new EWAffineTransformStack();
                vRotation.rotate(vLocator.Rotate * Math.PI / 180, vCenter.x, vCenter.y);
                vRenderer.Paths.ForEach(_ => _.Transform(vRotation));
            }
            return vRenderer.Paths;
        }

        /// <summary>
        /// Collects the outlines the font renders, one path per glyph that has any.
        /// </summary>
        private class GlyphPathRenderer : IGlyphRenderer {
            public readonly List<EWPath> Paths = new List<EWPath>();
            private EWPath path;
            private Vector2 current;

            public void BeginText(in FontRectangle aBounds) {
            }

            public void EndText() {
            }

            public bool BeginGlyph(in FontRectangle aBounds, in GlyphRendererParameters aParameters) {
                path = new EWPath();
                return true;
            }

            public void EndGlyph() {
                if (path.Count() > 0) {
                    Paths.Add(path);
                }
            }

            public void BeginFigure() {
            }

            public void MoveTo(Vector2 aPoint) {
                path.MoveTo(aPoint.X, aPoint.Y);
                current = aPoint;
            }

            public void LineTo(Vector2 aPoint) {
                path.LineTo(aPoint.X, aPoint.Y);
                current = aPoint;
            }

            /// <summary>
            /// The quadratic curve as the cubic one with the same shape.
            /// </summary>
            public void QuadraticBezierTo(Vector2 aControl, Vector2 aPoint) {
                CubicBezierTo(current + 2 * (aControl - current) / 3, aPoint + 2 * (aControl - aPoint) / 3, aPoint);
            }

            public void CubicBezierTo(Vector2 aControl1, Vector2 aControl2, Vector2 aPoint) {
                path.CurveTo(aControl1.X, aControl1.Y, aControl2.X, aControl2.Y, aPoint.X, aPoint.Y);
                current = aPoint;
            }

            public void EndFigure() {
                path.Close();
            }

            public TextDecorations EnabledDecorations() {
                return TextDecorations.None;
            }

            public void SetDecoration(TextDecorations aDecorations, Vector2 aStart, Vector2 aEnd, float aThickness) {
            }
        }
    }
}
