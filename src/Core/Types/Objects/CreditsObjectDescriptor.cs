/*
 * Describes Credits to the type map. The CreditsObjectDescriptor constructor registers eighteen
 * property descriptors and then one method descriptor for GetArtistCredits. Titles shows the
 * accessor pattern used throughout: GetValue and SetValue cast the target with `as`, throw
 * NullReferenceException naming the wrong type, and set through RequireReference with the property
 * name.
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
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Songs.SongCredits;

public class CreditsObjectDescriptor : ZObjectDescriptor
{
    /// <summary>
    /// LoadProperty runs for all eighteen properties, in the listed order, before LoadMethod
    /// registers GetArtistCredits. The Credits members come first, then Id, KeyId, ItemId, Uuid,
    /// the two event dictionaries, Log and Context.
    /// </summary>
    public CreditsObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "Credits", "CreditsInput", typeof(Credits), false, false, 0)
    {
        LoadProperty(new CreditsObjectDescriptor_Titles_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Subtitles_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_ComposerText_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_LyricistText_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Rights_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_PrimaryArtistSlug_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_PrimaryArtistName_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_ArtistCredits_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Score_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_ScoreId_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Id_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_KeyId_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_ItemId_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Uuid_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_EventProperties_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_EventTags_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Log_Property(typeMap));
        LoadProperty(new CreditsObjectDescriptor_Context_Property(typeMap));
        LoadMethod(new CreditsObjectDescriptor_GetArtistCredits_Method(typeMap));
    }
}

public class CreditsObjectDescriptor_Titles_Property : ZPropertyDescriptor
{
    /// <summary>
    /// Titles is a List&lt;string&gt; that is settable and not flagged inherited. Its final base
    /// argument is false.
    /// </summary>
    public CreditsObjectDescriptor_Titles_Property(IZTypeMap typeMap) : base(typeMap, "Titles", "titles", typeof(List<string>), default, new HashSet<string>(), default, false)
    {
        
        IsSettable = true;
    }

    public override object GetValue(object o) => (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Titles;
    /// <summary>
    /// SetValue replaces the whole Titles list with the checked value, and the descriptor offers no
    /// way to add or remove single entries.
    /// </summary>
    public override void SetValue(object o, object val) => (o as Credits ?? throw new NullReferenceException($"{o.GetType()} is not a Credits")).Titles = RequireReference<List<string>>(val, "Titles");
}
