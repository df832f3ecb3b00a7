/*
 * Exposes the Log logger of a UserSkillSet, typed IZLogger, to the IZ type map through GetValue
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
using IZ.Core.Observability.Logging;
using Veldetro.Core.Skills.Levels;
namespace Veldetro.Core.Types.Objects
{
    public class UserSkillSetObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", @"log", typeof(IZLogger), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // It is ignored for input and output and inherited, with no setter, mirroring the
            // UserSkillKey Log descriptor.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // A receiver of the wrong type throws NullReferenceException naming that type.
            return referencedObject.Log;
        }
    }
}
