/*
 * Describes one property of a generated class: its XML names, data type, repetition and whether it
 * comes from content or an attribute. Equality uses Name, Purpose and reference identity of
 * DataType, which works because data types are interned; Repetition, Comment and Names are
 * ignored. So Distinct and Union in MusicXmlSource keep only the first of two properties that
 * differ only in repetition.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Utils;


namespace Veldetro.Core.Xml.MusicXml.Generator;

public class MusicXmlProperty : IEquatable<MusicXmlProperty>
{
    List<string>? _names;
    string? _prop;

    public MusicXmlProperty(string name, MusicXmlDataType dataType)
    {
        Name = name;
        DataType = dataType;
    }

    public string Name { get; set; }
    /// <summary>
    /// Unless set, derived from Name: ":" and "-" become "_" before ToTitleCase, so "xml:lang"
    /// starts as "xml_lang".
    /// </summary>
    public string PropertyName { get => _prop ?? Name.Replace(":", "_").Replace("-", "_").ToTitleCase(); set => _prop = value; }
    /// <summary>
    /// Lazily defaults to a one-item list holding Name; the Children property replaces it with
    /// several element names.
    /// </summary>
    public List<string> Names { get => _names ??= new List<string> {Name}; set => _names = value; }
    public MusicXmlDataType DataType { get; set; }
    public MusicXmlRepetition Repetition { get; set; }
    public MusicXmlPurpose Purpose { get; set; }
    public string? Comment { get; set; }

    public bool Equals(MusicXmlProperty? other)
    {
        return other != null && (ReferenceEquals(this, other) || 
                                 (Name == other.Name 
                                  && ReferenceEquals(DataType, other.DataType) && Purpose == other.Purpose));
    }

    public override bool Equals(object? obj)
    {
        return obj != null 
           && (ReferenceEquals(this, obj) || 
               (obj.GetType() == GetType() && Equals((MusicXmlProperty)obj)));
    }

    /// <summary>
    /// Consistent with Equals, since reference-equal data types hash alike through their name and
    /// flag.
    /// </summary>
    public override int GetHashCode() => HashCode.Combine(Name, (int)Purpose, DataType.GetHashCode());
}
