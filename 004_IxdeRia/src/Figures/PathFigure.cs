/*
 * Draws a figure whose shape is a path. The figure keeps an EWPath together with a rotation and a
 * centre-of-rotation ratio. X, Y, Width, Height and Size are all read from the path's bounds,
 * which are cached until Changed drops them. Scale, the flips, SetBounds, Transform and MoveImpl
 * each rewrite the path inside path.TransformApply with an affine transform built around an
 * anchor, fire an event that carries the earlier state, and then call Changed. The point edits
 * either change the path in place or replace it with an edited clone. CreateHandles walks the
 * path's segments to build eight PathHandles, and Write and Read store the path as two arrays: one
 * of segment kinds and one of coordinates.
 */
using System;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;
using IxdeRia.Graphics.Paths;
using IxdeRia.Handles;

namespace IxdeRia.Figures
{
    /// <summary>
    /// A change of a figure's points, run as one step.
    /// </summary>
    public delegate void Performer();

    /**
     * A PathFigure is a figure whose displayed shape is defined by a path.
     */
    public class PathFigure : AbstractStrokedFigure, SizeableFromBounds, Rotatable, ConvertableToPath, Highlightable, Scalable, Flippable, Transformable
    {
        /// <summary>
        /// Read once, when the class is loaded. Only the text "true", in any letter case, turns it
        /// on; any other value, or the default "false", leaves it off. When it is on, Draw strokes
        /// the path a second time in blue.
        /// </summary>
        public static readonly bool SHOW_BOUNDS_FOR_PATH = Miscellaneous.getSystemProperty("Drawing.figures.paths.showBounds", "false").ToLower().Equals("true");

        private PathHandle activeHandle;
        /// <summary>
        /// Null means the bounds must be worked out from the path on the next read. Changed and
        /// Read set it to null, and MovedOrResized fills it again at once.
        /// </summary>
        private EWRectangle cachedBounds;
        /// <summary>
        /// The pivot as fractions of the width and height, so (0.5, 0.5) is the middle of the
        /// bounds. CenterOfRotation turns it into a point.
        /// </summary>
        private EWSize centerOfRotationRatio;
        private bool highlight;
        protected EWPath path;
        private float rotation;

        /// <summary>
        /// A copy of the other figure's path, rotation and centre of rotation.
        /// </summary>
        protected PathFigure(PathFigure aFigure) : this(aFigure.path.Clone())
        {
            // The path was cloned in the chained constructor and the ratio is built as a new
            // EWSize here, so the copy does not share either object with aFigure.
            rotation = aFigure.rotation;
            centerOfRotationRatio = new EWSize(aFigure.centerOfRotationRatio);
        }

        protected PathFigure(EWPath aPath)
        {
            path = aPath;
            // Every new figure rotates about the middle of its bounds until the ratio is set.
            centerOfRotationRatio = new EWSize(0.5f, 0.5f);
        }

        /// <summary>
        /// The figure's outline as its path.
        /// </summary>
        protected PathFigure(ConvertableToPath aConvertableFigure) : this(aConvertableFigure.ShapeAsPath)
        {
        }

        protected PathFigure() : this(new EWPath())
        {
        }

        public virtual float Rotation
        {
            get
            {
                return rotation;
            }
            // The figure is invalidated before the value changes and again after it, so both the
            // old and the new drawn area are repainted. The event gets the old angle so the change
            // can be undone. Only the angle is stored; the path itself is not rotated here.
            set
            {
                float vOrig = rotation;
                this.Invalidate();
                rotation = value;
                this.FireRotationChangedEvent(vOrig);
                this.Invalidate();
            }
        }

        public virtual EWSize CenterOfRotationRatio
        {
            get
            {
                return centerOfRotationRatio;
            }
            // Only the handle area is repainted, because moving the pivot does not change the
            // shape. The event carries the old ratio.
            set
            {
                EWSize vOrig = centerOfRotationRatio;
                centerOfRotationRatio = value;
                this.InvalidateHandles();
                this.FireEvent(new FigureEvent(FigureEvent.CENTER_OF_ROTATION_RATIO_CHANGED, vOrig));
            }
        }

        public PathHandle ActiveHandle
        {
            set
            {
                activeHandle = value;
            }
        }

