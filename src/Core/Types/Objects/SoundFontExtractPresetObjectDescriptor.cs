/*
 * Describes SoundFontExtractPreset to the IZ type map, registering it with
 * SoundFontExtractPresetInput as its second name. The object descriptor's constructor builds nine
 * property descriptors and registers each one with LoadProperty. The Bank and Preset descriptors
 * read and write the preset's two int members, casting the target with `as` and throwing
 * NullReferenceException for any other type.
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
    public class SoundFontExtractPresetObjectDescriptor : ZObjectDescriptor
    {
        public SoundFontExtractPresetObjectDescriptor(IZTypeMap typeMap)
            :
            base(typeMap, "SoundFontExtractPreset", "SoundFontExtractPresetInput",
                typeof(SoundFontExtractPreset), false, false, 0)
        {
            // All nine descriptors share the typeMap passed to this constructor, so they register
            // against the same map as the object descriptor.
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Bank_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Preset_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Zones_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new SoundFontExtractPresetObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// Registered with a boxed int 0 as default and with only IsSettable, without the inherited or
    /// ignore flags.
    /// </summary>
    public class SoundFontExtractPresetObjectDescriptor_Bank_Property : ZPropertyDescriptor
    {
        public SoundFontExtractPresetObjectDescriptor_Bank_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Bank", "bank", typeof(int), (object)0,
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
                o as SoundFontExtractPreset
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset");

            return __typedValue.Bank;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtractPreset
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset");

            // Null becomes 0, matching the registered default; a boxed long or short still throws
            // InvalidCastException, because unboxing needs an exact int.
            __typedValue.Bank = (
                int
            )(val ?? (object)0);
        }
    }

    public class SoundFontExtractPresetObjectDescriptor_Preset_Property : ZPropertyDescriptor
    {
        public SoundFontExtractPresetObjectDescriptor_Preset_Property(IZTypeMap typeMap)
            :
            base(typeMap, "Preset", "preset", typeof(int), (object)0,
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
                o as SoundFontExtractPreset
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset");

            return __typedValue.Preset;
        }

        public override void SetValue(
            object o,
            object val)
        {
            var __typedValue = (
                o as SoundFontExtractPreset
            ) ?? throw new System.NullReferenceException($"{o.GetType()} is not a SoundFontExtractPreset");

            // Same rule as Bank: only a boxed int or null is accepted, so a preset number held as
            // 3L must be narrowed to 3 before the call.
            __typedValue.Preset = (
                int
            )(val ?? (object)0);
        }
    }
}
