/*
 * Reads and replaces the Keys list of UserSkillKey entries on a UserSkillSet for the IZ type map.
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
    public class UserSkillSetObjectDescriptor_Keys_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The tag set holds one null entry, as with Songs, whereas Chords and Playables have an
        /// empty set.
        /// </summary>
        public UserSkillSetObjectDescriptor_Keys_Property(IZTypeMap typeMap) : base(typeMap, "Keys", @"keys", typeof(List<UserSkillKey>), default, new HashSet<string>(){default}, default, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Keys;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // The incoming value passes through RequireReference with the label "Keys", and the
            // result replaces the list reference on the set.
            referencedObject.Keys = ZTypeDescriptor.RequireReference<List<UserSkillKey>>(val, @"Keys");
        }
    }
}
