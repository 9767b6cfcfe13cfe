using System.Collections.Generic;
using IxdeRia.Core;

namespace IxdeRia.Figures {
    using Graphics;

    public abstract class AbstractShapeFigure : AbstractStrokedFigure, Filled, Connectable, StrokedShape, Highlightable {

        private ConnectionPoint[] connectionPoints;
        private EWPaint fillPaint;
        private bool fillVisible;

        private bool highlight;

        private EWStrokeLocation strokeLocation;

        public IEnumerable<ConnectionPoint> ConnectionPoints {
            get {
                // Skips a null array and any null entries in it.
                if (null != connectionPoints) {
                    for (int i = 0; i < connectionPoints.Length; i++) {
                        ConnectionPoint vConnectionPoint = connectionPoints[i];
                        if (null != vConnectionPoint) {
                            yield return vConnectionPoint;
                        }
                    }
                }
            }
        }

        public virtual bool Highlight {
            set { highlight = value; }
        }

        public virtual EWColor FillColor {
            set {
				// Changes the color in place on the paint object, without an undo entry.
				fillPaint.Color = value;
			}
        }

        public virtual EWPaint FillPaint {
            set {
				EWPaint vOrig = fillPaint;
				// The undo entry is recorded even when the new paint is ignored.
				this.RegisterUndo((Filled) this, r => r.FillPaint = vOrig);

				//ignore empty paints
				if (value.PaintType != EWPaintType.NONE) {
					fillPaint = value;
				} else {
					// if empty, then disable filling
					FillVisible = false;
				}
			}
        }

        public virtual bool FillVisible {
            set {
				bool vOrig = fillVisible;
				this.RegisterUndo((Filled) this, r => r.FillVisible = vOrig);
				fillVisible = value;
			}
        }

        public virtual PaintLocator FillPaintLocator {
            get { return null; }
        }

        public virtual EWStrokeLocation StrokeLocation {
            set {
				EWStrokeLocation vOrig = strokeLocation;
				this.RegisterUndo((StrokedShape) this, r => r.StrokeLocation = vOrig);

				strokeLocation = value;
			}
        }

        protected virtual bool NeedsShadowInAfterDraw {
            get { return true; }
        }

        #region Drawable implementation

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle) {
            // The shadow is set on the canvas before the shape is drawn, so it applies to that
            // drawing.
            SetShadow(aCanvas, aCanvas.ZoomRatio());

            DrawShape(aCanvas);
        }

        #endregion

        protected virtual void SetShadow(EWCanvas aCanvas, float vZoom) {
            // Nothing is set when the shadow is off or its color is fully transparent.
            if (Shadowed && ShadowColor.Alpha != 0) {
                float xOffset = ShadowOffset.x,
                      yOffset = ShadowOffset.y;
                float blur = ShadowBlurType == ShadowType.SHADOW_TYPE_OUTSIDE
                                 ? Constants.SHADOW_AMOUNT_OUTSIDE_EFFECT
                                 : Constants.SHADOW_AMOUNT_INSIDE_EFFECT;

                aCanvas.shadow(xOffset, yOffset, blur, ShadowColor);
            }
        }

        public abstract void DrawShape(EWCanvas aCanvas);

        public abstract void FillShape(EWCanvas aCanvas);

        #region StrokedFigure implementation

        public virtual void AfterDraw(EWCanvas aCanvas) {
            // Subclasses turn off the second draw by overriding NeedsShadowInAfterDraw.
            if (NeedsShadowInAfterDraw) {
                DrawShape(aCanvas);
            }
        }

        #endregion

        public virtual void ApplyTransformations(EWCanvas aCanvas) {
        }

        public virtual void ReleaseTransformations(EWCanvas aCanvas) {
        }

        public override void Write(PersistenceOutput aOutput) {
            base.Write(aOutput);
        }

        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);
        }
    }
}
