/*
 * Exposes the CreatedAt timestamp of a UserSkillKey to the IZ type map as a settable, inherited
 * DateTime property.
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
    public class UserSkillKeyObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The tag set here holds the single entry "Full". DecayedAt has the same entry, and the
        /// other UserSkillKey properties shown here have empty sets.
        /// </summary>
        public UserSkillKeyObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", @"createdAt", typeof(DateTime), default, new HashSet<string>(){@"Full"}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.CreatedAt;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // A null val becomes default(DateTime), which is DateTime.MinValue. Any boxed value
            // that is not exactly a DateTime, such as a date string, fails the unbox with
            // InvalidCastException.
            referencedObject.CreatedAt = (DateTime)(val ?? default(DateTime));
        }
    }
}
