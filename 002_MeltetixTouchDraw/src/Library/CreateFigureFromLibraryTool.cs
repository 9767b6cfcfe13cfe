using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Rotation;
using IxdeRia.Graphics;
using IxdeRia.Tools;
using IxdeRia.Transactions;
using IxdeRia.Undo;

namespace Meltetix.TouchDraw.Library
{
	/// <summary>
	/// Creation tool that places a copy of a library shape given as a prototype.
	/// </summary>
	public class CreateFigureFromLibraryTool : AbstractCreateFigureTool 
	{
		public Figure Prototype {
			set {
			}
		}

		public override void StartInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint) {
		}

		/// <summary>
		/// aPointCount is the number of touch points in the drag.
		/// </summary>
		public override void DragInteraction(EWPoint aViewPoint, EWPoint aDrawingPoint, EWPoint aConstrainedDrawingPoint, int aPointCount) {
		}

		public override void Deactivate() { 
		}
	}
}
