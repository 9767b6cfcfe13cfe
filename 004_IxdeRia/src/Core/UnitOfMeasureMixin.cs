/*
 * Stores a unit of measure as eight keyed values and rebuilds it on reading, with pixels as the
 * fallback.
 */
using IxdeRia.Units;

namespace IxdeRia.Core
{
    public static class UnitOfMeasureMixin
    {
        public static void WriteUnitOfMeasure(this PersistenceOutput aOutput, UnitOfMeasure aUnits)
        {
            // Stored under "Units", one key for each value of the unit.
            aOutput.Write("UnitsName", aUnits.Name);
            // This key keeps the spelling Abreviation, as does the read below; changing only one
            // side breaks the round trip.
            aOutput.Write("UnitsAbreviation", aUnits.Abreviation);
            aOutput.Write("UnitsPPU", aUnits.PixelsPerUnit);
            aOutput.Write("UnitsMajor", aUnits.Major);
            aOutput.Write("UnitsSubdivisions", aUnits.Subdivisions);
            aOutput.Write("UnitsPerInch", aUnits.UnitsPerInch);
            aOutput.Write("UnitsPerCentimeter", aUnits.UnitsPerCentimeter);
            aOutput.Write("UnitsMetric", aUnits.IsMetric);
        }

        /// <summary>
        /// The unit WriteUnitOfMeasure wrote; pixels when none was written.
        /// </summary>
        public static UnitOfMeasure ReadUnitOfMeasure(this PersistenceInput aInput)
        {
            // Only a missing UnitsName key gives Pixels.INSTANCE; otherwise a new StandardUnit is
            // built from the name and the other seven keys.
            if (!aInput.HasAttribute("UnitsName"))
            {
                return Pixels.INSTANCE;
            }
            // The arguments follow the StandardUnit constructor's order, not the order in which
            // the keys were written.
            return new StandardUnit(aInput.Float("UnitsPPU"), aInput.Float("UnitsMajor"), aInput.Int("UnitsSubdivisions"), aInput.String("UnitsAbreviation"), aInput.String("UnitsName"), aInput.Float("UnitsPerInch"), aInput.Float("UnitsPerCentimeter"), aInput.Boolean("UnitsMetric"));
        }
    }
}
