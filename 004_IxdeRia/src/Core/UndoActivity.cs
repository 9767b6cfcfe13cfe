using System;

namespace IxdeRia.Core
{
    /// <summary>
    /// An edit of a figure that can be taken back and done again.
    /// </summary>
    public abstract class UndoActivity
    {
        public abstract void Undo();

        public abstract void Redo();
    }

    /// <summary>
    /// An edit given as two delegates, one that takes it back and one that does it again.
    /// </summary>
    public class AnonymousUndoActivity : UndoActivity
    {
        private readonly Action undo;
        private readonly Action redo;

        public AnonymousUndoActivity(Action aUndo, Action aRedo)
        {
            undo = aUndo;
            redo = aRedo;
        }

        public override void Undo()
        {
            undo();
        }

        public override void Redo()
        {
            redo();
        }
    }
}
