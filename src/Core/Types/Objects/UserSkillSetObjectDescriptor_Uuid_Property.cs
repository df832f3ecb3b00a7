/*
 * Exposes the string Uuid of a UserSkillSet to the IZ type map through GetValue alone, with both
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
    public class UserSkillSetObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", @"uuid", typeof(string), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Uuid is inherited but not settable, and there is no SetValue override in this class.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // A wrong receiver type throws NullReferenceException with the type name in the
            // message; a null receiver throws from o.GetType() instead.
            return referencedObject.Uuid;
        }
    }
}
