using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace OCFramework
{
    /// <summary>
    /// Reads each property under its [JsonSerializable] key; properties without the attribute are left out.
    /// </summary>
    public static class JsonSerializer
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions
        {
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { UseSerializableKeys } }
        };

        public static T Deserialize<T>(string json)
        {
            return System.Text.Json.JsonSerializer.Deserialize<T>(json, options);
        }

        private static void UseSerializableKeys(JsonTypeInfo info)
        {
            for (int i = info.Properties.Count - 1; i >= 0; i--)
            {
                var provider = info.Properties[i].AttributeProvider;
                var attributes = provider == null ? new object[0] : provider.GetCustomAttributes(typeof(JsonSerializableAttribute), true);
                if (attributes.Length == 0)
                    info.Properties.RemoveAt(i);
                else
                    info.Properties[i].Name = ((JsonSerializableAttribute)attributes[0]).Key;
            }
        }
    }
}
