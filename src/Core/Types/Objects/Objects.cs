/*
 * Exposes the members of span, training-plan and training-step objects to a type map, so that
 * generic code can read, write or call them by name. Each property descriptor class binds one
 * member. Its constructor passes the base class a PascalCase name, a camelCase name, the member
 * type, a default value, a string set and a flag, then sets its own flags. GetValue and SetValue
 * cast the incoming object to the owning type and touch only that member. The plan and step object
 * descriptors build their property descriptors, and for the plan a query method descriptor, and
 * register them in the listed order. None of these classes declares fields, so one descriptor
 * instance can serve every object of its type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using System.Text.Json.Serialization;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Grading;
using Veldetro.Core.Grading.Training;
using Veldetro.Core.Grading.Training.Trainers;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Binds ScorePartSpan.ScorePartId, a string key that can be set through the descriptor. Its
    /// string set holds "Full", while the ScorePart reference it pairs with gets an empty set.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ScorePartId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ScorePartId_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartId", "scorePartId", typeof(String), null, new HashSet<string>(new []{"Full"}), null, false)
        {
            // The only members marked settable in this file are those that also override SetValue.
            // The read-only descriptors further down leave this flag unset.
            IsSettable = true;
            // Every ScorePartSpan member here is flagged inherited. The plan's own Steps,
            // WarmUpSkillLevels and IntroLevelsVal, and the step's Number and PlayableId, are not.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // If the argument is not a span, the as cast yields null and the throw reports the
            // argument's runtime type. A null argument also ends in NullReferenceException, raised
            // by o.GetType() while the message string is built.
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.ScorePartId;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            // The raw value is not cast here. It is handed to ZTypeDescriptor.RequireReference
            // together with the member name, and the result is assigned to the span.
            obj.ScorePartId = ZTypeDescriptor.RequireReference<String>(val, "ScorePartId");
        }
    }
    /// <summary>
    /// Binds the span's ScorePart object reference. It is settable through the descriptor, but
    /// unlike the ScorePartId string its string set is empty.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ScorePart_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ScorePart_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePart", "scorePart", typeof(Veldetro.Core.Songs.Scores.ScorePart), null, new HashSet<string>(), null, false)
        {
            // This reference is flagged ignored for both input and output, while its ScorePartId
            // key above carries neither flag.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            // Returns whatever the span's getter yields; nothing is copied or resolved here.
            return obj.ScorePart;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            obj.ScorePart = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.ScorePart>(val, "ScorePart");
        }
    }
    /// <summary>
    /// Mirrors the ScorePartId descriptor for the score key: a settable string with "Full" in its
    /// string set.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ScorePartScoreId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ScorePartScoreId_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartScoreId", "scorePartScoreId", typeof(String), null, new HashSet<string>(new []{"Full"}), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.ScorePartScoreId;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            obj.ScorePartScoreId = ZTypeDescriptor.RequireReference<String>(val, "ScorePartScoreId");
        }
    }
    /// <summary>
    /// Binds the Score reference that belongs with ScorePartScoreId. Like ScorePart, it is settable
    /// yet ignored for input and output, and its string set is empty.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ScorePartScore_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ScorePartScore_Property(IZTypeMap typeMap)
            : base(typeMap, "ScorePartScore", "scorePartScore", typeof(Veldetro.Core.Songs.Scores.Score), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.ScorePartScore;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            obj.ScorePartScore = ZTypeDescriptor.RequireReference<Veldetro.Core.Songs.Scores.Score>(val, "ScorePartScore");
        }
    }
    /// <summary>
    /// ParentUuid is a settable string that carries "Full", the third such key on the span
    /// alongside ScorePartId and ScorePartScoreId.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ParentUuid_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ParentUuid_Property(IZTypeMap typeMap)
            : base(typeMap, "ParentUuid", "parentUuid", typeof(String), null, new HashSet<string>(new []{"Full"}), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.ParentUuid;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            obj.ParentUuid = ZTypeDescriptor.RequireReference<String>(val, "ParentUuid");
        }
    }
    /// <summary>
    /// KeyId passes true as the last base argument. Apart from this descriptor, only the plan's
    /// KeyId and IntroLevelsVal do so; every other descriptor in this file passes false.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap, "KeyId", "keyId", typeof(String), null, new HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        /// <summary>
        /// Read-only: the class has no SetValue override and IsSettable stays unset, so the
        /// descriptor exposes the key only for reading.
        /// </summary>
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.KeyId;
        }
        
    }
    /// <summary>
    /// On the span, ItemId is typed Int64 with a boxed (long)0 default. The plan's ItemId
    /// descriptor below is a String with a null default, so the two are not interchangeable.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap, "ItemId", "itemId", typeof(Int64), (long)0, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            // The long comes back boxed as object; a caller unboxing it must use long, not int.
            return obj.ItemId;
        }
        
    }
    /// <summary>
    /// Uuid is a read-only string, ignored for input and output, with a null default and no
    /// SetValue.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.Uuid;
        }
        
    }
    /// <summary>
    /// Exposes the span's EventProperties dictionary as Dictionary&lt;String, Object&gt;. It is
    /// read-only through the descriptor and ignored for input and output.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, Object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.EventProperties;
        }
        
    }
    /// <summary>
    /// EventTags has the same dictionary type and flags as EventProperties, but reads a separate
    /// member.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, Object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.EventTags;
        }
        
    }
    /// <summary>
    /// Gives read access to the span's IZLogger. It is flagged ignored both ways and has no setter.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.Log;
        }
        
    }
    /// <summary>
    /// Context is the one span member that is settable while also being ignored for input and
    /// output.
    /// </summary>
    public class ScorePartSpanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ScorePartSpanObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            return obj.Context;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Songs.Scores.Spans.ScorePartSpan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartSpan");
            // Replaces the span's IZContext with the value passed through
            // ZTypeDescriptor.RequireReference under the name "Context".
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    /// <summary>
    /// Registers eleven property descriptors and one method descriptor for ScorePartTrainingPlan.
    /// The base constructor receives the output name, a second name ending in Input, and the CLR
    /// type being described.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor : ZObjectDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "ScorePartTrainingPlan", "ScorePartTrainingPlanInput", typeof(Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan), false, false, 0)
        {
            // Every property descriptor is built with the same type map that this object
            // descriptor received.
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_Steps_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_WarmUpSkillLevels_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_IntroLevelsVal_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScorePartTrainingPlanObjectDescriptor_Context_Property(typeMap));
            // GetSteps is registered through LoadMethod, not LoadProperty, after all the
            // properties.
            LoadMethod(new ScorePartTrainingPlanObjectDescriptor_GetSteps_Method(typeMap));
        }

    }
    /// <summary>
    /// Steps is a settable list of ScorePlayableTrainingStep objects. Its string set holds "Score",
    /// the same entry given to the GetSteps method descriptor below.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_Steps_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_Steps_Property(IZTypeMap typeMap)
            : base(typeMap, "Steps", "steps", typeof(List<Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep>), null, new HashSet<string>(new []{"Score"}), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.Steps;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            // Assigns the list reference as returned by RequireReference, replacing the plan's
            // existing list instead of merging into it.
            obj.Steps = ZTypeDescriptor.RequireReference<List<Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep>>(val, "Steps");
        }
    }
    /// <summary>
    /// WarmUpSkillLevels is a plain int with a boxed 0 default, settable and not inherited.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_WarmUpSkillLevels_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_WarmUpSkillLevels_Property(IZTypeMap typeMap)
            : base(typeMap, "WarmUpSkillLevels", "warmUpSkillLevels", typeof(Int32), (int)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.WarmUpSkillLevels;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            // A null value becomes 0 before unboxing. For example, null gives 0 and a boxed 4
            // gives 4, but a boxed long 4L throws InvalidCastException, because unboxing requires
            // the exact Int32 type.
            obj.WarmUpSkillLevels = (Int32)(val ?? (Int32)0);
        }
    }
    /// <summary>
    /// IntroLevelsVal is a nullable int with a null default, and it passes true as the last base
    /// argument.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_IntroLevelsVal_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_IntroLevelsVal_Property(IZTypeMap typeMap)
            : base(typeMap, "IntroLevelsVal", "introLevelsVal", typeof(Nullable<Int32>), null, new HashSet<string>(), null, true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.IntroLevelsVal;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            // The as cast never throws. A boxed 3 sets 3, while null, a string "3" or a boxed long
            // all set null without an error.
            obj.IntroLevelsVal = val as Nullable<Int32>;
        }
    }
    /// <summary>
    /// Id is a settable, inherited string. Unlike the span's keys, its string set is empty.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_Id_Property(IZTypeMap typeMap)
            : base(typeMap, "Id", "id", typeof(String), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.Id;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            obj.Id = ZTypeDescriptor.RequireReference<String>(val, "Id");
        }
    }
    /// <summary>
    /// The plan's KeyId has the same shape as the span's: a read-only string, ignored both ways,
    /// passing true as the last base argument.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_KeyId_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_KeyId_Property(IZTypeMap typeMap)
            : base(typeMap, "KeyId", "keyId", typeof(String), null, new HashSet<string>(), null, true)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.KeyId;
        }
        
    }
    /// <summary>
    /// On the plan, ItemId is a String with a null default, unlike the span's Int64 ItemId.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_ItemId_Property(IZTypeMap typeMap)
            : base(typeMap, "ItemId", "itemId", typeof(String), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.ItemId;
        }
        
    }
    /// <summary>
    /// Uuid is a read-only, inherited string, ignored for input and output.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(String), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.Uuid;
        }
        
    }
    /// <summary>
    /// Read access to the plan's EventProperties dictionary. It has no setter.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<String, Object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.EventProperties;
        }
        
    }
    /// <summary>
    /// EventTags uses the same dictionary type and flags as EventProperties on the plan.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<String, Object>), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.EventTags;
        }
        
    }
    /// <summary>
    /// Read access to the plan's IZLogger, ignored for input and output.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_Log_Property(IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZLogger), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.Log;
        }
        
    }
    /// <summary>
    /// Context is settable on the plan while staying ignored for input and output, as it is on the
    /// span.
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_Context_Property(IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZContext), null, new HashSet<string>(), null, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.Context;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            obj.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context");
        }
    }
    /// <summary>
    /// Describes GetSteps as a query with an empty parameter list. Its declared return type is a
    /// ScorePlayableTrainingStep array, whereas the Steps property is a List. Its string set holds
    /// "Score".
    /// </summary>
    public class ScorePartTrainingPlanObjectDescriptor_GetSteps_Method : ZMethodDescriptor
    {
        public ScorePartTrainingPlanObjectDescriptor_GetSteps_Method(IZTypeMap typeMap)
            : base(typeMap, "GetSteps", ApiExecutionType.Query, new List<ZParameterDescriptor>(), typeof(Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep []), new HashSet<string>(new []{"Score"}), null, false)
        {
        }
        /// <summary>
        /// Neither the context nor the args array is used. The call casts the target like the
        /// property accessors do and forwards to ScorePartTrainingPlan.GetSteps.
        /// </summary>
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePartTrainingPlan ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePartTrainingPlan");
            return obj.GetSteps();
        }

    }
    /// <summary>
    /// Registers nineteen property descriptors for ScorePlayableTrainingStep and no methods. It
    /// passes the same base arguments as the plan descriptor apart from the names and the type.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor : ZObjectDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor(IZTypeMap typeMap)
            : base(typeMap, "ScorePlayableTrainingStep", "ScorePlayableTrainingStepInput", typeof(Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep), false, false, 0)
        {
            // The step's own fields are listed first, then the plan link, then the shared Id, key,
            // event, Log and Context members.
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Number_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_PlayableId_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_PassingLevel_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_MinRewardCoins_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_MaxRewardCoins_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_MaxAttempts_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_StartingLevel_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Flags_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_FlagVal_Property(typeMap));
            // The plan id and the plan reference are registered as a pair, in the same way the
            // span pairs ScorePartId with ScorePart.
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlanId_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_ScorePartTrainingPlan_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScorePlayableTrainingStepObjectDescriptor_Context_Property(typeMap));
        }

    }
    /// <summary>
    /// Number is a settable int with a boxed 0 default and an empty string set.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_Number_Property : ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_Number_Property(IZTypeMap typeMap)
            : base(typeMap, "Number", "number", typeof(Int32), (int)0, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep");
            return obj.Number;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep");
            // Same unboxing rule as WarmUpSkillLevels: null becomes 0, and any boxed type other
            // than Int32 throws InvalidCastException.
            obj.Number = (Int32)(val ?? (Int32)0);
        }
    }
    /// <summary>
    /// PlayableId is a settable string with a null default. It is not flagged inherited.
    /// </summary>
    public class ScorePlayableTrainingStepObjectDescriptor_PlayableId_Property : ZPropertyDescriptor
    {
        public ScorePlayableTrainingStepObjectDescriptor_PlayableId_Property(IZTypeMap typeMap)
            : base(typeMap, "PlayableId", "playableId", typeof(String), null, new HashSet<string>(), null, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep");
            return obj.PlayableId;
        }
        
        public override void SetValue(object o, object val)
        {
            var obj = o as Veldetro.Core.Grading.Training.Trainers.ScorePlayableTrainingStep ?? throw new NullReferenceException($"{o.GetType()} is not a ScorePlayableTrainingStep");
            // The value goes through RequireReference under the name "PlayableId" before it
            // replaces the step's current id.
            obj.PlayableId = ZTypeDescriptor.RequireReference<String>(val, "PlayableId");
        }
    }
}
