/*
 * Reads and writes LastPlayedAt, a DateTime on UserSkillKey, for the IZ type map.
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
    public class UserSkillKeyObjectDescriptor_LastPlayedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Unlike CreatedAt and DecayedAt, this property has an empty tag set.
        /// </summary>
        public UserSkillKeyObjectDescriptor_LastPlayedAt_Property(IZTypeMap typeMap) : base(typeMap, "LastPlayedAt", @"lastPlayedAt", typeof(DateTime), default, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // The DateTime struct is boxed on return, so the caller receives an object that holds
            // the value.
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.LastPlayedAt;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // A null val is stored as DateTime.MinValue. A DateTimeOffset or a date string in val
            // throws InvalidCastException at the unbox.
            referencedObject.LastPlayedAt = (DateTime)(val ?? default(DateTime));
        }
    }
}
