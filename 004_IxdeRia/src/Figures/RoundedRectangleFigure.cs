/*
 * Draws a rectangle whose corners are drawn and filled with a radius. The radius is scaled along
 * with the figure and stored under CORNERRADIUS. SetCornerRadius changes it, fires a geometry
 * event and records an undoable change with the old radius, and
 * RoundedRectangleCornerRadiusChanged puts that radius back. ShapeAsPath still returns a path with
 * square corners.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    /***
     * A rectangle with rounded corners.
     */ 
    public class RoundedRectangleFigure : RectangleFigure, RoundedCorner
    {
        private float cornerRadius;

        public RoundedRectangleFigure()
        {
        }

        public RoundedRectangleFigure(float x, float y, float width, float height)
        {
            SetBounds(new EWRectangle(x, y, width, height));
        }

        public RoundedRectangleFigure(float x, float y, float width, float height, float aCornerRadius)
        {
            SetBounds(new EWRectangle(x, y, width, height));
            // The radius is assigned after SetBounds and directly, so building the figure records
            // no radius change.
            cornerRadius = aCornerRadius;
        }

        public float CornerRadius
        {
            get
            {
                return cornerRadius;
            }
            set
            {
                this.SetCornerRadius(value);
            }
        }

        public override EWPath ShapeAsPath
        {
            get
            {
                EWPath path = new EWPath();
                path.MoveTo(X, Y);
                path.LineTo(X + Width, Y);
                path.LineTo(X + Width, Y + Height);
                path.LineTo(X, Y + Height);
                path.Close();
                return path;
            }
        }

        public override void Scale(float aFactor, bool aRoot)
        {
            base.Scale(aFactor, aRoot);
            // Example: a radius of 5 with factor 2 becomes 10, and the change is recorded as an
            // undoable radius change.
            this.SetCornerRadius(cornerRadius * aFactor);
        }

        public void SetCornerRadius(float aValue)
        {
            float vUndoValue = cornerRadius;
            // The old radius goes into the undo object. Changed runs before the geometry event is
            // fired.
            cornerRadius = aValue;
            this.Changed();
            this.FireGeometryChangedEvent();
            this.FireEvent(new FigureUndoableEvent(new RoundedRectangleCornerRadiusChanged(vUndoValue)));
        }

        public override void DrawShape(EWCanvas aCanvas)
        {
            aCanvas.DrawRoundedRectangle(
                X, Y,
                Width, Height, cornerRadius);
        }
        
        public override void FillShape(EWCanvas aCanvas)
        {
            aCanvas.FillRoundedRectangle(
                X, Y,
                Width, Height, cornerRadius);
        }

        public override void Write(PersistenceOutput aOutput)
        {
            base.Write(aOutput);
            aOutput.Write("CORNERRADIUS", cornerRadius);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            cornerRadius = aInput.Float("CORNERRADIUS");
        }

        public override void ScaleAttributes(float aFactor, bool aRoot)
        {
            base.ScaleAttributes(aFactor, aRoot);
            // The field is changed directly, so this path fires no radius event.
            cornerRadius = cornerRadius * aFactor;
        }

        /// <summary>
        /// Undo of a radius change: puts the earlier radius back.
        /// </summary>
        private class RoundedRectangleCornerRadiusChanged : FigureChange
        {
            private readonly float cornerRadius;

            public RoundedRectangleCornerRadiusChanged(float aCornerRadius)
            {
                cornerRadius = aCornerRadius;
            }

            /// <summary>
            /// Going through SetCornerRadius fires a new undoable event for the value that was put
            /// back.
            /// </summary>
            public override void Undo(Figure aFigure)
            {
                ((RoundedRectangleFigure)aFigure).SetCornerRadius(cornerRadius);
            }
        }
    }
}
