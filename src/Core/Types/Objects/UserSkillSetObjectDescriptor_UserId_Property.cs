/*
 * Reads and writes the string UserId of a UserSkillSet for the IZ type map.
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
    public class UserSkillSetObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// UserId is settable, is not ignored for input or output, and is not inherited, unlike the
        /// Uuid string on the same type.
        /// </summary>
        public UserSkillSetObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", @"userId", typeof(string), default, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.UserId;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // Although string is a reference type, the value goes through RequireReference with
            // the label "UserId" rather than the as-cast that InstrumentSkill uses.
            referencedObject.UserId = ZTypeDescriptor.RequireReference<string>(val, @"UserId");
        }
    }
}
