/*
 * Reads and replaces the Chords list, a List<UserSkillChord>, on a UserSkillSet for the IZ type
 * map.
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
    public class UserSkillSetObjectDescriptor_Chords_Property : ZPropertyDescriptor
    {
        public UserSkillSetObjectDescriptor_Chords_Property(IZTypeMap typeMap) : base(typeMap, "Chords", @"chords", typeof(List<UserSkillChord>), default, new HashSet<string>(){}, default, false)
        {
            // Chords is settable but not inherited, unlike Uuid, Log and Context on this type.
            IsSettable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            return referencedObject.Chords;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillSet ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillSet");
            // The whole list is replaced by what RequireReference returns for val under the label
            // "Chords". Nothing is merged into the existing list.
            referencedObject.Chords = ZTypeDescriptor.RequireReference<List<UserSkillChord>>(val, @"Chords");
        }
    }
}
