using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Locators
{
	public class RotationHandleLocator : Locator
	{
		public static readonly float DefaultDX = 10;

		/// <summary>
		/// Built with factors (0, 0.618), a horizontal offset of DefaultDX and no vertical offset.
		/// </summary>
		public static readonly RotationHandleLocator Default = new RotationHandleLocator(0, 0.618f, DefaultDX, 0);

		private readonly float factorX;
		private readonly float factorY;
		/// <summary>
		/// The offsets can be changed through DX and DY, unlike the factors. Changing them on the
		/// static Default affects every user of it.
		/// </summary>
		private float dx;
		private float dy;

		public RotationHandleLocator(float aFactorX, float aFactorY, float aDx, float aDy)
		{
			factorX = aFactorX;
			factorY = aFactorY;
			dx = aDx;
			dy = aDy;
		}

		public float DX
		{
			get { return dx; }
			set { dx = value; }
		}

		public float DY
		{
			get { return dy; }
			set { dy = value; }
		}

		/// <summary>
		/// Measured like BoundsLocator (factors from the right and bottom edges), then moved by
		/// the offsets: Default sits DefaultDX right of the right edge.
		/// </summary>
		public EWImmutablePoint Locate(Figure aOwner)
		{
			EWRectangle vBounds = aOwner.Bounds;
			return new EWImmutablePoint(vBounds.x + vBounds.width * (1 - factorX) + dx, vBounds.y + vBounds.height * (1 - factorY) + dy);
		}
	}
}
