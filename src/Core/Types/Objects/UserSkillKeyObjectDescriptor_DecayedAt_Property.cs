/*
 * Lets the IZ type map get and set DecayedAt on a UserSkillKey received as object, treating it as
 * a DateTime.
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
    public class UserSkillKeyObjectDescriptor_DecayedAt_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Like CreatedAt, it carries "Full" in its tag set and sets no ignore flags.
        /// </summary>
        public UserSkillKeyObjectDescriptor_DecayedAt_Property(IZTypeMap typeMap) : base(typeMap, "DecayedAt", @"decayedAt", typeof(DateTime), default, new HashSet<string>(){@"Full"}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.DecayedAt;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Null is stored as DateTime.MinValue rather than rejected, so clearing the value
            // through this descriptor yields the minimum date, not an error. A boxed string throws
            // InvalidCastException.
            referencedObject.DecayedAt = (DateTime)(val ?? default(DateTime));
        }
    }
}
