/*
 * Maps MusicXML data-type and element names to the C# type names used in generated classes.
 * GetType interns instances in a static registry keyed by name and element flag, so every lookup
 * of the same pair returns one shared object; MusicXmlProperty relies on this when it compares
 * data types by reference. GetDataTypeString returns element names as class names. For data types
 * it reads a reference page cached on disk, downloading it once if needed, and follows any "Base
 * type:" link recursively. Known XSD and MusicXML names map to primitives, and each answer is
 * memoized per instance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Utils;
using Veldetro.Core.Xml.MusicXml.Exceptions;


namespace Veldetro.Core.Xml.MusicXml.Generator;

public class MusicXmlDataType : IEquatable<MusicXmlDataType>
{
    /// <summary>
    /// Shared by every caller of GetType and only ever added to, so instances live for the whole
    /// process.
    /// </summary>
    static readonly List<MusicXmlDataType> _types = new();

    /// <summary>
    /// Memoized result of GetDataTypeString for data types; element types never set it.
    /// </summary>
    string? _primitiveType;

    public string Name { get; private set; } = null!;

    public bool IsElement { get; private set; }

    public bool Equals(MusicXmlDataType? other)
    {
        // Identity is the same name-plus-flag key that GetType uses, so "tenths" as a data type
        // and a hypothetical "tenths" element are different types.
        return other != null && (ReferenceEquals(this, other) || (Name == other.Name && IsElement == other.IsElement));
    }

    public override bool Equals(object? obj)
    {
        return obj != null && (ReferenceEquals(this, obj) || (obj.GetType() == GetType() && Equals((MusicXmlDataType)obj)));
    }

    public override int GetHashCode() => HashCode.Combine(Name, IsElement);

    public async Task<string> GetDataTypeString()
    {
        // Hyphens become underscores before ToTitleCase, the same rule WriteToFile uses for class
        // names, so a property typed by an element names the class generated for it.
        if (IsElement)
            return (Name.Replace("-", "_")).ToTitleCase();

        if (_primitiveType != null) return _primitiveType;

        // Answered before any page is read, so "yes-no" never needs a download.
        if (Name == "yes-no")
            return _primitiveType = "bool";

        // Cached so later runs read the saved page instead of the network.
        var cacheFn = Path.Combine(MusicXmlSource.OutDir, "Src", "data-types", $"{Name}.html");
        if (!File.Exists(cacheFn))
        {
            using var client = new HttpClient();
            try
            {
                var s = await client.GetStringAsync($"https://www.w3.org/2021/06/musicxml40/musicxml-reference/data-types/{Name}/");
                await File.WriteAllTextAsync(cacheFn, s);
            }
            catch (Exception ex)
            {
                ZContexts.Error(ZEnv.Log, ex, "Element {name}", Name);
            }
        }
        var content = await File.ReadAllTextAsync(cacheFn);

        if (content.Contains("Base type:"))
        {
            // Takes the text after the first "Base type:", then the first path segment of the next
            // relative link, which is the base type's name; resolving that recursively makes a
            // chain of derived types end at its final primitive.
            var baseType = content.Split("Base type:")[1].Split("href=\"../")[1].Split("/")[0];
            return _primitiveType = await GetType(baseType).GetDataTypeString();
        }
        if (Name == "tenths" || Name == "xsd-decimal")
            return _primitiveType = "decimal";
        if (Name == "xsd-integer")
            return _primitiveType = "int";
        if (Name == "xsd-positiveInteger" || Name == "xsd-nonNegativeInteger")
            return _primitiveType = "uint";
        if (Name == "xsd-date")
            return _primitiveType = "DateTime";
        // Types listed here become string without the warning that the fallback below logs.
        if (Name == "font-size" || Name == "number-or-normal" || Name == "positive-integer-or-empty"
            || Name == "yes-no-number" || Name == "xml-lang" || Name == "xml-space" || Name == "xsd-token"
            || Name == "xsd-ID" || Name == "xsd-IDREF" || Name == "xsd-NMTOKEN" || Name == "xsd-anyURI"
            || Name == "xsd-string")
            return _primitiveType = "string";

        // Any other name also becomes string, and the warning records which name fell through.
        _primitiveType = "string";
        ZContexts.Warning(ZEnv.Log, "{name}", Name);
        return _primitiveType;
    }

    public static MusicXmlDataType GetType(string name, bool isElement = false)
    {
        // Linear, case-sensitive scan; a miss creates and registers a new instance.
        var dt = _types.FirstOrDefault(t => t.Name.Equals(name) && t.IsElement == isElement);
        if (dt != null) return dt;

        dt = new MusicXmlDataType { Name = name, IsElement = isElement };
        _types.Add(dt);
        return dt;
    }
}
