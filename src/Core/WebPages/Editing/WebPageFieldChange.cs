using IZ.Core.Data;

namespace Veldetro.Core.WebPages.Editing
{
    /// <summary>One page field a draft changes, with its live and draft values.</summary>
    public class WebPageFieldChange : TransientObject
    {
        public string Field { get; set; }
        public string Before { get; set; }
        public string After { get; set; }
    }
}
