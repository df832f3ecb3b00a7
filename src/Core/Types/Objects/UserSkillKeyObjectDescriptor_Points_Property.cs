/*
 * Exposes the ulong Points member of a UserSkillKey to the IZ type map, with both get and set.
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
    public class UserSkillKeyObjectDescriptor_Points_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default is written as 0ul so that it boxes as a ulong; a plain 0 would box as an
        /// int.
        /// </summary>
        public UserSkillKeyObjectDescriptor_Points_Property(IZTypeMap typeMap) : base(typeMap, "Points", @"points", typeof(ulong), 0ul, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.Points;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Null maps to 0. Anything other than a boxed ulong, including a boxed int 10 or a
            // long 10L, throws InvalidCastException, so signed values never reach the property
            // through this path.
            referencedObject.Points = (ulong)(val ?? 0ul);
        }
    }
}
