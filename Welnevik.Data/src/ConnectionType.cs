namespace Welnevik.Data
{
    /// <summary>
    /// Names a connection of DBContext; the program's .config entry of the same name gives its
    /// provider.
    /// </summary>
    public enum ConnectionType
    {
        Default,
        AccessOleDB,
    }
}
