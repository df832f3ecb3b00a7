/*
 * Maps the short Score of a UserSkillKey into the IZ type map for reading and writing.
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
    public class UserSkillKeyObjectDescriptor_Score_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default is cast to short so that the boxed default matches the property's type.
        /// </summary>
        public UserSkillKeyObjectDescriptor_Score_Property(IZTypeMap typeMap) : base(typeMap, "Score", @"score", typeof(short), (short)0, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.Score;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Both the null fallback and the incoming value must be boxed shorts. Null gives 0 and
            // (short)7 gives 7, but an int 7, which is what a plain literal boxes to, throws
            // InvalidCastException.
            referencedObject.Score = (short)(val ?? (short)0);
        }
    }
}
