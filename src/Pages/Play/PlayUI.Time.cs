/*
 * Holds the parameters for scrubbing to a beat: the start and end positions, the vector between
 * them, and a speed derived from that distance.
 */
#region Usings

using System;

using IZ.Core.Data;

using UnityEngine;

#endregion


// ReSharper disable once CheckNamespace

namespace Pages.Play
{
  #region Subtypes

  /// <summary>
  /// Describes the params to scrub to.
  /// </summary>
  public class ScrubTo : TransientObject
  {
    public long BeatNumber { get; }
    public Vector2 FromPosition { get; }
    public Vector2 ToPosition { get; }
    public Vector2 TotalDist { get; }
    public float Speed { get; }


    public ScrubTo(long beatNumber, Vector2 fromPos, Vector2 toPos) : base(null)
    {
      BeatNumber = beatNumber;
      FromPosition = fromPos;
      ToPosition = toPos;
      TotalDist = toPos - FromPosition;
      // Speed is four times the distance, but never below 100; e.g. a distance of 10 gives 40, so
      // 100 is used, while a distance of 50 gives 200.
      Speed = Math.Max(100f, TotalDist.magnitude * 4f);
    }


    public override string ToString() =>
      $"<Scrub @{Speed} To={BeatNumber} ({ToPosition.x}) Mag={TotalDist.magnitude} />";
  }

  #endregion
}
