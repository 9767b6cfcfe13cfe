using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
     *  A PathShapeFigure is a figure whose displayed shape is a polyshape and can also be edited by the handles.
     */
    public class PathShapeFigure : FilledPathFigure, Connectable, Textual, AreaAware, StrokedShape, SnappableShape, Highlightable
    {
        private ConnectionPoint[] connectionPoints;
        private EWStrokeLocation strokeLocation;
        private bool strokeVisible;
        private bool expandVariables;
        private EWColor fontColor;
        private string fontName;
        private float fontSize;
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

        protected virtual bool NeedsShadowInAfterDraw
        {
            get
            {
                return false;
            }
        }

        public override bool StrokeVisible
        {
            set
            {
                // The old value is read through the property, not the field, so the undo event
                // holds whatever the property reports.
                bool vStrokeVisible = StrokeVisible;
                strokeVisible = value;
                this.FireEvent(FigureEventCreator.CreateStrokeVisibleUndoableEvent(vStrokeVisible, this));
            }
        }

        /// <summary>
        /// ShapeAsPath is relative to the origin, so it is moved back to X, Y before closing;
        /// otherwise the figure would jump to the origin.
        /// </summary>
        public bool PathClosed
        {
            set
            {
                EWPath vPath = this.ShapeAsPath;
                vPath.Translate(new TranslationData(X, Y));
                vPath.Closed = value;
                this.Path = vPath;
            }
        }

        public IEnumerable<ConnectionPoint> ConnectionPoints
        {
            get
            {
                foreach (var item in connectionPoints)
                {
                    yield return item;
                }
            }
        }

        public virtual EWStrokeLocation StrokeLocation
        {
            set
            {
                EWStrokeLocation vOrig = strokeLocation;
                strokeLocation = value;
                this.FireEvent(FigureEventCreator.CreateStrokeLocationUndoableEvent(vOrig, this));
            }
        }

        public bool ExpandVariables
        {
            set
            {
                bool vUndo = expandVariables;
                expandVariables = value;
                this.FireEvent(FigureEventCreator.CreateExpandVariablesUndoableEvent(vUndo, this));
            }
        }

        public EWHorizontalAlignment HorizontalAlignment
        {
            set
            {
                EWHorizontalAlignment vUndo = horizontalAlignment;
                horizontalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateHorizontalAlignmentUndoableEvent(vUndo, this));
            }
        }

        public EWVerticalAlignment VerticalAlignment
        {
            set
            {
                EWVerticalAlignment vUndo = verticalAlignment;
                verticalAlignment = value;
                this.FireEvent(FigureEventCreator.CreateVerticalAlignmentUndoableEvent(vUndo, this));
            }
        }
        public string TextContent
        {
            set
            {
                string vUndo = text;
                text = value;
                this.FireEvent(FigureEventCreator.CreateTextUndoableEvent(vUndo, this));
            }
        }

        public string FontName
        {
            set
            {
                string vUndo = fontName;
                fontName = value;
                this.FireEvent(FigureEventCreator.CreateFontNameUndoableEvent(vUndo, this));
            }
        }

        public float FontSize
        {
            set
            {
                float vUndo = fontSize;
                fontSize = value;
                this.FireEvent(FigureEventCreator.CreateFontSizeUndoableEvent(vUndo, this));
            }
        }

        public float Margin
        {
            set
            {
                float vUndo = margin;
                margin = value;
                this.FireEvent(FigureEventCreator.CreateMarginUndoableEvent(vUndo, this));
            }
        }

        public EWColor TextFontColor
        {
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

        /// <summary>
        /// The font size scales with the shape; a factor of 2 doubles the text.
        /// </summary>
        public override void ScaleAttributes(float aFactor, bool aRoot)
        {
            base.ScaleAttributes(aFactor, aRoot);
            fontSize = fontSize * aFactor;
        }

        public virtual void AfterDraw(EWCanvas aCanvas)
        {
        }

        /// <summary>
        /// When the shadow is drawn in AfterDraw, only the fill happens here and the stroke is
        /// skipped; AfterDraw always runs last.
        /// </summary>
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

            AfterDraw(aCanvas);
        }

        /// <summary>
        /// Exactly four connection points are written; Read allocates four, so a figure that was
        /// never read or set up has a null array here.
        /// </summary>
        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            for (int i = 0; i < 4; i++)
            {
                connectionPoints[i].Write(aOutput);
            }

            aOutput.AddInt(EWStrokeLocationHelper.EWStrokeLocationToValue(strokeLocation));
            aOutput.AddBoolean(strokeVisible);
            aOutput.AddBoolean(expandVariables);
            aOutput.AddString(fontName);
            aOutput.AddFloat(fontSize);
            aOutput.AddColor(fontColor);
            aOutput.AddEnum(horizontalAlignment);
            aOutput.AddEnum(verticalAlignment);
            aOutput.AddFloat(margin);
            aOutput.AddString(text);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            connectionPoints = new ConnectionPoint[4];
            for (int i = 0; i < 4; i++)
            {
                connectionPoints[i] = ConnectionPoint.Read(aInput);
            }

            strokeLocation = EWStrokeLocationHelper.ValueToEWStrokeLocation(aInput.ReadInt());
            strokeVisible = aInput.ReadBoolean();
            expandVariables = aInput.ReadBoolean();
            fontName = aInput.ReadString();
            fontSize = aInput.ReadFloat();
            fontColor = aInput.ReadColor();
            horizontalAlignment = aInput.ReadEnum<EWHorizontalAlignment>();
            verticalAlignment = aInput.ReadEnum<EWVerticalAlignment>();
            margin = aInput.ReadFloat();
            text = aInput.ReadString();
        }
    }
}
