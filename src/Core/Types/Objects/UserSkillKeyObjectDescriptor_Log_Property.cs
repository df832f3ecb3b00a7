/*
 * Exposes the Log logger of a UserSkillKey, typed IZLogger, to the IZ type map through GetValue
 * alone, with input and output ignored.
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
    public class UserSkillKeyObjectDescriptor_Log_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", @"log", typeof(IZLogger), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // Like the other ignored members, Log is inherited but has no settable flag and no
            // SetValue override.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Whatever Log holds is returned as is. A wrong receiver type throws
            // NullReferenceException naming that type.
            return referencedObject.Log;
        }
    }
}
