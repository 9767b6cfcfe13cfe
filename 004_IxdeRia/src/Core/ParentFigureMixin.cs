/*
 * Depth-first walks over a parent figure. The parent is visited before its children, and each
 * child, in Figures order, is walked the same way, so nested parents are covered.
 */
using System;

namespace IxdeRia.Core
{
    public static class ParentFigureMixin
    {
        public static void VisitAllSubFigures(this ParentFigure aTarget, Action<Figure> aAction)
        {
            aAction(aTarget);
            aTarget.Figures.ForEach(subFigure => subFigure.VisitAllSubFigures(aAction));
        }

        public static void VisitAllSubFiguresOfType<T>(this ParentFigure aTarget, Action<T> aAction)
            where T : class
        {
            T target = aTarget as T;
            if (target != null)
            {
                aAction(target);
            }
            aTarget.Figures.ForEach(subFigure => subFigure.VisitAllSubFiguresOfType(aAction));
        }
    }
}