        /// <summary>
        /// The pivot in drawing coordinates, worked out from the ratio and the bounds.
        /// </summary>
        public EWImmutablePoint CenterOfRotation
        {
            get
            {
                // Example: bounds (10, 20, 100, 50) with ratio (0.5, 0.5) give the point (60, 45).
                return new EWImmutablePoint(X + centerOfRotationRatio.Width * Width, Y + centerOfRotationRatio.Height * Height);
            }
            set
            {
                // This is the reverse of the getter. A zero width or height falls back to 0.5 on
                // that axis instead of dividing by zero. Example: the point (35, 45) with bounds
                // (10, 20, 100, 50) gives the ratio (0.25, 0.5).
                CenterOfRotationRatio = new EWSize(Width == 0 ? 0.5f : (value.x - X) / Width, Height == 0 ? 0.5f : (value.y - Y) / Height);
            }
        }

        public EWPath Path
        {
            get
            {
                return path;
            }
            set
            {
                // Goes through SetPath, so the swap fires an undoable POINTS_CHANGED event and
                // drops the cached bounds.
                this.SetPath(value);
            }
        }

        public bool Highlight
        {
            get
            {
                return highlight;
            }
            set
            {
                highlight = value;
                this.FireEvent(FigureEventCreator.CreateHighlightChanged(this));
            }
        }

        public override float X
        {
            get
            {
                // X, Y, Width, Height and Size all go through Bounds, so a read while the cache is
                // empty works the bounds out from the path.
                return this.Bounds.x;
            }
        }

        public override float Y
        {
            get
            {
                return this.Bounds.y;
            }
        }

        public override float Width
        {
            get
            {
                return this.Bounds.width;
            }
        }

        public override float Height
        {
            get
            {
                return this.Bounds.height;
            }
        }

        public override EWSize Size
        {
            get
            {
                return new EWSize(Bounds.width, Bounds.height);
            }
        }

        /// <summary>
        /// Bounds are computed from the path once and then reused until the figure reports a
        /// change (Changed or MovedOrResized) and they are worked out again.
        /// </summary>
        public override EWRectangle Bounds
        {
            get
            {
                // The cached rectangle itself is returned, so callers that want to change it must
                // clone it first, as InvalidateHandles does.
                if (cachedBounds == null)
                {
                    cachedBounds = path.Bounds;
                }
                return cachedBounds;
            }
        }

        public EWPath ShapeAsPath
        {
            get
            {
                // The path is cloned so the caller can change the result without touching the
                // figure. It is then shifted by (-X, -Y), so a path whose bounds start at (10, 20)
                // comes back starting at (0, 0). PathShapeFigure.PathClosed shifts it back by (X,
                // Y).
                EWPath retPath = (EWPath)(path.Clone());
                TranslationData reverse = new TranslationData(-X, -Y);
                retPath.TransformApply(data =>
                {
                    retPath.Translate(reverse);
                });

                return retPath;
            }
        }

        /// <summary>
        /// Scales about the top-left corner of the bounds: the corner is moved to the origin, the
        /// path is scaled and the corner is moved back. Example: bounds (10, 20, 100, 50) with
        /// factor 2 become (10, 20, 200, 100). The same transform goes to TransformPoints, then
        /// ScaleAttributes scales the non-geometric values. Only with aRoot true is an undoable
        /// scale event fired.
        /// </summary>
        public void Scale(float aFactor, bool aRoot)
        {
            EWRectangle bounds = this.Bounds;
            float x = bounds.x;
            float y = bounds.y;
            EWAffineTransformStack inverse = new EWAffineTransformStack();

            path.TransformApply(data =>
            {
                data.Translate(-x, -y);
                data.Scale(aFactor, aFactor);
                data.Translate(x, y);
                inverse.InverseTransformsAndInsert(data);

                this.TransformPoints(data);
            });

            this.ScaleAttributes(aFactor, false);
            if (aRoot)
            {
                this.FireEvent(FigureEventCreator.CreateScaleUndoableEvent(aFactor, this));
            }
            this.Changed();
        }

        /// <summary>
        /// A hook that does nothing here. PathShapeFigure overrides it to scale its font size.
        /// </summary>
        public virtual void ScaleAttributes(float aFactor, bool aRoot)
        {
        }

