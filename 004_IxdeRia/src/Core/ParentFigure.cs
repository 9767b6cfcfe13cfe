using System.Collections.Generic;
using IxdeRia.Graphics;
using IxdeRia.Persistence;

namespace IxdeRia.Core
{
    /// <summary>
    /// A figure made of child figures, in drawing order (back to front). Children are added with
    /// AddFigure and taken out with Remove; ParentFigureMixin walks the tree.
    /// </summary>
    public abstract class ParentFigure : AbstractFigure
    {
        protected ParentFigure()
        {
        }

        /// <summary>
        /// The children, back to front.
        /// </summary>
        public abstract List<Figure> Figures { get; }

        public abstract void Remove(Figure aFigure);

        /// <summary>
        /// Maps the children's coordinates to the drawing's. Children are kept in drawing
        /// coordinates, so this is the identity.
        /// </summary>
        public virtual EWAffineTransform ChildToWorldMatrix()
        {
            return new EWAffineTransform();
        }

        /// <summary>
        /// Called by a child after it moved by itself, so the parent's bounds take it in.
        /// </summary>
        public virtual void SetBoundsAfterChildMove()
        {
            Changed();
        }

        /// <summary>
        /// The children are handed on one by one inside the parent's own StartFigure and
        /// EndFigure, so the canvas sees the tree.
        /// </summary>
        public override void Accept(EWCanvas aCanvas)
        {
            aCanvas.StartFigure(this);
            foreach (Figure vFigure in Figures)
            {
                vFigure.Accept(aCanvas);
            }
            aCanvas.EndFigure();
        }

        /// <summary>
        /// Writes each child as a figure of its own, in drawing order.
        /// </summary>
        public virtual void WriteChildren(FigurePersistenceOutput aOutput)
        {
            foreach (Figure vFigure in Figures)
            {
                aOutput.Write(vFigure);
            }
        }
    }
}
