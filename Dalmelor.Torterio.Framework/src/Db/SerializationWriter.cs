namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// Writer handed to IOwnedDataSerializable.SerializeOwnedData (nothing in the library uses it).
    /// </summary>
    internal sealed class SerializationWriter
    {
    }
}
