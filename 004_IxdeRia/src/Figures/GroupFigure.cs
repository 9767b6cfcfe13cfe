/*
 * Draws all of a group's children without a bounds check inside a saved canvas state, rotated
 * about the centre of the given rectangle when a rotation is needed before drawing.
 */
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class GroupFigure : AbstractGroupFigure
    {
        public GroupFigure()
        {
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            // The saved state isolates the children's drawing; the rotation applied here ends at
            // RestoreState.
            aCanvas.SaveState();
            if (this.NeedsRotateInBeforeDraw)
            {
                // Translating to the centre, rotating and translating back makes the rotation
                // pivot on the rectangle's centre rather than on the origin.
                aCanvas.Translate(
                    aRectangle.CenterX,
                    aRectangle.CenterY);
                aCanvas.Rotate(this.Rotate);
                aCanvas.Translate(
                    -aRectangle.CenterX,
                    -aRectangle.CenterY);
            }

            base.Draw(aCanvas, aRectangle, true);
            aCanvas.RestoreState();
            this.ApplyPostDraw(aCanvas);
            // This second rotation comes after RestoreState, so it is still applied to the canvas
            // when Draw returns.
            if (this.NeedsRotateInAfterDraw)
            {
                aCanvas.Translate(
                    aRectangle.CenterX,
                    aRectangle.CenterY);
                aCanvas.Rotate(this.Rotate);
                aCanvas.Translate(
                    -aRectangle.CenterX,
                    -aRectangle.CenterY);
            }
        }
    }
}
