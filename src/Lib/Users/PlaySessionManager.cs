/*
 * Opens practice and review sessions on the server through GradeMutations and caches
 * per-instrument training state. GetInstrumentTrainingState is the practice entry point: it
 * returns a cached state, or else reuses or opens a practice session for that instrument and
 * builds the state from it. Review runs as a pair. BeginReviewSession stores the server's review
 * session, and FinishReviewSession clears it and reports cumulative seconds, which are kept per
 * session id across calls. GetInstrument returns null here; a subclass can override it to supply
 * an instrument id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs;

namespace Lib.Users;

public class PlaySessionManager : LogicBase
{
	/// <summary>
	/// Keyed by session id; holds the last cumulative seconds sent for that session, so repeated
	/// finishes build on it.
	/// </summary>
	readonly Dictionary<string, double> _observedReviewSeconds = new();
	/// <summary>
	/// Entries are only added, never removed, so a state lives for the life of this manager.
	/// </summary>
	readonly Dictionary<InstrumentType, UserTrainingState> _instrumentTraining = new();

	public UnityIdentityStore Me { get; private set; }

	/// <summary>
	/// The session currently counting practice time, if one is open.
	/// </summary>
	public UserPracticeSession CurrentPracticeSession { get; private set; }

	/// <summary>
	/// The open review session, if any.
	/// </summary>
	public UserPracticeSession CurrentReviewSession { get; private set; }

	public PlaySessionManager(UnityIdentityStore uusm)
		: base(uusm.Context)
	{
		Me = uusm;
	}

	/// <summary>
	/// With this default no device is found, so InstrumentId is sent as null.
	/// </summary>
	protected virtual ZTask<IRecordingDevice> GetInstrument(InstrumentType instrumentType) => ZTask<IRecordingDevice>.FromResult(null);

	async ZTask<UserPracticeSession> EnsurePracticeSession(InstrumentType instrumentType, string practicePlanId = null)
	{
		// Reuse only when the instrument matches; asking for another instrument opens a new
		// session that replaces the current one.
		if (CurrentPracticeSession != null && CurrentPracticeSession.InstrumentType == instrumentType)
		{
			return CurrentPracticeSession;
		}
		var instrument = await GetInstrument(instrumentType);
		// practicePlanId stays null unless a caller passes one; GetInstrumentTrainingState does
		// not.
		var session = await ZContexts.BeginRequest<GradeMutations>(Context).PracticeSessionBegin(new()
		{
			Context = Context,
			InstrumentType = instrumentType,
			InstrumentId = instrument?.UserInstrumentId,
			PracticePlanId = practicePlanId
		}).Execute();
		// A null result is stored as well, so the next call sees no session and asks the server
		// again.
		CurrentPracticeSession = session;
		return CurrentPracticeSession;
	}

	public async ZTask<UserPracticeSession> BeginReviewSession(InstrumentType instrumentType)
	{
		var session = await ZContexts.BeginRequest<GradeMutations>(Context).PracticeSessionBegin(new()
		{
			Context = Context,
			InstrumentType = instrumentType,
			Review = true
		}).Execute();
		// A null session skips this check and still overwrites CurrentReviewSession with null.
		if (session != null && !session.IsReview)
		{
			throw new InvalidOperationException("The server did not return a review session");
		}
		CurrentReviewSession = session;
		return session;
	}

	public async ZTask<UserPracticeSession> FinishReviewSession(double heardSeconds)
	{
		var session = CurrentReviewSession;
		if (session == null)
		{
			return null;
		}
		// Cleared before any await, so a second call made while this one runs returns null instead
		// of reporting the same session twice.
		CurrentReviewSession = null;

		// Take the larger of the locally observed and the server-credited seconds,
		// then add the heard time.
		_observedReviewSeconds.TryGetValue(session.Id, out var observed);
		// Example: observed 30 and server-credited 45 give 45; heard 12 makes 57, which is stored
		// and sent. Zero or negative heard time adds nothing.
		var credited = Math.Max(observed, session.ReviewSecondsCredited);
		var pending = heardSeconds > 0 ? heardSeconds : 0;
		var seconds = credited + pending;
		_observedReviewSeconds[session.Id] = seconds;

		ZContexts.Information(Log, "[REVIEW] finished {id}: {seconds}s cumulative", session.Id, Math.Round(seconds, 1));
		return await ZContexts.BeginRequest<GradeMutations>(Context).ReviewFinish(session.Id, seconds).Execute();
	}

	/// <summary>
	/// Returns the per-user training state for an instrument. Cached per instrument
	/// for the life of the process.
	/// </summary>
	public async ZTask<UserTrainingState> GetInstrumentTrainingState(InstrumentType instrumentType)
	{
		// A cached state is returned without rechecking the current user.
		if (_instrumentTraining.TryGetValue(instrumentType, out var cached))
		{
			return cached;
		}
		if (Me.CurrentUser == null)
		{
			ZContexts.Warning(Log, "[PRACTICE] no user");
			return null;
		}
		var session = await EnsurePracticeSession(instrumentType);
		if (session == null)
		{
			ZContexts.Warning(Log, "[PRACTICE] no session; assuming daily cap");
			return null;
		}
		// The assignment both caches the new state and returns it.
		return _instrumentTraining[instrumentType] = new UserTrainingState(Context, Me.CurrentUser, session, instrumentType);
	}
}
