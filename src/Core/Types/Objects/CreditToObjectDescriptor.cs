/*
 * Describes CreditTo to the type map, pairing each of its members with a ZPropertyDescriptor that
 * reads it, and for some writes it, through an object reference. The CreditToObjectDescriptor
 * constructor registers fifteen property descriptors in a fixed order. Eight of them have setters:
 * Type, Name, Artist, ArtistId, Credits, CreditsId, Id and Context. The other seven override only
 * GetValue and are flagged ignored for input and output. Every accessor casts with `as` and throws
 * NullReferenceException naming the actual type on a mismatch. Setters use one of three
 * conversions: an enum-style cast with a fallback, a silent `as` cast, or RequireReference.
 */
namespace Veldetro.Core.Types.Objects;

using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.SongCredits;

public class CreditToObjectDescriptor : ZObjectDescriptor
{
    /// <summary>
    /// Registration order follows the calls below: the CreditTo members first, then the inherited
    /// Id, KeyId, ItemId, Uuid, EventProperties, EventTags, Log and Context.
    /// </summary>
    public CreditToObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "CreditTo", "CreditToInput", typeof(CreditTo), false, false, 0)
    {
        LoadProperty(new CreditToObjectDescriptor_Type_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Name_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Artist_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_ArtistId_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_DisplayName_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Credits_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_CreditsId_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Id_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_KeyId_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_ItemId_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new CreditToObjectDescriptor_Context_Property(typeMap));
    }
}

public class CreditToObjectDescriptor_Type_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Type is declared as CreditType, and its descriptor is settable but not flagged inherited.
    /// </summary>
    public CreditToObjectDescriptor_Type_Property(IZTypeMap typeMap) : base(typeMap, "Type", "type", typeof(CreditType), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Type;
    /// <summary>
    /// A null value falls back to CreditType.Unknown, so clearing Type yields Unknown rather than
    /// throwing.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Type = (CreditType) (val ?? CreditType.Unknown);
}

public class CreditToObjectDescriptor_Name_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Name passes false as the final base argument, unlike Artist and ArtistId beside it.
    /// </summary>
    public CreditToObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(string), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Name;
    /// <summary>
    /// Name is stored only after RequireReference checks the value, unlike ArtistId, whose setter
    /// casts silently.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Name = RequireReference<string>(val, "Name");
}

public class CreditToObjectDescriptor_Artist_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Artist, ArtistId and KeyId are the three CreditTo descriptors that pass true as the final
    /// base argument; the other twelve pass false.
    /// </summary>
    public CreditToObjectDescriptor_Artist_Property(IZTypeMap typeMap) : base(typeMap, "Artist", "artist", typeof(Artist), default, new HashSet<string>(), default, true)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Artist;
    /// <summary>
    /// `val as Artist` stores null for null or any non-Artist value, so a wrong-typed argument
    /// clears Artist without an error.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Artist = val as Artist;
}

public class CreditToObjectDescriptor_ArtistId_Property : ZPropertyDescriptor
{
    public CreditToObjectDescriptor_ArtistId_Property(IZTypeMap typeMap) : base(typeMap, "ArtistId", "artistId", typeof(string), default, new HashSet<string>(), default, true)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).ArtistId;
    /// <summary>
    /// ArtistId takes the same silent `as` conversion, so a non-string value such as a boxed number
    /// stores null.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).ArtistId = val as string;
}

public class CreditToObjectDescriptor_DisplayName_Property : ZPropertyDescriptor
{
    /// <summary>
    /// DisplayName is ignored for input and output like the inherited members, but it is not
    /// flagged inherited. It has a getter only.
    /// </summary>
    public CreditToObjectDescriptor_DisplayName_Property(IZTypeMap typeMap) : base(typeMap, "DisplayName", "displayName", typeof(string), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).DisplayName;
}

public class CreditToObjectDescriptor_Credits_Property : ZPropertyDescriptor
{
    /// <summary>
    /// The Credits descriptor and the CreditsId descriptor that follows are registered separately,
    /// and each has its own setter.
    /// </summary>
    public CreditToObjectDescriptor_Credits_Property(IZTypeMap typeMap) : base(typeMap, "Credits", "credits", typeof(Credits), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Credits;
    /// <summary>
    /// Credits is stored through RequireReference under the name "Credits", the same way Name and
    /// CreditsId are.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Credits = RequireReference<Credits>(val, "Credits");
}

public class CreditToObjectDescriptor_CreditsId_Property : ZPropertyDescriptor
{
    public CreditToObjectDescriptor_CreditsId_Property(IZTypeMap typeMap) : base(typeMap, "CreditsId", "creditsId", typeof(string), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).CreditsId;
    /// <summary>
    /// CreditsId is a string but uses RequireReference, unlike ArtistId, which uses a plain `as`
    /// cast.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).CreditsId = RequireReference<string>(val, "CreditsId");
}

public class CreditToObjectDescriptor_Id_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Id is flagged inherited yet stays settable and is not ignored for input or output. Apart
    /// from Context, it is the only inherited member here with a setter.
    /// </summary>
    public CreditToObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Id;
    /// <summary>
    /// Id is stored only after RequireReference checks the value, under the name "Id".
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Id = RequireReference<string>(val, "Id");
}

public class CreditToObjectDescriptor_KeyId_Property : ZPropertyDescriptor
{
    /// <summary>
    /// KeyId is inherited, ignored for input and output, getter only, and passes true as the final
    /// base argument.
    /// </summary>
    public CreditToObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : base(typeMap, "KeyId", "keyId", typeof(string), default, new HashSet<string>(), default, true)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).KeyId;
}

public class CreditToObjectDescriptor_ItemId_Property : ZPropertyDescriptor
{
    /// <summary>
    /// ItemId has the same flags as KeyId but passes false as the final base argument.
    /// </summary>
    public CreditToObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(string), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).ItemId;
}

public class CreditToObjectDescriptor_Uuid_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Uuid, EventProperties, EventTags and Log follow one pattern: inherited, ignored for input
    /// and output, and getter only.
    /// </summary>
    public CreditToObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(typeMap, "Uuid", "uuid", typeof(string), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Uuid;
}

public class CreditToObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
{
    public CreditToObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).EventProperties;
}

public class CreditToObjectDescriptor_EventTags_Property : ZPropertyDescriptor
{
    public CreditToObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).EventTags;
}

public class CreditToObjectDescriptor_Log_Property : ZPropertyDescriptor
{
    public CreditToObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(typeMap, "Log", "log", typeof(IZLogger), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Log;
}

public class CreditToObjectDescriptor_Context_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Context is the only CreditTo member that is ignored for input and output and still settable.
    /// </summary>
    public CreditToObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), default, new HashSet<string>(), default, false)
    {
        IsInputIgnored = true;
        IsOutputIgnored = true;
        IsSettable = true;
        IsInherited = true;
    }

    public override object GetValue(object o) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Context;
    /// <summary>
    /// The value passes through RequireReference with the name "Context" before it is assigned to
    /// the CreditTo.
    /// </summary>
    public override void SetValue(object o, object val) => (o as CreditTo ?? throw new NullReferenceException($"{o.GetType()} is not a CreditTo")).Context = RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
}
