/*
 * Describes SoundFontExtract to the IZ type map, registering it as "SoundFontExtract" with
 * "SoundFontExtractInput" as its second name. The object descriptor's constructor creates one
 * property descriptor per member and passes each to LoadProperty, all sharing the same typeMap.
 * Each property descriptor reads a SoundFontExtract in GetValue and, when settable, writes one in
 * SetValue, first narrowing the object with `as` and throwing NullReferenceException for any other
 * type. Five of the ten members are plain settable data without ignore or inherited flags. The
 * other five carry both ignore flags and IsInherited, and only the context among them can be
 * written.
 */
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Passes false, false, 0 to the base, where the SongSection and SoundFontChannel descriptors
    /// pass false, true, 0.
    /// </summary>
    public class SoundFontExtractObjectDescriptor : ZObjectDescriptor
    {
        public SoundFontExtractObjectDescriptor(IZTypeMap typeMap)
            :
            base(typeMap, "SoundFontExtract", "SoundFontExtractInput",
                typeof(SoundFontExtract), false, false, 0)
        {
            // Each LoadProperty call receives the typeMap this descriptor was built with; a new
            // property descriptor for SoundFontExtract is not loaded by this constructor unless it
            // gets its own call here.
            LoadProperty(new SoundFontExtractObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_InstrumentCategory_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_DerivedFromFileId_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_Zones_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_Presets_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new SoundFontExtractObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Unlike the Song descriptors, Name sets IsSettable but not IsInherited.
    /// </summary>
    public class SoundFontExtractObjectDescriptor_Name_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Name_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Name", "name", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
        }

        public override object GetValue(
            object o)
        {
            // A SoundFontExtractPreset or any other object fails the `as` check and raises a
            // NullReferenceException that names its type.
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.Name;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Name goes through RequireReference keyed "Name", whereas the other string property
            // here, DerivedFromFileId, uses `as string` and quietly becomes null on a wrong type.
            __typedValue.Name = ZTypeDescriptor.RequireReference<string>(val, "Name")!;
        }
    }

    public class SoundFontExtractObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap)
            :
            base(typeMap, "InstrumentCategory", "instrumentCategory", typeof(InstrumentCategory), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.InstrumentCategory;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Null becomes InstrumentCategory.Piano even though the registered default is null; a
            // category name passed as a string is not parsed and throws InvalidCastException.
            __typedValue.InstrumentCategory = (
                InstrumentCategory
            )(val ?? (object)InstrumentCategory.Piano);
        }
    }

    /// <summary>
    /// The only descriptor in this type whose last constructor argument is true.
    /// </summary>
    public class SoundFontExtractObjectDescriptor_DerivedFromFileId_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_DerivedFromFileId_Property(IZTypeMap typeMap)
            :
            base(typeMap, "DerivedFromFileId", "derivedFromFileId", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                true)
        {
            IsSettable = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.DerivedFromFileId;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // A non-string value, such as a boxed number, stores null without an exception.
            __typedValue.DerivedFromFileId = val as string;
        }
    }

    public class SoundFontExtractObjectDescriptor_Zones_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Zones_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Zones", "zones", typeof(List<SoundFontZoneInput>), (object)null,
                new HashSet<string> { null },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // The explicit cast passes null through and throws InvalidCastException if Zones holds
            // something other than a List<SoundFontZoneInput>.
            return (List<SoundFontZoneInput>
            )__typedValue.Zones;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // RequireReference receives List<SoundFontZoneInput> as its type argument and "Zones"
            // as the name; the ! only quiets nullability warnings.
            __typedValue.Zones = ZTypeDescriptor.RequireReference<List<SoundFontZoneInput>>(val, "Zones")!;
        }
    }

    public class SoundFontExtractObjectDescriptor_Presets_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Presets_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Presets", "presets", typeof(List<SoundFontExtractPreset>), (object)null,
                new HashSet<string> { null },
                (IApiAuthorize)null,
                false)
        {
            IsSettable = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Like Zones, the cast lets null through and throws InvalidCastException for any
            // run-time type other than List<SoundFontExtractPreset>.
            return (List<SoundFontExtractPreset>
            )__typedValue.Presets;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Presets is assigned through RequireReference keyed "Presets"; the elements are
            // SoundFontExtractPreset objects, the type described by
            // SoundFontExtractPresetObjectDescriptor.
            __typedValue.Presets = ZTypeDescriptor.RequireReference<List<SoundFontExtractPreset>>(val, "Presets")!;
        }
    }

    /// <summary>
    /// Uuid is read-only: no SetValue override, IsSettable unset, and both ignore flags on.
    /// </summary>
    public class SoundFontExtractObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Uuid_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Uuid", "uuid", typeof(string), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.Uuid;
        }
    }

    public class SoundFontExtractObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_EventProperties_Property(IZTypeMap typeMap)
            :
            base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // The cast passes null through but throws InvalidCastException for any value that is
            // not a Dictionary<string, object>.
            return (Dictionary<string, object>
            )__typedValue.EventProperties;
        }
    }

    public class SoundFontExtractObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_EventTags_Property(IZTypeMap typeMap)
            :
            base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Same cast rule as EventProperties, applied to EventTags.
            return (Dictionary<string, object>
            )__typedValue.EventTags;
        }
    }

    /// <summary>
    /// Log is exposed for reading only, with no SetValue and both ignore flags set.
    /// </summary>
    public class SoundFontExtractObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Log_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Log", "log", typeof(IZLogger), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.Log;
        }
    }

    public class SoundFontExtractObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public SoundFontExtractObjectDescriptor_Context_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Context", "context", typeof(IZContext), (object)null,
                new HashSet<string> { },
                (IApiAuthorize)null,
                false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object GetValue(
            object o)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            return __typedValue.Context;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtract
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtract");

            // Context is the one ignored member here that can be written, and the value goes
            // through RequireReference keyed "Context".
            __typedValue.Context = ZTypeDescriptor.RequireReference<IZContext>(val, "Context")!;
        }
    }
}
