/*
 * An XML-backed input over an XDocument. The constructor, Cache, the navigation methods and the
 * CurrentElement setter have empty bodies, so document, current and currentChildren are not
 * assigned in this class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using IxdeRia.Graphics;

namespace IxdeRia.Persistence
{
	public class XmlPersistenceInput : AbstractPersistenceInput, Core.PersistenceInput
	{
		public Dictionary<String, Object> cache = new Dictionary<String, Object>();
		
		private readonly XDocument document;
		private XElement current;
		private List<XElement> currentChildren;
		
		public XmlPersistenceInput(XDocument aDocument)
		{
		}
		
		private XElement CurrentElement
		{
			set
			{
			}
		}
		
		public override int ChildCount => currentChildren.Count;

		/// <summary>
		/// Reads the attribute named by XmlPersistenceManager.UniqueId; Attribute returns null when
		/// that attribute is absent, and .Value on it then throws NullReferenceException.
		/// </summary>
		public override string CurrentId => this.current.Attribute(XmlPersistenceManager.UniqueId).Value;

		public void Cache(String aKey, Object aValue)
		{
		}
		
		public override void NavigateBack()
		{
		}
		
		public override void NavigateTo(int aIndex)
		{
		}
	}
}
