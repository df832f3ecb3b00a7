using IZ.Core.Data;

namespace Veldetro.Core.WebPages
{
    /// <summary>
    /// Switch for freezing the content tree; currently off.
    /// </summary>
    public static class ContentTreeFreeze
    {
        /// <summary>
        /// Fixed to false, so nothing reading this switch is frozen.
        /// </summary>
        public static bool IsEnabled => false;
    }
}
