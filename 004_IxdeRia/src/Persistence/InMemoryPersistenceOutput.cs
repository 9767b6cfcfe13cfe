/*
 * Builds an InMemoryRepresentation tree from Push, Pop and Write calls. The first Push makes the
 * root that Output returns. Each later Push adds a child to the node on top of the stack and
 * becomes the new top. Every Write stores its value under its key in the top node, so writes go to
 * the innermost open element.
 */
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
		
		private readonly List<InMemoryRepresentation> stack = new List<InMemoryRepresentation>();
		private InMemoryRepresentation root;
		
		public override object Output => root;

		/// <summary>
		/// Throws ArgumentOutOfRangeException when nothing is pushed, so any Write before the first
		/// Push fails.
		/// </summary>
		public InMemoryRepresentation Top => stack[0];

		public InMemoryPersistenceOutput()
		{
		}

		public void Cache(String aKey, Object aValue)
		{
			cache[aKey] = aValue;
		}
		
		public void Write(String aKey, EWColor aColor)
		{
			WriteObject(aKey, aColor);
		}

		public void Write(String aKey, EWPaint aPaint)
		{
			WriteObject(aKey, aPaint);
		}
		
		public void Write(String aKey, EWImmutablePoint aPoint)
		{
			// Stored as a new EWPoint built from the point, or null.
			WriteObject(aKey, aPoint == null ? null : new EWPoint(aPoint));
		}
		
		public void Write(String aKey, EWSize aSize)
		{
			WriteObject(aKey, aSize);
		}
		
		public void Write(String aKey, EWInsets aInsets)
		{
			WriteObject(aKey, aInsets);
		}
		
		public void Write(String aKey, Double aValue)
		{
			WriteObject(aKey, aValue);
		}
		
		public void Write(String aKey, Double[] aArray)
		{
			WriteObject(aKey, aArray);
		}

		public void Write(String aKey, Single aValue)
		{
			WriteObject(aKey, aValue);
		}

		public void Write(String aKey, Single[] aArray)
		{
			WriteObject(aKey, aArray);
		}

		public void Write(String aKey, int aValue)
		{
			WriteObject(aKey, aValue);
		}

		public void Write(String aKey, String aValue)
		{
			WriteObject(aKey, aValue);
		}
		
		public void Write(String aKey, Boolean aValue)
		{
			WriteObject(aKey, aValue);
		}
		
		public void Write(String aKey, Byte[] aBytes)
		{
			WriteObject(aKey, aBytes);
		}
		
		public void WriteObject(String aKey, Object aObject)
		{
			// A second write with the same key in the same node replaces the first value.
			Top[aKey] = aObject;
		}
		
		public void Push(String aKey, Boolean aComposite)
		{
			InMemoryRepresentation vRepresentation = new InMemoryRepresentation(aKey, aComposite);
			// After every node has been popped the stack is empty again, so a further Push
			// replaces root rather than nesting.
			if (stack.Count > 0)
			{
				Top.AddChild(vRepresentation);
			}
			else
			{
				root = vRepresentation;
			}
			// Inserting at index 0 keeps the innermost open node at stack[0], which Top and Pop
			// use.
			stack.Insert(0, vRepresentation);
		}
		
		public void Pop()
		{
			stack.RemoveAt(0);
		}
		
		/// <summary>
		/// Without aComposite the element is created as not composite.
		/// </summary>
		public void StartElement(String name, Boolean composite = false)
		{
			Push(name, composite);
		}
		
		public void EndElement()
		{
			Pop();
		}
	}
}
