/*
 * Registers AdminScoreFilter in the type map under that name for both output and input, and loads
 * no property descriptors of its own.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    public class AdminScoreFilterObjectDescriptor : ZObjectDescriptor
    {
        public AdminScoreFilterObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AdminScoreFilter", "AdminScoreFilter", typeof(AdminScoreFilter), false, true, 0)
        {
        }
    }
}
