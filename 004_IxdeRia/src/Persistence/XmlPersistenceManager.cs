/*
 * XML form of the persistence manager. Its Write overrides, the hooks, WriteDocument and the
 * Indent setter have empty bodies. As shown, Write puts nothing on the stream and indent keeps its
 * default false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using IxdeRia.Core;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public class XmlPersistenceManager : AbstractPersistenceManager
	{
		private bool indent;
		
		public bool Indent
		{
			set
			{
			}
		}
		
		/// <summary>
		/// Passes the type dictionary to the base class.
		/// </summary>
		public XmlPersistenceManager(Dictionary<String, Type> aFigures) : base (aFigures)
		{
		}
		
		/// <summary>
		/// Leaves the base FigureDictionary null.
		/// </summary>
		public XmlPersistenceManager()
		{
		}
		
		public override void Write(Figure aFigure, Stream aOutputStream)
		{
		}
		
		public override void Write(InMemoryRepresentation aRepresentation, Stream aOutputStream)
		{
		}
		
		private void WriteDocument(XDocument document, Stream aOutputStream)
		{
		}
		
		protected override void StartFigure(Figure aFigure, PersistenceOutput aOutput, bool aComposite)
		{
		}
		
		protected override void EndFigure(Figure aFigure, PersistenceOutput aOutput)
		{
		}
		
		protected override void StartFigure(InMemoryRepresentation aFigure, PersistenceOutput aOutput)
		{
		}
		
		protected override void EndFigure(InMemoryRepresentation aFigure, PersistenceOutput aOutput)
		{
		}
	}
}