        public void FlipHorizontal()
        {
            // The path is mirrored about the vertical line through the old right edge. The event
            // value is that edge minus the width, and a mirror keeps the width. Example: bounds at
            // x 10 with width 100 give 110 - 100 = 10.
            float originalMaxX = this.Bounds.getMaxX();
            EWAffineTransformStack inverse = new EWAffineTransformStack();

            path.TransformApply(data =>
            {
                data.Translate(-originalMaxX, 0);
                data.Scale(-1f, 1f);
                data.Translate(originalMaxX, 0);
                inverse.InverseTransformsAndInsert(data);
            });

            this.FireEvent(FigureEventCreator.CreateMirroUndoableEvent(Mirror.HORIZONTAL, originalMaxX - this.Bounds.width));
            this.Changed();
        }

        public void FlipVertical()
        {
            // This is the same as FlipHorizontal, but along y: the path is mirrored about the old
            // bottom edge, and the event carries that edge minus the height.
            float originalMaxY = this.Bounds.getMaxY();
            EWAffineTransformStack inverse = new EWAffineTransformStack();

            path.TransformApply(data =>
            {
                data.Translate(0, -originalMaxY);
                data.Scale(1f, -1f);
                data.Translate(0, originalMaxY);
                inverse.InverseTransformsAndInsert(data);
            });

            this.FireEvent(FigureEventCreator.CreateMirroUndoableEvent(Mirror.VERTICAL, originalMaxY - this.Bounds.height));
            this.Changed();
        }

        /// <summary>
        /// Maps the old bounds onto aBounds. The old top-left corner is moved to the origin, the
        /// path is scaled by the ratio of the new size to the old size, and the result is moved to
        /// the new top-left corner. Example: (0, 0, 50, 20) to (10, 10, 100, 60) scales by (2, 3).
        /// The geometry event carries the old bounds.
        /// </summary>
        public void SetBounds(EWRectangle aBounds)
        {
            EWRectangle vOrigBounds = this.Bounds;
            EWAffineTransformStack inverse = new EWAffineTransformStack();

            path.TransformApply(data =>
            {
                data.Translate(-vOrigBounds.x, -vOrigBounds.y);
                data.Scale(aBounds.width / vOrigBounds.width, aBounds.height / vOrigBounds.height);
                data.Translate(aBounds.x, aBounds.y);
                inverse.InverseTransformsAndInsert(data);
            });

            this.FireGeometryChangedEvent(FigureEventCreator.CreateBounds(vOrigBounds));
            this.Changed();
        }

        /// <summary>
        /// The same stack is applied to the path and handed to TransformPoints. The undoable event
        /// carries the stack that InverseTransformsAndInsert built inside the path's
        /// TransformApply.
        /// </summary>
        public virtual void Transform(EWAffineTransformStack aTransforms)
        {
            EWAffineTransformStack inverse = new EWAffineTransformStack();

            path.TransformApply(data =>
            {
                data.Transform(aTransforms);
                inverse.InverseTransformsAndInsert(data);
            });

            this.TransformPoints(aTransforms);
            this.FireEvent(FigureEventCreator.CreateTransformUndoableEvent(inverse));
            this.Changed();
        }

        /// <summary>
        /// With aUndoable false, the path is replaced without recording anything; RemoveSegment
        /// uses this after firing its own event. The event holds the old path object itself.
        /// Changed drops the cached bounds in both cases.
        /// </summary>
        public void SetPath(EWPath aPath, bool aUndoable)
        {
            EWPath vOrigPath = path;
            path = aPath;

            if (aUndoable)
            {
                this.FireEvent(new FigureEvent(FigureEvent.POINTS_CHANGED, vOrigPath, true));
            }

            this.Changed();
        }

        public void SetPath(EWPath aPath)
        {
            this.SetPath(aPath, true);
        }

        /// <summary>
        /// Runs the change, then brings the bounds up to date.
        /// </summary>
        protected void TransformApply(Performer aPerformer)
        {
            // PathLineConnectionFigure runs its end-point updates through this method, so the
            // bounds are refreshed and repainted after the update.
            aPerformer();
            this.MovedOrResized();
        }

        /// <summary>
        /// Any change of the path can change the bounds, so the cached ones are dropped.
        /// </summary>
        protected override void Changed()
        {
            cachedBounds = null;
            base.Changed();
        }

        protected virtual void TranslatePoints(TranslationData aData)
        {
        }

        protected virtual void TransformPoints(EWAffineTransformStack aTransform)
        {
        }

