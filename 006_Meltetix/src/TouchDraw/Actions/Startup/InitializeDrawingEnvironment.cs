using System;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Resources;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class InitializeDrawingEnvironment
	{
		/// <summary>
		/// Runs on its own thread at start-up, in no set order with the other start-up steps. Gives
		/// the drawing framework the device's graphics and the folder for images loaded later.
		/// </summary>
		public static void Action()
		{
			GraphicsPlaformRegistry.Register (new MTGraphicsPlatform ());
			ImageFigure.TempDirectoryPath = TDConstants.TempDirectoryPath;
		}
	}
}
