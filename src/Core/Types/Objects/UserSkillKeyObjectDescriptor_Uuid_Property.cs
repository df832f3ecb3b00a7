/*
 * Exposes the string Uuid of a UserSkillKey to the IZ type map through GetValue alone, with both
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
    public class UserSkillKeyObjectDescriptor_Uuid_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", @"uuid", typeof(string), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Uuid is marked inherited but, unlike the data members, it is not settable.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // A wrong receiver type throws NullReferenceException with the type name in the
            // message.
            return referencedObject.Uuid;
        }
    }
}
