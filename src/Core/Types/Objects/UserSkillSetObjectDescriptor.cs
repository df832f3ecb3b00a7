/*
 * Builds the IZ object descriptor for UserSkillSet by registering one descriptor for each exposed
 * property and method. Each descriptor is created against the same type map. The base call passes
 * the names UserSkillSet and UserSkillSetInput together with the CLR type UserSkillSet.
 */
using System.Collections.Concurrent;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using MessagePack;
using Veldetro.Core.Skills.Levels;
namespace Veldetro.Core.Types.Objects
{
    public class UserSkillSetObjectDescriptor : ZObjectDescriptor
    {
        public UserSkillSetObjectDescriptor(IZTypeMap typeMap) : base(typeMap, @"UserSkillSet", @"UserSkillSetInput", typeof(UserSkillSet), false, false, 0)
        {
            // Twelve properties are loaded, from UserId through Context, followed by three
            // methods. Each descriptor receives the typeMap that this constructor was given.
            LoadProperty(new UserSkillSetObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Instrument_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_InstrumentSkill_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Songs_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Playables_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Chords_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Keys_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new UserSkillSetObjectDescriptor_Context_Property(typeMap));
            // GetInstrumentSkill is registered as a method alongside the InstrumentSkill property.
            // The skill can therefore be reached either by reading the stored member or by
            // invoking the method.
            LoadMethod(new UserSkillSetObjectDescriptor_GetInstrumentSkill_Method(typeMap));
            LoadMethod(new UserSkillSetObjectDescriptor_GetKeys_Method(typeMap));
            LoadMethod(new UserSkillSetObjectDescriptor_GetSongs_Method(typeMap));
        }
    }
}
