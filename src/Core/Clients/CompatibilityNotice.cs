using System.Collections.Generic;

namespace Veldetro.Core.Clients
{
    /// <summary>Why this system is not fully supported and which features it lacks; shown once at each start.</summary>
    public class CompatibilityNotice
    {
        public string Key { get; set; }
        public string Title { get; set; }
        public string Reason { get; set; }
        public List<string> UnavailableFeatures { get; set; } = new();
    }
}
