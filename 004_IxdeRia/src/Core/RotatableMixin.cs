/*
 * Rotation setters and persistence for a rotatable figure. The setters assign a value and call
 * Invalidate, the write and read pair use the same three keys, and bounds are set through
 * SizeableFromBounds.
 */
using System;
using IxdeRia.Graphics;

namespace IxdeRia.Core
{
    public static class RotatableMixin
    {
        public static void SetCenterOfRotationRatio(this Rotatable aTarget, EWSize aSize)
        {
            aTarget.CenterOfRotationRatio = aSize;
            aTarget.Invalidate();
        }
 
        public static void SetCenterOfRotation(this Rotatable aTarget, EWImmutablePoint aCenter)
        {
            aTarget.CenterOfRotation = aCenter;
            aTarget.Invalidate();
        }
 
        public static void WriteRotableAttributes(this Rotatable aTarget, PersistenceOutput aOutput)
        {
            // The angle is stored under RotationAngle, not Rotation; ReadRotableAttributes must
            // use the same key.
            aOutput.Write("RotationAngle", aTarget.Rotation);
            aOutput.Write("CenterOfRotationRatio", aTarget.CenterOfRotationRatio);
            aOutput.Write("CenterOfRotation", aTarget.CenterOfRotation);
        }
 
        public static void ReadRotableAttributes(this Rotatable aTarget, PersistenceInput aInput)
        {
            // Reads the keys written above and sets the ratio and centre before the angle.
            aTarget.CenterOfRotationRatio = aInput.Size("CenterOfRotationRatio");
            aTarget.CenterOfRotation = aInput.Point("CenterOfRotation");
            aTarget.Rotation = aInput.Float("RotationAngle");
        }
 
        public static void SetRotation(this Rotatable aTarget, float aAngle)
        {
            aTarget.Rotation = aAngle;
            aTarget.Invalidate();
        }
 
        public static void SetBoundsConsideringRotation(this Rotatable aTarget, ParentFigure aParent, EWRectangle aBounds)
        {
            SetBoundsConsideringRotationLegacy(aTarget, aParent, aBounds);
        }
 
        /// <summary>
        /// The figure must also be SizeableFromBounds or the cast throws InvalidCastException; the
        /// bounds are passed on as given.
        /// </summary>
        private static void SetBoundsConsideringRotationLegacy(this Rotatable aTarget, ParentFigure aParent, EWRectangle aBounds)
        {
            ((SizeableFromBounds)aTarget).SetBounds(aBounds);
        }
    }
}
