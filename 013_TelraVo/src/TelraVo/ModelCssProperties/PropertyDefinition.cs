/*
 * Registry of CSS property definitions. Each constructor records the name, the inherited flag and
 * the initial value in a static table, and hands a value factory to PropertyDefinitions. The
 * definitions are themselves static fields of PropertyDefinitions, so both lookups first force
 * that class's static initializers to run, which fills the table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using TelraVo.ModelCssInterfaces.Inherited;

namespace TelraVo.ModelCssProperties
{
    public class PropertyDefinition
    {
        /// <summary>
        /// Every definition by its name, filled by the constructors.
        /// </summary>
        static Dictionary<string, PropertyDefinition> m_definitions = new Dictionary<string, PropertyDefinition>();

        readonly string m_name;
        readonly bool m_inherited;
        readonly ICssRelativeValue m_initialValue;

        internal PropertyDefinition(string name, bool inherited, ICssRelativeValue initial,
            PropertyDefinitions.PropertyValueFactory createValue)
        {
            m_name = name;
            m_inherited = inherited;
            m_initialValue = initial;
            // Dictionary.Add throws on a name already present, so defining a property twice fails
            // the whole type initializer of PropertyDefinitions.
            m_definitions.Add(name, this);

            PropertyDefinitions.RegisterProperty(name, createValue);
        }

        internal PropertyDefinition(string name, bool inherited, string keyword, string[] keywords)
        {
            m_name = name;
            m_inherited = inherited;
            m_initialValue = new CssRelativeKeyword(keyword, keywords);
            m_definitions.Add(name, this);

            // The anonymous method ignores the string it is called with, so every value this
            // factory makes is the initial keyword again, built from the same keyword and list.
            PropertyDefinitions.RegisterProperty(name, delegate { return new CssRelativeKeyword(keyword, keywords); });
        }

        internal PropertyDefinition(string name, bool inherited, ICssAbsoluteValue value, string[] keywords)
        {
            m_name = name;
            m_inherited = inherited;
            m_initialValue = new CssRelativeAbsolute(value, keywords);
            m_definitions.Add(name, this);

            PropertyDefinitions.RegisterProperty(name, delegate { return new CssRelativeAbsolute(value, keywords); });
        }

        /// <summary>
        /// Definition of a property in PropertyDefinitions, or null for a property not in it.
        /// </summary>
        internal static PropertyDefinition find(string name)
        {
            PropertyDefinition vDefinition;
            // PropertyDefinitions has only field initializers, so the runtime may delay them. This
            // call makes sure every definition has been constructed and added before the lookup; a
            // missing name leaves vDefinition at null.
            RuntimeHelpers.RunClassConstructor(typeof(PropertyDefinitions).TypeHandle);
            m_definitions.TryGetValue(name, out vDefinition);
            return vDefinition;
        }

        internal static IEnumerable<string> names
        {
            get
            {
                RuntimeHelpers.RunClassConstructor(typeof(PropertyDefinitions).TypeHandle);
                return m_definitions.Keys;
            }
        }

        #region PropertyDefinition Members

        public string name { get { return m_name; } }

        public ICssRelativeValue initialValue { get { return m_initialValue; } }

        public bool inherited { get { return m_inherited; } }

        #endregion
    }
}
