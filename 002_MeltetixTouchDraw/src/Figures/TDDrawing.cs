using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IxdeRia.Core;
using IxdeRia.Persistence;
using Meltetix.Collections;
using IxdeRia.Figures;
using IxdeRia.Graphics;
using Meltetix.TouchDraw.Editor;
using IxdeRia.Undo;
using IxdeRia.Units;

namespace Meltetix.TouchDraw.Figures
{
	/// <summary>
	/// Raised with the drawing that changed and the event details.
	/// </summary>
	public delegate void DrawingEventHandler(TDDrawing aDrawing, TDDrawingEvent aEventArgs);
	/// <summary>
	/// Name changes are the only event type defined.
	/// </summary>
	public enum TDDrawingEventType { NAME_CHANGED }

	/// <summary>
	/// The drawing the editor shows: a standard drawing with page margins, which tells of its
	/// renaming.
	/// </summary>
	public class TDDrawing : StandardDrawing
	{
		private EWInsets margins = new EWInsets(0, 0, 0, 0);

		/// <summary>
		/// Every figure type, by its class name, as drawings are persisted.
		/// </summary>
		private static readonly BiDirectionalOneToOneDictionary<string, Type> types = new TDAppContext().AddFigureTypes().TypeMappings;

		public event DrawingEventHandler DrawingEventHandlers;

		/// <summary>
		/// A change of the name is told to the drawing's listeners.
		/// </summary>
		public new string Name
		{
			get { return base.Name; }
			set
			{
				base.Name = value;
				DrawingEventHandlers?.Invoke(this, new TDDrawingEvent(TDDrawingEventType.NAME_CHANGED));
			}
		}

		/// <summary>
		/// A change is told to the drawing's listeners.
		/// </summary>
		public EWInsets Margins
		{
			get { return margins; }
			set
			{
				margins = value;
				Changed();
			}
		}

		/// <summary>
		/// The unit the margins are given in.
		/// </summary>
		public UnitOfMeasure MarginUnits { get; set; } = Pixels.INSTANCE;

		/// <summary>
		/// Gives each figure a new id, so that a pasted copy is not taken for its original.
		/// </summary>
		public void AssignNewIds()
		{
			foreach (Figure vFigure in AllFigures)
				vFigure.Id = Guid.NewGuid().ToString();
		}

		/// <summary>
		/// The drawing written in the binary form, without the given figures.
		/// </summary>
		public byte[] ToDataExcluding(IList<Figure> aExcluded)
		{
			foreach (Figure vFigure in aExcluded)
				base.Remove(vFigure);
			try {
				MemoryStream vStream = new MemoryStream();
				new StreamingBinaryPersistenceManager(types).Write(this, vStream, false);
				return vStream.ToArray();
			} finally {
				foreach (Figure vFigure in aExcluded)
					base.AddFigure(vFigure);
			}
		}

		/// <summary>
		/// A copy of the figure that shares nothing with it.
		/// </summary>
		public static Figure Copy(Figure aFigure)
		{
			MemoryStream vStream = new MemoryStream();
			StreamingBinaryPersistenceManager vManager = new StreamingBinaryPersistenceManager(types);
			vManager.Write(aFigure, vStream, false);
			vStream.Position = 0;
			return vManager.Read(vStream);
		}

		public override void Write(PersistenceOutput aOutput)
		{
			base.Write(aOutput);
			aOutput.Write("MARGINS", margins);
		}

		public override void Read(PersistenceInput aInput)
		{
			base.Read(aInput);
			margins = aInput.Insets("MARGINS") ?? margins;
		}
	}
}
