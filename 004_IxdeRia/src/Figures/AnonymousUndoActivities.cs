/*
 * Lets an undoable edit be written as two lambdas instead of a new class per property.
 * AnonymousUndoActivity<T> holds the target and two delegates, and on Undo or Redo it calls the
 * matching delegate with the target. The delegates themselves must bring the figure to its earlier
 * or later state. The derived classes only fix the type argument. The generic ones accept any
 * figure implementing the interface but give the delegates that interface type, while the last
 * four are tied to concrete figure classes.
 */
using System;
using IxdeRia.Core;

namespace IxdeRia.Figures
{
    /// <summary>
    /// An edit of one figure, seen through the interface T the edit concerns; the delegates get
    /// the figure back when the edit is undone or redone.
    /// </summary>
    public class AnonymousUndoActivity<T> : UndoActivity
    {
        /// <summary>
        /// The target is stored once and passed to every call, so the delegates need not capture
        /// the figure themselves.
        /// </summary>
        private readonly T target;
        private readonly Action<T> undo;
        private readonly Action<T> redo;

        public AnonymousUndoActivity(T aTarget, Action<T> aUndo, Action<T> aRedo)
        {
            target = aTarget;
            undo = aUndo;
            redo = aRedo;
        }

        public override void Undo()
        {
            // Nothing here tracks whether the edit is currently done or undone, so calling Undo
            // twice runs the undo delegate twice.
            undo(target);
        }

        public override void Redo()
        {
            redo(target);
        }
    }

    /// <summary>
    /// T only constrains what the constructor accepts; the base is fixed to Stroked, so the
    /// delegates see the target as Stroked and must cast for anything more specific. The classes
    /// below follow the same pattern for their interfaces.
    /// </summary>
    public class AnonymousStrokedUndoActivity<T> : AnonymousUndoActivity<Stroked> where T : Stroked
    {
        public AnonymousStrokedUndoActivity(T aTarget, Action<Stroked> aUndo, Action<Stroked> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousFilledUndoActivity<T> : AnonymousUndoActivity<Filled> where T : Filled
    {
        public AnonymousFilledUndoActivity(T aTarget, Action<Filled> aUndo, Action<Filled> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousShadowedUndoActivity<T> : AnonymousUndoActivity<Shadowed> where T : Shadowed
    {
        public AnonymousShadowedUndoActivity(T aTarget, Action<Shadowed> aUndo, Action<Shadowed> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousOpaqueUndoActivity<T> : AnonymousUndoActivity<Opaque> where T : Opaque
    {
        public AnonymousOpaqueUndoActivity(T aTarget, Action<Opaque> aUndo, Action<Opaque> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousBlendableUndoActivity<T> : AnonymousUndoActivity<Blendable> where T : Blendable
    {
        public AnonymousBlendableUndoActivity(T aTarget, Action<Blendable> aUndo, Action<Blendable> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousTextualUndoActivity<T> : AnonymousUndoActivity<Textual> where T : Textual
    {
        public AnonymousTextualUndoActivity(T aTarget, Action<Textual> aUndo, Action<Textual> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    /// <summary>
    /// This class is non-generic: the target and the delegates are typed as Connection itself.
    /// </summary>
    public class AnonymousConnectionUndoActivity : AnonymousUndoActivity<Connection>
    {
        public AnonymousConnectionUndoActivity(Connection aTarget, Action<Connection> aUndo, Action<Connection> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousInsetRectUndoActivity : AnonymousUndoActivity<InsetRectangleFigure>
    {
        public AnonymousInsetRectUndoActivity(InsetRectangleFigure aTarget, Action<InsetRectangleFigure> aUndo, Action<InsetRectangleFigure> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousElbowUndoActivity : AnonymousUndoActivity<ElbowLineConnectionFigure>
    {
        public AnonymousElbowUndoActivity(ElbowLineConnectionFigure aTarget, Action<ElbowLineConnectionFigure> aUndo, Action<ElbowLineConnectionFigure> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }

    public class AnonymousOrthoginalUndoActivity : AnonymousUndoActivity<OrthoginalLineConnectionFigure>
    {
        public AnonymousOrthoginalUndoActivity(OrthoginalLineConnectionFigure aTarget, Action<OrthoginalLineConnectionFigure> aUndo, Action<OrthoginalLineConnectionFigure> aRedo) : base(aTarget, aUndo, aRedo)
        {
        }
    }
}
