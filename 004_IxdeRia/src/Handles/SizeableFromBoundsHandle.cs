using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Handles
{
	/// <summary>
	/// Base for handles that resize a figure by changing its bounding rectangle.
	/// </summary>
	public abstract class SizeableFromBoundsHandle : LocatorHandle, ConnectionPointHandle
	{
		/// <summary>
		/// Signs of width and height when the drag began, kept so that dragging past the opposite
		/// side can be recognised as a flip.
		/// </summary>
		private bool heightWasPositive;
		/// <summary>
		/// Corner or side that stays put while this handle is dragged.
		/// </summary>
		private EWPoint oppositePoint = new EWPoint();
		private EWRectangle startingBounds = new EWRectangle();
		private int undoCount;
		private bool wasFlippedHorizontally;
		private bool wasFlippedVertically;
		/// <summary>
		/// Width divided by height at the start, used to keep the proportions.
		/// </summary>
		protected float widthToHeightFactor;
		private bool widthWasPositive;
		private readonly string connectionId;
		protected abstract void DragInteractionImpl(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, EWRectangle aBounds);

		protected SizeableFromBoundsHandle(Figure aOwner, Locator aLocator) : base(aOwner, aLocator)
		{
		}

		public EWPoint OppositePoint
		{
			get
			{
				return oppositePoint;
			}
			set
			{
				// Stores a copy, so later changes to the caller's point don't move the anchor.
				oppositePoint = new EWPoint(value);
			}
		}

		public EWRectangle StartingBounds
		{
			get
			{
				// Returns a copy so callers cannot change the stored starting bounds.
				return new EWRectangle(startingBounds);
			}
		}

		public SizeableFromBounds OwnerAsSizeableFromBounds
		{
			get
			{
				return ((SizeableFromBounds)Owner);
			}
		}

		public string ConnectionId
		{
			get
			{
				return ((Connectable)Owner).Id;
			}
		}

		/// <summary>
		/// Shifts the anchor and the starting bounds by the same amount, so a drag still in
		/// progress keeps working after the whole figure moves. Width and height stay the same.
		/// </summary>
		public override void FigureMoved(float dx, float dy)
		{
			oppositePoint.x += dx;
			oppositePoint.y += dy;
			startingBounds.x += dx;
			startingBounds.y += dy;
		}

		/// <summary>
		/// Keeps the bounds the drag starts from, and takes the point opposite the handle (its
		/// mirror image through the centre) as the anchor.
		/// </summary>
		public override void StartInteraction(EWImmutablePoint aPoint, DrawingView aDrawingView)
		{
			startingBounds = new EWRectangle(Owner.Bounds);
			widthWasPositive = startingBounds.width >= 0;
			heightWasPositive = startingBounds.height >= 0;
			widthToHeightFactor = startingBounds.height == 0 ? 1 : startingBounds.width / startingBounds.height;
			EWImmutablePoint vLocation = Location;
			OppositePoint = new EWPoint(2 * startingBounds.CenterX - vLocation.x, 2 * startingBounds.CenterY - vLocation.y);
			undoCount = 0;
		}

		/// <summary>
		/// Works out the new bounds from the starting bounds and the dragged point, and gives them
		/// to the figure.
		/// </summary>
		public override void DragInteraction(EWImmutablePoint aPoint, EWImmutablePoint aLastPoint, DrawingView aDrawingView, int aPointCount)
		{
			EWRectangle vBounds = StartingBounds;
			DragInteractionImpl(aPoint, aLastPoint, aDrawingView, vBounds);
			OwnerAsSizeableFromBounds.SetBounds(vBounds);
			undoCount++;
		}

		/// <summary>
		/// Undo puts the bounds the drag started from back.
		/// </summary>
		public override void RegisterUndoAction()
		{
			EWRectangle vBounds = StartingBounds;
			Owner.RegisterUndo(OwnerAsSizeableFromBounds, _ => _.SetBounds(vBounds));
		}
	}
}
