/*
 * Lets the IZ type map read and assign PlayCount, an int on UserSkillKey.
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
    public class UserSkillKeyObjectDescriptor_PlayCount_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default argument is the int literal 0, which matches the fallback SetValue uses for
        /// null.
        /// </summary>
        public UserSkillKeyObjectDescriptor_PlayCount_Property(IZTypeMap typeMap) : base(typeMap, "PlayCount", @"playCount", typeof(int), 0, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.PlayCount;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // The unbox needs an exact boxed int. Null gives 0 and a boxed 3 gives 3, but a boxed
            // long 3L or the string "3" throws InvalidCastException.
            referencedObject.PlayCount = (int)(val ?? 0);
        }
    }
}
