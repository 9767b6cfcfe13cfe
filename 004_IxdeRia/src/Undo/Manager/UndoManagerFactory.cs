using System.Runtime.CompilerServices;
using IxdeRia.Core;
using Meltetix.Undo;

namespace IxdeRia.Undo.Manager
{
    /// <summary>
    /// Hands out one undo manager per view, made on first use and dropped with the view.
    /// </summary>
    public class UndoManagerFactory
    {
        private readonly ConditionalWeakTable<DrawingView, UndoManager> managers = new ConditionalWeakTable<DrawingView, UndoManager>();

        public UndoManager ManagerFor(DrawingView aView)
        {
            return managers.GetValue(aView, _ => new UndoManager());
        }
    }
}
