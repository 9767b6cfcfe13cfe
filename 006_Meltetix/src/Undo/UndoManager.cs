using System;
using System.Collections.Generic;
using Meltetix.Undo.Edit;

namespace Meltetix.Undo {
	/// <summary>
	/// Undo and redo stacks of steps. A step is undone or redone as a whole; what is
	/// registered while an UndoContext is open joins one step. A new step clears the redo stack.
	/// Undo actions registered while a step is being undone make up the step that redoes it (and
	/// the other way round), so a change that registers its own inverse needs no separate redo.
	/// </summary>
	public class UndoManager {
		private static readonly Dictionary<string, UndoManager> taggedManagers = new Dictionary<string, UndoManager>();

		private readonly List<Step> undoSteps = new List<Step>();
		private readonly List<Step> redoSteps = new List<Step>();
		/// <summary>
		/// The step being filled while a context is open.
		/// </summary>
		private Step group;
		private int groupDepth;
		/// <summary>
		/// The inverse step being filled while a step is undone or redone.
		/// </summary>
		private Step inverse;

		/// <summary>
		/// The manager named by an UndoContext tag, such as MenuTags.EDITOR_UNDO.
		/// </summary>
		public static UndoManager ForTag(string aTag) {
			UndoManager vManager;
			if (!taggedManagers.TryGetValue(aTag, out vManager)) {
				vManager = new UndoManager();
				taggedManagers.Add(aTag, vManager);
			}
			return vManager;
		}

		public bool CanUndo {
			get { return undoSteps.Count > 0; }
		}

		public bool CanRedo {
			get { return redoSteps.Count > 0; }
		}

		/// <summary>
		/// What the closed contexts marked as edited.
		/// </summary>
		public DirtyEntry EditedFlags { get; private set; }

		/// <summary>
		/// Registers a step that knows both ways; the name is the caller's label for it.
		/// </summary>
		public void AddUndoRedo(string aName, Action aUndo, Action aRedo) {
			Add(aUndo, aRedo);
		}

		/// <summary>
		/// Registers the action that restores aTarget. Run during an undo, the registration becomes
		/// the redo step.
		/// </summary>
		public void RegisterUndo<T>(T aTarget, Action<T> aUndo) {
			Add(() => aUndo(aTarget), null);
		}

		public void Undo() {
			Replay(undoSteps, redoSteps);
		}

		public void Redo() {
			Replay(redoSteps, undoSteps);
		}

		internal void BeginGroup() {
			if (groupDepth++ == 0) {
				group = new Step();
			}
		}

		internal void EndGroup(DirtyEntry aEditedFlags) {
			EditedFlags |= aEditedFlags;
			if (--groupDepth == 0) {
				Step vGroup = group;
				group = null;
				if (vGroup.Entries.Count > 0) {
					Push(vGroup);
				}
			}
		}

		private void Add(Action aUndo, Action aRedo) {
			Entry vEntry = new Entry(aUndo, aRedo);
			if (inverse != null) {
				inverse.Entries.Add(vEntry);
			} else if (group != null) {
				group.Entries.Add(vEntry);
			} else {
				Step vStep = new Step();
				vStep.Entries.Add(vEntry);
				Push(vStep);
			}
		}

		private void Push(Step aStep) {
			undoSteps.Add(aStep);
			redoSteps.Clear();
		}

		/// <summary>
		/// Runs the last step of aFrom backwards and puts its inverse on aTo.
		/// </summary>
		private void Replay(List<Step> aFrom, List<Step> aTo) {
			if (aFrom.Count == 0) {
				return;
			}
			Step vStep = aFrom[aFrom.Count - 1];
			aFrom.RemoveAt(aFrom.Count - 1);
			inverse = new Step();
			try {
				for (int vIndex = vStep.Entries.Count - 1; vIndex >= 0; vIndex--) {
					Entry vEntry = vStep.Entries[vIndex];
					vEntry.Undo();
					if (vEntry.Redo != null) {
						inverse.Entries.Add(new Entry(vEntry.Redo, vEntry.Undo));
					}
				}
			} finally {
				Step vInverse = inverse;
				inverse = null;
				if (vInverse.Entries.Count > 0) {
					aTo.Add(vInverse);
				}
			}
		}

		private class Step {
			public readonly List<Entry> Entries = new List<Entry>();
		}

		private class Entry {
			public readonly Action Undo;
			public readonly Action Redo;

			public Entry(Action aUndo, Action aRedo) {
				Undo = aUndo;
				Redo = aRedo;
			}
		}
	}
}
