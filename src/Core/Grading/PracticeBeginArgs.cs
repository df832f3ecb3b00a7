/*
 * Holds an instrument type and id, a practice plan id and a review flag as one settable argument
 * object.
 */
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;

namespace Veldetro.Core.Grading
{
    public class PracticeBeginArgs : TransientObject
    {
        public InstrumentType InstrumentType { get; set; }
        public string InstrumentId { get; set; }
        public string PracticePlanId { get; set; }
        public bool Review { get; set; }
    }
}
