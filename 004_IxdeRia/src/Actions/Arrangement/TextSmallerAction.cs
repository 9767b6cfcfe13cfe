using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using Meltetix.Undo;

namespace IxdeRia.Actions.Arrangement
{
	/// <summary>
	/// Undoable action that makes the text of the selected figures smaller, by one point, in every
	/// text-bearing figure within them. Locked figures are left as they are.
	/// </summary>
	public class TextSmallerAction : UndoAwareSelectionAction
	{
		public TextSmallerAction()
		{
		}

		protected override void InvokeImpl(DrawingView aContext, List<Figure> aSelectedFigures)
		{
			foreach (Figure vFigure in aSelectedFigures)
			{
				if (vFigure.LockedInDrawing)
				{
					continue;
				}
				vFigure.VisitAllSubFiguresOfType<Textual>(t =>
				{
					float vOld = t.FontSize;
					t.SetFontSize(vOld - 1);
					AddUndoRedo(() => t.SetFontSize(vOld), () => t.SetFontSize(vOld - 1));
				});
			}
		}
	}
}
