/*
 * Converts values of type T to byte arrays and back.
 */
namespace Dalmelor.Torterio.Framework.Serialize
{
    public interface ISerializerHelper<T>
    {
        byte[] Serialize(T tValue);

        T Deserialize(byte[] byteArrayValue);
    }
}
