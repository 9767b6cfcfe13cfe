/*
 * An XML form of PersistenceOutput with one Write overload per value type, plus Cache and element
 * start and end. All of these have empty bodies. Output returns document, which no code in this
 * class assigns.
 */
using System;
using System.Collections.Generic;

using System.Xml.Linq;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Geom;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public class XmlPersistenceOutput : AbstractPersistenceOutput, PersistenceOutput
	{
		public Dictionary<String, Object> cache = new Dictionary<String, Object>();
		
		private readonly XDocument document;
		private XElement current;
		
		public XmlPersistenceOutput()
		{
		}

		public override object Output => document;

		public void Cache(String aKey, Object aValue)
		{
		}
		
		public void Write(String aKey, EWColor aColor)
		{
		}
		
		public void Write(String aKey, EWPaint aPaint)
		{
		}
		
		/// <summary>
		/// Takes a mutable EWPoint, where InMemoryPersistenceOutput takes EWImmutablePoint.
		/// </summary>
		public void Write(String aKey, EWPoint aPoint)
		{
		}
		
		public void Write(String aKey, EWSize aSize)
		{
		}
		
		public void Write(String aKey, EWInsets aInsets)
		{
		}
		
		public void Write(String aKey, Double aValue)
		{
		}
		
		public void Write(String aKey, Double[] aArray)
		{
		}
		
		public void Write(String aKey, Single aValue)
		{
		}
		
		public void Write(String aKey, Boolean aValue)
		{
		}
		
		public void Write(String aKey, Single[] aArray)
		{
		}
		
		public void Write(String aKey, int aValue)
		{
		}
		
		public void Write(String aKey, String aValue)
		{
		}
		
		public void Write(String aKey, Byte[] aBytes)
		{
		}
		
		/// <summary>
		/// aComposite has no default here, unlike InMemoryPersistenceOutput.StartElement.
		/// </summary>
		public void StartElement(String aKey, Boolean aComposite)
		{
		}
		
		public void EndElement()
		{
		}
	}
}
