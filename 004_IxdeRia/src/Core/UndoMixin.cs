/*
 * Extension methods that pass undo steps to the figure's DrawingView, or nowhere when the figure
 * has none; the second form records on a separate target object.
 */
using System;

namespace IxdeRia.Core {

    using IxdeRia.Graphics;

    public static class UndoMixin {

        public static void RegisterUndo<TSource>(this TSource aFigure, Action<TSource> aSelector) where TSource : Figure {
            aFigure.DrawingView?.registerUndo(aFigure, aSelector);
        }

        public static void RegisterUndo<TSource>(this Figure aFigure, TSource aObject, Action<TSource> aSelector) {
            aFigure.DrawingView?.registerUndo(aObject, aSelector);
        }

    }
}
