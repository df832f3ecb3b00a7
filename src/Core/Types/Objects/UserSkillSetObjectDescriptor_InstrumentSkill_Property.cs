/*
 * Reads and assigns the InstrumentSkill of a UserSkillSet, typed UserSkillKey, for the IZ type
 * map.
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
namespace Veldetro.Core.Types.Objects
{
    public class UserSkillSetObjectDescriptor_InstrumentSkill_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Its tag set holds a single null entry and its last argument is true, matching the
        /// GetInstrumentSkill method descriptor.
        /// </summary>
        public UserSkillSetObjectDescriptor_InstrumentSkill_Property(IZTypeMap typeMap) : base(typeMap, "InstrumentSkill", @"instrumentSkill", typeof(UserSkillKey), default, new HashSet<string>(){default}, default, true)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.InstrumentSkill;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // Unlike the list setters, this uses an as-cast. Null, or a value of another type, is
            // stored as null without any exception.
            referencedObject.InstrumentSkill = val as UserSkillKey;
        }
    }
}
