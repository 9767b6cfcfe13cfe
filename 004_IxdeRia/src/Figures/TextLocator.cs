using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Places the text of a textual figure inside the figure's bounds, kept in by the margin, and
    /// tells the figure how the text must be drawn.
    /// </summary>
    public class TextLocator : Locator
    {
        private readonly Figure owner;

        public TextLocator(Figure aOwner)
        {
            owner = aOwner;
        }

        private Textual OwnerAsTextual
        {
            get { return (Textual)owner; }
        }

        /// <summary>
        /// The text is drawn in the after-draw pass, with the figure's shadow, whenever there is
        /// text to draw.
        /// </summary>
        public bool NeedsShadow()
        {
            return !string.IsNullOrEmpty(OwnerAsTextual.TextContent);
        }

        public bool NeedsBlur()
        {
            return false;
        }

        /// <summary>
        /// The text of a rotated figure is turned with it.
        /// </summary>
        public bool NeedsRotate()
        {
            return Rotate != 0;
        }

        public float Rotate
        {
            get
            {
                Rotatable vRotatable = owner as Rotatable;
                return vRotatable == null ? 0 : vRotatable.Rotation;
            }
        }

        public EWHorizontalAlignment HorizontalTextAlignment()
        {
            return OwnerAsTextual.HorizontalAlignment;
        }

        public float CalculateLeftX(Figure aFigure, EWCanvas aCanvas)
        {
            return aFigure.X + ((Textual)aFigure).Margin;
        }

        public float CalculateRightX(Figure aFigure, EWCanvas aCanvas)
        {
            return aFigure.X + aFigure.Width - ((Textual)aFigure).Margin;
        }

        public float CalculateCenterX(Figure aFigure, EWCanvas aCanvas)
        {
            return aFigure.X + aFigure.Width / 2f;
        }

        public float CalculateTopY(Figure aFigure, EWCanvas aCanvas)
        {
            return aFigure.Y + ((Textual)aFigure).Margin;
        }

        /// <summary>
        /// The baseline of the text: a line of the font's size centred in the bounds.
        /// </summary>
        public float CalculateBottomY(Figure aFigure, EWCanvas aCanvas)
        {
            return CalculateCenterY(aFigure, aCanvas) + ((Textual)aFigure).FontSize / 2f;
        }

        public float CalculateCenterY(Figure aFigure, EWCanvas aCanvas)
        {
            return aFigure.Y + aFigure.Height / 2f;
        }

        /// <summary>
        /// The centre of the text area.
        /// </summary>
        public EWImmutablePoint Locate(Figure aOwner)
        {
            return new EWImmutablePoint(CalculateCenterX(aOwner, null), CalculateCenterY(aOwner, null));
        }
    }
}
