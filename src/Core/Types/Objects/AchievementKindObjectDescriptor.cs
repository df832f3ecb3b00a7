/*
 * Describes Veldetro.Core.Engagement.AchievementKind to the type map, using one name for both name
 * arguments and loading no properties.
 */
using IZ.Core.Api;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects
{
    public class AchievementKindObjectDescriptor : ZObjectDescriptor
    {
        public AchievementKindObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "AchievementKind", "AchievementKind", typeof(Veldetro.Core.Engagement.AchievementKind), false, true, (byte)0)
        {
        }
    }
}
