using System.Text.Json;
using System.Text.Json.Serialization;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The mascot files' JSON: camel-case members, presentations by name, two-space indents and a
    /// final newline, so a config printed unchanged hashes as its file does.
    /// </summary>
    public static class MascotJson
    {
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions(JsonSerializerDefaults.Web)
        {
            WriteIndented = true,
            Converters = { new JsonStringEnumConverter() },
        };

        public static T Read<T>(IZContext context, string json) where T : class
        {
            T ret;
            try
            {
                ret = JsonSerializer.Deserialize<T>(json, Options);
            }
            catch (JsonException e)
            {
                throw new ParameterZException(context, $"Bad mascot {typeof(T).Name}: {e.Message}", e);
            }
            return ret ?? throw new ParameterZException(context, $"Empty mascot {typeof(T).Name}");
        }

        public static string Print(object value) => JsonSerializer.Serialize(value, value.GetType(), Options) + "\n";
    }
}
