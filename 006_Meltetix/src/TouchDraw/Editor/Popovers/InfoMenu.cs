using IxdeRia.Actions.Canvas;
using IxdeRia.Actions.Misc;
using IxdeRia.Graphics;
using IxdeRia.Core;
using IxdeRia.Painters;
using IxdeRia.Actions.Stroke;
using IxdeRia.Actions.Drawing;
using IxdeRia.Targets;
using Meltetix.MonoTouch.Actions;
using Meltetix.MonoTouch.Drawing;
using IxdeRia.Actions;
using Meltetix.MonoTouch.Menus;
using Meltetix.Menus;
using Meltetix.Pen.Actions;
using Meltetix.TouchDraw.Actions.Drawing;
using IxdeRia.Actions.Fill;
using Meltetix.MonoTouch.Views;
using Meltetix.Actions.Undo;

namespace Meltetix.TouchDraw.Editor.Popovers
{
	/// <summary>
	/// Attributes menu for the editor; each Add method fills one menu group.
	/// </summary>
	public class InfoMenu: MTMenuViewController
	{
		private readonly TDDrawingEditor editor;
		private readonly SetUnitsMajorAction unitsMajorAction;
		private readonly SetUnitsSubdivisionsAction unitsSubdivisionsAction;
		private readonly SetUnitsPPUAction unitsPPUAction;
		private readonly SetBlendModeAction blendModesAction;

		private void HandleFillPaintPicked(EWPaint aPaint)
		{
		}

		private void HandleStrokeColorPicked(EWPaint aPaint)
		{
		}

		private void AddCommonAttributes(StandardMenuGroup vCommonAttributes)
		{
		}

		private void AddRoundedRectangles(StandardMenuGroup vRoundedRectangles)
		{
		}

		private void AddPolygons(StandardMenuGroup vPolygons)
		{
		}

		private void AddStars(StandardMenuGroup vStars)
		{
		}

		private void AddCanvas(StandardMenuGroup vCanvas)
		{
		}

		private void AddShadow(StandardMenuGroup vShadow)
		{
		}

		private void AddBlendModes(StandardMenuGroup vBlendModes)
		{
		}

		private void AddUnits(StandardMenuGroup vUnits)
		{
		}

		private void AddExtraGroup1(StandardMenuGroup vGroup)
		{
		}

		private void AddExtraGroup2(StandardMenuGroup vGroup)
		{
		}

		private void AddExtraGroup3(StandardMenuGroup vGroup)
		{
		}

		private void AddExtraGroup4(StandardMenuGroup vGroup)
		{
		}

		private void AddExtraGroup5(StandardMenuGroup vGroup)
		{
		}
	}
}