        public override void Draw(EWCanvas aCanvas, EWRectangle aRectangle)
        {
            // The debug overlay below sets the stroke colour back afterwards, so the drawing that
            // follows is not affected.
            this.DrawShape(aCanvas, path);
            if (SHOW_BOUNDS_FOR_PATH)
            {
                EWColor aOrigColor = aCanvas.StrokeColor;
                aCanvas.StrokeColor = StandardColors.Blue;
                path.Draw(aCanvas);
                aCanvas.StrokeColor = aOrigColor;
            }
        }

        /// <summary>
        /// Strokes the figure's path with its stroke settings.
        /// </summary>
        public virtual void DrawShape(EWCanvas aCanvas)
        {
            this.DrawShape(aCanvas, path);
        }

        protected void DrawShape(EWCanvas aCanvas, EWPath aPath)
        {
            // Nothing is drawn when the stroke is hidden. ApplyStroke comes first so the canvas
            // has the figure's stroke settings when the path is drawn.
            if (this.StrokeVisible)
            {
                this.ApplyStroke(aCanvas);
                aCanvas.DrawPath(aPath);
            }
        }

        public virtual void FillShape(EWCanvas aCanvas)
        {
            // Fills without checking FillVisible, so callers such as PathShapeFigure.Draw make
            // that check themselves.
            aCanvas.FillPath(path);
        }

        /// <summary>
        /// Inside the path's outline, or near it within half the stroke width plus a few units.
        /// </summary>
        public override bool ContainsPoint(EWImmutablePoint aPoint)
        {
            // Example: a stroke size of 2 gives a tolerance of 1 + 4 = 5 units. The last argument
            // makes filled figures also count points inside the outline.
            return PathHitTest.Contains(path, aPoint, this.StrokeSize / 2f + 4, this is Filled);
        }

        /// <summary>
        /// The point at aIndex of the path, or null when the path has no such point.
        /// </summary>
        public EWPoint GetPathPointOrDefault(int aIndex)
        {
            // A negative index or one past the end gives null instead of a failed lookup.
            return aIndex >= 0 && aIndex < path.Count() ? path.GetPointAt(aIndex) : null;
        }

        public EWPath GetPathOrDefault()
        {
            // A null path gives a fresh, empty path. That path is not stored in the figure.
            return path ?? new EWPath();
        }

        /// <summary>
        /// Whether the figure was last mirrored horizontally, which puts the control points of
        /// point aIndex one index further along.
        /// </summary>
        public bool IsPointFlippedHorizontally(int aIndex)
        {
            return this.FlippedHorizontal;
        }

        /// <summary>
        /// The current path is cloned twice: one clone keeps the old points for the undo event and
        /// the other has the point removed. The figure then takes the reduced clone, and Changed
        /// drops the cached bounds.
        /// </summary>
        public void RemovePoint(int aIndex)
        {
            EWPath removedPath = null;
            EWPath newPath = null;
            path.TransformApply(data =>
            {
                removedPath = (EWPath)path.Clone();
                newPath = (EWPath)path.Clone();
                newPath.RemovePoint(aIndex);
            });
            this.FireEvent(new FigureEvent(FigureEvent.POINTS_CHANGED, removedPath));
            path = newPath;

            this.Changed();
        }

        /// <summary>
        /// This works like RemovePoint, but SetPath is called with aUndoable false, so only the
        /// event fired here records the change. SetPath also calls Changed.
        /// </summary>
        public void RemoveSegment(int aIndex)
        {
            EWPath vOrigPath = null;
            EWPath newPath = null;
            path.TransformApply(data =>
            {
                vOrigPath = (EWPath)path.Clone();
                newPath = (EWPath)path.Clone();
                newPath.RemoveSegment(aIndex);
            });
            this.FireEvent(new FigureEvent(FigureEvent.POINTS_CHANGED, vOrigPath));
            this.SetPath(newPath, false);
        }

        /**
         * Sets the point at the given index. Fires a PointsChangedEvent.
         * You need to clone the point, if you plan to store it.
         */
        public virtual void SetPoint(int aIndex, EWImmutablePoint aPoint)
        {
            // The old point is copied into a new EWPoint before it is overwritten, so the event
            // keeps the earlier position and its index for undo.
            EWPoint vPoint = null;
            path.TransformApply(data =>
            {
                vPoint = new EWPoint(path.GetPointAt(aIndex));
                path.SetPointAt(aPoint, aIndex);
            });

            this.FireEvent(FigureEventCreator.CreatePointEventWith(FigureEvent.POINT_CHANGED, vPoint, aIndex));
            this.Changed();
        }

