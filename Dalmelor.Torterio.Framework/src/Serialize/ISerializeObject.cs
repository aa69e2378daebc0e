/*
 * Generic wrapper that offers read-only access to a value of type T.
 */
namespace Dalmelor.Torterio.Framework.Serialize
{
    /// <summary>
    /// Interface of serialize object.
    /// </summary>
    public interface ISerializeObject<T>
    {
        T Value
        {
            get;
        }
    }
}
