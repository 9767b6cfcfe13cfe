/*
 * Helpers that turn bytes and enums into values a PersistenceOutput can write.
 */
using System;

namespace IxdeRia.Core
{
    public static class PersistenceOutputMixin
    {
        public static void WriteBytesAsString(this PersistenceOutput aTarget, string aKey, byte[] aValue)
        {
            // BitConverter.ToString writes hyphenated hex pairs, so bytes 0x0A and 0xFF become
            // "0A-FF".
            aTarget.Write(aKey, BitConverter.ToString(aValue));
        }

        public static void WriteEnum<T>(this PersistenceOutput aTarget, string aKey, T aValue)
            where T : struct, IConvertible
        {
            // The enum is stored as its Int32 value; a value outside the Int32 range makes Convert
            // throw OverflowException.
            aTarget.Write(aKey, Convert.ToInt32(aValue));
        }

        public static void WriteEnum<T>(this PersistenceOutput aTarget, string aKey, T aValue, T aDefaultValue)
            where T : struct, IConvertible
        {
            aTarget.Write(aKey, Convert.ToInt32(aValue));
        }
    }
}
