/*
 * Base for closed shapes with a fill, an outline, a shadow and connection points. Draw runs a
 * fixed sequence inside a saved canvas state: transformations, shadow, fill, stroke settings, an
 * optional outline, then AfterDraw. Subclasses supply FillShape, DrawShape and any
 * transformations. The fill and stroke-location setters record undo through RegisterUndo, while
 * Read assigns fields directly. Highlight and the fill angle and fill points are plain fields with
 * no undo, and they are not persisted here.
 */
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Core.ExtensionMethods;

namespace IxdeRia.Figures {
    using Graphics;

    public abstract class AbstractShapeFigure : AbstractStrokedFigure, Filled, Connectable, StrokedShape, Highlightable, IShape {

        /// <summary>
        /// Four slots, filled by CreateBoundsConnectionPoints from index 0; null slots are skipped
        /// when the points are enumerated.
        /// </summary>
        private ConnectionPoint[] connectionPoints;
        private EWPaint fillPaint;
        private bool fillVisible;

        private bool highlight;

        private EWStrokeLocation strokeLocation;

        private float fillAngle;
        private EWImmutablePoint fillStartPoint;
        private EWImmutablePoint fillEndPoint;

        /// <summary>
        /// A new shape is filled white and can be connected to at the middles of its four edges.
        /// </summary>
        protected AbstractShapeFigure() {
            fillPaint = new EWColor(0xFFFFFF);
            fillVisible = true;
            connectionPoints = new ConnectionPoint[4];
            HandleConnectionPoint.CreateBoundsConnectionPoints(this, connectionPoints, 0);
        }

        public IEnumerable<ConnectionPoint> ConnectionPoints {
            get {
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
            get { return highlight; }
            set { highlight = value; }
        }

        public EWImmutablePoint[] CornerPoints {
            // Recomputed from the current Bounds on each read, as EdgePoints is.
            get { return ShapeExtensions.CornerPointsOf(Bounds); }
        }

        public EWImmutablePoint[] EdgePoints {
            get { return ShapeExtensions.EdgePointsOf(Bounds); }
        }

        public float FillAngle {
            get { return fillAngle; }
            set { fillAngle = value; }
        }

        public EWImmutablePoint FillStartPoint {
            get { return fillStartPoint; }
            set { fillStartPoint = value; }
        }

        public EWImmutablePoint FillEndPoint {
            get { return fillEndPoint; }
            set { fillEndPoint = value; }
        }

        public virtual EWColor FillColor {
            set {
				// Changes the colour on the current paint object itself, with no undo step, so any
				// holder of that same paint object sees the change.
				fillPaint.Color = value;
			}
        }

        public virtual EWPaint FillPaint {
            get { return fillPaint; }
            set {
				EWPaint vOrig = fillPaint;
				// Undo is registered before the type check, so even an empty paint that is ignored
				// gets a step that restores the old paint; for that empty paint the fill is then
				// turned off through FillVisible, which records a second step.
				this.RegisterUndo((Filled) this, r => r.FillPaint = vOrig);

				//ignore empty paints
				if (value.PaintType != EWPaintType.PAINT_TYPE_NULL) {
					fillPaint = value;
				} else {
					// if empty, then disable filling
					FillVisible = false;
				}
			}
        }

        public virtual bool FillVisible {
            get { return fillVisible; }
            set {
				bool vOrig = fillVisible;
				this.RegisterUndo((Filled) this, r => r.FillVisible = vOrig);
				fillVisible = value;
			}
        }

        public virtual PaintLocator FillPaintLocator {
            get { return FigurePaintLocator.INSTANCE; }
        }

        public virtual EWStrokeLocation StrokeLocation {
            get { return strokeLocation; }
            set {
				EWStrokeLocation vOrig = strokeLocation;
				this.RegisterUndo((StrokedShape) this, r => r.StrokeLocation = vOrig);

				strokeLocation = value;
			}
        }

        /// <summary>
        /// True by default, so Draw leaves the outline to AfterDraw; a subclass returning false
        /// gets the outline drawn in Draw and nothing from AfterDraw.
        /// </summary>
        protected virtual bool NeedsShadowInAfterDraw {
            get { return true; }
        }

        #region Drawable implementation

        /// <summary>
        /// When the shadow is drawn in AfterDraw, only the fill happens here and the outline is
        /// left to AfterDraw; AfterDraw always runs last.
        /// </summary>
        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle) {
            aCanvas.SaveState();
            ApplyTransformations(aCanvas);
            // The shadow is set on the canvas before the fill and the outline are drawn.
            SetShadow(aCanvas, aCanvas.ZoomRatio());

            if (fillVisible) {
                // The paint is placed by FillPaintLocator, which is the shared FigurePaintLocator
                // unless a subclass overrides it.
                aCanvas.SetFillPaint(fillPaint, FillPaintLocator.Locate(this));
                FillShape(aCanvas);
            }
            ApplyStroke(aCanvas);
            if (StrokeVisible && !NeedsShadowInAfterDraw) {
                DrawShape(aCanvas);
            }
            AfterDraw(aCanvas);
            // Restoring the saved state undoes the transformations, shadow and paints set above.
            aCanvas.RestoreState();
        }

        /// <summary>
        /// Inside the outline, or on it within half the stroke width.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint) {
            EWRectangle vBounds = Bounds;
            float vMargin = StrokeVisible ? StrokeSize / 2f : 0;
            // Example: bounds (0, 0, 10, 10) with stroke size 4 accept x and y from -2 to 12;
            // without a visible stroke, from 0 to 10.
            return aPoint.x >= vBounds.x - vMargin && aPoint.x <= vBounds.x + vBounds.width + vMargin && aPoint.y >= vBounds.y - vMargin && aPoint.y <= vBounds.y + vBounds.height + vMargin;
        }

        #endregion

        protected virtual void SetShadow(EWCanvas aCanvas, float vZoom) {
            // No shadow is set when it is hidden or fully transparent; the blur amount depends
            // only on whether the type is SHADOW_TYPE_OUTSIDE, and any other type gets the inside
            // amount.
            if (ShadowVisible && ShadowColor.A != 0) {
                float xOffset = ShadowOffset.Width,
                      yOffset = ShadowOffset.Height;
                float blur = ShadowBlurType == ShadowType.SHADOW_TYPE_OUTSIDE
                                 ? Constants.SHADOW_AMOUNT_OUTSIDE_EFFECT
                                 : Constants.SHADOW_AMOUNT_INSIDE_EFFECT;

                aCanvas.SetShadow(new EWSize(xOffset, yOffset), blur, ShadowColor, vZoom);
            }
        }

        public abstract void DrawShape(EWCanvas aCanvas);

        public abstract void FillShape(EWCanvas aCanvas);

        #region StrokedFigure implementation

        public virtual void AfterDraw(EWCanvas aCanvas) {
            if (NeedsShadowInAfterDraw && StrokeVisible) {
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
            aOutput.Write(Constants.FillPaint, fillPaint);
            aOutput.Write(Constants.FillVisible, fillVisible);
            // The stroke location is stored as its enum number, so renumbering the enum changes
            // what saved data means.
            aOutput.Write("STROKELOCATION", (int) strokeLocation);
        }

        public override void Read(PersistenceInput aInput) {
            base.Read(aInput);
            // Fields are assigned directly, so loading records no undo, and a stored empty paint
            // is taken as it is.
            fillPaint = aInput.Paint(Constants.FillPaint);
            fillVisible = aInput.Boolean(Constants.FillVisible);
            strokeLocation = (EWStrokeLocation) aInput.Int("STROKELOCATION");
        }
    }
}
