/*
 * Creates figures from either a Type or a name looked up in the dictionary given to the
 * constructor, and then places them. Figures that accept bounds take the rectangle, lines take
 * their two points, paths get one straight segment, and any other figure is moved to the
 * rectangle's corner. Rectangular figures also pass through the DefaultRectangularFigure hook when
 * one is set.
 */
using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Figures
{
    public class DefaultFigureFactory : FigureFactory
    {
        private readonly Dictionary<string, Type> figureTypes;

        public DefaultFigureFactory(Dictionary<string, Type> aFigureTypes)
        {
            this.figureTypes = aFigureTypes;
        }

        /// <summary>
        /// Makes the figure with its parameterless constructor; a Type is used as is, anything
        /// else is looked up by its text.
        /// </summary>
        private Figure NewFigure(object aFigureType)
        {
            Type vType = aFigureType as Type;
            // A null aFigureType fails at ToString with NullReferenceException; a name missing
            // from the dictionary gives ArgumentException.
            if (vType == null && !this.figureTypes.TryGetValue(aFigureType.ToString(), out vType))
            {
                throw new ArgumentException("Unknown figure type " + aFigureType, "aFigureType");
            }
            // The true argument allows a non-public parameterless constructor to be used; a type
            // that is not a Figure fails at the cast with InvalidCastException.
            return (Figure)Activator.CreateInstance(vType, true);
        }

        public override Figure CreateFigure(object aFigureType, EWRectangle aBounds)
        {
            return this.FitToBounds(this.NewFigure(aFigureType), aBounds);
        }

        /// <summary>
        /// Gives the figure aBounds (or, when it cannot take bounds, moves it there) and applies
        /// the default for rectangular figures.
        /// </summary>
        private Figure FitToBounds(Figure aFigure, EWRectangle aBounds)
        {
            SizeableFromBounds vSizeable = aFigure as SizeableFromBounds;
            if (vSizeable != null)
            {
                vSizeable.SetBounds(aBounds);
            }
            else
            {
                aFigure.MoveTo(aBounds.x, aBounds.y);
            }
            if (aFigure is AbstractRectangularFigure && this.DefaultRectangularFigure != null)
            {
                this.DefaultRectangularFigure(aFigure);
            }
            return aFigure;
        }

        public override Figure CreateFigure(object aFigureType, EWImmutablePoint aStart, EWImmutablePoint aEnd)
        {
            Figure vFigure = this.NewFigure(aFigureType);
            AbstractLineFigure vLine = vFigure as AbstractLineFigure;
            if (vLine != null)
            {
                vLine.SetPoints(aStart.x, aStart.y, aEnd.x, aEnd.y);
                return vFigure;
            }
            PathFigure vPath = vFigure as PathFigure;
            if (vPath != null)
            {
                EWPath vSegment = new EWPath();
                vSegment.MoveTo(aStart.x, aStart.y);
                vSegment.LineTo(aEnd.x, aEnd.y);
                vPath.SetPath(vSegment, false);
                return vFigure;
            }
            // For a figure that is neither a line nor a path, the rectangle spanned by both points
            // is used as its bounds.
            return this.FitToBounds(vFigure, EWRectangle.ContainingPoints(aStart, aEnd));
        }
    }
}
