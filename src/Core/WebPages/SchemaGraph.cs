/*
 * Converts schema.org items to and from a JSON-LD graph and renders the final payload. Items are
 * serialized and then read back as plain dictionaries and lists. Each entry is given a mainEntity
 * node and cleaned. Entries that lack required text are removed, and URL fields are made absolute.
 * Render joins a stored graph array and extra page items inside one @context/@graph envelope, and
 * fixes the stored part the same way. SeoTitles builds page titles and title variants.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Json;
using IZ.Core.Navigation;
using IZ.Core.Navigation.SchemaOrg;
using Veldetro.Core.Sitemap;

namespace Veldetro.Core.WebPages
{
    public static class SchemaGraph
    {
        public const string SchemaContext = "https://schema.org";
        public const string Empty = "{}";
        /// <summary>
        /// Written by AddMainEntity when serializing. Deserialize strips it and binds it back: a
        /// list becomes Questions, an object becomes MainEntity.
        /// </summary>
        const string MainEntityField = "mainEntity";

        // CreativeWork only.
        static readonly string[] CreativeWorkOnly = { "inLanguage", "isAccessibleForFree" };

        /// <summary>
        /// Every type check in this class expects objects read with these options to be
        /// Dictionary&lt;string, object&gt; and arrays to be List&lt;object&gt;.
        /// </summary>
        static readonly ZJsonSerializationOpts PlainValues = new ZJsonSerializationOpts { ObjectsAsDictionaries = true };

        /// <summary>
        /// Serializes the items, reads the text back as a plain tree, then decorates and cleans
        /// each entry by index before writing it out. If the text does not read back as a list of
        /// the same length, the fallback writes the original objects with no mainEntity, cleaning
        /// or URL rewriting.
        /// </summary>
        public static string Serialize(IEnumerable<SchemaItemJson> items, bool pretty = true)
        {
            var itemList = items.ToList();
            var list = itemList.Cast<object>().ToList();
            // Read back plainly before cleaning.
            if (!(ReadPlain(null, ZJson.SerializeObject(list, null)) is List<object> free) || free.Count != itemList.Count)
            {
                return pretty ? ZJson.PrettyPrintObject(list, null) : ZJson.SerializeObject(list, null);
            }
            for (var i = 0; i < itemList.Count; i++)
            {
                if (free[i] is Dictionary<string, object> entry)
                {
                    AddMainEntity(entry, itemList[i]);
                    free[i] = Clean(entry);
                }
            }
            MakeValid(free);
            return WritePlain(free, pretty);
        }

        /// <summary>
        /// Returns an empty list for non-array JSON. mainEntities holds one slot per entry, null
        /// when the entry has none, so slot i lines up with item i. If binding yields a different
        /// count, the items come back without questions or a main entity.
        /// </summary>
        public static List<SchemaItemJson> Deserialize(IZContext context, string json)
        {
            if (!(ReadPlain(context, json) is List<object> free))
            {
                return new List<SchemaItemJson>();
            }
            // Questions and MainEntity are read plainly and bound back.
            var mainEntities = new List<object>();
            foreach (var entry in free)
            {
                object mainEntity = null;
                if (entry is Dictionary<string, object> obj && obj.TryGetValue(MainEntityField, out mainEntity))
                {
                    obj.Remove(MainEntityField);
                }
                mainEntities.Add(mainEntity);
            }
            var items = ZJson.DeserializeObject<List<SchemaItemJson>>(context, WritePlain(free)) ?? new List<SchemaItemJson>();
            if (items.Count != mainEntities.Count)
            {
                return items;
            }
            for (var i = 0; i < items.Count; i++)
            {
                // Any other value, null included, leaves Questions and MainEntity as bound.
                if (mainEntities[i] is List<object> questions)
                {
                    items[i].Questions = ZJson.DeserializeObject<List<SchemaQuestionJson>>(context, WritePlain(questions));
                }
                else if (mainEntities[i] is Dictionary<string, object> mainEntity)
                {
                    items[i].MainEntity = ZJson.DeserializeObject<SchemaIdJson>(context, WritePlain(mainEntity));
                }
            }
            return items;
        }

        static object ReadPlain(IZContext context, string json)
        {
            return ZJson.DeserializeObject<object>(context, json, PlainValues);
        }

        /// <summary>
        /// Nulls are kept, so a key with a null value survives a round trip.
        /// </summary>
        static string WritePlain(object value, bool pretty = false)
        {
            return ZJson.SerializeObject(value, new ZJsonSerializationOpts { PrettyPrint = pretty, IgnoreNull = false });
        }

        /// <summary>
        /// Entries that already serialized a mainEntity are left alone. Non-empty Questions win
        /// over MainEntity. The chosen value is converted to plain form so that Clean and the URL
        /// walk can reach inside it.
        /// </summary>
        static void AddMainEntity(Dictionary<string, object> obj, SchemaItemJson item)
        {
            if (obj.ContainsKey(MainEntityField))
            {
                return;
            }
            object source = (item.Questions != null && item.Questions.Count > 0) ? (object)item.Questions.Cast<object>().ToList() : item.MainEntity;
            if (source == null)
            {
                return;
            }
            var node = ReadPlain(null, ZJson.SerializeObject(source, null));
            if (node != null)
            {
                obj[MainEntityField] = node;
            }
        }

        static object Clean(object node)
        {
            if (node is Dictionary<string, object> obj)
            {
                // Drops empty lists, and the CreativeWork-only properties from any other type.
                var isCreativeWork = obj.TryGetValue("@type", out var type) && type is string typeName && Seed.SchemaDeriver.CreativeWorkTypes.Contains(typeName);
                var cleaned = new Dictionary<string, object>();
                foreach (var pair in obj)
                {
                    if (pair.Value is List<object> empty && empty.Count == 0)
                    {
                        continue;
                    }
                    if (!isCreativeWork && CreativeWorkOnly.Contains(pair.Key))
                    {
                        continue;
                    }
                    cleaned[pair.Key] = Clean(pair.Value);
                }
                return cleaned;
            }
            if (node is List<object> list)
            {
                return list.Select(Clean).ToList();
            }
            return node;
        }

        /// <summary>
        /// Each source adds its array body without the brackets: first the stored graph after
        /// Valid, then the extra items serialized compactly. A blank or non-array source adds
        /// nothing. With no bodies at all, the result is {}.
        /// </summary>
        public static string Render(string storedGraphJson, IEnumerable<SchemaItemJson> extra = null)
        {
            var items = new List<string>();
            var stored = Inner(Valid(storedGraphJson));
            if (stored.Length > 0)
            {
                items.Add(stored);
            }
            var page = (extra != null ? extra.ToList() : null) ?? new List<SchemaItemJson>();
            if (page.Count > 0)
            {
                var json = Inner(Serialize(page, pretty: false));
                if (json.Length > 0)
                {
                    items.Add(json);
                }
            }
            if (items.Count <= 0)
            {
                return Empty;
            }

            var envelope = ZJson.SerializeObject(new Dictionary<string, object>
            {
                { "@context", SchemaContext },
                { "@graph", new List<object>() },
            }, null);
            // The only ']' in the envelope closes the empty @graph array, so the joined bodies
            // land inside it. Example: bodies {A} and {B} give @graph [{A},{B}].
            var close = envelope.LastIndexOf(']');
            return envelope.Substring(0, close) + string.Join(",", items) + envelope.Substring(close);
        }

        public static string RenderFor(ISiteContent content, IEnumerable<SchemaItemJson> extra = null)
        {
            // Stored schema JSON is passed on as-is, and Render still fixes it. Other content has
            // its items serialized. Null content contributes only the extra items.
            string storedGraph = content is IHaveSchemaJson withSchema ? withSchema.SchemaJson : (content != null ? Serialize(content.GetSchemaItems(), pretty: false) : null);
            return Render(storedGraph, extra);
        }

        // Fields whose string values are URLs. Google rejects a graph whose URLs are relative. A fragment is left
        // alone: it names a place inside the page.
        public static readonly string[] UrlFields = { "@id", "url", "image", "thumbnailUrl", "contentUrl", "embedUrl", "item", "logo", "screenshot", "urlTemplate" };

        // A value that starts with a URI scheme.
        static readonly Regex HasScheme = new Regex(@"^[A-Za-z][A-Za-z0-9+.-]*:");

        // Text fields a type must carry to stay in the graph.
        static readonly Dictionary<string, string[]> RequiredText = new Dictionary<string, string[]>
        {
            { "Course", new[] { "name", "description" } },
        };

        /// <summary>
        /// The value must not be null. Blank values, fragments, blank-node ids starting with _: and
        /// values with a scheme such as mailto: are returned untouched, not trimmed. A value
        /// starting with // gets https: prefixed. Any other text goes trimmed to
        /// Seed.SchemaDeriver.Url.
        /// </summary>
        public static string Absolute(string value)
        {
            var trimmed = value.Trim();
            if (trimmed.Length == 0 || trimmed[0] == '#' || trimmed.StartsWith("_:", System.StringComparison.Ordinal) || HasScheme.IsMatch(trimmed))
            {
                return value;
            }
            if (trimmed.StartsWith("//", System.StringComparison.Ordinal))
            {
                return "https:" + trimmed;
            }
            return Seed.SchemaDeriver.Url(trimmed);
        }

        /// <summary>
        /// Lists, in document order, each URL-field string that Absolute would change, without
        /// rewriting anything.
        /// </summary>
        public static List<string> RelativeUrls(string json)
        {
            var relative = new List<string>();
            if (!string.IsNullOrWhiteSpace(json))
            {
                AbsoluteUrls(ReadPlain(null, json), false, relative);
            }
            return relative;
        }

        // The schema properties that are an image by their own definition, whatever the field name: thumbnailUrl is
        // an ImageObject, while contentUrl and url also locate a video.
        public static List<string> ImageUrls(string json)
        {
            var found = new List<string>();
            if (!string.IsNullOrWhiteSpace(json))
            {
                CollectImages(ReadPlain(null, json), false, found);
            }
            return found;
        }

        // The same image may be the logo and the Organization's image; gather every occurrence and let the caller dedupe.
        static void CollectImages(object node, bool imageValued, List<string> found)
        {
            // imageValued marks a value reached through an image field. Example: for image
            // {"@type":"ImageObject","url":"a.png","caption":"x"}, the object is entered with
            // true, so a.png is collected, while caption is reached with false and skipped.
            // Numbers, booleans and nulls are ignored.
            switch (node)
            {
                case string value when !imageValued:
                    return; // an incidental URL is not an image, even inside an object that has another image
                case string value:
                    found.Add(value);
                    return;
                case Dictionary<string, object> obj:
                    foreach (var kvp in obj)
                    {
                        bool isImage = ImageFields.Contains(kvp.Key) || (imageValued && (kvp.Key == "url" || kvp.Key == "contentUrl"));
                        CollectImages(kvp.Value, isImage, found);
                    }
                    return;
                case List<object> list:
                    foreach (var item in list)
                    {
                        CollectImages(item, imageValued, found);
                    }
                    return;
            }
        }

        /// <summary>
        /// Blank or non-array text comes back as given. Other text is rewritten only when MakeValid
        /// changed something, so a graph that needs no change keeps its original formatting.
        /// </summary>
        static string Valid(string storedGraphJson)
        {
            if (string.IsNullOrWhiteSpace(storedGraphJson))
            {
                return storedGraphJson;
            }
            if (!(ReadPlain(null, storedGraphJson) is List<object> free))
            {
                return storedGraphJson;
            }
            return MakeValid(free) ? WritePlain(free) : storedGraphJson;
        }

        // True when the graph changed.
        static bool MakeValid(List<object> graph)
        {
            // Only top-level entries are checked for required text.
            var before = graph.Count;
            graph.RemoveAll(LacksRequiredText);
            var changed = graph.Count != before;
            foreach (var item in graph)
            {
                // Rewrite mode: relative is null, so changed URLs are written back into the tree.
                changed |= AbsoluteUrls(item, false, null);
            }
            return changed;
        }

        static bool LacksRequiredText(object node)
        {
            if (node is Dictionary<string, object> obj
                && obj.TryGetValue("@type", out var type)
                && type is string typeName
                && RequiredText.TryGetValue(typeName, out var required))
            {
                // A field counts as missing when it is absent, not a string, or blank after
                // trimming. Example: a Course with a name but a description of spaces is removed.
                return required.Any(field => obj.TryGetValue(field, out var value) ? !(value is string text && text.Trim().Length > 0) : true);
            }
            return false;
        }

        /// <summary>
        /// One walk serves two modes. With a list, it only records the original values. With null,
        /// it writes the absolute values in place. Returns whether any value differed. A string
        /// under a URL field is handled directly, while a list or object under one is descended
        /// with urlValued set.
        /// </summary>
        static bool AbsoluteUrls(object node, bool urlValued, List<string> relative)
        {
            bool changed = false;
            if (node is Dictionary<string, object> obj)
            {
                foreach (var key in obj.Keys.ToList())
                {
                    bool isUrl = UrlFields.Contains(key);
                    if (isUrl && obj[key] is string value)
                    {
                        string absolute = Absolute(value);
                        if (absolute != value)
                        {
                            // A scratch walk collects what would change; only the stored copy gets the write.
                            if (relative != null) { relative.Add(value); } else { obj[key] = absolute; }
                            changed = true;
                        }
                        continue;
                    }
                    // An object reached with true ignores the flag and judges its own keys.
                    changed |= AbsoluteUrls(obj[key], isUrl, relative);
                }
                return changed;
            }
            if (node is List<object> list)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    // urlValued rides along a URL list, so each URL in it is made absolute too.
                    if (urlValued && list[i] is string value)
                    {
                        string absolute = Absolute(value);
                        if (absolute != value)
                        {
                            if (relative != null) { relative.Add(value); } else { list[i] = absolute; }
                            changed = true;
                        }
                        continue;
                    }
                    changed |= AbsoluteUrls(list[i], false, relative);
                }
            }
            return changed;
        }

        /// <summary>
        /// Returns the trimmed text between the outer brackets of an array, or empty for anything
        /// else; [] and [ ] give empty, so an empty graph adds nothing.
        /// </summary>
        static string Inner(string json)
        {
            var trimmed = (json ?? string.Empty).Trim();
            if (trimmed.Length < 2 || trimmed[0] != '[' || trimmed[trimmed.Length - 1] != ']')
            {
                return string.Empty;
            }
            return trimmed.Substring(1, trimmed.Length - 2).Trim();
        }

        static readonly string[] ImageFields = { "image", "thumbnailUrl", "logo", "screenshot" };
    }

    public static partial class SeoTitles
    {
        public const int MaxLength = 60;

        /// <summary>
        /// A non-blank SEO title wins after trimming. Otherwise each non-blank ancestor that is not
        /// already in the growing title is added by CreateTitle, in the order given. If the result
        /// still equals the title, the product name is appended after " | ".
        /// </summary>
        public static string Compose(string title, IEnumerable<string> ancestors, string seoTitle)
        {
            if (!string.IsNullOrWhiteSpace(seoTitle))
            {
                return seoTitle.Trim();
            }
            string result = title;
            if (ancestors != null)
            {
                foreach (string ancestor in ancestors)
                {
                    if (!string.IsNullOrWhiteSpace(ancestor) && !result.Contains(ancestor)) { result = CurrentPage<TuneSitePage, TuneDeepLink, TuneSitemap>.CreateTitle(result, ancestor); }
                }
            }
            if (result == title) { result = result + " | " + ZEnv.ProductName; }
            return result;
        }

        /// <summary>
        /// Returns null for a blank keyword, an empty title-cased keyword, or a control that
        /// already starts with the keyword, ignoring case. The default candidate pairs the keyword
        /// with the product name. The 3 counts the " — " separator: a 20-character keyword and a
        /// 30-character title (53) give "keyword — title", unless the keyword contains the title.
        /// Returns null if the candidate equals the control.
        /// </summary>
        public static string Challenger(string control, string title, string primaryKeyword)
        {
            if (string.IsNullOrWhiteSpace(primaryKeyword)) { return null; }
            string target = TitleCase(primaryKeyword.Trim());
            if (target.Length <= 0 || control.StartsWith(target, System.StringComparison.OrdinalIgnoreCase)) { return null; }
            string candidate = Clamp(target + " | " + ZEnv.ProductName, MaxLength);
            if (!target.Contains(title) && target.Length + title.Length + 3 <= MaxLength) { candidate = Clamp(target + " — " + title, MaxLength); }
            return string.Equals(candidate, control, System.StringComparison.Ordinal) ? null : candidate;
        }

        // The longest variant that the summary contains.
        public static string MatchVariant(string summary, IEnumerable<string> variants)
        {
            // Ordinal match; on equal length the earlier variant stays.
            if (string.IsNullOrEmpty(summary)) { return null; }
            string best = null;
            foreach (string variant in variants)
            {
                if (!string.IsNullOrEmpty(variant) && summary.Contains(variant, System.StringComparison.Ordinal) && (best == null || variant.Length > best.Length)) { best = variant; }
            }
            return best;
        }

        // The document's chosen variants when it chose at least two.
        // Otherwise the control and the Challenger, or none when there is no Challenger.
        public static List<string> PlanVariants(string title, IEnumerable<string> ancestors, string seoTitle, IEnumerable<string> titleVariants, string primaryKeyword)
        {
            // Blank entries are dropped and the rest trimmed and deduplicated, so entries that
            // differ only by spaces count once. A single chosen variant is ignored.
            var chosen = titleVariants?.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim()).Distinct().ToList();
            if (chosen != null && chosen.Count >= 2) { return chosen; }
            string control = Compose(title, ancestors, seoTitle);
            string challenger = Challenger(control, title, primaryKeyword);
            return challenger != null ? new List<string> { control, challenger } : null;
        }

        /// <summary>
        /// Trailing spaces, pipes, dashes and em dashes are trimmed after the cut, so the result
        /// can be shorter than max.
        /// </summary>
        static string Clamp(string text, int max)
        {
            if (text.Length > max)
            {
                return text.Substring(0, max).TrimEnd(' ', '|', '—', '-');
            }
            return text;
        }
    }
}
