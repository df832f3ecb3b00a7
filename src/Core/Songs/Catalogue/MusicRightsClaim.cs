/*
 * One rights claim: its kind, the evidence for it and its territory.
 */
namespace Veldetro.Core.Songs.Catalogue
{
    public class MusicRightsClaim
    {
        public MusicRightsKind Kind { get; set; }
        public string Evidence { get; set; }
        public string Territory { get; set; }
    }
}
