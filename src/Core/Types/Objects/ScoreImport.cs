/*
 * Describes ScoreImport for an IZTypeMap. ScoreImportObjectDescriptor registers the type under the
 * names ScoreImport and ScoreImportInput and loads one ZPropertyDescriptor per member, built from
 * the per-member classes that follow it. Each member descriptor's GetValue downcasts to
 * ScoreImport and reads one member. The three Int32 counters, the two ScoreVersion members and the
 * three ZError lists also override SetValue, and each of the three groups converts val in its own
 * way. The remaining descriptors set both ignore flags and are read-only here.
 */
using IZ.Core.Data.Attributes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Veldetro.Core.Time;
using IZ.Core.Api;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Xml.MusicXml;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using IZ.Core.Api.Types;

namespace Veldetro.Core.Types.Objects

{
    #region Type
    /// <summary>
    /// All that this descriptor knows about members comes from the LoadProperty calls in its
    /// constructor.
    /// </summary>
    public class ScoreImportObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// Passes ScoreImport and ScoreImportInput as the two names, typeof(ScoreImport) as the
        /// described type, and then false, false and 0. All eighteen member descriptors are built
        /// with the same typeMap this descriptor receives.
        /// </summary>
        public ScoreImportObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "ScoreImport", "ScoreImportInput", typeof(ScoreImport), false, false, 0)
        {
            // Each LoadProperty call is given a newly constructed descriptor, so two
            // ScoreImportObjectDescriptor instances never share a property descriptor object.
            LoadProperty(new ScoreImportObjectDescriptor_Score_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_SectionCount_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_SegmentCount_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_FingeringCount_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_UnsupportedCount_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_LastVersion_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_CurrentVersion_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_Errors_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_Warnings_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_Details_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_ReadingOptions_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_SegmentBeats_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_ChunkBeats_Property(typeMap));
            // The members shared with other types follow the import-specific ones: Uuid,
            // EventProperties, EventTags, Log and Context.
            LoadProperty(new ScoreImportObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreImportObjectDescriptor_Context_Property(typeMap));
        }
    }
    #endregion Type
    #region Properties
    /// <summary>
    ///<para>Type: Veldetro.Core.Songs.Scores.Score</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Score is one of six descriptors here that pass a string set holding a single null entry
        /// instead of an empty set. The others are LastVersion, CurrentVersion, Errors, Warnings
        /// and Details.
        /// </summary>
        public ScoreImportObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", "score", typeof(Veldetro.Core.Songs.Scores.Score), null, new HashSet<string>() { null}, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        /// <summary>
        /// Reads the imported Score. Any object that is not a ScoreImport throws
        /// NullReferenceException naming its runtime type.
        /// </summary>
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Score;
        }
    }
    /// <summary>
    ///<para>Type: System.Int32</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_SectionCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// SectionCount, SegmentCount and FingeringCount are the settable Int32 counters, each with
        /// a boxed (Int32)0 default.
        /// </summary>
        public ScoreImportObjectDescriptor_SectionCount_Property(IZTypeMap typeMap) : base(typeMap, "SectionCount", "sectionCount", typeof(Int32), (Int32)0, new HashSet<string>() { }, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).SectionCount;
        }
        /// <summary>
        /// A null val stores 0, so SetValue(import, null) resets SectionCount, while a boxed 12
        /// stores 12. A boxed Int64 12L throws InvalidCastException, because unboxing needs the
        /// exact Int32 type.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).SectionCount = (Int32)(val ?? (Int32)0);
        }
    }
    /// <summary>
    ///<para>Type: System.Int32</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_SegmentCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// SegmentCount follows the same settable Int32 pattern as SectionCount.
        /// </summary>
        public ScoreImportObjectDescriptor_SegmentCount_Property(IZTypeMap typeMap) : base(typeMap, "SegmentCount", "segmentCount", typeof(Int32), (Int32)0, new HashSet<string>() { }, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).SegmentCount;
        }
        /// <summary>
        /// The downcast on the left is evaluated before val is converted, so a non-ScoreImport
        /// target throws before the value is examined.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).SegmentCount = (Int32)(val ?? (Int32)0);
        }
    }
    /// <summary>
    ///<para>Type: System.Int32</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_FingeringCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// FingeringCount is the third Int32 counter: it is settable and defaults to (Int32)0.
        /// </summary>
        public ScoreImportObjectDescriptor_FingeringCount_Property(IZTypeMap typeMap) : base(typeMap, "FingeringCount", "fingeringCount", typeof(Int32), (Int32)0, new HashSet<string>() { }, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).FingeringCount;
        }
        /// <summary>
        /// As with the other counters, null maps to 0 and a boxed 3 stores 3.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).FingeringCount = (Int32)(val ?? (Int32)0);
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.Dictionary`2[System.String,System.Int32]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_UnsupportedCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// UnsupportedCount is a Dictionary&lt;string, int&gt; with a null default and no SetValue
        /// override, so this descriptor only reads it.
        /// </summary>
        public ScoreImportObjectDescriptor_UnsupportedCount_Property(IZTypeMap typeMap) : base(typeMap, "UnsupportedCount", "unsupportedCount", typeof(Dictionary<string, int>), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).UnsupportedCount;
        }
    }
    /// <summary>
    ///<para>Type: Veldetro.Core.Songs.Scores.ScoreVersion</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_LastVersion_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// LastVersion and CurrentVersion are the two descriptors in this file whose final
        /// constructor argument is true. Both are settable ScoreVersion references.
        /// </summary>
        public ScoreImportObjectDescriptor_LastVersion_Property(IZTypeMap typeMap) : base(typeMap, "LastVersion", "lastVersion", typeof(Veldetro.Core.Songs.Scores.ScoreVersion), null, new HashSet<string>() { null}, null ,true)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).LastVersion;
        }
        /// <summary>
        /// The as-cast stores null instead of throwing when val is not a ScoreVersion. Passing null
        /// or, for example, a string therefore clears LastVersion.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).LastVersion = val as Veldetro.Core.Songs.Scores.ScoreVersion;
        }
    }
    /// <summary>
    ///<para>Type: Veldetro.Core.Songs.Scores.ScoreVersion</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_CurrentVersion_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_CurrentVersion_Property(IZTypeMap typeMap) : base(typeMap, "CurrentVersion", "currentVersion", typeof(Veldetro.Core.Songs.Scores.ScoreVersion), null, new HashSet<string>() { null}, null ,true)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).CurrentVersion;
        }
        /// <summary>
        /// Uses the same as-cast as LastVersion: null or any non-ScoreVersion value leaves
        /// CurrentVersion null.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).CurrentVersion = val as Veldetro.Core.Songs.Scores.ScoreVersion;
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[IZ.Core.Observability.Logging.ZError]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_Errors_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Errors, Warnings and Details share the type List&lt;ZError&gt; and differ only in the
        /// ScoreImport member they read and write.
        /// </summary>
        public ScoreImportObjectDescriptor_Errors_Property(IZTypeMap typeMap) : base(typeMap, "Errors", "errors", typeof(List<IZ.Core.Observability.Logging.ZError>), null, new HashSet<string>() { null}, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Errors;
        }
        /// <summary>
        /// Unlike the counter and version setters, val goes to
        /// RequireReference&lt;List&lt;ZError&gt;&gt; with the name Errors, and its result is
        /// assigned. No default list is substituted here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Errors = RequireReference<List<IZ.Core.Observability.Logging.ZError>>(val, "Errors");
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[IZ.Core.Observability.Logging.ZError]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_Warnings_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_Warnings_Property(IZTypeMap typeMap) : base(typeMap, "Warnings", "warnings", typeof(List<IZ.Core.Observability.Logging.ZError>), null, new HashSet<string>() { null}, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Warnings;
        }
        /// <summary>
        /// Passes the name Warnings to RequireReference along with val, which is the only
        /// difference from the Errors and Details calls.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Warnings = RequireReference<List<IZ.Core.Observability.Logging.ZError>>(val, "Warnings");
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[IZ.Core.Observability.Logging.ZError]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_Details_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_Details_Property(IZTypeMap typeMap) : base(typeMap, "Details", "details", typeof(List<IZ.Core.Observability.Logging.ZError>), null, new HashSet<string>() { null}, null ,false)
        {
          IsSettable = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Details;
        }
        /// <summary>
        /// Mirrors the Errors and Warnings setters, using the name Details.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Details = RequireReference<List<IZ.Core.Observability.Logging.ZError>>(val, "Details");
        }
    }
    /// <summary>
    ///<para>Type: Veldetro.Core.Xml.MusicXml.SheetMusicReadingOptions</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_ReadingOptions_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ReadingOptions is typed SheetMusicReadingOptions from the MusicXml namespace, defaults
        /// to null and is read-only here.
        /// </summary>
        public ScoreImportObjectDescriptor_ReadingOptions_Property(IZTypeMap typeMap) : base(typeMap, "ReadingOptions", "readingOptions", typeof(Veldetro.Core.Xml.MusicXml.SheetMusicReadingOptions), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).ReadingOptions;
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[System.Int64]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_SegmentBeats_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// SegmentBeats and ChunkBeats are both List&lt;long&gt; with null defaults. GetValue
        /// returns the member as an object reference without copying it into a new list.
        /// </summary>
        public ScoreImportObjectDescriptor_SegmentBeats_Property(IZTypeMap typeMap) : base(typeMap, "SegmentBeats", "segmentBeats", typeof(List<long>), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).SegmentBeats;
        }
    }
    /// <summary>
    ///<para>Type: System.Collections.Generic.List`1[System.Int64]</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_ChunkBeats_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_ChunkBeats_Property(IZTypeMap typeMap) : base(typeMap, "ChunkBeats", "chunkBeats", typeof(List<long>), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).ChunkBeats;
        }
    }
    /// <summary>
    ///<para>Type: System.String</para>
    /// </summary>
    public class ScoreImportObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Uuid opens the inherited group: IsInherited is set here and on the EventProperties and
        /// EventTags descriptors below, and none of the three overrides SetValue.
        /// </summary>
        public ScoreImportObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>() { }, null ,false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object? GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).Uuid;
        }
    }
    public class ScoreImportObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null , false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        /// <summary>
        /// Returns the import's EventProperties member, declared as Dictionary&lt;string,
        /// object&gt;.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).EventProperties;
        }
    }
    /// <summary>
    /// EventTags has the same declared type and flags as EventProperties; the two read different
    /// members.
    /// </summary>
    public class ScoreImportObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public ScoreImportObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>() {}, null , false)
        {
          IsInputIgnored = true;
          IsOutputIgnored = true;
          IsInherited = true;
        }
        public override object GetValue(object o)
        {
            return (o as ScoreImport ?? throw new NullReferenceException($"{o.GetType()} is not a ScoreImport")).EventTags;
        }
    }
    #endregion Properties
}
