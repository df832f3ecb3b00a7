/*
 * Gets and replaces the Songs list of UserSkillSong entries on a UserSkillSet for the IZ type map.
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
    public class UserSkillSetObjectDescriptor_Songs_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The tag set HashSet&lt;string&gt;{default} contains exactly one element, the null
        /// string.
        /// </summary>
        public UserSkillSetObjectDescriptor_Songs_Property(IZTypeMap typeMap) : base(typeMap, "Songs", @"songs", typeof(List<UserSkillSong>), default, new HashSet<string>(){default}, default, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            // A null o throws at o.GetType() before the intended message is built.
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Songs;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // The new list comes from RequireReference with the label "Songs" and replaces the
            // existing reference; nothing is appended.
            referencedObject.Songs = ZTypeDescriptor.RequireReference<List<UserSkillSong>>(val, @"Songs");
        }
    }
}
