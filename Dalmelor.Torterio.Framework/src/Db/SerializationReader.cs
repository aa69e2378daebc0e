namespace Dalmelor.Torterio.Framework.Db
{
    /// <summary>
    /// Reader handed to IOwnedDataSerializable.DeserializeOwnedData (nothing in the library uses it).
    /// </summary>
    internal sealed class SerializationReader
    {
    }
}
