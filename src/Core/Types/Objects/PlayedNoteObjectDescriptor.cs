/*
 * Describes PlayedNote to the IZ type system: the object descriptor registers the type and loads
 * one ZPropertyDescriptor for each exposed member, in a fixed order. Each property descriptor
 * reads a member by casting the object to PlayedNote, and settable ones write back a boxed value.
 * Value-typed members turn null into zero, nullable ones turn any mistyped value into null, and
 * NoteId can only be read. None of the property descriptors shown here set IsInherited, unlike the
 * PedalSpan ones.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using IZ.Core.Contexts;
using Veldetro.Core.Recording;
using Veldetro.Core.Songs.Scores;


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// The base receives the name "PlayedNote", the input name "PlayedNoteInput", the CLR type, two
    /// false flags and a zero.
    /// </summary>
    public class PlayedNoteObjectDescriptor : ZObjectDescriptor
    {
        public PlayedNoteObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "PlayedNote", "PlayedNoteInput", typeof(PlayedNote), false, false, 0)
        {
            // Twenty LoadProperty calls follow, and each descriptor is built with the same typeMap
            // this object descriptor received.
            LoadProperty(new PlayedNoteObjectDescriptor_Semitone_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_NoteId_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Velocity_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_TimeStart_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_TimeEnd_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Off_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Td_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Pitch_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_GradedNote_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_GradedNoteId_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_ExtraMark_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_ExtraMarkId_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new PlayedNoteObjectDescriptor_Context_Property(typeMap));
        }
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Short descriptor with a boxed (short)0 default.
    /// </summary>
    public class PlayedNoteObjectDescriptor_Semitone_Property : ZPropertyDescriptor
    {
        public PlayedNoteObjectDescriptor_Semitone_Property(IZTypeMap typeMap) : base(typeMap, "Semitone", "semitone", typeof(short), (object)(short)0, new HashSet<string> {  }, null)
        {
IsSettable = true;
        }
        
        public override object GetValue(object o)
{
// Same guard as the PedalSpan descriptors: a non-PlayedNote raises a NullReferenceException naming
// its runtime type, and a null o fails while that message is built.
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Semitone;
}
        
        /// <summary>
        /// Null becomes 0. A boxed int 60 throws InvalidCastException, because the unbox needs an
        /// exact short, so the caller must pass (short)60.
        /// </summary>
        public override  void SetValue(object o, object val)
{
(o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Semitone = (short)(val ?? (object)(short)0);
}
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Read-only and observable: no SetValue override, and it is ignored on both input and output.
    /// </summary>
    public class PlayedNoteObjectDescriptor_NoteId_Property : ZPropertyDescriptor
    {
        public PlayedNoteObjectDescriptor_NoteId_Property(IZTypeMap typeMap) : base(typeMap, "NoteId", "noteId", typeof(string), null, new HashSet<string> {  }, null)
        {
IsInputIgnored = true;
IsOutputIgnored = true;
IsObservable = true;
        }
        
        public override object GetValue(object o)
{
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).NoteId;
}
        
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    public class PlayedNoteObjectDescriptor_Velocity_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Boxed (ushort)0 default; the setter follows the same exact-unbox rule as Semitone.
        /// </summary>
        public PlayedNoteObjectDescriptor_Velocity_Property(IZTypeMap typeMap) : base(typeMap, "Velocity", "velocity", typeof(ushort), (object)(ushort)0, new HashSet<string> {  }, null)
        {
IsSettable = true;
        }
        
        public override object GetValue(object o)
{
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Velocity;
}
        
        public override  void SetValue(object o, object val)
{
(o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Velocity = (ushort)(val ?? (object)(ushort)0);
}
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    public class PlayedNoteObjectDescriptor_TimeStart_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Decimal start time, with decimal.Zero as its default.
        /// </summary>
        public PlayedNoteObjectDescriptor_TimeStart_Property(IZTypeMap typeMap) : base(typeMap, "TimeStart", "timeStart", typeof(decimal), (object)decimal.Zero, new HashSet<string> {  }, null)
        {
IsSettable = true;
        }
        
        public override object GetValue(object o)
{
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).TimeStart;
}
        
        public override  void SetValue(object o, object val)
{
(o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).TimeStart = (decimal)(val ?? (object)decimal.Zero);
}
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    public class PlayedNoteObjectDescriptor_TimeEnd_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Optional decimal end time; an unset end reads back as null.
        /// </summary>
        public PlayedNoteObjectDescriptor_TimeEnd_Property(IZTypeMap typeMap) : base(typeMap, "TimeEnd", "timeEnd", typeof(decimal?), null, new HashSet<string> {  }, null, true)
        {
IsSettable = true;
        }
        
        public override object GetValue(object o)
{
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).TimeEnd;
}
        
        public override  void SetValue(object o, object val)
{
(o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).TimeEnd = val as decimal?;
}
    }
}


#pragma warning disable 169, 162
namespace Veldetro.Core.Types.Objects
{
    public class PlayedNoteObjectDescriptor_Off_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Optional decimal, built the same way as TimeEnd.
        /// </summary>
        public PlayedNoteObjectDescriptor_Off_Property(IZTypeMap typeMap) : base(typeMap, "Off", "off", typeof(decimal?), null, new HashSet<string> {  }, null, true)
        {
IsSettable = true;
        }
        
        public override object GetValue(object o)
{
return (o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Off;
}
        
        public override  void SetValue(object o, object val)
{
(o as PlayedNote ?? throw new NullReferenceException($"{o.GetType()} is not a PlayedNote")).Off = val as decimal?;
}
    }
}
