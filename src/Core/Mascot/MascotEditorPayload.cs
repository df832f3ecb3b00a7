using IZ.Core.Data;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The mascot catalog and canonical config as the editor loads them, each with the SHA-256 of its text.
    /// </summary>
    public class MascotEditorPayload : TransientObject
    {
        public MascotEditorPayload() : base(null) {}

        public string CatalogJson { get; set; }
        public string ConfigJson { get; set; }
        public string CatalogSha256 { get; set; }
        public string ConfigSha256 { get; set; }
    }
}
