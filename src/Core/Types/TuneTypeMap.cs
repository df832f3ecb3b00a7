/*
 * Builds the registry of API descriptors that an IZTypeMap implementation exposes. Every query,
 * mutation and subscription method gets one descriptor instance, and so does every object type.
 * These are created eagerly in the constructor, and each receives the map being built so it can
 * refer back to it. Methods are found by three keys: the kind of operation, then the class that
 * groups them, then the method's name. Object descriptors are found by type name alone. ApiTypes
 * starts empty and is the only table that exists before the constructor body runs.
 */
using System.Collections.Generic;

using IZ.Core.Api;
using IZ.Core.Api.Types;

using Veldetro.Core.Analytics;
using Veldetro.Core.Auth;
using Veldetro.Core.Engagement;
using Veldetro.Core.Grading;
using Veldetro.Core.Jams;
using Veldetro.Core.Lessons;
using Veldetro.Core.Notifications;
using Veldetro.Core.Skills;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Synths;
using Veldetro.Core.Types.Methods.Mutations;
using Veldetro.Core.Types.Methods.Queries;
using Veldetro.Core.Types.Methods.Subscriptions;
using Veldetro.Core.Types.Objects;
using Veldetro.Core.Users.Instruments;
using Veldetro.Core.Users.WebCams;
using Veldetro.Core.WebPages;

namespace Veldetro.Core.Types {

    /// <summary>
    /// Each TuneTypeMap owns its own full set of descriptor instances, so creating a second map
    /// builds every descriptor again instead of sharing them. The three tables are get-only
    /// properties, so their references never change after construction. Their contents stay mutable
    /// Dictionary instances, though. Dictionary allows many concurrent readers but no writer
    /// alongside them, so anything that adds or removes entries after startup must keep readers out
    /// while it does so. Enumerating any table gives no guaranteed order, so code must not rely on
    /// the order in which entries are written below.
    /// </summary>
    public class TuneTypeMap : IZTypeMap {

        /// <summary>
        /// Created by the property initializer, which runs before the constructor body, so this
        /// table is non-null even while the descriptors below are being built. This constructor
        /// adds nothing to it, so it starts empty. Any entries it ever holds are added through this
        /// property by code that holds the map. Keys are ordinal and case-sensitive, as with every
        /// string-keyed Dictionary built without a comparer.
        /// </summary>
        public Dictionary<string, ZTypeDescriptor> ApiTypes { get; } =
          new Dictionary<string, ZTypeDescriptor>();

        /// <summary>
        /// This is a three-level lookup. The outer key is the operation kind (ZQueryBase,
        /// ZMutationBase or ZSubscriptionBase), the middle key is the grouping class such as
        /// SynthQuery, and the inner key is the method name a caller uses. For example,
        /// ApiMethods[typeof(ZQueryBase)][typeof(SynthQuery)]["synths"] yields the
        /// GetSynthsQueryDescriptor. A name is only unique inside its own innermost dictionary:
        /// "currentUser" appears under both AuthQuery and AuthMutation, and "jamSession" under both
        /// JamQuery and JamSubscription. Both outer keys are therefore needed to pick the right
        /// descriptor. The indexer throws KeyNotFoundException on a missing key at any level, while
        /// TryGetValue returns false instead.
        /// </summary>
        public Dictionary<System.Type, Dictionary<System.Type, Dictionary<string, ZMethodDescriptor>>> ApiMethods { get; }

        /// <summary>
        /// This table maps a type name to its object descriptor, with a single string key and no
        /// grouping. Keys are case-sensitive and written in PascalCase, unlike the camelCase method
        /// names. Built-in types are keyed by their System type names, so float appears as
        /// "Single", int as "Int32" and long as "Int64", not as the C# keywords. The indexer throws
        /// KeyNotFoundException for a name that has no entry, such as "int" or "string", so callers
        /// that may see unknown names should use TryGetValue.
        /// </summary>
        public Dictionary<string, ZObjectDescriptor> ApiObjects { get; }

