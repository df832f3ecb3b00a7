/*
 * Describes SkillLevel to the Z type map under "SkillLevel", with the same flag and byte arguments
 * as the float descriptor and no properties.
 */
namespace Veldetro.Core.Types.Objects
{
    public class SkillLevelObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public SkillLevelObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SkillLevel", "SkillLevel", typeof(Veldetro.Core.Skills.Levels.SkillLevel), false, true, (byte)0) {}
        
    }

}
