using IxdeRia.Core;
using Meltetix.LogManager;
using System.Collections.Generic;
using System.IO;

namespace IxdeRia.Persistence
{
    /// <summary>
    /// Writes an in-memory tree of typed values through a persistence manager.
    /// </summary>
    public static class PersistenceManagerExtensions
    {
        /// <summary>
        /// Hands writing to a callback so the manager controls the stream and when it closes.
        /// </summary>
        public static void Write(this PersistenceManager<Figure> persistenceManager, InMemoryRepresentation representation, Stream stream)
        {
            persistenceManager.Write(output => Write(representation, output), stream);
        }

        private static void Write(InMemoryRepresentation representation, PersistenceOutput output)
        {
            WriteRepresentation(representation, output);
        }

        private static void WriteRepresentation(InMemoryRepresentation representation, PersistenceOutput output)
        {
            // The type names are compared ignoring case, so "List" and "LIST" both count as
            // groups.
            if (representation.Type.Equals("list", System.StringComparison.OrdinalIgnoreCase))
            {
                WriteCompositeRepresentation(representation, output);
            }
            else if (representation.Type.Equals("string", System.StringComparison.OrdinalIgnoreCase))
            {
                // Each cast must match the stored value; a mismatch throws an invalid cast
                // exception.
                output.WriteString(representation.Key, (string)representation.Value);
            }
            else if (representation.Type.Equals("double", System.StringComparison.OrdinalIgnoreCase))
            {
                output.WriteDouble(representation.Key, (double)representation.Value);
            }
            else if (representation.Type.Equals("integer", System.StringComparison.OrdinalIgnoreCase))
            {
                // Value must be a boxed int; a boxed long or short fails to unbox here.
                output.WriteInteger(representation.Key, (int)representation.Value);
            }
            else if (representation.Type.Equals("boolean", System.StringComparison.OrdinalIgnoreCase))
            {
                output.WriteBoolean(representation.Key, (bool)representation.Value);
            }
            else if (representation.Type.Equals("byte", System.StringComparison.OrdinalIgnoreCase))
            {
                output.WriteByte(representation.Key, (byte)representation.Value);
            }
            else if (representation.Type.Equals("alignment", System.StringComparison.OrdinalIgnoreCase))
            {
                output.WriteAlignment(representation.Key, (Alignment)representation.Value);
            }
            else
            {
                // An unknown type is skipped with a warning, so writing goes on with the rest.
                EWLogging.warning($"Unknown object type for XML write: {representation.Type}");
            }
        }

        /// <summary>
        /// Opens a group with the key, writes the children in order, then closes the same key.
        /// </summary>
        private static void WriteCompositeRepresentation(InMemoryRepresentation representation, PersistenceOutput output)
        {
            output.OpenGroup(representation.Key);
            // The value must hold InMemoryRepresentation items, or the cast throws.
            foreach (var child in (IEnumerable<InMemoryRepresentation>)representation.Value)
            {
                WriteRepresentation(child, output);
            }
            output.CloseGroup(representation.Key);
        }

        /// <summary>
        /// Picks the writer from the value's runtime type; a null value gets a warning only.
        /// </summary>
        private static void WriteValue(string key, object value, PersistenceOutput output)
        {
            if (value is string stringValue)
            {
                output.WriteString(key, stringValue);
            }
            else if (value is double doubleValue)
            {
                output.WriteDouble(key, doubleValue);
            }
            else if (value is int intValue)
            {
                output.WriteInteger(key, intValue);
            }
            else if (value is bool boolValue)
            {
                output.WriteBoolean(key, boolValue);
            }
            else if (value is byte byteValue)
            {
                output.WriteByte(key, byteValue);
            }
            else if (value is Alignment alignmentValue)
            {
                output.WriteAlignment(key, alignmentValue);
            }
            else
            {
                EWLogging.warning($"Unknown object type for XML write: {value?.GetType()}");
            }
        }
    }
}
