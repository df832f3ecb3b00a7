/*
 * Gets and sets the Context of a UserSkillSet, cast from a plain object, for the IZ type map.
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
    public class UserSkillSetObjectDescriptor_Context_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", @"context", typeof(IZContext), default, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            // The flags match the UserSkillKey Context descriptor: ignored for input and output,
            // settable and inherited.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            // A null o fails at o.GetType() inside the exception message, so the caller still sees
            // a NullReferenceException, but one without the type name.
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Context;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // The new context goes through RequireReference under the label "Context".
            referencedObject.Context = ZTypeDescriptor.RequireReference<IZContext>(val, @"Context");
        }
    }
}
