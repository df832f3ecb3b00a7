/*
 * Registers the ScoreArrangementKind type with the type map, using the same string for both name
 * arguments. It passes false and true to the base and loads no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Api;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    public class ScoreArrangementKindObjectDescriptor : ZObjectDescriptor
    {
        public ScoreArrangementKindObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "ScoreArrangementKind", "ScoreArrangementKind", typeof(ScoreArrangementKind), false                    ,  true)
        {
        }
    }
}
