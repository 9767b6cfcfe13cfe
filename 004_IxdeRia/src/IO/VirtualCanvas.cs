/*
 * An EWCanvas that draws nothing but keeps track of structure. A stack of figures follows
 * StartFigure and EndFigure and gives the innermost as CurrentFigure. Attribute setters write into
 * a CanvasState, which SaveState and RestoreState push and pop. Subclasses override the figure
 * calls to build output and read CurrentFigure while doing so. Every drawing, transform and clip
 * call is empty, and the pan, zoom and pixel flags are only stored.
 */
using System.Collections.Generic;

using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Decorations;

namespace IxdeRia.IO
{
    public class VirtualCanvas : EWCanvas
    {
        /// <summary>
        /// Holds null for objects that are not Figures, so pushes and pops stay paired and
        /// CurrentFigure can be null.
        /// </summary>
        private readonly Stack<Figure> figureStack;
        /// <summary>
        /// The saved states; the live one is kept apart in currentState.
        /// </summary>
        private readonly Stack<CanvasState> stateStack;

        private bool antialias;
        /// <summary>
        /// Starts as a fresh state. Setting CurrentState replaces it without touching the stack.
        /// </summary>
        private CanvasState currentState;
        private bool inPanOrZoom;
        private bool inMoveOrResize;
        private bool showTextInPanAndZoom;
        private bool pixelShifted;

        public override bool InPanOrZoom
        {
            set
            {
                inPanOrZoom = value;
            }
        }

        public override bool InMoveOrResize
        {
            set
            {
                inMoveOrResize = value;
            }
        }

        public override bool ShowTextInPanAndZoom
        {
            set
            {
                showTextInPanAndZoom = value;
            }
        }

        public override bool PixelShifted
        {
            set
            {
                pixelShifted = value;
            }
        }

        public Figure CurrentFigure
        {
            // Null on an empty stack instead of the exception Peek would throw.
            get { return figureStack.Count == 0 ? null : figureStack.Peek(); }
        }

        public CanvasState CurrentState
        {
            set
            {
                currentState = value;
            }
        }

        public override bool LimitStrokeScaling
        {
            // Accepted and ignored.
            set
            {
            }
        }

        public override float StrokeLimit
        {
            // Accepted and ignored.
            set
            {
            }
        }

        public override bool Antialias
        {
            set
            {
                antialias = value;
            }
        }

        public bool IsAntialiased
        {
            get { return antialias; }
        }

        public override float Alpha
        {
            set
            {
                // Attribute setters write into the live state, so a later RestoreState discards
                // them.
                currentState.Alpha = value;
            }
        }

        public override EWBlendMode BlendMode
        {
            set
            {
                currentState.BlendMode = value;
            }
        }

        public override EWColor FontColor
        {
            set
            {
                currentState.FontColor = value;
            }
        }

        public override string FontName
        {
            set
            {
                currentState.FontName = value;
            }
        }

        public override float FontSize
        {
            set
            {
                currentState.FontSize = value;
            }
        }

        public override EWColor FillColor
        {
            set
            {
                // The colour is stored as the fill paint, replacing any gradient set by
                // SetFillPaint.
                currentState.FillPaint = value;
            }
        }

        public override EWColor StrokeColor
        {
            set
            {
                currentState.StrokeColor = value;
                // Stroke colour, stroke size and miter limit are also passed to the base canvas;
                // the other settings live only in the state.
                base.StrokeColor = value;
            }
        }

        public override EWLineCap StrokeLineCap
        {
            set
            {
                currentState.StrokeLineCap = value;
            }
        }

        public override EWLineJoin StrokeLineJoin
        {
            set
            {
                currentState.StrokeLineJoin = value;
            }
        }

        public override EWStrokeLocation StrokeLocation
        {
            set
            {
                currentState.StrokeLocation = value;
            }
        }

        public override float StrokeSize
        {
            set
            {
                currentState.StrokeSize = value;
                base.StrokeSize = value;
            }
        }

        public override float MiterLimit
        {
            set
            {
                currentState.MiterLimit = value;
                base.MiterLimit = value;
            }
        }

