namespace IZ.Core.Data.Constants
{
    public static class CommonConstants
    {
        /// <summary>
        /// The name the text content of an element goes under.
        /// </summary>
        public const string HASH_TEXT = "#text";
    }
}
