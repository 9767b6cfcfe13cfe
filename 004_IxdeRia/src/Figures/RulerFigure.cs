/*
 * Draws a ruler for a drawing view. It places a label every 100 units and a tick every 10 units
 * across the visible area of the view, along whichever axis is set. The ruler listens to an
 * observed view, or draws against the active view, and calls Changed on zoom, on scale-factor
 * changes and on figure-state changes so it is redrawn. DrawShape translates the canvas to the
 * ruler's position, scales it by the ruler's size and then draws in the view's coordinates.
 */
using System;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /**
    * A RulerFigure shows a ruler. The visibility is computed when drawing
    * the figure based on the visible area and the observed DrawingView.
    * @see DrawingView
    */
    public class RulerFigure : RectangleFigure
    {
        /// <summary>
        /// Set by Orientation to a unit segment along the ruler's axis. DrawShape overwrites its
        /// ends while drawing.
        /// </summary>
        private readonly EWLine line = new EWLine();
        private RulerOrientation orientation;
        private float textOffset;
        private float textPixelAdjustmentX;
        private float textPixelAdjustmentY;
        private bool tickAboveNumber;
        /// <summary>
        /// When this is null, DrawShape uses DrawingView.activeView.
        /// </summary>
        private DrawingView view;

        public RulerFigure(RulerOrientation aOrientation, float aTextPixelAdjustment)
        {
            this.Orientation = aOrientation;
            this.textPixelAdjustmentX = this.textPixelAdjustmentY = aTextPixelAdjustment;
        }

        public float TextOffset
        {
            set
            {
                // Negative values are clamped, so -3 becomes 0.
                textOffset = Math.Max(0, value);
            }
        }

        public bool TickAboveNumber
        {
            set
            {
                tickAboveNumber = value;
            }
        }

        public float TextPixelAdjustmentX
        {
            set
            {
                this.textPixelAdjustmentX = Math.Max(0, value);
            }
        }

        public float TextPixelAdjustmentY
        {
            set
            {
                this.textPixelAdjustmentY = Math.Max(0, value);
            }
        }

        public DrawingView ObservedView
        {
            set
            {
                // The ruler stops listening to the previous view before it subscribes to the new
                // one, so it follows at most one view. Null just clears the view.
                if (view != null)
                {
                    view.DrawingViewEventHandlers -= this.HandleDrawingViewEvent;
                    view.Zoomed -= this.HandleZoomed;
                }
                view = value;
                if (view != null)
                {
                    view.DrawingViewEventHandlers += this.HandleDrawingViewEvent;
                    view.Zoomed += this.HandleZoomed;
                }
            }
        }

        public RulerOrientation Orientation
        {
            set
            {
                orientation = value;

                if (orientation == RulerOrientation.HORIZONTAL)
                {
                    line.y1 = line.y2 = 0;
                    line.x1 = 0;
                    line.x2 = 1;
                }
                else
                {
                    line.x1 = line.x2 = 0;
                    line.y1 = 0;
                    line.y2 = 1;
                }
            }
        }

        private void HandleZoomed(DrawingView drawingView, float zoom)
        {
            this.Changed();
        }

        private void HandleDrawingViewEvent(DrawingView aFigure, DrawingViewEvent aEventArgs)
        {
            // Only scale-factor and figure-state events mark the ruler changed; all other view
            // events are ignored.
            if (aEventArgs.EventType == DrawingViewEventType.SCALE_FACTOR_CHANGED || aEventArgs.EventType == DrawingViewEventType.FIGURE_STATE_CHANGED)
            {
                this.Changed();
            }
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            this.Changed();

            EWColor aOrigColor = aCanvas.StrokeColor;
            aCanvas.Translate(this.X, this.Y);
            aCanvas.Scale(this.Width, this.Height);

            DrawingView view = this.view != null ? this.view : DrawingView.activeView;
            EWPoint point = new EWPoint();

            // The view must be a StandardDrawingViewDelegate, or the cast throws
            // InvalidCastException.
            EWRectangle viewport = ((StandardDrawingViewDelegate)view).ViewBounds;
            float viewportOffsetX = viewport.x;
            float viewportOffsetY = viewport.y;
            float viewportWidth = viewport.width;
            float viewportHeight = viewport.height;

            if (orientation == RulerOrientation.HORIZONTAL)
            {
                //draw points for visibility
                EWRectangle bounds = viewport;
                line.x1 = bounds.x;
                line.x2 = bounds.x + bounds.width;

                point.x = 0;
                point.y = 0;

                aCanvas.DrawLine(bounds.x, point.y, bounds.x + bounds.width, point.y);
                //draw aViewport
                line.x1 = viewportOffsetX;
                line.y1 = 0;
                line.x2 = viewportOffsetX;
                line.y2 = 10 * viewportHeight;
                aCanvas.DrawRectangle(viewportOffsetX, 0, viewportWidth, 10 * viewportHeight);

                //draw numbers
                float number = bounds.x;
                // The start is rounded to a multiple of 100 by integer truncation, which goes
                // toward zero. Example: 250 gives 200, and -150 gives -100, so for negative starts
                // the first label can lie past the start.
                int num = (int)(number / 100);
                number = 100 * num;
                // Labels sit at y 14 when the ticks are above them, and at 2 otherwise.
                int numberPos = tickAboveNumber ? 14 : 2;

                while (number <= bounds.x + bounds.width)
                {
                    aCanvas.DrawString(number.ToString(), number + textPixelAdjustmentX, numberPos + textPixelAdjustmentY, EWHorizontalAlignment.LEFT);
                    number += 100F;
                }

                //draw ticks
                float tick = bounds.x;
                // Ticks start at a multiple of 10, found by the same truncation, and each runs
                // from y 2 to 10.
                num = (int)(tick / 10);
                tick = 10 * num;

                while (tick <= bounds.x + bounds.width)
                {
                    aCanvas.DrawLine(tick, 10 - 8, tick, 10);
                    tick += 10F;
                }
            }
            else
            {
                // find the left extrem of the scaled down area
                EWRectangle bounds = viewport;
                line.y1 = bounds.y;
                line.y2 = bounds.y + bounds.height;

                // The vertical ruler's base line is at x 16. Its ticks run from x 8 to 16, and its
                // label offset is the reverse of the horizontal case.
                point.x = 16;
                point.y = 0;

                aCanvas.DrawLine(point.x, bounds.y, point.x, bounds.y + bounds.height);
                //draw aViewport	
                line.x1 = 0;
                line.y1 = viewportOffsetY;
                line.x2 = 10 * viewportWidth;
                line.y2 = viewportOffsetY;
                aCanvas.DrawRectangle(0, viewportOffsetY, 10 * viewportWidth, viewportHeight);

                //draw numbers
                float number = bounds.y;
                int num = (int)(number / 100);
                number = 100 * num;
                int numberPos = tickAboveNumber ? 2 : 14;

                while (number <= (bounds.y + bounds.height))
                {
                    aCanvas.DrawString(number.ToString(),
                        numberPos + textPixelAdjustmentX, number + textPixelAdjustmentY + 2, EWHorizontalAlignment.LEFT);
                    number += 100F;
                }

                //draw ticks
                float tick = bounds.y;
                num = (int)(tick / 10);
                tick = 10 * num;

                int tickPos = 16;

                while (tick <= bounds.y + bounds.height)
                {
                    line.x1 = tickPos - 8;
                    line.y1 = tick;
                    line.x2 = tickPos;
                    line.y2 = tick;
                    aCanvas.DrawLine(tickPos - 8, tick, tickPos, tick);
                    tick += 10F;
                }
            }

            aCanvas.StrokeColor = aOrigColor;
        }
    }
}
