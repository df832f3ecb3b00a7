/*
 * String constants naming the Full and Owner formats.
 */
namespace IZ.Core.Data
{
    public static class ApiFormats
    {
        public const string Full = "Full";
        public const string Owner = "Owner";
    }
}
