/*
 * Extension methods over Newtonsoft.Json. ToJson writes compact JSON and, without explicit
 * settings, leaves out null-valued properties; FromJson reads back typed or untyped values, and
 * FromJsonStream reads from a stream.
 */
using Newtonsoft.Json;
using System.IO;

namespace Drararel.Framework.Core.Extender
{
   
    public static class JsonSerializer
    {
        #region Methods

        public static string ToJson(this object value)
        {
            return JsonConvert.SerializeObject(value, Formatting.None, new JsonSerializerSettings()
            {
                NullValueHandling = NullValueHandling.Ignore
            });
        }

        public static string ToJson(this object value, JsonSerializerSettings settings)
        {
            return JsonConvert.SerializeObject(value, Formatting.None, settings);
        }

        public static T FromJson<T>(this string value)
        {
            return JsonConvert.DeserializeObject<T>(value);
        }

        public static object FromJson(this string value)
        {
            // Without a target type, Newtonsoft returns a JObject, JArray or JValue rather than a
            // typed object.
            return JsonConvert.DeserializeObject(value);
        }

        public static T FromJsonStream<T>(this Stream stream)
        {
            var serializer = new Newtonsoft.Json.JsonSerializer();

            // Disposing the StreamReader also disposes the stream passed in, so the caller cannot
            // reuse it afterwards.
            using (var reader = new StreamReader(stream))
            {
                return (T)serializer.Deserialize(reader, typeof(T));
            }
        }

        #endregion
    }
}