        /// <summary>
        /// The figure keeps the path that Modify returns. No event is fired, so this move is not
        /// recorded for undo here.
        /// </summary>
        public void MovePoint(int aIndex, float dx, float dy)
        {
            path = path.Modify(data =>
            {
                data.MovePoint(aIndex, dx, dy);
            });
            this.Changed();
        }

        /// <summary>
        /// Fills eight slots of aHandles, starting at aStartIndex. The first handle is always
        /// sharp. Each following segment adds one handle at its end point, up to eight handles in
        /// all, and a curve is marked dirty when its first control point does not match the
        /// previous out control point. Slots that are not reached get disabled handles.
        /// </summary>
        protected void CreateHandles(Handle[] aHandles, int aStartIndex)
        {
            PathHandle[] pathHandles = new PathHandle[8];

            EWPoint controlpointOut = null;
            EWPoint controlpointIn = null;
            int vIndex = 0;

            int j = 0;
            path.TransformApply(data =>
            {
                EWPath.SegmentIterator iterator = path.Iterator;
                int i = 0;

                // This skips aStartIndex segments. The counter i is also used as the point index,
                // so the first handle sits at point aStartIndex.
                while (i < aStartIndex)
                {
                    iterator.Next();
                    i++;
                }

                iterator.Next();
                //Set MoveTo for iterators (this also determine that the first point is a sharp point) 
                pathHandles[j] = new PathHandle(this, vIndex++, PathHandle.STATE_SHARP, PathHandle.STATE_SHARP, path.GetPointAt(i));

                controlpointOut = null;
                controlpointIn = null;

                int segmentType = PathHandle.STATE_SHARP;
                EWPoint p = new EWPoint();

                // The j < 7 limit stops the loop once slot 7 has been written, which keeps the
                // handles within the eight-slot array.
                while (iterator.HasNext() && (j < 7))
                {
                    segmentType = PathHandle.STATE_SHARP;

                    j++;
                    switch (iterator.Next())
                    {
                        case PathIterator.SEG_MOVETO:
                            // A move advances one point. The out control point is the next point,
                            // or null when the move is the path's last point.
                            controlpointIn = path.GetPointAt(++i);
                            controlpointOut = i + 1 == path.Count() ? null : path.GetPointAt(i + 1);
                            p = path.GetPointAt(i + 1);
                            break;

                        case PathIterator.SEG_LINETO:
                            controlpointIn = path.GetPointAt(++i);
                            controlpointOut = path.GetPointAt(++i);
                            p = path.GetPointAt(i);
                            break;

                        case PathIterator.SEG_CUBICTO:
                            // A curve takes the two points after i as its control points and ends
                            // at i + 3. Example: with i = 3, the control points are 4 and 5 and
                            // the handle sits at point 6.
                            EWPoint cp1 = path.GetPointAt(i + 1);
                            EWPoint cp2 = path.GetPointAt(i + 2);

                            if ((controlpointOut == null) || !controlpointOut.Equals(cp1))
                            {
                                // make the segment dirty
                                segmentType = PathHandle.STATE_DIRTY;
                            }

                            controlpointOut = cp1;
                            controlpointIn = cp2;

                            i += 3;
                            p = path.GetPointAt(i);
                            break;

                        default:
                            continue;
                    }

                    pathHandles[j] = new PathHandle(this, vIndex++, PathHandle.STATE_SHARP, segmentType, p);
                };
            });

            // The control points left from the last segment read are attached to handle j - 1.
            if (controlpointIn != null)
            {
                pathHandles[j - 1].InController = controlpointIn;

                if (controlpointOut != null)
                {
                    pathHandles[j - 1].OutController = controlpointOut;
                }
                else if (j==1)
                {
                    // we don't have a curve segment; remove the controller
                    pathHandles[0].OutController = null;
                    pathHandles[0].InController = null;
                }
            }

            // The remaining slots get disabled handles, still numbered in order by vIndex, so the
            // caller always receives eight handles.
            if (j < 8)
            {
                for (; j < 8; j++)
                {
                    pathHandles[j] = new PathHandle(this, vIndex++, PathHandle.STATE_DISABLED);
                }
            }

            // Writes aHandles[aStartIndex] through aHandles[aStartIndex + 7], so the caller's
            // array must be at least that long.
            for (j = 0; j < 8; j++)
            {
                aHandles[j + aStartIndex] = pathHandles[j];
            }
        }

