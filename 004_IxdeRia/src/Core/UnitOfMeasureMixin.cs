using Meltetix.Extension.Persistence;

namespace IxdeRia.Core
{
    /// <summary>
    /// Persistence helper for units of measure.
    /// </summary>
    public static class UnitOfMeasureMixin
    {
        public static void WriteUnitOfMeasure(this PersistenceOutput aOutput, UnitOfMeasure aUnits)
        {
            // Stored under "Units" as the enum's integer value.
            aOutput.WriteInt("Units", (int)aUnits);
        }
    }
}
