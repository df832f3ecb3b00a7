/*
 * Gets and sets the Instrument of a UserSkillSet as an InstrumentType value for the IZ type map.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using MessagePack;
using Veldetro.Core.Skills.Levels;
using Veldetro.Core.Songs;
namespace Veldetro.Core.Types.Objects
{
    public class UserSkillSetObjectDescriptor_Instrument_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_Instrument_Property(IZTypeMap typeMap) : base(typeMap, "Instrument", @"instrument", typeof(InstrumentType), default, new HashSet<string>(){}, default, false)
        {
            // Instrument is the only property here whose type comes from Veldetro.Core.Songs,
            // which is why this file has the extra using.
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Instrument;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // Null falls back to InstrumentType.Unknown. A string is not parsed, and a boxed
            // string throws InvalidCastException.
            referencedObject.Instrument = (InstrumentType)(val ?? InstrumentType.Unknown);
        }
    }
}
