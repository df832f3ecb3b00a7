namespace Veldetro.Core.Songs.Catalogue
{
    /// <summary>
    /// One loaded arrangement: its manifest entry, rights and approval, the paths of its files and
    /// their digests.
    /// </summary>
    public class MusicArrangementFiles
    {
        public MusicArrangementManifest Spec { get; set; }
        public MusicRightsRecord Rights { get; set; }
        public MusicArrangementApproval Approval { get; set; }
        public string XmlPath { get; set; }
        public string OptionsPath { get; set; }
        public string XmlSha256 { get; set; }
        public string OptionsSha256 { get; set; }
        public License License { get; set; }
    }
}
