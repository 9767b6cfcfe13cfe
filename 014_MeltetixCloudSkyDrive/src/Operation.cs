/*
 * Holds a destination, set only through a write-only property.
 */
namespace Meltetix.Cloud.SkyDrive
{
    public class Operation
    {
        private string _destination;

        public string Destination { set { _destination = value; } }

        public Operation() { }
    }
}
