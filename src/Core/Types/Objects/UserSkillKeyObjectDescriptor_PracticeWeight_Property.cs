/*
 * Gives the IZ type map read access to the int PracticeWeight of a UserSkillKey.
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
    public class UserSkillKeyObjectDescriptor_PracticeWeight_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_PracticeWeight_Property(IZTypeMap typeMap) : base(typeMap, "PracticeWeight", @"practiceWeight", typeof(int), 0, new HashSet<string>(){}, default, false)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // It is flagged as ignored for input and output and is not settable, and this class
            // overrides GetValue alone, so there is no write path here.
            IsInherited = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // The int is boxed on return. A receiver that is not a UserSkillKey throws
            // NullReferenceException.
            return referencedObject.PracticeWeight;
        }
    }
}
