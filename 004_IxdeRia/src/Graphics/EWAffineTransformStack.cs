using System;

namespace IxdeRia.Graphics
{
    /// <summary>
    /// Transforms recorded one after another: each call adds a step applied after the ones before
    /// it. A new stack does nothing.
    /// </summary>
    public class EWAffineTransformStack
    {
        private readonly EWAffineTransform matrix;

        public EWAffineTransformStack()
        {
            matrix = new EWAffineTransform();
        }

        private EWAffineTransformStack(EWAffineTransform aMatrix)
        {
            matrix = aMatrix;
        }

        /// <summary>
        /// All steps as one matrix.
        /// </summary>
        public EWAffineTransform Matrix { get { return new EWAffineTransform(matrix); } }

        public void Translate(float dx, float dy)
        {
            matrix.preConcatenate(new EWAffineTransform(1, 0, 0, 1, dx, dy));
        }

        public void Scale(float aScaleX, float aScaleY)
        {
            matrix.preConcatenate(new EWAffineTransform(aScaleX, 0, 0, aScaleY, 0, 0));
        }

        /// <summary>
        /// Turns by aRadians about (aX, aY); positive angles turn from the x axis towards the y
        /// axis.
        /// </summary>
        public void rotate(double aRadians, float aX, float aY)
        {
            float vCos = (float)Math.Cos(aRadians);
            float vSin = (float)Math.Sin(aRadians);
            Translate(-aX, -aY);
            matrix.preConcatenate(new EWAffineTransform(vCos, vSin, -vSin, vCos, 0, 0));
            Translate(aX, aY);
        }

        /// <summary>
        /// Adds all steps of aTransforms after the steps of this stack.
        /// </summary>
        public void Transform(EWAffineTransformStack aTransforms)
        {
            matrix.preConcatenate(aTransforms.matrix);
        }

        /// <summary>
        /// Puts the inverse of aTransforms in front of the steps of this stack. Called after each
        /// transform that is applied, it builds the stack that undoes all of them.
        /// </summary>
        public void InverseTransformsAndInsert(EWAffineTransformStack aTransforms)
        {
            matrix.concatenate(aTransforms.matrix.CreateInverse());
        }

        public EWAffineTransformStack CreateInverse()
        {
            return new EWAffineTransformStack(matrix.CreateInverse());
        }

        /// <summary>
        /// Maps aPoint in place.
        /// </summary>
        public void apply(EWPoint aPoint)
        {
            matrix.Transform(aPoint);
        }

        /// <summary>
        /// Maps aPoint in place as a distance, leaving out the translation.
        /// </summary>
        public void transformRelatively(EWPoint aPoint)
        {
            matrix.DeltaTransform(aPoint);
        }
    }
}
