using IxdeRia.Graphics;
using IxdeRia.IO;

namespace IxdeRia.Figures
{
    /// <summary>
    /// Group figure that draws its children, rotated about the centre of the rectangle it is given.
    /// </summary>
    public class GroupFigure : AbstractGroupFigure
    {
        public GroupFigure()
        {
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            // The zero state isolates the children's drawing; the rotation applied here ends at
            // PopState.
            aCanvas.PushZeroState();
            if (this.NeedsRotateInBeforeDraw)
            {
                aCanvas.TranslateTransform(
                    aRectangle.CenterX,
                    aRectangle.CenterY);
                aCanvas.RotateTransform(this.Rotate);
                aCanvas.TranslateTransform(
                    -aRectangle.CenterX,
                    -aRectangle.CenterY);
            }

            // Children are drawn without a bounds check, so none is culled by the clip rectangle.
            base.Draw(aCanvas, aRectangle, true);
            aCanvas.PopState();
            this.ApplyPostDraw(aCanvas);
            // This rotation is applied after PopState, so it stays on the canvas after the group
            // is drawn.
            if (this.NeedsRotateInAfterDraw)
            {
                aCanvas.TranslateTransform(
                    aRectangle.CenterX,
                    aRectangle.CenterY);
                aCanvas.RotateTransform(this.Rotate);
                aCanvas.TranslateTransform(
                    -aRectangle.CenterX,
                    -aRectangle.CenterY);
            }
        }
    }
}
