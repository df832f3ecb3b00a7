/*
 * Pairs the rights claim on the composition with the claim on the arrangement.
 */
namespace Veldetro.Core.Songs.Catalogue
{
    public class MusicRightsRecord
    {
        public MusicRightsClaim Composition { get; set; }
        public MusicRightsClaim Arrangement { get; set; }
    }
}
