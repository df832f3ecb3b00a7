/*
 * Describes DiagramNote to the IZ type system with one ZPropertyDescriptor subclass per property.
 * Each one reads that property, and where settable writes it, on an object cast to DiagramNote.
 * DiagramNoteObjectDescriptor at the end builds one of each with the same typeMap and hands them
 * to LoadProperty. NoteOctave, NoteLetter, Accidental, NoteHead and NoteDisplay are settable but
 * ignored for output; Display, DiagramId and Diagram are settable and not ignored; Pitch is
 * read-only and ignored both ways. Id and every property after it are marked inherited, and the
 * ones before it are not.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using Veldetro.Core.Sounds.Notes;
using Veldetro.Core.Songs.Diagrams;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.Scores.Notations;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// A settable ushort with a boxed (ushort)0 default, ignored on output; it and the four
    /// descriptors after it share these flags.
    /// </summary>
    public class DiagramNoteObjectDescriptor_NoteOctave_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DiagramNoteObjectDescriptor_NoteOctave_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteOctave", "noteOctave", typeof(ushort), ((ushort) 0), new HashSet<string>(), null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
    
        /// <summary>
        /// Any object that is not a DiagramNote fails the as-cast and reaches the throw, which
        /// names its runtime type; every accessor in this file uses that check.
        /// </summary>
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .NoteOctave;
        }
    
        /// <summary>
        /// Null becomes (ushort)0; otherwise only a boxed ushort unboxes, so (ushort)4 stores 4
        /// while a boxed int 4 throws InvalidCastException.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).NoteOctave = (ushort) ((val ?? ((ushort) 0)));
        }
    }

    public class DiagramNoteObjectDescriptor_NoteLetter_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Typed as NoteLetter with a null default value in the descriptor, although SetValue
        /// substitutes NoteLetter.C for null.
        /// </summary>
        public DiagramNoteObjectDescriptor_NoteLetter_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteLetter", "noteLetter", typeof(NoteLetter), default(object), new HashSet<string>(), null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .NoteLetter;
        }
    
        /// <summary>
        /// Null is replaced by NoteLetter.C before the cast, so clearing the value stores C instead
        /// of failing.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).NoteLetter = (NoteLetter) ((val ?? NoteLetter.C));
        }
    }

    public class DiagramNoteObjectDescriptor_Accidental_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DiagramNoteObjectDescriptor_Accidental_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Accidental", "accidental", typeof(AccidentalSymbol), default(object), new HashSet<string>(), null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Accidental;
        }
    
        /// <summary>
        /// Null falls back to AccidentalSymbol.None before the cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).Accidental = (AccidentalSymbol) ((val ?? AccidentalSymbol.None));
        }
    }

    public class DiagramNoteObjectDescriptor_NoteHead_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DiagramNoteObjectDescriptor_NoteHead_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteHead", "noteHead", typeof(NoteHead), default(object), new HashSet<string>(), null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .NoteHead;
        }
    
        /// <summary>
        /// Null falls back to NoteHead.Normal before the cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).NoteHead = (NoteHead) ((val ?? NoteHead.Normal));
        }
    }

    public class DiagramNoteObjectDescriptor_NoteDisplay_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// SetValue has no null fallback for NoteDisplay, unlike the three properties above it.
        /// </summary>
        public DiagramNoteObjectDescriptor_NoteDisplay_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "NoteDisplay", "noteDisplay", typeof(NoteDisplay), default(object), new HashSet<string>(), null, false)
        {
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .NoteDisplay;
        }
    
        /// <summary>
        /// The value goes through ZTypeDescriptor.RequireReference&lt;NoteDisplay&gt; with the name
        /// "NoteDisplay", and its result is assigned.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).NoteDisplay = (NoteDisplay) (IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<NoteDisplay>(val, "NoteDisplay"));
        }
    }

    public class DiagramNoteObjectDescriptor_Display_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Display is a settable uint and, unlike the five properties above it, is not ignored on
        /// output.
        /// </summary>
        public DiagramNoteObjectDescriptor_Display_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Display", "display", typeof(uint), ((uint) 0), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Display;
        }
    
        /// <summary>
        /// Null becomes 0u; only a boxed uint unboxes, so a boxed int 3 throws InvalidCastException
        /// even though 3 fits in a uint.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).Display = (uint) ((val ?? ((uint) 0)));
        }
    }

    public class DiagramNoteObjectDescriptor_Pitch_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Pitch is flagged as ignored on input and output and has no SetValue override or
        /// IsSettable flag.
        /// </summary>
        public DiagramNoteObjectDescriptor_Pitch_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Pitch", "pitch", typeof(NotePitch), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Pitch;
        }
    }

    public class DiagramNoteObjectDescriptor_DiagramId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Settable string for DiagramId, not ignored on input or output and not inherited.
        /// </summary>
        public DiagramNoteObjectDescriptor_DiagramId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DiagramId", "diagramId", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .DiagramId;
        }
    
        /// <summary>
        /// Uses the same RequireReference path as the other reference-typed setters, with the name
        /// "DiagramId".
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).DiagramId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "DiagramId");
        }
    }

    public class DiagramNoteObjectDescriptor_Diagram_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// A settable Diagram reference alongside DiagramId; the two are written by separate
        /// descriptors.
        /// </summary>
        public DiagramNoteObjectDescriptor_Diagram_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Diagram", "diagram", typeof(Diagram), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Diagram;
        }
    
        /// <summary>
        /// Passes the value through ZTypeDescriptor.RequireReference&lt;Diagram&gt; before
        /// assigning; there is no null fallback here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).Diagram = (Diagram) (IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Diagram>(val, "Diagram"));
        }
    }

    public class DiagramNoteObjectDescriptor_Id_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Id is the first descriptor in this file marked inherited, and the only inherited one
        /// that is not ignored on input or output.
        /// </summary>
        public DiagramNoteObjectDescriptor_Id_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Id;
        }
    
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).Id = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Id");
        }
    }

    public class DiagramNoteObjectDescriptor_KeyId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only and ignored both ways; it passes true as the last base argument, unlike ItemId
        /// and Uuid below.
        /// </summary>
        public DiagramNoteObjectDescriptor_KeyId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), default(object), new HashSet<string>(), null, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .KeyId;
        }
    }

    public class DiagramNoteObjectDescriptor_ItemId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// ItemId and Uuid share KeyId's flags but pass false as the last base argument.
        /// </summary>
        public DiagramNoteObjectDescriptor_ItemId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .ItemId;
        }
    }

    public class DiagramNoteObjectDescriptor_Uuid_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DiagramNoteObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Uuid;
        }
    }

    public class DiagramNoteObjectDescriptor_EventProperties_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// EventProperties and EventTags expose Dictionary&lt;string, object&gt; values through
        /// GetValue only, ignored on input and output.
        /// </summary>
        public DiagramNoteObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .EventProperties;
        }
    }

    public class DiagramNoteObjectDescriptor_EventTags_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public DiagramNoteObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .EventTags;
        }
    }

    public class DiagramNoteObjectDescriptor_Log_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Read-only IZLogger descriptor, flagged as ignored on input and output.
        /// </summary>
        public DiagramNoteObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Log;
        }
    }
    
    public class DiagramNoteObjectDescriptor_Context_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// Context is ignored both ways yet settable, the same combination as in the
        /// DataFileVersion descriptors.
        /// </summary>
        public DiagramNoteObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default(object), new HashSet<string>(), null, false)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
            this.IsInherited = true;
        }
    
        public override object GetValue(object o)
        {
            return (o as DiagramNote ?? throw (new NullReferenceException($"{o.GetType()} is not a DiagramNote")))
                .Context;
        }
    
        /// <summary>
        /// Passes the value through ZTypeDescriptor.RequireReference&lt;IZContext&gt; with the name
        /// "Context" before assigning.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DiagramNote ?? throw new NullReferenceException($"{o.GetType()} is not a DiagramNote")).Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Ties the descriptors above to DiagramNote by passing "DiagramNote" and "DiagramNoteInput" as
    /// its two names, the DiagramNote CLR type and isScalar: false, then loading the properties.
    /// </summary>
    public class DiagramNoteObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public DiagramNoteObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "DiagramNote", "DiagramNoteInput", typeof(DiagramNote), false, isScalar: false, typeCode: 0)
        {
            // Builds one instance of each of the seventeen property classes above with the same
            // typeMap and loads them in this order; a new property class also needs its own
            // LoadProperty call here to be part of this descriptor.
            this.LoadProperty(new DiagramNoteObjectDescriptor_NoteOctave_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_NoteLetter_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Accidental_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_NoteHead_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_NoteDisplay_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Display_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Pitch_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_DiagramId_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Diagram_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new DiagramNoteObjectDescriptor_Context_Property(typeMap));
        }
    }
}
