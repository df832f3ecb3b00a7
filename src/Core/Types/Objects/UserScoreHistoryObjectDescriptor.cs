/*
 * Builds the framework description of UserScoreHistory: an object descriptor registers one
 * property descriptor per member, and each property descriptor reads, and where allowed writes,
 * that member on a boxed instance. Every accessor first casts the incoming object to
 * Veldetro.Core.Grading.PracticePlanning.UserScoreHistory and throws NullReferenceException when
 * the cast fails. Reference-typed setters pass the value through RequireReference with the member
 * name. Value-typed setters replace null with a fallback and then unbox. In every descriptor
 * shown, IsSettable and a SetValue override appear together. PlayedNotes and GradedChildren set
 * neither and only read.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading.Graded;
using Veldetro.Core.Grading.PracticePlanning;
using Veldetro.Core.Recording;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Maps the CLR type UserScoreHistory to the API names "UserScoreHistory" for output and
    /// "UserScoreHistoryInput" for input.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor :IZ.Core.Api.Types.ZObjectDescriptor
    {
        /// <summary>
        /// The same typeMap goes to the base and to every property descriptor, so all of them share
        /// one map.
        /// </summary>
        public UserScoreHistoryObjectDescriptor(IZTypeMap typeMap) : base(typeMap,
            "UserScoreHistory", "UserScoreHistoryInput", typeof(UserScoreHistory))
        {
            // Registers 35 property descriptors in a fixed order, from UserId through Context.
            // Adding a member to the API means writing its descriptor class and adding a
            // LoadProperty call here; a descriptor class that is never loaded is not part of this
            // object description.
            LoadProperty(new UserScoreHistoryObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_User_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_PlayableIndex_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Skill_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_ScorePartId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_ScorePart_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_PlayedNotes_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_ScorePartScoreId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_ScorePartScore_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_GradedAttemptId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_GradedAttempt_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_MinutesPlayed_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Outcome_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_GradedChildren_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Points_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Accuracy_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Timing_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Dynamics_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_TimingAttack_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_TimingRelease_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_NotesHit_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_NoteCount_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_NotesExtra_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_NotesMissed_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Options_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserScoreHistoryObjectDescriptor_Context_Property(typeMap));
        }
    }
    /// <summary>
    /// String id of the user, settable with no default value passed to the base.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_UserId_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap,
            "UserId", "userId", typeof(string), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        /// <summary>
        /// Returns the UserId field boxed as object. A failed cast throws before the member is
        /// read.
        /// </summary>
        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).UserId;

        /// <summary>
        /// The cast target is resolved before RequireReference&lt;string&gt; runs on val, so a
        /// wrong object type fails first even if val is also bad.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).UserId = val.RequireReference<string>("UserId");
    }
    public class UserScoreHistoryObjectDescriptor_User_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap,
            "User", "user", typeof(TuneUser), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).User;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).User = val.RequireReference<TuneUser>("User");
    }
    /// <summary>
    /// Unlike the reference-typed members, this long property passes an explicit 0L as its default.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_PlayableIndex_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_PlayableIndex_Property(IZTypeMap typeMap) : base(typeMap,
            "PlayableIndex", "playableIndex", typeof(long), 0L,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).PlayableIndex;

        /// <summary>
        /// A null val becomes 0L. Otherwise the unboxing cast needs an exact boxed long: (object)5L
        /// gives 5, but a boxed int 5 throws InvalidCastException because unboxing does not widen.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).PlayableIndex = (long)(val??0L);
    }
    public class UserScoreHistoryObjectDescriptor_Skill_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_Skill_Property(IZTypeMap typeMap) : base(typeMap,
            "Skill", "skill", typeof(SkillLevel), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Skill;

        /// <summary>
        /// A null val falls back to SkillLevel.TotalBeginner. This fallback is set here in the
        /// setter, while the constructor passes "default" to the base as the property default.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Skill = (SkillLevel)(val??SkillLevel.TotalBeginner);
    }
    public class UserScoreHistoryObjectDescriptor_ScorePartId_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap) : base(typeMap,
            "ScorePartId", "scorePartId", typeof(string), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartId;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartId = val.RequireReference<string>("ScorePartId");
    }
    /// <summary>
    /// The ScorePart object sits beside the ScorePartId string. It is output-ignored but still
    /// settable, so it can be written through SetValue even though it is flagged out of output.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_ScorePart_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_ScorePart_Property(IZTypeMap typeMap) : base(typeMap,
            "ScorePart", "scorePart", typeof(ScorePart), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePart;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePart = val.RequireReference<ScorePart>("ScorePart");
    }
    /// <summary>
    /// Read-only list of PlayedNote, flagged input-ignored, output-ignored and inherited. It has no
    /// SetValue override.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_PlayedNotes_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_PlayedNotes_Property(IZTypeMap typeMap) : base(typeMap,
            "PlayedNotes", "playedNotes", typeof(List<PlayedNote>), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).PlayedNotes;
    }
    public class UserScoreHistoryObjectDescriptor_ScorePartScoreId_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap) : base(typeMap,
            "ScorePartScoreId", "scorePartScoreId", typeof(string), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartScoreId;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartScoreId = val.RequireReference<string>("ScorePartScoreId");
    }
    /// <summary>
    /// Holds a Score object next to ScorePartScoreId and follows the same pattern as ScorePart:
    /// output-ignored but settable through RequireReference&lt;Score&gt;.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_ScorePartScore_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap) : base(typeMap,
            "ScorePartScore", "scorePartScore", typeof(Score), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartScore;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).ScorePartScore = val.RequireReference<Score>("ScorePartScore");
    }
    public class UserScoreHistoryObjectDescriptor_CreatedAt_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap,
            "CreatedAt", "createdAt", typeof(System.DateTime), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).CreatedAt;

        /// <summary>
        /// A null val becomes default(System.DateTime), so clearing CreatedAt stores the DateTime
        /// zero value rather than null, since the member is a non-nullable struct.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).CreatedAt = (System.DateTime)(val??default(System.DateTime));
    }
    public class UserScoreHistoryObjectDescriptor_GradedAttemptId_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_GradedAttemptId_Property(IZTypeMap typeMap) : base(typeMap,
            "GradedAttemptId", "gradedAttemptId", typeof(string), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).GradedAttemptId;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).GradedAttemptId = val.RequireReference<string>("GradedAttemptId");
    }
    public class UserScoreHistoryObjectDescriptor_GradedAttempt_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_GradedAttempt_Property(IZTypeMap typeMap) : base(typeMap,
            "GradedAttempt", "gradedAttempt", typeof(GradedAttempt), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).GradedAttempt;

        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).GradedAttempt = val.RequireReference<GradedAttempt>("GradedAttempt");
    }
    /// <summary>
    /// Default 0d; flagged settable and observable.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_MinutesPlayed_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_MinutesPlayed_Property(IZTypeMap typeMap) : base(typeMap,
            "MinutesPlayed", "minutesPlayed", typeof(double), 0d,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).MinutesPlayed;

        /// <summary>
        /// A null val gives 0d. A boxed float or int is not a boxed double, so the unboxing cast
        /// throws InvalidCastException for it.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).MinutesPlayed = (double)(val??0d);
    }
    public class UserScoreHistoryObjectDescriptor_Outcome_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_Outcome_Property(IZTypeMap typeMap) : base(typeMap,
            "Outcome", "outcome", typeof(ScoringOutcome), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Outcome;

        /// <summary>
        /// A null val falls back to ScoringOutcome.None; the constructor passes "default" to the
        /// base instead.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Outcome = (ScoringOutcome)(val??ScoringOutcome.None);
    }
    /// <summary>
    /// Read-only list of IGradedObject with the same flags as PlayedNotes. Only GetValue is
    /// provided.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_GradedChildren_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_GradedChildren_Property(IZTypeMap typeMap) : base(typeMap,
            "GradedChildren", "gradedChildren", typeof(List<IGradedObject>), default,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).GradedChildren;
    }
    /// <summary>
    /// Points is an unsigned 64-bit counter with default 0ul, and it is the first member here
    /// flagged settable, inherited and observable together. Score, Accuracy and Timing share those
    /// three flags.
    /// </summary>
    public class UserScoreHistoryObjectDescriptor_Points_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_Points_Property(IZTypeMap typeMap) : base(typeMap,
            "Points", "points", typeof(ulong), 0ul,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Points;

        /// <summary>
        /// A null val gives 0ul. A boxed long such as (object)10L is not a boxed ulong and throws
        /// on unboxing, even though the value fits.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Points = (ulong)(val??0ul);
    }
    public class UserScoreHistoryObjectDescriptor_Score_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Score is a short with default (short)0, so the range is -32768 to 32767.
        /// </summary>
        public UserScoreHistoryObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap,
            "Score", "score", typeof(short), (short)0,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Score;

        /// <summary>
        /// The fallback is written as (short)0, because a plain 0 would box an int and then fail
        /// the short unbox. For example, (object)(short)85 stores 85, while (object)85 throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Score = (short)(val??(short)0);
    }
    public class UserScoreHistoryObjectDescriptor_Accuracy_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_Accuracy_Property(IZTypeMap typeMap) : base(typeMap,
            "Accuracy", "accuracy", typeof(short), (short)0,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Accuracy;

        /// <summary>
        /// Same null-to-zero and exact-short unboxing rule as Score.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Accuracy = (short)(val??(short)0);
    }
    public class UserScoreHistoryObjectDescriptor_Timing_Property :IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public UserScoreHistoryObjectDescriptor_Timing_Property(IZTypeMap typeMap) : base(typeMap,
            "Timing", "timing", typeof(short), (short)0,
            new HashSet<string>
            {
            },
            default, false
        )
        {
            IsSettable = true;
            IsInherited = true;
            IsObservable = true;
        }

        public override object GetValue(object o)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Timing;

        /// <summary>
        /// Same as Accuracy: null stores 0, and any boxed type other than short throws when
        /// unboxed.
        /// </summary>
        public override void SetValue(object o, object val)
            => (o as global::Veldetro.Core.Grading.PracticePlanning.UserScoreHistory ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserScoreHistory")).Timing = (short)(val??(short)0);
    }
}
