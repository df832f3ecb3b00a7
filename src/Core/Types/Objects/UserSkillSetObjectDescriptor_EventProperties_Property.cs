/*
 * Exposes the EventProperties dictionary of a UserSkillSet to the IZ type map through GetValue
 * alone.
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
    public class UserSkillSetObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", @"eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // It is ignored for input and output and is inherited. IsSettable stays unset, which
            // matches the absence of a SetValue override.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // A receiver that is not a UserSkillSet throws NullReferenceException naming its
            // runtime type.
            return referencedObject.EventProperties;
        }
    }
}
