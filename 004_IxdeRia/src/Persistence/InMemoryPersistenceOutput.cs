using System;
using System.Collections.Generic;
using IxdeRia.Core;
using IxdeRia.Figures;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public class InMemoryPersistenceOutput : AbstractPersistenceOutput, PersistenceOutput
	{
		public Dictionary<String, Object> cache = new Dictionary<String, Object>();
		
		/// <summary>
		/// Top returns stack[0], so reading it while the list is empty throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		private readonly List<InMemoryRepresentation> stack = new List<InMemoryRepresentation>();
		private InMemoryRepresentation root;
		
		/// <summary>
		/// Returns root rather than Top, so callers get the outermost representation.
		/// </summary>
		public override object Output => root;

		public InMemoryRepresentation Top => stack[0];

		public InMemoryPersistenceOutput()
		{
		}

		public void Cache(String aKey, Object aValue)
		{
		}
		
		public void Write(String aKey, EWColor aColor)
		{
		}

		public void Write(String aKey, EWPaint aPaint)
		{
		}
		
		public void Write(String aKey, EWPoint aPoint)
		{
		}
		
		public void Write(String aKey, EWSize aSize)
		{
		}
		
		public void Write(String aKey, EWInsets aInsets)
		{
		}
		
		/// <summary>
		/// Float and double have separate overloads. A float argument binds to the Single overload
		/// rather than widening to Double.
		/// </summary>
		public void Write(String aKey, Double aValue)
		{
		}
		
		public void Write(String aKey, Double[] aArray)
		{
		}

		public void Write(String aKey, Single aValue)
		{
		}

		public void Write(String aKey, Single[] aArray)
		{
		}

		/// <summary>
		/// An int argument binds here, not to the Single or Double overloads.
		/// </summary>
		public void Write(String aKey, int aValue)
		{
		}

		public void Write(String aKey, String aValue)
		{
		}
		
		public void Write(String aKey, Boolean aValue)
		{
		}
		
		public void Write(String aKey, Byte[] aBytes)
		{
		}
		
		public void WriteObject(String aKey, Object aObject)
		{
		}
		
		public void Push(String aKey, Boolean aComposite)
		{
		}
		
		public void Pop()
		{
		}
		
		/// <summary>
		/// composite defaults to false, so a call without the flag opens a non-composite element.
		/// </summary>
		public void StartElement(String name, Boolean composite = false)
		{
		}
		
		public void EndElement()
		{
		}
	}
}
