/*
 * Checks the undo manager's stack order, the way nested UndoContext scopes on a tag merge their
 * registrations into one step, and the way an undo action that registers its own inverse is kept
 * as the redo step.
 */
using System;
using System.Collections.Generic;
using Meltetix.Undo;
using Xunit;

namespace Program.Tests.Foundation
{
    public class UndoManagerTests
    {
        [Fact]
        public void UndoRevertsTheLastStepFirstAndRedoReappliesInOrder()
        {
            var vManager = new UndoManager();
            var vLog = new List<string>();
            vManager.AddUndoRedo("a", () => vLog.Add("undo a"), () => vLog.Add("redo a"));
            vManager.AddUndoRedo("b", () => vLog.Add("undo b"), () => vLog.Add("redo b"));

            // Undo runs the most recent step first, b then a; Redo replays them in the order they
            // were made, a then b.
            vManager.Undo();
            vManager.Undo();
            Assert.False(vManager.CanUndo);
            vManager.Redo();
            vManager.Redo();
            Assert.Equal(new[] { "undo b", "undo a", "redo a", "redo b" }, vLog);

            // A new step after an undo drops what could have been redone.
            vManager.Undo();
            vManager.AddUndoRedo("c", () => { }, () => { });
            Assert.False(vManager.CanRedo);
        }

        [Fact]
        public void AContextGroupsItsRegistrationsIntoOneStep()
        {
            // A fresh tag makes ForTag return a manager that no other test shares.
            string vTag = "test-" + Guid.NewGuid();
            var vManager = UndoManager.ForTag(vTag);
            var vLog = new List<string>();
            // Registrations made while a context for the tag is open are held back until the
            // outermost context closes, which is why nothing can be undone inside it.
            using (new UndoContext(vTag))
            {
                vManager.AddUndoRedo("move", () => vLog.Add("undo move"), () => vLog.Add("redo move"));
                using (new UndoContext(vTag))
                {
                    vManager.AddUndoRedo("select", () => vLog.Add("undo select"), () => vLog.Add("redo select"));
                }
                Assert.False(vManager.CanUndo);
            }

            // One Undo reverts both registrations, the later one first, and one Redo replays them
            // in their original order.
            vManager.Undo();
            Assert.False(vManager.CanUndo);
            vManager.Redo();
            Assert.Equal(new[] { "undo select", "undo move", "redo move", "redo select" }, vLog);
        }

        [Fact]
        public void AnUndoThatRegistersItsInverseBecomesTheRedo()
        {
            var vManager = new UndoManager();
            var vValue = new Holder(vManager);
            // Each Set registers an undo back to the previous value: 0 and then 1.
            vValue.Set(1);
            vValue.Set(2);

            // The undo calls Set(1), which registers a step back to 2 while undoing, and the
            // manager keeps that step as the redo.
            vManager.Undo();
            Assert.Equal(1, vValue.Value);
            Assert.True(vManager.CanRedo);
            vManager.Redo();
            Assert.Equal(2, vValue.Value);
            // After the redo to 2, two undos go back through 1 to 0, leaving nothing more to undo.
            vManager.Undo();
            vManager.Undo();
            Assert.Equal(0, vValue.Value);
            Assert.False(vManager.CanUndo);
        }

        /// <summary>A value that registers its own undo, as figures do through their view.</summary>
        private class Holder
        {
            private readonly UndoManager manager;

            public Holder(UndoManager aManager)
            {
                manager = aManager;
            }

            public int Value { get; private set; }

            public void Set(int aValue)
            {
                // The old value is captured and its undo is registered before the assignment, so
                // the closure restores what was there before this call.
                int vOld = Value;
                manager.RegisterUndo(this, aHolder => aHolder.Set(vOld));
                Value = aValue;
            }
        }
    }
}
