namespace IZ.Core.Json
{
    public class ZJsonSerializationOpts
    {
        public bool PrettyPrint { get; set; }

        public bool IgnoreNull { get; set; } = true;

        public bool IgnoreDefaults { get; set; }

        /// <summary>
        /// Values read into <see cref="object"/> arrive as plain shapes: objects as
        /// Dictionary&lt;string, object&gt;, arrays as List&lt;object&gt;, numbers as long or double.
        /// </summary>
        public bool ObjectsAsDictionaries { get; set; }

        /// <summary>
        /// When set, members marked with <see cref="Data.Attributes.ApiFormatAttribute"/> are written
        /// only if they list this format.
        /// </summary>
        public string ApiFormat { get; set; }
    }
}
