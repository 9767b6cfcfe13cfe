/*
 * A rectangle figure with write-only look settings (colour, alpha, dot, connector and shadows)
 * whose setters keep no value.
 */
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor;

namespace Meltetix.TouchDraw.Figures
{
    public class VectorHandleFigure : RectangleFigure
    {
		private static readonly EWColor DOT_COLOR;
		private static readonly FigureStyle ITEM_STYLE;

		static VectorHandleFigure()
		{
		}

        public EWColor Color {
            set {}
        }

        public float Alpha {
            set {}
        }

        public EWColor DotColor {
            set {}
        }

        public bool ShowDot {
            set {}
        }

        public bool Connector {
            set {}
        }

		public bool DrawShadows {
			set {}
		}

        /// <summary>
        /// Overrides the drawing without calling base, so the rectangle's own drawing does not run
        /// for this figure.
        /// </summary>
        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
        }
    }
}
