/*
 * Maps the HoursPlayed double of a UserSkillKey into the IZ type map as a settable, inherited and
 * observable property.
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
    public class UserSkillKeyObjectDescriptor_HoursPlayed_Property : ZPropertyDescriptor
    {
        public UserSkillKeyObjectDescriptor_HoursPlayed_Property(IZTypeMap typeMap) : base(typeMap, "HoursPlayed", @"hoursPlayed", typeof(double), 0d, new HashSet<string>(){}, default, false)
        {
            IsSettable = true;
            IsInherited = true;
            // Among the UserSkillKey descriptors here, HoursPlayed is the only one flagged
            // IsObservable.
            IsObservable = true;
        }
        public override object GetValue(object o)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            return referencedObject.HoursPlayed;
        }
        public override void SetValue(object o, object val)
        {
            var referencedObject = o as UserSkillKey ?? throw new System.NullReferenceException($"{o.GetType()} is not a UserSkillKey");
            // Null becomes 0d. The unbox demands an exact boxed double, so a boxed int such as 2
            // or a float such as 1.5f throws InvalidCastException instead of being converted.
            referencedObject.HoursPlayed = (double)(val ?? 0d);
        }
    }
}
