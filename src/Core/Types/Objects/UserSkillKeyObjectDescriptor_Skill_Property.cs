/*
 * Lets the IZ type map get and set the Skill level, typed SkillLevel, on a UserSkillKey.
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
    public class UserSkillKeyObjectDescriptor_Skill_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The constructor passes default as its default argument, while SetValue substitutes
        /// SkillLevel.TotalBeginner for null, so the two paths use separate fallbacks.
        /// </summary>
        public UserSkillKeyObjectDescriptor_Skill_Property(IZTypeMap typeMap) : base(typeMap, "Skill", @"skill", typeof(SkillLevel), default, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.Skill;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Null becomes TotalBeginner. A boxed string such as a level name throws
            // InvalidCastException, because no parsing is done here.
            referencedObject.Skill = (SkillLevel)(val ?? SkillLevel.TotalBeginner);
        }
    }
}
