/*
 * Holds a complete set of canvas drawing attributes for VirtualCanvas: alpha, blend mode, fill
 * paint and its gradient geometry, dash pattern, shadow, font and stroke settings. The
 * parameterless constructor leaves every field at its default: zero, null or the enum's zero
 * value. The copy constructor takes every field from another state, which SaveState relies on to
 * continue drawing on a copy while the saved state stays unchanged. Every property is set-only, so
 * values go in through the canvas setters.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.IO.SVG;
using IxdeRia.IO.Visio;

namespace IxdeRia.IO
{
    public class CanvasState
    {
        /// <summary>
        /// Starts at 0 in a new state, not 1; only a setter call changes it.
        /// </summary>
        private float alpha;
        private EWBlendMode blendMode;
        private EWPaint fillPaint;
        /// <summary>
        /// The start, end and focal points of the fill's gradient geometry, stored as passed to
        /// VirtualCanvas.SetFillPaint.
        /// </summary>
        private float fillPaintStartX;
        private float fillPaintStartY;
        private float fillPaintEndX;
        private float fillPaintEndY;
        private float fillFocalPointX;
        private float fillFocalPointY;
        /// <summary>
        /// An array reference: a copied state points at the same array object.
        /// </summary>
        private float[] strokeDashPattern;
        /// <summary>
        /// Reference-typed fields (paint, colours, offset, dash array, font name) are shared with a
        /// copied state, not cloned.
        /// </summary>
        private EWSize shadowOffset;
        private float shadowBlur;
        private EWColor shadowColor;
        private EWColor fontColor;
        private string fontName;
        private float fontSize;
        private EWColor strokeColor;
        private EWLineCap strokeLineCap;
        private EWLineJoin strokeLineJoin;
        private EWStrokeLocation strokeLocation;
        private float strokeSize;
        private float miterLimit;

        public CanvasState()
        {
        }

        /// <summary>
        /// Copies field by field. Value fields become independent, while reference fields point at
        /// the same objects as aState, so an object changed in place would show in both states.
        /// </summary>
        public CanvasState(CanvasState aState)
        {
            alpha = aState.alpha;
            blendMode = aState.blendMode;
            fillPaint = aState.fillPaint;
            fillPaintStartX = aState.fillPaintStartX;
            fillPaintStartY = aState.fillPaintStartY;
            fillPaintEndX = aState.fillPaintEndX;
            fillPaintEndY = aState.fillPaintEndY;
            fillFocalPointX = aState.fillFocalPointX;
            fillFocalPointY = aState.fillFocalPointY;
            // Safe to share as long as callers replace the array instead of changing its elements,
            // as SetStrokeDashPattern does.
            strokeDashPattern = aState.strokeDashPattern;
            shadowOffset = aState.shadowOffset;
            shadowBlur = aState.shadowBlur;
            shadowColor = aState.shadowColor;
            fontColor = aState.fontColor;
            fontName = aState.fontName;
            fontSize = aState.fontSize;
            strokeColor = aState.strokeColor;
            strokeLineCap = aState.strokeLineCap;
            strokeLineJoin = aState.strokeLineJoin;
            strokeLocation = aState.strokeLocation;
            strokeSize = aState.strokeSize;
            miterLimit = aState.miterLimit;
        }

        public float Alpha
        {
            set
            {
                alpha = value;
            }
        }

        public EWBlendMode BlendMode
        {
            set
            {
                blendMode = value;
            }
        }

        /// <summary>
        /// Takes plain colours too: VirtualCanvas.FillColor stores its EWColor here, which replaces
        /// any gradient set before.
        /// </summary>
        public EWPaint FillPaint
        {
            set
            {
                fillPaint = value;
            }
        }

        public float FillPaintStartX
        {
            set
            {
                fillPaintStartX = value;
            }
        }

        public float FillPaintStartY
        {
            set
            {
                fillPaintStartY = value;
            }
        }

        public float FillPaintEndX
        {
            set
            {
                fillPaintEndX = value;
            }
        }

        public float FillPaintEndY
        {
            set
            {
                fillPaintEndY = value;
            }
        }

        public float FillFocalPointX
        {
            set
            {
                fillFocalPointX = value;
            }
        }

        public float FillFocalPointY
        {
            set
            {
                fillFocalPointY = value;
            }
        }

        /// <summary>
        /// The whole array is replaced; the stroke size passed with it to SetStrokeDashPattern is
        /// not kept.
        /// </summary>
        public float[] StrokeDashPattern
        {
            set
            {
                strokeDashPattern = value;
            }
        }

        /// <summary>
        /// Stored as given, without the zoom that SetShadow receives.
        /// </summary>
        public EWSize ShadowOffset
        {
            set
            {
                shadowOffset = value;
            }
        }

        public float ShadowBlur
        {
            set
            {
                shadowBlur = value;
            }
        }

        public EWColor ShadowColor
        {
            set
            {
                shadowColor = value;
            }
        }

        public EWColor FontColor
        {
            set
            {
                fontColor = value;
            }
        }

        public string FontName
        {
            set
            {
                fontName = value;
            }
        }

        public float FontSize
        {
            set
            {
                fontSize = value;
            }
        }

        public EWColor StrokeColor
        {
            set
            {
                strokeColor = value;
            }
        }

        public EWLineCap StrokeLineCap
        {
            set
            {
                strokeLineCap = value;
            }
        }

        public EWLineJoin StrokeLineJoin
        {
            set
            {
                strokeLineJoin = value;
            }
        }

        public EWStrokeLocation StrokeLocation
        {
            set
            {
                strokeLocation = value;
            }
        }

        public float StrokeSize
        {
            set
            {
                strokeSize = value;
            }
        }

        public float MiterLimit
        {
            set
            {
                miterLimit = value;
            }
        }
    }
}
