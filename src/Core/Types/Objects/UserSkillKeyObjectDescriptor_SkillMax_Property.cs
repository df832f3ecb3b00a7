/*
 * Reads and writes SkillMax, a SkillLevel on UserSkillKey, for the IZ type map.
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
    public class UserSkillKeyObjectDescriptor_SkillMax_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// SkillMax and Skill share the same type, flags and tag set; the only difference is the
        /// member they access.
        /// </summary>
        public UserSkillKeyObjectDescriptor_SkillMax_Property(IZTypeMap typeMap) : base(typeMap, "SkillMax", @"skillMax", typeof(SkillLevel), default, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.SkillMax;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // A null val falls back to SkillLevel.TotalBeginner. Any other value is unboxed
            // straight to SkillLevel, with no check that it is a defined member.
            referencedObject.SkillMax = (SkillLevel)(val ?? SkillLevel.TotalBeginner);
        }
    }
}
