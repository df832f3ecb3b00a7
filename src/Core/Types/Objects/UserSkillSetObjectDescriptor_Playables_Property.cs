/*
 * Reads and replaces Playables, a List<UserSkillSong>, on a UserSkillSet for the IZ type map.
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
    public class UserSkillSetObjectDescriptor_Playables_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Playables and Songs share the element type UserSkillSong. They differ in their tag sets:
        /// the set is empty here, while Songs holds a null entry.
        /// </summary>
        public UserSkillSetObjectDescriptor_Playables_Property(IZTypeMap typeMap) : base(typeMap, "Playables", @"playables", typeof(List<UserSkillSong>), default, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Playables;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // Assignment goes through RequireReference with the label "Playables" and overwrites
            // the list reference.
            referencedObject.Playables = ZTypeDescriptor.RequireReference<List<UserSkillSong>>(val, @"Playables");
        }
    }
}
