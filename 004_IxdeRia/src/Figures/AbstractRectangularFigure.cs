using System;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Base for figures laid out in a rectangle: the bounds are the figure's own data. They are
    /// resized through SetBounds, scaled about their top-left corner, and can have rounded
    /// corners.
    /// </summary>
    public abstract class AbstractRectangularFigure : AbstractTextualShapeFigure, SizeableFromBounds, Scalable
    {
        private float x;
        private float y;
        private float width;
        private float height;
        private float cornerRadius;
        private bool hasRoundedCorners;

        protected AbstractRectangularFigure()
        {
        }

        protected AbstractRectangularFigure(float aX, float aY, float aWidth, float aHeight)
        {
            x = aX;
            y = aY;
            width = aWidth;
            height = aHeight;
        }

        public override float X
        {
            get { return x; }
        }

        public override float Y
        {
            get { return y; }
        }

        public override float Width
        {
            get { return width; }
        }

        public override float Height
        {
            get { return height; }
        }

        public override EWSize Size
        {
            get { return new EWSize(width, height); }
        }

        public override EWRectangle Bounds
        {
            get { return new EWRectangle(x, y, width, height); }
        }

        public float CornerRadius
        {
            get { return cornerRadius; }
            set { SetCornerRadius(value, true); }
        }

        public bool HasRoundedCorners
        {
            get { return hasRoundedCorners; }
        }

        /// <summary>
        /// The corners are drawn rounded only when aRounded and the radius is above 0.
        /// </summary>
        public void SetCornerRadius(float aRadius, bool aRounded)
        {
            cornerRadius = aRadius;
            hasRoundedCorners = aRounded && aRadius > 0;
            Changed();
        }

        /// <summary>
        /// Takes the new bounds; undo puts the old ones back.
        /// </summary>
        public virtual void SetBounds(EWRectangle aBounds)
        {
            EWRectangle vOrigBounds = Bounds;
            x = aBounds.x;
            y = aBounds.y;
            width = aBounds.width;
            height = aBounds.height;
            FireGeometryChangedEvent(FigureEventCreator.CreateBounds(vOrigBounds));
            MovedOrResized();
        }

        public void SetWidth(float aWidth)
        {
            SetBounds(new EWRectangle(x, y, aWidth, height));
        }

        public void SetHeight(float aHeight)
        {
            SetBounds(new EWRectangle(x, y, width, aHeight));
        }

        /// <summary>
        /// Gives a figure with no size yet the size of the image; a figure read with its size, or a
        /// missing image, keeps the size it has.
        /// </summary>
        protected void UpdateWidthAndHeight(EWImage aImage)
        {
            if (aImage != null && !aImage.IsBlank && width == 0 && height == 0)
            {
                width = aImage.Width;
                height = aImage.Height;
                MovedOrResized();
            }
        }

        /// <summary>
        /// Scales the size about the top-left corner; a figure scaled along with its group (not
        /// aRoot) also has its position scaled.
        /// </summary>
        public virtual void Scale(float aFactor, bool aRoot)
        {
            if (!aRoot)
            {
                x *= aFactor;
                y *= aFactor;
            }
            width *= aFactor;
            height *= aFactor;
            ScaleAttributes(aFactor, aRoot);
            FireEvent(FigureEventCreator.CreateScaleUndoableEvent(aFactor, this));
            MovedOrResized();
        }

        public virtual void ScaleAttributes(float aFactor, bool aRoot)
        {
            StrokeSize = StrokeSize * aFactor;
        }

        protected override void MoveImpl(float dx, float dy)
        {
            x += dx;
            y += dy;
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawRectangle(x, y, width, height);
        }

        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.FillRectangle(x, y, width, height);
        }

        /// <summary>
        /// Tells the user something went wrong with the figure's content.
        /// </summary>
        protected void DisplayErrorMessages(string aTitle, string aMessage)
        {
            Console.Error.WriteLine(aTitle + ": " + aMessage);
        }

        /// <summary>
        /// A line across aRectangle at height aY.
        /// </summary>
        protected void HorizontalLine(EWCanvas aCanvas, EWRectangle aRectangle, int aY)
        {
            aCanvas.DrawLine(aRectangle.x, aY, aRectangle.x + aRectangle.width, aY);
        }

        protected void VerticalLine(EWCanvas aCanvas, EWRectangle aRectangle, int aX)
        {
            aCanvas.DrawLine(aX, aRectangle.y, aX, aRectangle.y + aRectangle.height);
        }

        /// <summary>
        /// A zigzag through (aX, aY): out by (aDx, aDy) on each side.
        /// </summary>
        protected void HorizontalSquiggle(EWCanvas aCanvas, float aY, float aX, float aDx, float aDy)
        {
            aCanvas.DrawLine(aX - 2 * aDx, aY, aX - aDx, aY - aDy);
            aCanvas.DrawLine(aX - aDx, aY - aDy, aX + aDx, aY + aDy);
            aCanvas.DrawLine(aX + aDx, aY + aDy, aX + 2 * aDx, aY);
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("X", x);
            aOutput.Write("Y", y);
            aOutput.Write("WIDTH", width);
            aOutput.Write("HEIGHT", height);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            x = aInput.Float("X");
            y = aInput.Float("Y");
            width = aInput.Float("WIDTH");
            height = aInput.Float("HEIGHT");
        }
    }
}
