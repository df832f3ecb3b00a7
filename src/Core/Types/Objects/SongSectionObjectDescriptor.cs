/*
 * Registers SongSection with the IZ type map under the same name twice, passing false, true, 0 to
 * the base and loading no property or method descriptors.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs;
using Veldetro.Core.Sounds;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Types.Objects
{
    public class SongSectionObjectDescriptor : ZObjectDescriptor
    {
        public SongSectionObjectDescriptor(IZTypeMap typeMap)
            :
            base(typeMap, "SongSection", "SongSection",
                typeof(SongSection), false, true, 0)
        {
        }
    }
}