        protected override void MoveImpl(float x, float y)
        {
            // TranslatePoints runs first so subclasses can move points they hold, and then every
            // path point is shifted. Example: (5, -3) moves a point at (10, 10) to (15, 7).
            TranslationData data = new TranslationData(x, y);
                this.TranslatePoints(data);

            path.TransformApply(d =>
            {
                path.Translate(data);
            });

            this.Changed();
        }

        /// <summary>
        /// The first Invalidate repaints the old bounds. The cache is then refilled from the path,
        /// and the second Invalidate repaints the new bounds.
        /// </summary>
        public override void MovedOrResized()
        {
            this.Invalidate();
            cachedBounds = path.Bounds;
            this.Invalidate();
            this.FireGeometryChangedEvent();
        }

        public override void Invalidate()
        {
            this.InvalidateRectangle(this.Bounds);
        }

        protected override void InvalidateHandles()
        {
            // The bounds are cloned so that widening them does not change the cached rectangle.
            // They grow by one handle size and shift by half of it, which adds half a handle on
            // each side for the handles drawn on the edges.
            EWRectangle lRect = Bounds.Clone();

            lRect.width += Handle.HANDLESIZE;
            lRect.height += Handle.HANDLESIZE;
            lRect.x -= Handle.HANDLESIZE / 2;
            lRect.y -= Handle.HANDLESIZE / 2;

            this.InvalidateRectangle(lRect);
        }

        public override void Write(PersistenceOutput aOutput)
        {
            // The base data is written first. Read takes the same keys in the same order.
            base.Write(aOutput);
            WritePath(aOutput, "PATH", path);
            aOutput.Write("ROTATION", rotation);
            aOutput.Write("ROTATIONCENTER", centerOfRotationRatio);
        }

        public override void Read(PersistenceInput aInput)
        {
            base.Read(aInput);
            path = ReadPath(aInput, "PATH");
            rotation = aInput.Float("ROTATION");
            // A file without ROTATIONCENTER gets the middle of the bounds as its pivot. The cache
            // is dropped because the path was replaced.
            centerOfRotationRatio = aInput.Size("ROTATIONCENTER") ?? new EWSize(0.5f, 0.5f);
            cachedBounds = null;
        }

        /// <summary>
        /// Stores a path under two keys: the kinds of its segments and the coordinates of its
        /// points.
        /// </summary>
        protected static void WritePath(PersistenceOutput aOutput, string aKey, EWPath aPath)
        {
            System.Collections.Generic.List<float> vTypes = new System.Collections.Generic.List<float>();
            for (PathIterator vIterator = aPath.GetPathIterator(); !vIterator.IsDone; vIterator.Next())
            {
                // Only the segment kind returned here is kept. The coordinates are written
                // separately from PointsArray.
                vTypes.Add(vIterator.GetCurrentSegment(new float[6]));
            }
            aOutput.Write(aKey + "TYPES", vTypes.ToArray());
            aOutput.Write(aKey + "POINTS", aPath.PointsArray);
        }

        protected static EWPath ReadPath(PersistenceInput aInput, string aKey)
        {
            // The path is rebuilt by replaying the segment kinds. A move or line uses two floats,
            // a curve six and a close none. Example: kinds [move, line, close] with points [0, 0,
            // 10, 0] give a closed line from (0, 0) to (10, 0). Missing kinds give an empty path,
            // and an unknown kind is skipped without using any points.
            EWPath vPath = new EWPath();
            float[] vTypes = aInput.FloatArray(aKey + "TYPES") ?? new float[0];
            float[] vPoints = aInput.FloatArray(aKey + "POINTS");
            int j = 0;
            foreach (float vType in vTypes)
            {
                switch ((int)vType)
                {
                    case PathIterator.SEG_MOVETO:
                        vPath.MoveTo(vPoints[j], vPoints[j + 1]);
                        j += 2;
                        break;
                    case PathIterator.SEG_LINETO:
                        vPath.LineTo(vPoints[j], vPoints[j + 1]);
                        j += 2;
                        break;
                    case PathIterator.SEG_CUBICTO:
                        vPath.CurveTo(vPoints[j], vPoints[j + 1], vPoints[j + 2], vPoints[j + 3], vPoints[j + 4], vPoints[j + 5]);
                        j += 6;
                        break;
                    case PathIterator.SEG_CLOSE:
                        vPath.Close();
                        break;
                }
            }
            return vPath;
        }
    }
}
