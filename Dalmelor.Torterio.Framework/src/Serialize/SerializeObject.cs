/*
 * Wraps a value so that, under .NET ISerializable serialization, it travels as the byte array
 * produced by SerializeWithZipHelper<T> rather than as its own fields.
 */
using System.Runtime.Serialization;

namespace Dalmelor.Torterio.Framework.Serialize
{
	/// <summary>
	/// 类，用于原始对象的序列化操作
	/// </summary>
	/// <typeparam name="T"></typeparam>
	[System.Serializable]
	public class SerializeObject<T> : ISerializeObject<T>, ISerializable
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public SerializeObject(T tValue)
		{
			this.m_objValue = tValue;
		}


		#region ISerializeObject<T> 成员
		/// <summary>
		/// 泛型属性，用于返回原始对象
		/// </summary>
		public T Value
		{
			get
			{
				return this.m_objValue;
			}
		}
		#endregion

		#region ISerializable 成员

		public void GetObjectData(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
		{
			// Stores the bytes under the key "_". The protected constructor reads the same key, so
			// both must change together.
			aSerializationInfo.AddValue("_", new SerializeWithZipHelper<T>().Serialize(this.m_objValue));
		}

		protected SerializeObject(SerializationInfo aSerializationInfo, StreamingContext aStreamingContext)
		{
			// The formatter calls this constructor on deserialization; a missing "_" entry throws.
			this.m_objValue = new SerializeWithZipHelper<T>().Deserialize((byte[])aSerializationInfo.GetValue("_", typeof(byte[])));
		}
		#endregion


		#region Data
		/// <summary>
		/// 原始对象
		/// </summary>
		private T m_objValue = default(T);
		#endregion
	}
}
