/*
 * Generates C# classes for MusicXML elements from the reference pages. GenerateElements loads
 * element names from elements.json, and ForElementName caches or downloads each page and splits it
 * into a content section and an attributes section. The constructor parses both into
 * MusicXmlProperty lists; parsing content can append newly seen element names to ElementList and
 * rewrite elements.json, and since the loop re-reads the count, those elements are handled in the
 * same run. After all elements are parsed, the Generated folder is emptied and each element is
 * rendered through the element.txt template.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Utils;
using Veldetro.Core.Xml.MusicXml.Exceptions;


namespace Veldetro.Core.Xml.MusicXml.Generator;

public class MusicXmlSource : LogicBase
{
    static List<MusicXmlSource> _elements = new ();
    static string? _elementTemplate;

    MusicXmlSource(IZContext context, string name, string content, string attrs) : base(context)
    {
        Name = name;
        
        // Interned as an element type, so properties elsewhere that reference this element share
        // the same data type object.
        DataType = MusicXmlDataType.GetType(name, true);
        // Each chunk ending in "</ul>" holds one list of child elements, which yields zero or more
        // properties.
        var props = content
            .Split("</ul>")
            .SelectMany(s =>
            {
                var parts = s.Split("<ul>");
                // The last ">"-separated fragment before the chunk's final "<ul>" is the list's
                // heading text, which GetReps reads for a repetition phrase; a chunk with no
                // "<ul>" gives an empty string and so null.
                var repStr1 = parts.Length >= 2 ? parts[^2].Split(">").Last().Trim() : "";
                var reps = GetReps(repStr1);
                
                // Items whose link text starts with an escaped "<" name child elements: the
                // element is the link's last path segment, the property name is the text after
                // "&lt;" up to the next "&".
                var sub = s.Split("<li>").Where(li => li.Contains("/\">&lt;"))
                    .Select(li =>
                    {
                        var parts = li.Split("/\">&lt;");
                        var element = parts[0].Split("/").Last().Trim();
                        var prop = parts[1].Split("&").First().Trim();
                        // An item's own repetition wins; otherwise it inherits the list's, except
                        // zero-or-more lists give Optional, because such a list is replaced by
                        // Children below.
                        var repetition = GetReps(li) 
                                 ?? (reps == MusicXmlRepetition.ZeroOrMoreTimes
                                     ? MusicXmlRepetition.Optional
                                     : reps);

                        // Adds unseen element names and rewrites elements.json at once, which
                        // grows the list GenerateElements is iterating over.
                        if (!ElementList.Contains(element))
                        {
                            ElementList.Add(element);
                            File.WriteAllText(Path.Join(OutDir, "Src", "elements.json"), ZJson.SerializeObject(ElementList));
                        }
                        // If neither the item nor the list gives a repetition, GetValueOrDefault
                        // yields the enum's default value.
                        return new MusicXmlProperty(prop, MusicXmlDataType.GetType(element, true))
                        {
                            Repetition = repetition.GetValueOrDefault(),
                            Purpose = MusicXmlPurpose.Content
                        };
                    })
                    .ToList();
                // A zero-or-more list becomes one Children property typed as the MXml element,
                // whose Names carry each item's element name; the individual items are dropped.
                if (reps == MusicXmlRepetition.ZeroOrMoreTimes)
                    return new List<MusicXmlProperty>
                    {
                        new ("Children", MusicXmlDataType.GetType("MXml", true))
                        {
                            PropertyName = "Children",
                            Names = sub.Select(p => p.Name).ToList(),
                            Repetition = MusicXmlRepetition.ZeroOrMoreTimes,
                            Purpose = MusicXmlPurpose.Content
                        }
                    };
                return sub;
            })
            .Distinct()
            .ToList();
        // With no child elements, a linked data type means the element holds text, exposed as
        // Value under the name "#text"; "Always empty." means no content; anything else fails the
        // parse.
        if (!props.Any())
        {
            if (content.Split("data-types/").Length > 1)
            {
                var dataType = content.Split("data-types/")[1].Split("/").First();
                props.Add(new MusicXmlProperty("#text", MusicXmlDataType.GetType(dataType))
                {
                    PropertyName = "Value", 
                    Repetition = MusicXmlRepetition.Required,
                    Purpose = MusicXmlPurpose.Content,
                });
            }
            else if (!content.Contains("Always empty."))
            {
                throw new ParseMusicXmlException(Context, content);
            }
        }

        // Skip(2) drops the text before the first row and the first row itself; cells are then
        // name, data-type link, a required column read as "Yes", and a description kept for
        // ApiDocs.
        var atts = attrs
            .Split("<tr>").Skip(2).Where(s => s.Contains("<td>")).Select(s =>
            {
                var p = s.Split("<td>");
                var name = p[0].Split("</th>")[0].Split(">").Last().Trim();
                var dataType = p[1].Split("href=\"../../data-types/")[1].Split("/")[0];
                var repetition = p[2].Contains("Yes") ? MusicXmlRepetition.Required : MusicXmlRepetition.Optional;
                var comment = p[3].Split("</td").First();

                return new MusicXmlProperty(name, MusicXmlDataType.GetType(dataType))
                {
                    Purpose = MusicXmlPurpose.Attribute,
                    Repetition = repetition,
                    Comment = string.IsNullOrWhiteSpace(comment) ? null : comment,
                };
            })
            .ToList();

        // Union and Distinct use MusicXmlProperty equality, so content and attribute with the same
        // name both stay because their Purpose differs; blank names are dropped.
        var propertyList = props.Union(atts).Where(p => !string.IsNullOrWhiteSpace(p.Name)).Distinct().ToList();
        Properties = propertyList;
    }

    public string Name { get; }

    public List<MusicXmlProperty> Properties { get; }

    public bool IsValid => Properties.Any();

    /// <summary>
    /// Relative to the working directory; MusicXmlDataType caches its pages under the same folder.
    /// </summary>
    internal static string OutDir => Path.Combine("..", "..", "..", "..", "TuneXml", nameof(MusicXml));
    
    /// <summary>
    /// Read once and kept; WriteToFile fills its {{CLASS_NAME}}, {{BASE_CLASS}} and {{PROPERTIES}}
    /// placeholders.
    /// </summary>
    static string ElementTemplate => _elementTemplate ??= File.ReadAllText(Path.Join(OutDir, "Src", "element.txt"));

    public MusicXmlDataType DataType { get; }
    
    /// <summary>
    /// Case-insensitive, checked in order, so text with "or more" is ZeroOrMoreTimes even if it
    /// also says "required" or "optional"; returns null when no phrase matches.
    /// </summary>
    MusicXmlRepetition? GetReps(string style)
    {
        style = style.ToLower();
        if (style.Contains("or more"))
            return MusicXmlRepetition.ZeroOrMoreTimes;
        if (style.Contains("required"))
            return MusicXmlRepetition.Required;
        if (style.Contains("optional"))
            return MusicXmlRepetition.Optional;

        return null;
    }

    async Task WriteToFile()
    {
        var className = Name.Replace("-", "_").ToTitleCase();
        var fp = Path.Join(OutDir, "Generated", $"{className}.cs");
        var baseClass = "MXml";
        var indent = "    ";
        
        var seen = new HashSet<string>();
        var props = new List<string>();
        foreach (var p in Properties)
        {
            var what = p.Purpose == MusicXmlPurpose.Attribute ? "Attribute" : "Content";
            var names = p.Names.Distinct().ToList();
            var attrs = $"[MusicXml{what}(\"{string.Join("\", \"", names)}\")]";
            var name = p.PropertyName;
            // Content properties come before attributes in Properties, so a clash like content
            // "type" and attribute "type" yields Type and TypeAttribute.
            if (seen.Contains(name))
                name += "Attribute";
            
            seen.Add(name);

            var dataType = await p.DataType.GetDataTypeString();
            var assign = "";
            // Optional becomes nullable, Required gets a "default!" initializer, and
            // ZeroOrMoreTimes becomes a List initialized empty.
            if (p.Repetition == MusicXmlRepetition.Optional)
                dataType = dataType + "?";
            else if (p.Repetition == MusicXmlRepetition.Required)
                assign = $" = default!;";
            else if (p.Repetition == MusicXmlRepetition.ZeroOrMoreTimes)
            {
                assign = $" = new List<{dataType}>();";
                dataType = $"List<{dataType}>";
            }

            if (!string.IsNullOrWhiteSpace(p.Comment))
            {
                // Double quotes become single quotes so the description stays a valid string
                // literal.
                attrs += $"\n{indent}[ApiDocs(\"{p.Comment.Replace("\"", "'")}\")]";
            }
            var decl = $"public {dataType} {name} {{ get; set; }}{assign}";
            props.Add($"{indent}{attrs}\n{indent}{decl}");
        }
        
        await File.WriteAllTextAsync(fp, ElementTemplate.Replace("{{CLASS_NAME}}", className)
            .Replace("{{BASE_CLASS}}", baseClass).Replace("{{PROPERTIES}}", string.Join("\n\n", props)));
    }
    
    public static async Task<MusicXmlSource?> ForElementName(IZContext context, string name)
    {
        // Element pages are cached in their own folder, apart from the data-type pages.
        var cacheFn = Path.Combine(OutDir, "Src", "elements", $"{name}.html");
        if (!File.Exists(cacheFn))
        {
            using var client = new HttpClient();
            try
            {
                var s = await client.GetStringAsync($"https://www.w3.org/2021/06/musicxml40/musicxml-reference/elements/{name}/");
                await File.WriteAllTextAsync(cacheFn, s);
            }
            catch (Exception ex)
            {
                ZContexts.Error(context.Log, ex, "Element {name}", name);
            }
        }
        
        var content = await File.ReadAllTextAsync(cacheFn);

        // The page must have at least two h2 headings, the first with an id starting "content" and
        // the second "attributes"; text before the first and after a third is ignored.
        var parts = content.Split("<h2 id=\"");
        if (parts.Length < 3 || !parts[1].StartsWith("content") || !parts[2].StartsWith("attributes"))
            throw new ParseMusicXmlException(context, $"{name} has no content/attributes");

        return new MusicXmlSource(context, name, parts[1], parts[2]);
    }

    public static List<string> ElementList { get; private set; } = new ();
    
    public static async Task<List<MusicXmlSource>> GenerateElements(IZContext context)
    {
        // A null deserialization result starts from an empty list.
        ElementList = ZJson.DeserializeObject<List<string>>(context, 
               await File.ReadAllTextAsync(Path.Join(OutDir, "Src", "elements.json"))) 
           ?? new List<string>();        
        _elements = new List<MusicXmlSource>();

        // Count is re-read each pass, so elements appended while parsing are parsed too.
        for (var i = 0; i < ElementList.Count; i++)
        {
            var element = await ForElementName(context, ElementList[i]);
            _elements.Add(element); 
        }
        
        // Files are deleted only after every element parsed, so a parse exception leaves the
        // existing generated files in place.
        foreach (var f in new DirectoryInfo(Path.Join(OutDir, "Generated")).GetFiles())
            f.Delete();
        
        foreach (var e in _elements)
            await e.WriteToFile();

        return _elements;
    }
}
