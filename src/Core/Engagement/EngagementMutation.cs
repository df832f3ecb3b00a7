/*
 * Engagement mutations for the caller, who is resolved from the current identity as a TuneUser.
 * Each one loads or creates the record it changes, edits it and saves before returning. Onboarding
 * is one record per user, keyed by the user's id and shared by StartOnboarding and
 * CompleteOnboarding. Complete is static and takes the context, so it runs without an instance. A
 * streak freeze purchase runs inside ExecuteAtomic: it debits coins, writes a negative ledger row
 * and adds one freeze to the piano plan.
 */
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Exceptions;
using Veldetro.Core.Coins;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Songs;
using Veldetro.Core.Users;

namespace Veldetro.Core.Engagement
{
    /// <summary>Onboarding, practice targets, streak freezes and achievements of the caller.</summary>
    public class EngagementMutation : ZMutationBase
    {
        /// <summary>
        /// This one constant is used for both the balance check and the negated CoinAmount. A user
        /// with 0 coins is refused; one with 3 coins ends with 2.
        /// </summary>
        public const int StreakFreezeCost = 1;

        public EngagementMutation(IZContext context) : base(context)
        {
        }

        /// <summary>
        /// Records the onboarding answers (one onboarding a user, keyed by the user's id) and returns
        /// the first-session path for them.
        /// </summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<OnboardingPath> StartOnboarding(OnboardingGoal goal, OnboardingLevel level, OnboardingDevice device,
            OnboardingInterest interest = OnboardingInterest.Mix, OnboardingSource source = OnboardingSource.Home,
            long analyticsSessionId = 0, string startId = null)
        {
            return Result(nameof(StartOnboarding), async p =>
            {
                TuneUser user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
                // Null when the user has never started. The new record takes the user's id as its
                // own, so later calls load it by the same key.
                UserOnboarding onboarding = await DataModelLoader.LoadModelId<UserOnboarding>(Context, user.Id);
                if (onboarding == null)
                {
                    onboarding = Context.CreateModelId<UserOnboarding>(user.Id);
                    onboarding.UserId = user.Id;
                    onboarding.User = user;
                    onboarding.CreatedAt = ZEnv.Now;
                    await Context.Data.AddAsync(onboarding);
                }
                // A retry of the same start keeps the first attempt's answers and count.
                if (startId == null || onboarding.StartId != startId)
                {
                    onboarding.Goal = goal;
                    onboarding.Level = level;
                    onboarding.Device = device;
                    onboarding.Interest = interest;
                    onboarding.Source = source;
                    onboarding.AnalyticsSessionId = analyticsSessionId;
                    onboarding.StartId = startId;
                    onboarding.StartedAt = ZEnv.Now;
                    // Clearing CompletedAt lets Complete finish this new attempt instead of
                    // returning false as already done.
                    onboarding.CompletedAt = null;
                    // Only a new or null startId counts as an attempt. Two calls with "a" add one,
                    // a later "b" adds another, and every null call adds one.
                    onboarding.AttemptsMade++;
                }
                onboarding.UpdatedAt = ZEnv.Now;
                // The path is chosen after the answers are set, so the engagement source sees this
                // call's answers, or the kept ones on a retry.
                OnboardingPath path = await ZContexts.GetRequiredService<IEngagementSource>(Context).ChoosePath(Context, user, onboarding);
                await Context.Data.SaveAsync();
                return path;
            }, goal, level, device, interest, source, analyticsSessionId, startId);
        }

        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<UserOnboarding> CompleteOnboarding()
        {
            return Result(nameof(CompleteOnboarding), async p =>
            {
                TuneUser user = TuneEnv.GetTuneUser(Context.CurrentIdentity);
                UserOnboarding onboarding = await DataModelLoader.LoadRequiredModelId<UserOnboarding>(Context, user.Id);
                // Complete's bool is ignored, so a repeated call returns the already completed
                // record with CompletedAt unchanged.
                await Complete(Context, user, onboarding);
                await Context.Data.SaveAsync();
                return onboarding;
            });
        }

