/*
 * Wraps one skill pattern so the data seed can hand it over as a stub.
 */
using IZ.Core.Data.Seeds;
using Veldetro.Core.Skills.Patterns;

namespace Veldetro.Core.Skills.Seed
{
    public class SkillPatternStub : DataStubId<SkillPattern>
    {
        public SkillPatternStub(SkillPattern pattern) : base(pattern)
        {
        }
    }
}
