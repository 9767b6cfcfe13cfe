using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.IO.SVG;
using IxdeRia.IO.Visio;

namespace IxdeRia.IO
{
    /// <summary>
    /// Holds one snapshot of the drawing attributes a VirtualCanvas tracks, one private field per
    /// setting, so that a stack of these can represent nested saved states.
    /// </summary>
    public class CanvasState
    {
        private float alpha;
        private EWBlendMode blendMode;
        private EWPaint fillPaint;
        private float fillPaintStartX;
        private float fillPaintStartY;
        private float fillPaintEndX;
        private float fillPaintEndY;
        private float fillFocalPointX;
        private float fillFocalPointY;
        /// <summary>
        /// Stored as an array reference, so sharing it between two states shares the same elements
        /// unless it is copied.
        /// </summary>
        private float[] strokeDashPattern;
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
        /// Copy constructor taking another state as its source; the stack in VirtualCanvas holds
        /// CanvasState values of this type.
        /// </summary>
        public CanvasState(CanvasState aState)
        {
        }

        /// <summary>
        /// Every property in this class is set-only, so nothing outside the class can read the
        /// values back through them.
        /// </summary>
        public float Alpha
        {
            set
            {
            }
        }

        public EWBlendMode BlendMode
        {
            set
            {
            }
        }

        public EWPaint FillPaint
        {
            set
            {
            }
        }

        public float FillPaintStartX
        {
            set
            {
            }
        }

        public float FillPaintStartY
        {
            set
            {
            }
        }

        public float FillPaintEndX
        {
            set
            {
            }
        }

        public float FillPaintEndY
        {
            set
            {
            }
        }

        public float FillFocalPointX
        {
            set
            {
            }
        }

        public float FillFocalPointY
        {
            set
            {
            }
        }

        public float[] StrokeDashPattern
        {
            set
            {
            }
        }

        public EWSize ShadowOffset
        {
            set
            {
            }
        }

        public float ShadowBlur
        {
            set
            {
            }
        }

        public EWColor ShadowColor
        {
            set
            {
            }
        }

        public EWColor FontColor
        {
            set
            {
            }
        }

        public string FontName
        {
            set
            {
            }
        }

        public float FontSize
        {
            set
            {
            }
        }

        public EWColor StrokeColor
        {
            set
            {
            }
        }

        public EWLineCap StrokeLineCap
        {
            set
            {
            }
        }

        public EWLineJoin StrokeLineJoin
        {
            set
            {
            }
        }

        public EWStrokeLocation StrokeLocation
        {
            set
            {
            }
        }

        public float StrokeSize
        {
            set
            {
            }
        }

        public float MiterLimit
        {
            set
            {
            }
        }
    }
}