        /// <summary>The daily minutes and weekly days of the caller's piano plan, clamped as the client clamps them.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<UserPracticePlan> SetPracticeTargets(uint minutesPerDay, uint daysPerWeek)
        {
            return Result(nameof(SetPracticeTargets), async p =>
            {
                UserPracticePlan plan = await TuneEnv.GetTuneUser(Context.CurrentIdentity)
                    .EnsureActivePracticePlanForInstrument(InstrumentType.Piano);
                // Out-of-range targets are clamped, not rejected, before being stored.
                plan.TargetPerDayMinutes = PracticeTargets.ClampMinutes(minutesPerDay);
                plan.TargetPerWeekDays = PracticeTargets.ClampDays(daysPerWeek);
                plan.UpdatedAt = ZEnv.Now;
                await Context.Data.SaveAsync();
                return plan;
            }, minutesPerDay, daysPerWeek);
        }

        /// <summary>Spends a coin on one more streak freeze for the caller's piano plan.</summary>
        [ApiAuthorize(ZPolicy.ConfirmedUser)]
        public IZResult<UserPracticePlan> BuyStreakFreeze()
        {
            // Runs the private overload for the caller's user inside ExecuteAtomic. The balance
            // check, debit, ledger row and freeze increment therefore run in one ExecuteAtomic
            // call.
            return Result(nameof(BuyStreakFreeze), p => Context.Data.ExecuteAtomic(
                TuneEnv.GetTuneUser(Context.CurrentIdentity), BuyStreakFreeze));
        }

        /// <summary>Marks an achievement of the caller as shared, the first time.</summary>
        [ApiAuthorize(ZPolicy.VirtualUser)]
        public IZResult<UserAchievement> ShareAchievement(string achievementId)
        {
            return Result(nameof(ShareAchievement), async p =>
            {
                UserAchievement achievement = await DataModelLoader.LoadRequiredModelId<UserAchievement>(Context, achievementId);
                Context.CheckCurrentUserId(achievement.UserId);
                // ??= keeps the first share time; sharing again only saves.
                achievement.SharedAt ??= ZEnv.Now;
                await Context.Data.SaveAsync();
                return achievement;
            }, achievementId);
        }

        /// <summary>Completes the user's onboarding once; true only for the call that completed it.</summary>
        public static Task<bool> Complete(IZContext context, TuneUser user, UserOnboarding onboarding)
        {
            // Only the first call sets CompletedAt and logs. Nothing is saved here, so the caller
            // must save.
            if (onboarding.CompletedAt != null) return Task.FromResult(false);
            onboarding.CompletedAt = ZEnv.Now;
            onboarding.UpdatedAt = onboarding.CompletedAt;
            context.Log.Information("[ONBOARDING] {user} completed onboarding after {attempts} attempts", user.Id, onboarding.AttemptsMade);
            return Task.FromResult(true);
        }

        private async Task<UserPracticePlan> BuyStreakFreeze(TuneUser user)
        {
            // The balance is checked before the plan is ensured, so a short balance throws with no
            // plan touched and no coins spent.
            if (user.Coins < StreakFreezeCost)
            {
                throw new ParameterZException(Context, "Not enough coins for a streak freeze");
            }
            UserPracticePlan plan = await user.EnsureActivePracticePlanForInstrument(InstrumentType.Piano);
            // The debit and the ledger row use the same constant, so the balance and the row
            // change by the same amount. Unlike rows from CoinTransaction.Reward, ExternalId stays
            // null.
            user.Coins -= StreakFreezeCost;
            CoinTransaction spend = Context.CreateModelId<CoinTransaction>();
            spend.UserId = user.Id;
            spend.User = user;
            spend.TransactionType = CoinTransactionType.StreakFreeze;
            spend.CoinAmount = -StreakFreezeCost;
            spend.CreatedAt = ZEnv.Now;
            await Context.Data.AddAsync(spend);
            plan.StreakFreezes++;
            plan.UpdatedAt = ZEnv.Now;
            await Context.Data.SaveAsync();
            return plan;
        }
    }
}
