/*
 * Serializes and deserializes with Newtonsoft.Json defaults; ToSerializeObject and ToJson give
 * identical text.
 */
using Newtonsoft.Json;

namespace QUASATOR.Common
{
    /// <summary>
    /// JSON帮助类
    /// </summary>
    public static class JsonHelper
    {
        public static string ToSerializeObject(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        /// <summary>
        /// Reverses either serializer when T matches the serialized type.
        /// </summary>
        public static T ToDeserializeObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
