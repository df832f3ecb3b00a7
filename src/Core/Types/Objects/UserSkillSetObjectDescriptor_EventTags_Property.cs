/*
 * Lets the IZ type map read the EventTags dictionary of a UserSkillSet; this class defines no
 * write path.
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
    public class UserSkillSetObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// It has the same type, Dictionary&lt;string, object&gt;, and the same flags as
        /// EventProperties on this type.
        /// </summary>
        public UserSkillSetObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", @"eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // The as-cast turns a wrong receiver into null, and the ?? operator turns that null
            // into a thrown NullReferenceException.
            return referencedObject.EventTags;
        }
    }
}
