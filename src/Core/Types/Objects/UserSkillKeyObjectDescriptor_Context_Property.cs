/*
 * Reads and writes the Context member of a UserSkillKey, which arrives as a plain object, for the
 * IZ type map.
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
    public class UserSkillKeyObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", @"context", typeof(IZContext), default, new HashSet<string>(){}, default, false)
        {
            // Context is flagged as ignored for both input and output, yet it is still settable
            // and inherited.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // If o is not a UserSkillKey, the as-cast yields null and the exception message
            // carries o's runtime type. If o is null, o.GetType() throws NullReferenceException
            // before that message is built.
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.Context;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // The incoming value goes through RequireReference with the label "Context" instead of
            // a direct cast.
            referencedObject.Context = ZTypeDescriptor.RequireReference<IZContext>(val, @"Context");
        }
    }
}
