/*
 * Registers UserSkillSet.GetInstrumentSkill in the IZ type map as a parameterless Query operation
 * that returns UserSkillKey.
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
    public class UserSkillSetObjectDescriptor_GetInstrumentSkill_Method : ZMethodDescriptor
    {
        /// <summary>
        /// The tag set holds one null entry, because default for string is null. The
        /// InstrumentSkill property has the same tag set.
        /// </summary>
        public UserSkillSetObjectDescriptor_GetInstrumentSkill_Method(IZTypeMap typeMap) : base(typeMap, @"GetInstrumentSkill", ApiExecutionType.Query, new List<ZParameterDescriptor>(){}, typeof(UserSkillKey), new HashSet<string>(){default}, default, true)
        {
        }
        public override object Invoke(IZContext context, object o, params object[] args)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // Invoke does not use the context or args it receives; it calls GetInstrumentSkill
            // directly on the receiver.
            return referencedObject.GetInstrumentSkill();
        }
    }
}
