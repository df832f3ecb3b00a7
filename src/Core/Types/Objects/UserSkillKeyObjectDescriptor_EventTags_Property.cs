/*
 * Exposes the EventTags dictionary of a UserSkillKey to the IZ type map for reading, with both
 * input and output flagged as ignored.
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
    public class UserSkillKeyObjectDescriptor_EventTags_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// It is declared as Dictionary&lt;string, object&gt;, the same type EventProperties uses,
        /// and it has an empty tag set.
        /// </summary>
        public UserSkillKeyObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", @"eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // The cast throws for a wrong receiver type, and this class has no setter that would
            // need the same guard.
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.EventTags;
        }
    }
}
