namespace Meltetix.MonoTouch.Util {
	using System;

	/// <summary>
	/// The interface orientations an application supports.
	/// </summary>
	[Flags]
	public enum Orientations {
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 4,
		LandscapeRight = 8
	}
}
