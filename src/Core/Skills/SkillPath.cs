/*
 * Defines a named learning path for one instrument type, and a query class whose three endpoints
 * each load a UserSkillSet. The set is loaded for the user id returned by
 * ZContexts.CheckCurrentUserId and for one instrument, piano by default. Each endpoint hands an
 * async lambda to Result under its own method name. GetUserSkills returns the set itself, while
 * the other two return songs drawn from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;

namespace Veldetro.Core.Skills;
//
// *****************************************************************************
/// <summary>
/// @brief Describes one way to go about learning a particular instrument (i.e., classical piano)
/// </summary>
// *****************************************************************************
[ApiDocs("Describes one way to go about learning a particular instrument (i.e., classical piano)")]
public class SkillPath : ModelId
{
	public string Name { get; set; }
	public InstrumentType InstrumentType { get; set; }

	public SkillPath() : base(null, null)
	{
	}
}
//
// ============================================================================

public class SkillQuery : ZQueryBase
{
	public SkillQuery(IZContext context) : base(context)
	{
	}

	[ApiAuthorize(ZPolicy.VirtualUser)]
	public IZResult<UserSkillSet> GetUserSkills(InstrumentType instrument = InstrumentType.Piano, string? userId = null)
	{
		return Result(nameof(GetUserSkills), async p =>
		{
			return await UserSkillSet.ForUser(Context, ZContexts.CheckCurrentUserId(Context, userId), instrument);
		});
	}

	[ApiAuthorize(ZPolicy.VirtualUser)]
	public IZResult<UserSkillSong[]> GetSkillScores(List<string> scoreIds, InstrumentType instrument = InstrumentType.Piano, string? userId = null)
	{
		return Result(nameof(GetSkillScores), async p =>
		{
			// The score ids go into ForUser here, when the set is built, whereas GetSkillPlayables
			// builds the set without them and passes its uuids only to GetPlayables.
			var skillSet = await UserSkillSet.ForUser(Context, ZContexts.CheckCurrentUserId(Context, userId), instrument, scoreIds.ToArray());
			return await skillSet.GetSongs();
		}, scoreIds, instrument, userId);
	}

	[ApiAuthorize(ZPolicy.VirtualUser)]
	public IZResult<UserSkillSong[]> GetSkillPlayables(List<string> playableUuids, InstrumentType instrument = InstrumentType.Piano, string? userId = null)
	{
		return Result(nameof(GetSkillPlayables), async p =>
		{
			var skillSet = await UserSkillSet.ForUser(Context, ZContexts.CheckCurrentUserId(Context, userId), instrument);
			return await skillSet.GetPlayables(playableUuids);
		}, playableUuids, instrument, userId);
	}
}
