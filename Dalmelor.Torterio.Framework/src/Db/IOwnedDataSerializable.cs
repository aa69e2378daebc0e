/*
 * Assembly-internal hook for types that write and read their own data through SerializationWriter
 * and SerializationReader.
 */
namespace Dalmelor.Torterio.Framework.Db
{
    internal interface IOwnedDataSerializable
    {
        void SerializeOwnedData(SerializationWriter writer, object context);

        void DeserializeOwnedData(SerializationReader reader, object context);
    }
}