        public VirtualCanvas()
        {
            figureStack = new Stack<Figure>();
            stateStack = new Stack<CanvasState>();
            // Created here, so setters work before any SaveState.
            currentState = new CanvasState();
        }

        public override void StartFigure(object aFigure)
        {
            // Pushed even when the cast gives null, so the next EndFigure pops this entry.
            figureStack.Push(aFigure as Figure);
        }

        public override void EndFigure()
        {
            // Stack.Pop throws InvalidOperationException when EndFigure comes without a matching
            // StartFigure.
            figureStack.Pop();
        }

        public override void SaveState()
        {
            // The live state is saved and a copy becomes live, so changes after SaveState go to
            // the copy and RestoreState brings back the saved state unchanged.
            stateStack.Push(currentState);
            currentState = new CanvasState(currentState);
        }

        public override void RestoreState()
        {
            // Pop throws when restores outnumber saves; the live copy is dropped.
            currentState = stateStack.Pop();
        }

        public override void SetFillPaint(EWPaint aPaint, float x1, float y1, float x2, float y2, float fx, float fy)
        {
            // Paint with gradient start (x1, y1), end (x2, y2) and focal point (fx, fy), as given.
            currentState.FillPaint = aPaint;
            currentState.FillPaintStartX = x1;
            currentState.FillPaintStartY = y1;
            currentState.FillPaintEndX = x2;
            currentState.FillPaintEndY = y2;
            currentState.FillFocalPointX = fx;
            currentState.FillFocalPointY = fy;
        }

        public override void SetStrokeDashPattern(float[] aPattern, float aStrokeSize)
        {
            // Stores the pattern reference; the stroke size argument is ignored.
            currentState.StrokeDashPattern = aPattern;
        }

        public override void SetShadow(EWSize aOffset, float aBlur, EWColor aColor, float aZoom)
        {
            // Offset, blur and colour are kept; the zoom is ignored.
            currentState.ShadowOffset = aOffset;
            currentState.ShadowBlur = aBlur;
            currentState.ShadowColor = aColor;
        }

        public override void SetToSystemFont()
        {
        }

        public override void SetToBoldSystemFont()
        {
        }

        public override void DrawLine(float x1, float y1, float x2, float y2)
        {
        }

        public override void DrawOval(float x, float y, float width, float height)
        {
        }

        public override void DrawPath(EWPath path)
        {
        }

        public override void DrawPath(EWPath path, float ppu)
        {
        }

        public override void DrawArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
        }

        public override void FillArc(float x, float y, float width, float height, float startAngle, float endAngle)
        {
        }

        public override void DrawRectangle(float x, float y, float width, float height)
        {
        }

        public override void DrawRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
        }

        public override void DrawString(EWPath path, float ppu, string aString, float aMargin, EWHorizontalAlignment aHorizontalAlignment, EWVerticalAlignment aVerticalAlignment, EWTextFlow aTextFlow = EWTextFlow.CLIP_BOUNDS)
        {
        }

        public override void DrawString(EWPath path, string value, float margin, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
        }

        public override void DrawString(string value, float margin, float x, float y, float width, float height, EWHorizontalAlignment horizontalAlignment, EWVerticalAlignment verticalAlignment, EWTextFlow textFlow = EWTextFlow.CLIP_BOUNDS)
        {
        }

        public override void DrawString(string value, float x, float y, EWHorizontalAlignment horizontalAlignment)
        {
        }

        public override void FillOval(float x, float y, float width, float height)
        {
        }

        public override void FillPath(EWPath path)
        {
        }

        public override void FillPath(EWPath path, float ppu)
        {
        }

        public override void FillRectangle(float x, float y, float width, float height)
        {
        }

        public override void FillRoundedRectangle(float x, float y, float width, float height, float cornerRadius)
        {
        }

        public override void Rotate(float degrees)
        {
        }

        public override void Rotate(float degrees, float x, float y)
        {
        }

        public override void Translate(float tx, float ty)
        {
        }

        public override void Scale(float sx, float sy)
        {
        }

        public override void SubtractFromClip(float x, float y, float width, float height)
        {
        }

        public override void DrawImage(EWImage image, float x, float y, float width, float height)
        {
        }
    }
}
