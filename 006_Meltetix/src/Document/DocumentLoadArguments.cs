namespace Meltetix.Document
{
    /// <summary>
    /// What a <see cref="DocumentLoader"/> reads an existing document from.
    /// </summary>
    public class DocumentLoadArguments
    {
        public DocumentStorage Storage { get; set; }
    }
}
