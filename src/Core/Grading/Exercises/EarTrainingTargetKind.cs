/*
 * Ear-training targets are either a scale degree or a chord quality.
 */
using IZ.Core.Data.Attributes;
namespace Veldetro.Core.Grading.Exercises;
public enum EarTrainingTargetKind
{
    ScaleDegree = 0,
    ChordQuality = 1,
}
