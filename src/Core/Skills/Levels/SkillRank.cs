/*
 * Ranks one user's points for a skill against the entries in a query. Position is a dense rank:
 * the number of distinct higher point values plus one. Ties counts the other entries with the same
 * points. Count is the number of distinct point values plus one, loaded through the context
 * resolver and kept in a tuple keyed by SkillId. Each Get method stores its result in the matching
 * property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Skills.Levels {
    public class SkillRank : ApiObject {
        private Tuple<string, ulong> _count;
        private readonly IZQueryable<UserSkill> _q;
        private readonly ulong _points;

        public string SkillId { get; set; }
        public string SkillName { get; set; }

        public async Task<ulong> GetPosition() {
            // With others at 150, 150 and 120 against 100, two distinct higher values give
            // position 3.
            var n = await DataModelLoader.LoadCountAsync(_q.Filter(k => k.Points > _points).GroupBy(k => k.Points)) + 1;
            return Position = (ulong) n;
        }
        
        [OutputIgnore]
        public ulong Position { get; set; }
        
        public async Task<ulong> GetTies() {
            // Subtracts one so the user's own entry is not counted as a tie.
            var n = await DataModelLoader.LoadCountAsync(_q.Filter(k => k.Points == _points)) - 1;
            return Ties = (ulong) n;
        }
        
        
        [OutputIgnore]
        public ulong Ties { get; set; }
        
        public async Task<ulong> GetCount() {
            // The resolver key joins SkillName and SkillId, and the current tuple is passed in
            // along with its key selector.
            _count = await Context.Resolver.LoadRequired($"GetCount{SkillName}{SkillId}", async keys => {
                var count = await DataModelLoader.LoadCountAsync(_q.GroupBy(k => k.Points)) + 1;
                return new Dictionary<string, Tuple<string, ulong>>() {{keys.First(), new Tuple<string, ulong>(keys.First(), (ulong) count)}};
            }, SkillId, _count, v => v.Item1);
            return _count.Item2;
        }

        [OutputIgnore]
        public ulong Count {
            get => _count?.Item2 ?? 0;
            set => _count = new(SkillId, value);
        }
        
        /// <summary>
        /// Leaves the query unset, so the Get methods need the four-argument constructor.
        /// </summary>
        public SkillRank() : base(null) { }

        public SkillRank(string skillName, string skillId, IZQueryable<UserSkill> q, ulong points) : base(q.Context) {
            SkillName = skillName;
            SkillId = skillId;
            _q = q;
            _points = points;
        }
    }
}
