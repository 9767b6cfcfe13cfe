using System;
using IxdeRia.Core;
using Meltetix.MonoTouch.Drawing;
using Meltetix.MonoTouch.Extensions;
using Meltetix.MonoTouch.ResourceLocators;
using Meltetix.MonoTouch.Resources;
using Meltetix.TouchDraw.Resources;
using MonoTouch.UIKit;

namespace Meltetix.TouchDraw.Actions.Startup
{
	public static class InitializeDrawingEnvironment
	{
		/// <summary>
		/// Runs on its own thread at start-up, in no set order with the other start-up steps.
		/// </summary>
		public static void Action()
		{
		}
	}
}
