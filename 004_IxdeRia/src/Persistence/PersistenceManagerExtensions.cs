/*
 * Writes an in-memory tree of representations through a figure persistence manager. The manager
 * supplies the output, and each node becomes an element named by its id, with its values as typed
 * fields and its children nested inside. Leaf and group nodes differ only in the flag passed to
 * StartElement and in recursing into children.
 */
using IxdeRia.Core;
using IxdeRia.Graphics;
using Meltetix.LogManager;
using System.Collections.Generic;
using System.IO;

namespace IxdeRia.Persistence
{
    public static class PersistenceManagerExtensions
    {
        public static void Write(this PersistenceManager<Figure> persistenceManager, InMemoryRepresentation representation, Stream stream)
        {
            // The tree is written only inside the callback the manager invokes with its output.
            persistenceManager.Write(output => Write(representation, output), stream);
        }

        private static void Write(InMemoryRepresentation representation, PersistenceOutput output)
        {
            WriteRepresentation(representation, output);
        }

        private static void WriteRepresentation(InMemoryRepresentation representation, PersistenceOutput output)
        {
            // A representation with children is written as a group.
            if (representation.ChildCount > 0)
            {
                WriteCompositeRepresentation(representation, output);
            }
            else
            {
                // A leaf opens its element without the second StartElement argument, which the
                // group form passes as true.
                output.StartElement(representation.Id);
                WriteValues(representation, output);
                output.EndElement();
            }
        }

        /// <summary>
        /// Opens an element with the id, writes the values and the children in order, then closes it.
        /// </summary>
        private static void WriteCompositeRepresentation(InMemoryRepresentation representation, PersistenceOutput output)
        {
            output.StartElement(representation.Id, true);
            WriteValues(representation, output);
            // Values come before children, and each child recurses through WriteRepresentation, so
            // the nesting of the output follows the tree.
            foreach (var child in representation.Children)
            {
                WriteRepresentation(child, output);
            }
            output.EndElement();
        }

        private static void WriteValues(InMemoryRepresentation representation, PersistenceOutput output)
        {
            // Values are written in the order Values enumerates them, each through WriteValue.
            foreach (KeyValuePair<string, object> value in representation.Values)
            {
                WriteValue(value.Key, value.Value, output);
            }
        }

        /// <summary>
        /// Picks the writer from the value's runtime type; a null value is not written, an unknown
        /// one gets a warning only.
        /// </summary>
        internal static void WriteValue(string key, object value, PersistenceOutput output)
        {
            // Type patterns match a boxed value only by its exact type. Example: a boxed int 3
            // reaches the int case and never the double or float case.
            switch (value)
            {
                case null: break;
                case string stringValue: output.Write(key, stringValue); break;
                case double doubleValue: output.Write(key, doubleValue); break;
                case double[] doubleArray: output.Write(key, doubleArray); break;
                case float floatValue: output.Write(key, floatValue); break;
                case float[] floatArray: output.Write(key, floatArray); break;
                case int intValue: output.Write(key, intValue); break;
                case bool boolValue: output.Write(key, boolValue); break;
                case byte[] bytes: output.Write(key, bytes); break;
                case EWColor color: output.Write(key, color); break;
                case EWPaint paint: output.Write(key, paint); break;
                case EWPoint point: output.Write(key, point); break;
                case EWSize size: output.Write(key, size); break;
                case EWInsets insets: output.Write(key, insets); break;
                // Only the warning is logged; the key is dropped from the output and writing goes
                // on with the next value.
                default: EWLogging.warning($"Unknown object type for XML write: {value?.GetType()}"); break;
            }
        }
    }
}
