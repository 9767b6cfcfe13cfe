/*
 * Draws a closed path shape that connections can attach to and that shows text inside its bounds.
 * It adds its own stroke visibility and stroke location, four connection points built from the
 * bounds on first use, corner and edge points of the bounds, and text settings that each fire an
 * undoable event with the old value. Draw draws the shape, or only its fill when
 * NeedsShadowInAfterDraw is true, and then AfterDraw writes the text on top. Scaling also scales
 * the font size. Write and Read handle these values after the base data.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Core.ExtensionMethods;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
     *  A PathShapeFigure is a figure whose displayed shape is a polyshape and can also be edited by the handles.
     */
    public class PathShapeFigure : FilledPathFigure, Connectable, Textual, AreaAware, StrokedShape, SnappableShape, Highlightable, IShape
    {
        private ConnectionPoint[] connectionPoints;
        private EWStrokeLocation strokeLocation;
        /// <summary>
        /// New shapes show their stroke until it is turned off.
        /// </summary>
        private bool strokeVisible = true;
        private bool expandVariables;
        private EWColor fontColor = new EWColor(0x000000);
        private string fontName;
        /// <summary>
        /// Text is written at size 12 until it is set or scaled.
        /// </summary>
        private float fontSize = 12;
        private EWHorizontalAlignment horizontalAlignment;
        private float margin;
        private string text;
        private EWVerticalAlignment verticalAlignment;

        public PathShapeFigure(PathFigure aFigure): base(aFigure)
        {
        }

        public PathShapeFigure(EWPath aPath): base(aPath)
        {
        }

        public PathShapeFigure(): base()
        {

        }

        public PathShapeFigure(ConvertableToPath aConvertableFigure): base(aConvertableFigure)
        {
        }

        /// <summary>
        /// When this is true, Draw only fills the shape (if the fill is visible) and skips the base
        /// drawing. Here it is always false.
        /// </summary>
        protected virtual bool NeedsShadowInAfterDraw
        {
            get
            {
                return false;
            }
        }

        public override bool StrokeVisible
        {
            get
            {
                return strokeVisible;
            }
            set
            {
                // The old value is read through the property so the undo event holds what was
                // shown.
                bool vStrokeVisible = StrokeVisible;
                strokeVisible = value;
                this.FireEvent(FigureEventCreator.CreateStrokeVisibleUndoableEvent(vStrokeVisible, this));
            }
        }

        public bool PathClosed
        {
            set
            {
                // ShapeAsPath starts at the origin, so the path is shifted back by (X, Y) before
                // it is closed or opened. It is then set through Path, which goes to SetPath, so
                // the change is undoable and the bounds are worked out again.
                EWPath vPath = this.ShapeAsPath;
                vPath.Translate(new TranslationData(X, Y));
                vPath.Closed = value;
                this.Path = vPath;
            }
        }

        public IEnumerable<ConnectionPoint> ConnectionPoints
        {
            // Being an iterator, this runs lazily: the points are made the first time the result
            // is enumerated, not when the property is read. After that, the same objects are
            // returned every time.
            get
            {
                // The points are made on first use: the middles of the four edges of the bounds.
                if (connectionPoints == null)
                {
                    connectionPoints = new ConnectionPoint[4];
                    HandleConnectionPoint.CreateBoundsConnectionPoints(this, connectionPoints, 0);
                }
                foreach (var item in connectionPoints)
                {
                    yield return item;
                }
            }
        }

        public virtual EWStrokeLocation StrokeLocation
        {
            get
            {
                return strokeLocation;
            }
            set
            {
                EWStrokeLocation vOrig = strokeLocation;
                strokeLocation = value;
                this.FireEvent(FigureEventCreator.CreateStrokeLocationUndoableEvent(vOrig, this));
            }
        }

        public bool ExpandVariables
        {
            get
            {
                return expandVariables;
            }
            set
            {
                bool vUndo = expandVariables;
                expandVariables = value;
                this.FireEvent(FigureEventCreator.CreateExpandVariablesUndoableEvent(vUndo, this));
            }
        }

        public EWHorizontalAlignment HorizontalAlignment
        {
            get
            {
                return horizontalAlignment;
            }
            set
            {
                EWHorizontalAlignment vUndo = horizontalAlignment;
                horizontalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateHorizontalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public EWVerticalAlignment VerticalAlignment
        {
            get
            {
                return verticalAlignment;
            }
            set
            {
                EWVerticalAlignment vUndo = verticalAlignment;
                verticalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateVerticalAlignmentUndoableEvent(vUndo, this));
            }
        }
        public string TextContent
        {
            get
            {
                return text;
            }
            set
            {
                string vUndo = text;
                text = value;
                this.FireEvent(FigureEventCreator.CreateTextUndoableEvent(vUndo, this));
            }
        }

        public string FontName
        {
            get
            {
                return fontName;
            }
            set
            {
                string vUndo = fontName;
                fontName = value;
                this.FireEvent(FigureEventCreator.CreateFontNameUndoableEvent(vUndo, this));
            }
        }

        public float FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                float vUndo = fontSize;
                fontSize = value;
                this.FireEvent(FigureEventCreator.CreateFontSizeUndoableEvent(vUndo, this));
            }
        }

        public float Margin
        {
            get
            {
                return margin;
            }
            set
            {
                float vUndo = margin;
                margin = value;
                this.FireEvent(FigureEventCreator.CreateMarginUndoableEvent(vUndo, this));
            }
        }

        public EWColor TextFontColor
        {
            get
            {
                return fontColor;
            }
            set
            {
                EWColor vUndo = fontColor;
                fontColor = value;
                this.FireEvent(FigureEventCreator.CreateTextFontColorUndoableEvent(vUndo, this));
            }
        }

        public Locator TextLocator
        {
            get
            {
                return new TextLocator(this);
            }
        }

        public override void ScaleAttributes(float aFactor, bool aRoot)
        {
            base.ScaleAttributes(aFactor, aRoot);
            // Called from PathFigure.Scale. Example: factor 2 turns a font size of 12 into 24.
            fontSize = fontSize * aFactor;
        }

        public EWImmutablePoint[] CornerPoints
        {
            get
            {
                // Made from the current bounds each time the property is read.
                return ShapeExtensions.CornerPointsOf(Bounds);
            }
        }

        public EWImmutablePoint[] EdgePoints
        {
            get
            {
                return ShapeExtensions.EdgePointsOf(Bounds);
            }
        }

        /// <summary>
        /// Writes the text in the bounds, kept in by the margin.
        /// </summary>
        public virtual void AfterDraw(EWCanvas aCanvas)
        {
            // Null or empty text draws nothing. The font settings are put on the canvas just
            // before the text is drawn.
            if (!string.IsNullOrEmpty(text))
            {
                aCanvas.FontName = fontName;
                aCanvas.FontSize = fontSize;
                aCanvas.FontColor = fontColor;
                aCanvas.DrawString(text, margin, X, Y, Width, Height, horizontalAlignment, verticalAlignment);
            }
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            if (NeedsShadowInAfterDraw)
            {
                if (FillVisible)
                {
                    FillShape(aCanvas);
                }
            }
            else
            {
                base.Draw(aCanvas, aRectangle);
            }

            // The text is drawn after the shape so it sits on top of the fill and the stroke.
            AfterDraw(aCanvas);
        }

        /// <summary>
        /// The connection points are not written: they are made again from the bounds.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("STROKELOCATION", EWStrokeLocationHelper.EWStrokeLocationToValue(strokeLocation));
            aOutput.Write("SHAPESTROKEVISIBLE", strokeVisible);
            aOutput.Write(Constants.ExpandVariables, expandVariables);
            aOutput.Write(Constants.FontName, fontName ?? string.Empty);
            aOutput.Write(Constants.FontSize, fontSize);
            aOutput.Write(Constants.FontColor, fontColor);
            aOutput.Write(Constants.HorizontalAlignment, (int)horizontalAlignment);
            aOutput.Write(Constants.VerticalAlignment, (int)verticalAlignment);
            aOutput.Write(Constants.Margin, margin);
            aOutput.Write(Constants.Text, text ?? string.Empty);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            // The keys are read in the order Write uses.
            strokeLocation = EWStrokeLocationHelper.ValueToEWStrokeLocation(aInput.Int("STROKELOCATION"));
            strokeVisible = aInput.Boolean("SHAPESTROKEVISIBLE");
            expandVariables = aInput.Boolean(Constants.ExpandVariables);
            fontName = aInput.String(Constants.FontName);
            fontSize = aInput.Float(Constants.FontSize);
            fontColor = aInput.Color(Constants.FontColor);
            horizontalAlignment = (EWHorizontalAlignment)aInput.Int(Constants.HorizontalAlignment);
            verticalAlignment = (EWVerticalAlignment)aInput.Int(Constants.VerticalAlignment);
            margin = aInput.Float(Constants.Margin);
            text = aInput.String(Constants.Text);
        }
    }
}
