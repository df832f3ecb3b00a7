using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data.Seeds;
using Veldetro.Core.Skills.Patterns;

namespace Veldetro.Core.Skills.Seed
{
    /// <summary>
    /// Seeds the common keyless patterns (<see cref="PatternStub.CommonPatterns"/>) as skill patterns.
    /// </summary>
    public class SkillsSeed : DataSeed<SkillPattern, SkillPatternStub>
    {
        protected override Task<List<SkillPatternStub>> GetStubs() =>
            Task.FromResult(PatternStub.CommonPatterns.Select(p => new SkillPatternStub(p.ToSkillPattern())).ToList());
    }
}
