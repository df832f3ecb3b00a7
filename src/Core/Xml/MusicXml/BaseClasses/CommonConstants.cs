namespace Veldetro.Core.Xml.MusicXml.BaseClasses
{
    public static class CommonConstants
    {
        public const string HASH_TEXT = "#text";
    }
}
