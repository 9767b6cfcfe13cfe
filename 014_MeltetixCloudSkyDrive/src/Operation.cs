namespace Meltetix.Cloud.SkyDrive
{
    public class Operation
    {
        private string _fileEntry;

        /// <summary>
        /// Destination writes into the _fileEntry field.
        /// </summary>
        public string Destination { set { _fileEntry = value; } }

        public Operation() { }
    }
}
