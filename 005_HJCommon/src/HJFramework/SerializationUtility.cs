/*
 * Converts objects to bytes and back with BinaryFormatter. Null maps to null in both directions,
 * and an empty array also reads back as null.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace HJFramework
{
    /// <summary>
    /// 对象与字节数组之间的二进制序列化（本地缓存文件使用）
    /// </summary>
    public sealed class SerializationUtility
    {
        private SerializationUtility()
        {
        }

        public static byte[] ToBytes(object value)
        {
            if (value == null)
                return null;
            using (MemoryStream ms = new MemoryStream())
            {
                // Every object in the graph must be of a serializable type, otherwise Serialize
                // throws SerializationException.
                new BinaryFormatter().Serialize(ms, value);
                return ms.ToArray();
            }
        }

        public static object ToObject(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;
            using (MemoryStream ms = new MemoryStream(bytes))
            {
                return new BinaryFormatter().Deserialize(ms);
            }
        }
    }
}