        /// <summary>
        /// Construction is all-or-nothing. Every descriptor constructor runs here, so an exception
        /// from any one of them makes the whole map unavailable. The order of steps matters.
        /// ApiMethods is assigned only after its entire initializer expression has been evaluated,
        /// and ApiObjects only after that. While any descriptor receives this, both properties on
        /// the instance are therefore still null, and only ApiTypes is set. A descriptor that reads
        /// the map's tables inside its own constructor would see null. Lookups through the map see
        /// complete tables only once this constructor has returned.
        /// </summary>
        public TuneTypeMap() {
          // Collection initializers call Add for each entry, so a repeated key inside any single
          // dictionary throws ArgumentException here and stops construction. The same name in two
          // different inner dictionaries is allowed, because each is a separate Dictionary. The
          // inner key is the name looked up, not the descriptor's class name, and the two can
          // differ. For example, "instrumentVolume" maps to SetInstrumentVolumeMutationDescriptor
          // and "synthOrder" to SetSynthOrderMutationDescriptor. Renaming a key changes the method
          // name callers must use, even though the descriptor class stays the same.
          ApiMethods = new Dictionary<System.Type, Dictionary<System.Type, Dictionary<string, ZMethodDescriptor>>>() {
            {
              typeof(ZQueryBase),
              new Dictionary<System.Type, Dictionary<string, ZMethodDescriptor>>() {
                {
                  typeof(WebPageQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "amazonProducts", new AmazonProductsQueryDescriptor(this) },
                    { "webPage", new GetWebPageQueryDescriptor(this) },
                    { "webPageEditorAccess", new WebPageEditorAccessQueryDescriptor(this) },
                    { "webPageEditorPages", new WebPageEditorPagesQueryDescriptor(this) },
                    { "webPageEditorPage", new WebPageEditorPageQueryDescriptor(this) },
                    { "webPageEditorDrafts", new WebPageEditorDraftsQueryDescriptor(this) },
                    { "webPageEditorReviews", new WebPageEditorReviewsQueryDescriptor(this) },
                    { "webPageEditorHistory", new WebPageEditorHistoryQueryDescriptor(this) },
                    { "webPageEditorMediaLimits", new WebPageEditorMediaLimitsQueryDescriptor(this) },
                    { "webPageEditorMedia", new WebPageEditorMediaQueryDescriptor(this) },
                    { "webPageEditorMediaRead", new WebPageEditorMediaReadQueryDescriptor(this) },
                  }
                },
                {
                  typeof(SynthQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "synths", new GetSynthsQueryDescriptor(this) },
                    { "synth", new GetSynthQueryDescriptor(this) },
                    { "synthGallery", new GetSynthGalleryQueryDescriptor(this) },
                    { "myUploads", new GetMyUploadsQueryDescriptor(this) },
                    { "catalogSynthFiles", new GetCatalogSynthFilesQueryDescriptor(this) },
                    { "mySoundFonts", new GetMySoundFontsQueryDescriptor(this) },
                    { "soundFont", new GetSoundFontQueryDescriptor(this) },
                    { "mySoundFontSamples", new GetMySoundFontSamplesQueryDescriptor(this) },
                    { "soundFontSamples", new GetSoundFontSamplesQueryDescriptor(this) },
                    { "synthPatch", new GetSynthPatchQueryDescriptor(this) },
                    { "mySynthPatch", new GetMySynthPatchQueryDescriptor(this) },
                    { "mySynthPatches", new GetMySynthPatchesQueryDescriptor(this) },
                    { "soundFontsCoveringNote", new GetSoundFontsCoveringNoteQueryDescriptor(this) },
                    { "catalogSoundFontSamples", new GetCatalogSoundFontSamplesQueryDescriptor(this) },
                    { "storageStatus", new GetStorageStatusQueryDescriptor(this) },
                  }
                },
                {
                  typeof(SongsQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "composition", new GetCompositionQueryDescriptor(this) },
                    { "searchSongs", new SearchSongsQueryDescriptor(this) },
                    { "searchScores", new SearchScoresQueryDescriptor(this) },
                    { "score", new GetScoreQueryDescriptor(this) },
                    { "sheetMusic", new GetSheetMusicQueryDescriptor(this) },
                    { "myScores", new MyScoresQueryDescriptor(this) },
                  }
                },
                {
                  typeof(ScoreVersionQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "adminScores", new AdminScoresQueryDescriptor(this) },
                    { "scoreVersions", new ScoreVersionsQueryDescriptor(this) },
                  }
                },
                {
                  typeof(SkillQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "userSkills", new GetUserSkillsQueryDescriptor(this) },
                    { "skillScores", new GetSkillScoresQueryDescriptor(this) },
                    { "skillPlayables", new GetSkillPlayablesQueryDescriptor(this) },
                  }
                },
                {
                  typeof(BrowserPushQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "browserPushStatus", new BrowserPushStatusQueryDescriptor(this) },
                  }
                },
                {
                  typeof(LessonQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "lesson", new GetLessonQueryDescriptor(this) },
                    { "lessons", new GetLessonsQueryDescriptor(this) },
                  }
                },
                {
                  typeof(JamQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "jamSession", new GetJamSessionQueryDescriptor(this) },
                  }
                },
                {
                  typeof(EngagementQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "recommendedPlayables", new RecommendedPlayablesQueryDescriptor(this) },
                  }
                },
                {
                  typeof(AuthQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "completedDownloadReceipt", new CompletedDownloadReceiptQueryDescriptor(this) },
                    { "currentSession", new CurrentSessionQueryDescriptor(this) },
                    { "currentUser", new CurrentUserQueryDescriptor(this) },
                    { "username", new GetUsernameQueryDescriptor(this) },
                    { "userId", new GetUserIdQueryDescriptor(this) },
                  }
                },
                {
                  typeof(AdminQuery),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "attemptFeedback", new AttemptFeedbackQueryDescriptor(this) },
                    { "insights", new InsightsQueryDescriptor(this) },
                    { "growthReport", new GrowthReportQueryDescriptor(this) },
                    { "growthDashboard", new GrowthDashboardQueryDescriptor(this) },
                    { "growthReportWeeks", new GrowthReportWeeksQueryDescriptor(this) },
                    { "growthActions", new GrowthActionsQueryDescriptor(this) },
                    { "growthCards", new GrowthCardsQueryDescriptor(this) },
                    { "socialPosts", new SocialPostsQueryDescriptor(this) },
                    { "adminQueueCounts", new AdminQueueCountsQueryDescriptor(this) },
                    { "pageWeights", new PageWeightsQueryDescriptor(this) },
                    { "youTubeAuditStatus", new YouTubeAuditStatusQueryDescriptor(this) },
                    { "outreachSites", new OutreachSitesQueryDescriptor(this) },
                    { "growthRevisionComparison", new GrowthRevisionComparisonQueryDescriptor(this) },
                    { "mascotEditorData", new MascotEditorDataQueryDescriptor(this) },
                    { "supportTickets", new SupportTicketsQueryDescriptor(this) },
                    { "supportTicket", new SupportTicketQueryDescriptor(this) },
                    { "supportTicketLog", new SupportTicketLogQueryDescriptor(this) },
                  }
                },
              }
            },
            {
              typeof(ZMutationBase),
              new Dictionary<System.Type, Dictionary<string, ZMethodDescriptor>>() {
                {
                  typeof(WebPageMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "saveAmazonProduct", new SaveAmazonProductMutationDescriptor(this) },
                    { "updateWebContent", new UpdateWebContentMutationDescriptor(this) },
                    { "rewriteWebContent", new RewriteWebContentMutationDescriptor(this) },
                    { "publishWebContent", new PublishWebContentMutationDescriptor(this) },
                    { "generateScoreAssets", new GenerateScoreAssetsMutationDescriptor(this) },
                    { "saveWebPageDraft", new SaveWebPageDraftMutationDescriptor(this) },
                    { "submitWebPageDraft", new SubmitWebPageDraftMutationDescriptor(this) },
                    { "requestWebPageMediaUpload", new RequestWebPageMediaUploadMutationDescriptor(this) },
                    { "completeWebPageMediaUpload", new CompleteWebPageMediaUploadMutationDescriptor(this) },
                    { "attachWebPageMedia", new AttachWebPageMediaMutationDescriptor(this) },
                    { "detachWebPageMedia", new DetachWebPageMediaMutationDescriptor(this) },
                    { "publishWebPageRevision", new PublishWebPageRevisionMutationDescriptor(this) },
                    { "rollbackWebPage", new RollbackWebPageMutationDescriptor(this) },
                    { "submitGeneratedWebPage", new SubmitGeneratedWebPageMutationDescriptor(this) },
                    { "requestWebPageChanges", new RequestWebPageChangesMutationDescriptor(this) },
                    { "discardWebPageDraft", new DiscardWebPageDraftMutationDescriptor(this) },
                  }
                },
                {
                  typeof(WebCamMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "registerWebCams", new RegisterWebCamsMutationDescriptor(this) },
                  }
                },
                {
                  typeof(InstrumentMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "registerInstruments", new RegisterInstrumentsMutationDescriptor(this) },
                    { "instrumentVolume", new SetInstrumentVolumeMutationDescriptor(this) },
                  }
                },
                {
                  typeof(SynthMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "userInstrumentSynth", new SetUserInstrumentSynthMutationDescriptor(this) },
                    { "synthOrder", new SetSynthOrderMutationDescriptor(this) },
                    { "updatePublicSynths", new UpdatePublicSynthsMutationDescriptor(this) },
                    { "saveSynth", new SaveSynthMutationDescriptor(this) },
                    { "forkSynth", new ForkSynthMutationDescriptor(this) },
                    { "removeSynthUpload", new RemoveSynthUploadMutationDescriptor(this) },
                    { "deleteSynth", new DeleteSynthMutationDescriptor(this) },
                    { "saveSoundFont", new SaveSoundFontMutationDescriptor(this) },
                    { "deleteSoundFont", new DeleteSoundFontMutationDescriptor(this) },
                    { "requestSoundFontUpload", new RequestSoundFontUploadMutationDescriptor(this) },
                    { "completeSoundFontUpload", new CompleteSoundFontUploadMutationDescriptor(this) },
                    { "soundFontSampleLicense", new SetSoundFontSampleLicenseMutationDescriptor(this) },
                    { "extractSoundFont", new ExtractSoundFontMutationDescriptor(this) },
                    { "deleteSoundFontSample", new DeleteSoundFontSampleMutationDescriptor(this) },
                    { "saveSynthPatch", new SaveSynthPatchMutationDescriptor(this) },
                    { "uploadSynthPatch", new UploadSynthPatchMutationDescriptor(this) },
                    { "deleteSynthPatch", new DeleteSynthPatchMutationDescriptor(this) },
                  }
                },
                {
                  typeof(SongsMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "scoreDelete", new ScoreDeleteMutationDescriptor(this) },
                    { "scoreImport", new ScoreImportMutationDescriptor(this) },
                    { "createMyScore", new CreateMyScoreMutationDescriptor(this) },
                    { "requestScoreVersionUpload", new RequestScoreVersionUploadMutationDescriptor(this) },
                    { "completeScoreVersionUpload", new CompleteScoreVersionUploadMutationDescriptor(this) },
                    { "releaseScoreVersion", new ReleaseScoreVersionMutationDescriptor(this) },
                    { "createScore", new CreateScoreMutationDescriptor(this) },
                    { "scoreLicense", new SetScoreLicenseMutationDescriptor(this) },
                    { "scorePage", new SetScorePageMutationDescriptor(this) },
                    { "saveComposition", new SaveCompositionMutationDescriptor(this) },
                    { "finalizeComposition", new FinalizeCompositionMutationDescriptor(this) },
                    { "exportComposition", new ExportCompositionMutationDescriptor(this) },
                  }
                },
                {
                  typeof(BrowserPushMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "subscribePush", new SubscribePushMutationDescriptor(this) },
                    { "unsubscribePush", new UnsubscribePushMutationDescriptor(this) },
                  }
                },
                {
                  typeof(LessonMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "lessonComplete", new SetLessonCompleteMutationDescriptor(this) },
                    { "lessonProgressStep", new SetLessonProgressStepMutationDescriptor(this) },
                  }
                },
                {
                  typeof(JamMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "createJamSession", new CreateJamSessionMutationDescriptor(this) },
                    { "joinJamSession", new JoinJamSessionMutationDescriptor(this) },
                    { "updateJamSessionMember", new UpdateJamSessionMemberMutationDescriptor(this) },
                    { "updateJamSessionMemberLink", new UpdateJamSessionMemberLinkMutationDescriptor(this) },
                    { "closeJamSession", new CloseJamSessionMutationDescriptor(this) },
                    { "leaveJamSession", new LeaveJamSessionMutationDescriptor(this) },
                  }
                },
                {
                  typeof(GradeMutations),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "practiceSessionBegin", new PracticeSessionBeginMutationDescriptor(this) },
                    { "gradePrepare", new GradePrepareMutationDescriptor(this) },
                    { "gradeFinish", new GradeFinishMutationDescriptor(this) },
                    { "reviewFinish", new ReviewFinishMutationDescriptor(this) },
                  }
                },
                {
                  typeof(EngagementMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "startOnboarding", new StartOnboardingMutationDescriptor(this) },
                    { "completeOnboarding", new CompleteOnboardingMutationDescriptor(this) },
                    { "practiceTargets", new SetPracticeTargetsMutationDescriptor(this) },
                    { "buyStreakFreeze", new BuyStreakFreezeMutationDescriptor(this) },
                    { "shareAchievement", new ShareAchievementMutationDescriptor(this) },
                  }
                },
                {
                  typeof(AuthMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "renewSession", new RenewSessionMutationDescriptor(this) },
                    { "login", new LoginMutationDescriptor(this) },
                    { "logout", new LogoutMutationDescriptor(this) },
                    { "signUp", new SignUpMutationDescriptor(this) },
                    { "requestDownloadSignup", new RequestDownloadSignupMutationDescriptor(this) },
                    { "resendDownloadSignup", new ResendDownloadSignupMutationDescriptor(this) },
                    { "signupTermsVersion", new SignupTermsVersionMutationDescriptor(this) },
                    { "inspectDownloadSignup", new InspectDownloadSignupMutationDescriptor(this) },
                    { "completeDownloadSignup", new CompleteDownloadSignupMutationDescriptor(this) },
                    { "userChangeName", new UserChangeNameMutationDescriptor(this) },
                    { "userChangePassword", new UserChangePasswordMutationDescriptor(this) },
                    { "userVerify", new UserVerifyMutationDescriptor(this) },
                    { "currentUser", new CurrentUserMutationDescriptor(this) },
                    { "migrateUser", new MigrateUserMutationDescriptor(this) },
                    { "userAuthor", new SetUserAuthorMutationDescriptor(this) },
                    { "userServerFlag", new SetUserServerFlagMutationDescriptor(this) },
                    { "userRole", new SetUserRoleMutationDescriptor(this) },
                    { "musicVisualization", new SetMusicVisualizationMutationDescriptor(this) },
                    { "submitLogFile", new SubmitLogFileMutationDescriptor(this) },
                    { "subscriptionCheckout", new SubscriptionCheckoutMutationDescriptor(this) },
                  }
                },
                {
                  typeof(AdminMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "decideGrowthAction", new DecideGrowthActionMutationDescriptor(this) },
                    { "shipGrowthAction", new ShipGrowthActionMutationDescriptor(this) },
                    { "proposeGrowthAction", new ProposeGrowthActionMutationDescriptor(this) },
                    { "upsertTitleExperiment", new UpsertTitleExperimentMutationDescriptor(this) },
                    { "acceptGrowthCard", new AcceptGrowthCardMutationDescriptor(this) },
                    { "withdrawGrowthCard", new WithdrawGrowthCardMutationDescriptor(this) },
                    { "applyTitleExperiment", new ApplyTitleExperimentMutationDescriptor(this) },
                    { "recordSeoSignals", new RecordSeoSignalsMutationDescriptor(this) },
                    { "outreachState", new SetOutreachStateMutationDescriptor(this) },
                    { "decideSocialPost", new DecideSocialPostMutationDescriptor(this) },
                    { "saveSocialDraft", new SaveSocialDraftMutationDescriptor(this) },
                    { "skipSocialPost", new SkipSocialPostMutationDescriptor(this) },
                    { "redraftSocialPost", new RedraftSocialPostMutationDescriptor(this) },
                    { "decideSocialPostBoard", new DecideSocialPostBoardMutationDescriptor(this) },
                  }
                },
                {
                  typeof(AnalyticsMutation),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "trackEvents", new TrackEventsMutationDescriptor(this) },
                  }
                },
              }
            },
            {
              typeof(ZSubscriptionBase),
              new Dictionary<System.Type, Dictionary<string, ZMethodDescriptor>>() {
                {
                  typeof(JamSubscription),
                  new Dictionary<string, ZMethodDescriptor>() {
                    { "jamSession", new JamSessionSubscriptionDescriptor(this) },
                  }
                },
              }
            },
          };
          // Assigned after ApiMethods, so the method descriptors created above were built while
          // this property was still null. The entries are keyed by type name, with each key
          // written as the name of the descriptor class minus its ObjectDescriptor suffix, for
          // example "SoundFontZone" to SoundFontZoneObjectDescriptor. Because Add is used for
          // every pair, a second entry with the same name throws ArgumentException and no map is
          // produced. Scalars such as "String", "Boolean", "DateTime", "Decimal" and "UInt64" have
          // entries of their own here, so they can be looked up the same way as the composite
          // types.
          ApiObjects =
            new Dictionary<string, ZObjectDescriptor>() {
              { "AmazonProduct", new AmazonProductObjectDescriptor(this) },
              { "String", new StringObjectDescriptor(this) },
              { "Int32", new Int32ObjectDescriptor(this) },
              { "WebPageContent", new WebPageContentObjectDescriptor(this) },
              { "TuneEditorAccess", new TuneEditorAccessObjectDescriptor(this) },
              { "WebPageCatalogue", new WebPageCatalogueObjectDescriptor(this) },
              { "Boolean", new BooleanObjectDescriptor(this) },
              { "WebPageCatalogueStatus", new WebPageCatalogueStatusObjectDescriptor(this) },
              { "WebPageCatalogueOrder", new WebPageCatalogueOrderObjectDescriptor(this) },
              { "WebPageEditorDetail", new WebPageEditorDetailObjectDescriptor(this) },
              { "WebPageDraftList", new WebPageDraftListObjectDescriptor(this) },
              { "WebPageHistory", new WebPageHistoryObjectDescriptor(this) },
              { "WebPageMediaLimits", new WebPageMediaLimitsObjectDescriptor(this) },
              { "WebPageMediaLibrary", new WebPageMediaLibraryObjectDescriptor(this) },
              { "WebPageMediaReadGrant", new WebPageMediaReadGrantObjectDescriptor(this) },
              { "InstrumentSynthesizer", new InstrumentSynthesizerObjectDescriptor(this) },
              { "SynthUpload", new SynthUploadObjectDescriptor(this) },
              { "InstrumentSynthFile", new InstrumentSynthFileObjectDescriptor(this) },
              { "SoundFont", new SoundFontObjectDescriptor(this) },
              { "SoundFontSample", new SoundFontSampleObjectDescriptor(this) },
              { "SynthPatchValues", new SynthPatchValuesObjectDescriptor(this) },
              { "Byte", new ByteObjectDescriptor(this) },
              { "InstrumentCategory", new InstrumentCategoryObjectDescriptor(this) },
              { "CompositionSaved", new CompositionSavedObjectDescriptor(this) },
              { "UInt32", new UInt32ObjectDescriptor(this) },
              { "Song", new SongObjectDescriptor(this) },
              { "SearchSongsArgs", new SearchSongsArgsObjectDescriptor(this) },
              { "Score", new ScoreObjectDescriptor(this) },
              { "AdminScoreList", new AdminScoreListObjectDescriptor(this) },
              { "AdminScoreFilter", new AdminScoreFilterObjectDescriptor(this) },
              { "ScoreVersionList", new ScoreVersionListObjectDescriptor(this) },
              { "UserSkillSet", new UserSkillSetObjectDescriptor(this) },
              { "InstrumentType", new InstrumentTypeObjectDescriptor(this) },
              { "UserSkillSong", new UserSkillSongObjectDescriptor(this) },
              { "BrowserPushStatus", new BrowserPushStatusObjectDescriptor(this) },
              { "Lesson", new LessonObjectDescriptor(this) },
              { "JamSession", new JamSessionObjectDescriptor(this) },
              { "Recommendation", new RecommendationObjectDescriptor(this) },
              { "DownloadFlowReceipt", new DownloadFlowReceiptObjectDescriptor(this) },
              { "TuneSession", new TuneSessionObjectDescriptor(this) },
              { "Installation", new InstallationObjectDescriptor(this) },
              { "InstallAttribution", new InstallAttributionObjectDescriptor(this) },
              { "TuneUser", new TuneUserObjectDescriptor(this) },
              { "AttemptFeedbackPage", new AttemptFeedbackPageObjectDescriptor(this) },
              { "DateTime", new DateTimeObjectDescriptor(this) },
              { "AdminGrowthDashboard", new AdminGrowthDashboardObjectDescriptor(this) },
              { "AdminGrowthAction", new AdminGrowthActionObjectDescriptor(this) },
              { "AdminGrowthCard", new AdminGrowthCardObjectDescriptor(this) },
              { "AdminSocialPost", new AdminSocialPostObjectDescriptor(this) },
              { "AdminQueueCounts", new AdminQueueCountsObjectDescriptor(this) },
              { "AdminOutreachSite", new AdminOutreachSiteObjectDescriptor(this) },
              { "AdminRevisionComparison", new AdminRevisionComparisonObjectDescriptor(this) },
              { "MascotEditorPayload", new MascotEditorPayloadObjectDescriptor(this) },
              { "AdminSupportTicket", new AdminSupportTicketObjectDescriptor(this) },
              { "AdminSupportLog", new AdminSupportLogObjectDescriptor(this) },
              { "AmazonProductInput", new AmazonProductInputObjectDescriptor(this) },
              { "WebPageDocument", new WebPageDocumentObjectDescriptor(this) },
              { "WebPageMediaGrant", new WebPageMediaGrantObjectDescriptor(this) },
              { "Int64", new Int64ObjectDescriptor(this) },
              { "WebPageMediaAsset", new WebPageMediaAssetObjectDescriptor(this) },
              { "WebPageMediaTarget", new WebPageMediaTargetObjectDescriptor(this) },
              { "WebPagePublication", new WebPagePublicationObjectDescriptor(this) },
              { "UserWebCam", new UserWebCamObjectDescriptor(this) },
              { "WebCamRegistration", new WebCamRegistrationObjectDescriptor(this) },
              { "UserInstrument", new UserInstrumentObjectDescriptor(this) },
              { "InstrumentRegistration", new InstrumentRegistrationObjectDescriptor(this) },
              { "Int16", new Int16ObjectDescriptor(this) },
              { "SynthInput", new SynthInputObjectDescriptor(this) },
              { "SoundFontInput", new SoundFontInputObjectDescriptor(this) },
              { "ScoreVersionGrant", new ScoreVersionGrantObjectDescriptor(this) },
              { "WebPageMediaKind", new WebPageMediaKindObjectDescriptor(this) },
              { "SoundFontUpload", new SoundFontUploadObjectDescriptor(this) },
              { "License", new LicenseObjectDescriptor(this) },
              { "SoundFontExtract", new SoundFontExtractObjectDescriptor(this) },
              { "SynthPatchInput", new SynthPatchInputObjectDescriptor(this) },
              { "SongImport", new SongImportObjectDescriptor(this) },
              { "ScoreVersion", new ScoreVersionObjectDescriptor(this) },
              { "ScoreArrangementKind", new ScoreArrangementKindObjectDescriptor(this) },
              { "SkillLevel", new SkillLevelObjectDescriptor(this) },
              { "CompositionSaveArgs", new CompositionSaveArgsObjectDescriptor(this) },
              { "CompositionExport", new CompositionExportObjectDescriptor(this) },
              { "CompositionFormat", new CompositionFormatObjectDescriptor(this) },
              { "BrowserPushRegistration", new BrowserPushRegistrationObjectDescriptor(this) },
              { "LessonProgress", new LessonProgressObjectDescriptor(this) },
              { "JoinedJamSession", new JoinedJamSessionObjectDescriptor(this) },
              { "JamMemberState", new JamMemberStateObjectDescriptor(this) },
              { "UserPracticeSession", new UserPracticeSessionObjectDescriptor(this) },
              { "PracticeBeginArgs", new PracticeBeginArgsObjectDescriptor(this) },
              { "UserScoreSession", new UserScoreSessionObjectDescriptor(this) },
              { "GradePrepareArgs", new GradePrepareArgsObjectDescriptor(this) },
              { "GradingResult", new GradingResultObjectDescriptor(this) },
              { "GradeFinishArgs", new GradeFinishArgsObjectDescriptor(this) },
              { "Double", new DoubleObjectDescriptor(this) },
              { "OnboardingPath", new OnboardingPathObjectDescriptor(this) },
              { "OnboardingGoal", new OnboardingGoalObjectDescriptor(this) },
              { "OnboardingLevel", new OnboardingLevelObjectDescriptor(this) },
              { "OnboardingDevice", new OnboardingDeviceObjectDescriptor(this) },
              { "OnboardingInterest", new OnboardingInterestObjectDescriptor(this) },
              { "OnboardingSource", new OnboardingSourceObjectDescriptor(this) },
              { "UserOnboarding", new UserOnboardingObjectDescriptor(this) },
              { "UserPracticePlan", new UserPracticePlanObjectDescriptor(this) },
              { "UserAchievement", new UserAchievementObjectDescriptor(this) },
              { "LoginArgs", new LoginArgsObjectDescriptor(this) },
              { "SignUpArgs", new SignUpArgsObjectDescriptor(this) },
              { "MarketingConsentRule", new MarketingConsentRuleObjectDescriptor(this) },
              { "DownloadSignupResult", new DownloadSignupResultObjectDescriptor(this) },
              { "DownloadSignupRequest", new DownloadSignupRequestObjectDescriptor(this) },
              { "DownloadSignupCapability", new DownloadSignupCapabilityObjectDescriptor(this) },
              { "DownloadSignupCompletion", new DownloadSignupCompletionObjectDescriptor(this) },
              { "ChangeUsernameArgs", new ChangeUsernameArgsObjectDescriptor(this) },
              { "ChangePasswordArgs", new ChangePasswordArgsObjectDescriptor(this) },
              { "VerifyUserCodeArgs", new VerifyUserCodeArgsObjectDescriptor(this) },
              { "UInt64", new UInt64ObjectDescriptor(this) },
              { "ZUserRole", new ZUserRoleObjectDescriptor(this) },
              { "MusicDisplayResult", new MusicDisplayResultObjectDescriptor(this) },
              { "EngravingVisualization", new EngravingVisualizationObjectDescriptor(this) },
              { "LogEntry", new LogEntryObjectDescriptor(this) },
              { "AdminTitleExperiment", new AdminTitleExperimentObjectDescriptor(this) },
              { "AdminTitleApplyResult", new AdminTitleApplyResultObjectDescriptor(this) },
              { "SeoSignalsResult", new SeoSignalsResultObjectDescriptor(this) },
              { "SeoIndexReasonInput", new SeoIndexReasonInputObjectDescriptor(this) },
              { "SeoMessageInput", new SeoMessageInputObjectDescriptor(this) },
              { "OutreachSiteInput", new OutreachSiteInputObjectDescriptor(this) },
              { "AdminSocialPostBatch", new AdminSocialPostBatchObjectDescriptor(this) },
              { "TrackEventsResult", new TrackEventsResultObjectDescriptor(this) },
              { "UserEventInput", new UserEventInputObjectDescriptor(this) },
              { "TrackingControlInput", new TrackingControlInputObjectDescriptor(this) },
              { "JamMessage", new JamMessageObjectDescriptor(this) },
              { "ControlPacket", new ControlPacketObjectDescriptor(this) },
              { "IceCandidatePacket", new IceCandidatePacketObjectDescriptor(this) },
              { "IceOfferPacket", new IceOfferPacketObjectDescriptor(this) },
              { "MidiPacket", new MidiPacketObjectDescriptor(this) },
              { "WavePacket", new WavePacketObjectDescriptor(this) },
              { "AmazonProductCategory", new AmazonProductCategoryObjectDescriptor(this) },
              { "AmazonMarketplace", new AmazonMarketplaceObjectDescriptor(this) },
              { "AmazonProductLocale", new AmazonProductLocaleObjectDescriptor(this) },
              { "DataFile", new DataFileObjectDescriptor(this) },
              { "WebPageRelated", new WebPageRelatedObjectDescriptor(this) },
              { "WebPageSection", new WebPageSectionObjectDescriptor(this) },
              { "WebPageCatalogueEntry", new WebPageCatalogueEntryObjectDescriptor(this) },
              { "WebPageRevisionSource", new WebPageRevisionSourceObjectDescriptor(this) },
              { "WebPageDraftState", new WebPageDraftStateObjectDescriptor(this) },
              { "WebPagePublishedSummary", new WebPagePublishedSummaryObjectDescriptor(this) },
              { "WebPageChangeSummary", new WebPageChangeSummaryObjectDescriptor(this) },
              { "WebPageDraftSummary", new WebPageDraftSummaryObjectDescriptor(this) },
              { "WebPageHistoryEntry", new WebPageHistoryEntryObjectDescriptor(this) },
              { "SynthVisibility", new SynthVisibilityObjectDescriptor(this) },
              { "SynthOrigin", new SynthOriginObjectDescriptor(this) },
              { "InstrumentSynthSection", new InstrumentSynthSectionObjectDescriptor(this) },
              { "SynthEngineKind", new SynthEngineKindObjectDescriptor(this) },
              { "GeneralMidiPreset", new GeneralMidiPresetObjectDescriptor(this) },
              { "UInt16", new UInt16ObjectDescriptor(this) },
              { "SoundFontZone", new SoundFontZoneObjectDescriptor(this) },
              { "SoundFontChannel", new SoundFontChannelObjectDescriptor(this) },
              { "ExerciseKind", new ExerciseKindObjectDescriptor(this) },
              { "SongClassification", new SongClassificationObjectDescriptor(this) },
              { "MusicGenre", new MusicGenreObjectDescriptor(this) },
              { "Credits", new CreditsObjectDescriptor(this) },
              { "ScorePart", new ScorePartObjectDescriptor(this) },
              { "AdminScoreRow", new AdminScoreRowObjectDescriptor(this) },
              { "UserSkillKey", new UserSkillKeyObjectDescriptor(this) },
              { "UserScoreHistory", new UserScoreHistoryObjectDescriptor(this) },
              { "LessonStep", new LessonStepObjectDescriptor(this) },
              { "JamMember", new JamMemberObjectDescriptor(this) },
              { "JamMemberLink", new JamMemberLinkObjectDescriptor(this) },
              { "RecommendationKind", new RecommendationKindObjectDescriptor(this) },
              { "DeviceType", new DeviceTypeObjectDescriptor(this) },
              { "TrackingPreference", new TrackingPreferenceObjectDescriptor(this) },
              { "CoinTransaction", new CoinTransactionObjectDescriptor(this) },
              { "PaymentSubscription", new PaymentSubscriptionObjectDescriptor(this) },
              { "UserNotificationSettings", new UserNotificationSettingsObjectDescriptor(this) },
              { "TuneUserStats", new TuneUserStatsObjectDescriptor(this) },
              { "AttemptFeedbackSample", new AttemptFeedbackSampleObjectDescriptor(this) },
              { "AdminGrowthHeadline", new AdminGrowthHeadlineObjectDescriptor(this) },
              { "AdminRevisionSlice", new AdminRevisionSliceObjectDescriptor(this) },
              { "AdminRevisionDay", new AdminRevisionDayObjectDescriptor(this) },
              { "WebPageDocumentLesson", new WebPageDocumentLessonObjectDescriptor(this) },
              { "WebPageDocumentBook", new WebPageDocumentBookObjectDescriptor(this) },
              { "WebPageDocumentSection", new WebPageDocumentSectionObjectDescriptor(this) },
              { "WebPageDocumentRelated", new WebPageDocumentRelatedObjectDescriptor(this) },
              { "WebPageDocumentExtension", new WebPageDocumentExtensionObjectDescriptor(this) },
              { "WebPageDocumentProvenance", new WebPageDocumentProvenanceObjectDescriptor(this) },
              { "WebPageMediaState", new WebPageMediaStateObjectDescriptor(this) },
              { "WebPagePublicationDelivery", new WebPagePublicationDeliveryObjectDescriptor(this) },
              { "WebCamResolution", new WebCamResolutionObjectDescriptor(this) },
              { "DeviceCategory", new DeviceCategoryObjectDescriptor(this) },
              { "SoundFontZoneInput", new SoundFontZoneInputObjectDescriptor(this) },
              { "SoundFontExtractPreset", new SoundFontExtractPresetObjectDescriptor(this) },
              { "ScoreImport", new ScoreImportObjectDescriptor(this) },
              { "ScoreVersionState", new ScoreVersionStateObjectDescriptor(this) },
              { "ScoreVersionSourceKind", new ScoreVersionSourceKindObjectDescriptor(this) },
              { "LessonProgressChallenge", new LessonProgressChallengeObjectDescriptor(this) },
              { "LessonProgressQuiz", new LessonProgressQuizObjectDescriptor(this) },
              { "UserPracticeDay", new UserPracticeDayObjectDescriptor(this) },
              { "GradingOptions", new GradingOptionsObjectDescriptor(this) },
              { "GradedAttempt", new GradedAttemptObjectDescriptor(this) },
              { "AchievementKind", new AchievementKindObjectDescriptor(this) },
              { "OnboardingStep", new OnboardingStepObjectDescriptor(this) },
              { "DownloadSignupResultState", new DownloadSignupResultStateObjectDescriptor(this) },
              { "NotificationSendOutcome", new NotificationSendOutcomeObjectDescriptor(this) },
              { "PdfOffer", new PdfOfferObjectDescriptor(this) },
              { "MusicDisplayOutcome", new MusicDisplayOutcomeObjectDescriptor(this) },
              { "TrackEventReceipt", new TrackEventReceiptObjectDescriptor(this) },
              { "TrackingControlReceipt", new TrackingControlReceiptObjectDescriptor(this) },
              { "UserEventRoute", new UserEventRouteObjectDescriptor(this) },
              { "AnalyticsTrafficStatus", new AnalyticsTrafficStatusObjectDescriptor(this) },
              { "TrackingEvidence", new TrackingEvidenceObjectDescriptor(this) },
              { "TrackingChoice", new TrackingChoiceObjectDescriptor(this) },
              { "JamMessageType", new JamMessageTypeObjectDescriptor(this) },
              { "PacketSendStrategy", new PacketSendStrategyObjectDescriptor(this) },
              { "MidiCommand", new MidiCommandObjectDescriptor(this) },
              { "DataFileAccess", new DataFileAccessObjectDescriptor(this) },
              { "DataFileVersion", new DataFileVersionObjectDescriptor(this) },
              { "CoinProduct", new CoinProductObjectDescriptor(this) },
              { "Diagram", new DiagramObjectDescriptor(this) },
              { "WebPageProduct", new WebPageProductObjectDescriptor(this) },
              { "WebPageVideo", new WebPageVideoObjectDescriptor(this) },
              { "WebPageAction", new WebPageActionObjectDescriptor(this) },
              { "WebPageFieldChange", new WebPageFieldChangeObjectDescriptor(this) },
              { "WebPageSectionChange", new WebPageSectionChangeObjectDescriptor(this) },
              { "PdfAttachmentReview", new PdfAttachmentReviewObjectDescriptor(this) },
              { "Single", new SingleObjectDescriptor(this) },
              { "CreditTo", new CreditToObjectDescriptor(this) },
              { "Staff", new StaffObjectDescriptor(this) },
              { "ScoreSegment", new ScoreSegmentObjectDescriptor(this) },
              { "ScorePartTrainingPlan", new ScorePartTrainingPlanObjectDescriptor(this) },
              { "ScorePartSpan", new ScorePartSpanObjectDescriptor(this) },
              { "ScoreTempo", new ScoreTempoObjectDescriptor(this) },
              { "ScoreKey", new ScoreKeyObjectDescriptor(this) },
              { "PracticeDomain", new PracticeDomainObjectDescriptor(this) },
              { "ScoringOutcome", new ScoringOutcomeObjectDescriptor(this) },
              { "Decimal", new DecimalObjectDescriptor(this) },
              { "LessonChallenge", new LessonChallengeObjectDescriptor(this) },
              { "Quiz", new QuizObjectDescriptor(this) },
              { "JamConnectionOption", new JamConnectionOptionObjectDescriptor(this) },
              { "TrackingPurpose", new TrackingPurposeObjectDescriptor(this) },
              { "TrackingPolicyKind", new TrackingPolicyKindObjectDescriptor(this) },
              { "CoinTransactionType", new CoinTransactionTypeObjectDescriptor(this) },
              { "PaymentCheckout", new PaymentCheckoutObjectDescriptor(this) },
              { "PaymentInvoice", new PaymentInvoiceObjectDescriptor(this) },
              { "AttemptDigest", new AttemptDigestObjectDescriptor(this) },
              { "WebPageDocumentLessonStep", new WebPageDocumentLessonStepObjectDescriptor(this) },
              { "WebPageDocumentBookAiDisclosure", new WebPageDocumentBookAiDisclosureObjectDescriptor(this) },
              { "WebPageDocumentBookEdition", new WebPageDocumentBookEditionObjectDescriptor(this) },
              { "WebPageDocumentAction", new WebPageDocumentActionObjectDescriptor(this) },
              { "WebPageDocumentDiagram", new WebPageDocumentDiagramObjectDescriptor(this) },
              { "WebPageDocumentVideo", new WebPageDocumentVideoObjectDescriptor(this) },
              { "WebPageDocumentProduct", new WebPageDocumentProductObjectDescriptor(this) },
              { "ZError", new ZErrorObjectDescriptor(this) },
              { "GradedStaff", new GradedStaffObjectDescriptor(this) },
              { "WebPageActionType", new WebPageActionTypeObjectDescriptor(this) },
              { "TrackEventDisposition", new TrackEventDispositionObjectDescriptor(this) },
              { "UserEventGaStatus", new UserEventGaStatusObjectDescriptor(this) },
              { "DiagramNote", new DiagramNoteObjectDescriptor(this) },
              { "WebPageSectionChangeKind", new WebPageSectionChangeKindObjectDescriptor(this) },
              { "CreditType", new CreditTypeObjectDescriptor(this) },
              { "StaffBracket", new StaffBracketObjectDescriptor(this) },
              { "Measure", new MeasureObjectDescriptor(this) },
              { "SongSection", new SongSectionObjectDescriptor(this) },
              { "ScoreChunk", new ScoreChunkObjectDescriptor(this) },
              { "ScorePlayableTrainingStep", new ScorePlayableTrainingStepObjectDescriptor(this) },
              { "DynamicsSpan", new DynamicsSpanObjectDescriptor(this) },
              { "JumpSpan", new JumpSpanObjectDescriptor(this) },
              { "LyricSpan", new LyricSpanObjectDescriptor(this) },
              { "MeasureSpan", new MeasureSpanObjectDescriptor(this) },
              { "OctaveSpan", new OctaveSpanObjectDescriptor(this) },
              { "PedalSpan", new PedalSpanObjectDescriptor(this) },
              { "SlipSpan", new SlipSpanObjectDescriptor(this) },
              { "TransposeSpan", new TransposeSpanObjectDescriptor(this) },
              { "TupletSpan", new TupletSpanObjectDescriptor(this) },
              { "WordsSpan", new WordsSpanObjectDescriptor(this) },
              { "HarmonySpan", new HarmonySpanObjectDescriptor(this) },
              { "Question", new QuestionObjectDescriptor(this) },
              { "ZP2PAccessibility", new ZP2PAccessibilityObjectDescriptor(this) },
              { "AttemptFact", new AttemptFactObjectDescriptor(this) },
              { "WebPageDocumentChallenge", new WebPageDocumentChallengeObjectDescriptor(this) },
              { "WebPageDocumentQuiz", new WebPageDocumentQuizObjectDescriptor(this) },
              { "BookAiUse", new BookAiUseObjectDescriptor(this) },
              { "BookFormat", new BookFormatObjectDescriptor(this) },
              { "WebPageDocumentBookFile", new WebPageDocumentBookFileObjectDescriptor(this) },
              { "GradedMeasure", new GradedMeasureObjectDescriptor(this) },
              { "Mark", new MarkObjectDescriptor(this) },
              { "QuestionAnswer", new QuestionAnswerObjectDescriptor(this) },
              { "WebPageDocumentQuestion", new WebPageDocumentQuestionObjectDescriptor(this) },
              { "BookFileRole", new BookFileRoleObjectDescriptor(this) },
              { "GradedMark", new GradedMarkObjectDescriptor(this) },
              { "Note", new NoteObjectDescriptor(this) },
              { "WebPageDocumentAnswer", new WebPageDocumentAnswerObjectDescriptor(this) },
              { "GradedNote", new GradedNoteObjectDescriptor(this) },
              { "PlayedNote", new PlayedNoteObjectDescriptor(this) },
            };
        }
    }
}
