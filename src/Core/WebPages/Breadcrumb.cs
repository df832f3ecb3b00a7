using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    public class Breadcrumb : IItemizable<string>
    {
        public string Path { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// The crumb's identity when it has no path; used for its item id.
        /// </summary>
        public string Identity { get; set; }
        /// <summary>
        /// Falls back from path to identity to title, so a crumb with none of them has a null item
        /// id.
        /// </summary>
        public string ItemId => Path ?? Identity ?? Title;

        public override string ToString() => "<" + Title + " " + Path + " />";
    }
}
