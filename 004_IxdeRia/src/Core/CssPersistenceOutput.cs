namespace IxdeRia.Core
{
    /// <summary>
    /// An output that writes figures as CSS. Figures it cannot describe write an UNSUPPORTED
    /// element with their TYPE instead of their values.
    /// </summary>
    public interface CssPersistenceOutput : PersistenceOutput
    {
    }
}
