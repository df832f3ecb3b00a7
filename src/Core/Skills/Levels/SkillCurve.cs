/*
 * Maps skill levels to experience thresholds on a geometric curve and back, caching threshold
 * lists per constant, and models retention as exponential decay over elapsed time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.Skills.Levels;

public static class SkillCurve
{
	public const  int    kExp     = 10000;
	public const  double powExp   = 5;

	/// <summary>
	/// Returns exp(-dt/strength), floored at 0.001; a dt below double.Epsilon counts as no elapsed
	/// time and yields 1.
	/// </summary>
	public static double GetRetentionAmount( double dt, double strength )
		=> Math.Max( 0.001, dt < double.Epsilon ? 1 : Math.Exp( -dt / strength ) );

	/// <summary>
	/// Threshold is level × 5^(level−1) × konst, rounded. With konst 10000, level 1 needs 10000 and
	/// level 2 needs 100000; levels at or below zero need 0.
	/// </summary>
	public static ulong GetExpForSkillLevel( SkillLevel lvl, int? konst = default )
		=> (ulong)((int)lvl <= 0 ? 0 : Math.Round( (int)lvl * Math.Pow( powExp, (int)lvl - 1 ) * konst.GetValueOrDefault( kExp ) ));

	private static readonly Dictionary<int, List<ulong>> _lvl2exp = new();

	private static List<ulong> Lvl2Exp( int konst )
		=> _lvl2exp.TryGetValue( konst, out var l ) ? l : (_lvl2exp[konst] = GetExpsForLevels( konst ));

	private static List<ulong> GetExpsForLevels( int konst )
	{
		var exps = new List<ulong>();
		for ( var val = SkillLevel.TotalBeginner; (int)val < (int)SkillLevel.Infinity; val++ )
			exps.Add( GetExpForSkillLevel( val, konst ) );
		return exps;
	}

	/// <summary>
	/// Picks the index of the highest cached threshold not above exp.
	/// </summary>
	public static SkillLevel GetSkillLevelFromExp( ulong exp, int? konst = default )
		=> (SkillLevel)Lvl2Exp( konst.GetValueOrDefault( kExp ) ).FindLastIndex( e => e <= exp );
}
