using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;
using IZ.Core;
using IZ.Core.Contexts;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages.Generators
{
    /// One generated site page: the values a file's folder and its _meta.json hold, as a C#
    /// literal.
    public class GeneratedWebPage
    {
        /// <summary>
        /// Must be non-blank and at most 200 characters; it names the page folder and prefixes
        /// every section id as "Id#slug".
        /// </summary>
        public string Id { get; set; }
        public string Title { get; set; }

        /// _meta.json, `seoTitle`. Null on every page that is the same as its title.
        public string SeoTitle { get; set; }

        /// A page that is not written in files, only pointed at: a relative path, without a
        /// leading "/". A redirect stub carries no sections, keywords or relationships.
        [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
        public string RedirectToPath { get; set; }

        /// <summary>
        /// Limited to 160 characters by Validate and written verbatim to _preview.txt.
        /// </summary>
        public string Preview { get; set; }
        /// <summary>
        /// Must hold at least one entry unless the page is a redirect, which must hold none.
        /// </summary>
        public List<string> Keywords { get; set; } = new List<string>();
        public List<GeneratedSection> Sections { get; set; } = new List<GeneratedSection>();

        /// anchor text -> target page ids.
        public Dictionary<string, List<string>> Relationships { get; set; } = new Dictionary<string, List<string>>();

        /// The page in the shape the add-on's API serves it.
        public WebPageDocument ToDocument()
        {
            Validate();

            var document = new WebPageDocument
            {
                PageId = Id,
                Title = Title,
                Preview = Preview,
                SeoTitle = SeoTitle,
                RedirectToPath = RedirectToPath,

                Keywords = Keywords.ToList()
            };

            // Order is the list index. The first section never gets a heading, and an empty
            // heading also becomes null; bodies are trimmed the same way Write trims them.
            for (int i = 0; i < Sections.Count; i++)
            {
                var section = Sections[i];
                var piece = new WebPageDocumentSection
                {
                    SectionId = Id + "#" + section.Slug,
                    Slug = section.Slug,
                    Order = i,
                    Heading = i == 0 || string.IsNullOrEmpty(section.Heading) ? null : section.Heading,
                    Body = section.Body.Trim()
                };

                if (section.Diagram != null)
                {
                    piece.Diagram = WebPageDocumentDiagram.FromMeta(section.Diagram);
                }

                document.Sections.Add(piece);
            }

            // Flattens anchor text -> targets into one entry per target: {"scales": ["a", "b"]}
            // gives two entries headed "scales". A null list counts as empty, empty targets are
            // skipped and a null anchor becomes an empty heading.
            foreach (var kv in Relationships)
            {
                foreach (var target in kv.Value ?? new List<string>())
                {
                    if (string.IsNullOrEmpty(target)) continue;
                    document.Relationships.Add(new WebPageDocumentRelated
                    {
                        Heading = kv.Key ?? "",
                        OtherId = target
                    });
                }
            }

            document.Sort();

            return document;
        }

        public override string ToString()
        {
            return string.Format("<{0} {1} sections />", Id, Sections.Count);
        }

        /// A section's file: its order prefix, its slug, and a `_kind` suffix with its extension.
        private static readonly Regex SectionAsset = new Regex(@"^(\d+)-(.+?)(_[a-z]+\.(?:json|png|jpg|jpeg|webp))$");

        /// Writes this page where WebPageContentLoader reads it.
        ///
        /// A page already on disk is never overwritten unless force is true. When it is,
        /// `createdAt` and the other dates are carried over from the old _meta.json.
        public bool Write(IZContext context, string webPagesDir, bool force = false)
        {
            Validate();

            var dir = Path.Combine(webPagesDir, Id);
            var metaFile = Path.Combine(dir, "_meta.json");

            // Without force, an existing page is left untouched and false reports that nothing was
            // written; the meta file's presence is the only test.
            var exists = File.Exists(metaFile);
            if (exists && !force)
            {
                return false;
            }

            Directory.CreateDirectory(dir);

            WebPageMeta previous = null;
            if (exists)
            {
                try
                {
                    // If this fails, previous stays null, so CreatedAt restarts at now and every
                    // section's flags fall back to the default.
                    previous = ZJson.DeserializeObject<WebPageMeta>(context, File.ReadAllText(metaFile));
                }
                catch (Exception e)
                {
                    // A corrupt _meta.json is repaired wholesale: its dates and flags start over.
                    ZContexts.Warning(context.Log, e, "[PAGES] {id}: unreadable {file}; dates and flags start over", Id, "_meta.json");
                }

                // Old markdown carries the old order prefixes and slugs; deleting it keeps removed
                // or reordered sections from lingering beside the new files. Files whose names
                // start with "_" are kept.
                foreach (var path in Directory.GetFiles(dir, "*.md").Where(f => !Path.GetFileName(f).StartsWith("_")))
                {
                    File.Delete(path);
                }

                // Diagrams are rewritten from Diagram below. Deleting them before
                // MoveSectionAssets also keeps them from being renamed, since their names would
                // match SectionAsset.
                foreach (var path in Directory.GetFiles(dir, "*_diagram.json"))
                {
                    File.Delete(path);
                }

                // Files of sections the page still has follow them to their new order prefix.
                MoveSectionAssets(dir);
            }

            for (int i = 0; i < Sections.Count; i++)
            {
                var section = Sections[i];
                // The index is padded to two digits: section 3 with slug "scales" becomes
                // "03-scales"; from index 100 on, the prefix has three digits.
                var stem = string.Format("{0:00}-{1}", i, section.Slug);
                File.WriteAllText(Path.Combine(dir, stem + ".md"), section.Body.Trim() + "\n");

                if (section.Diagram != null)
                {
                    File.WriteAllText(Path.Combine(dir, stem + "_diagram.json"),
                        ZJson.PrettyPrintObject(section.Diagram));
                }
            }

            // A redirect has no preview or keywords of its own.
            if (RedirectToPath == null)
            {
                File.WriteAllText(Path.Combine(dir, "_preview.txt"), Preview);
                // One keyword per line, ending with a newline.
                File.WriteAllText(Path.Combine(dir, "_keywords.txt"), string.Join("\n", Keywords) + "\n");
            }

            // Dates, subtitle and description come only from the old meta, with CreatedAt falling
            // back to ZEnv.Now. The page's own SeoTitle wins over the old one. Flags are matched
            // by slug, so a renamed section starts with default flags.
            var meta = new WebPageMeta
            {
                Context = context,

                Title = Title,
                Preview = Preview,
                PublishedAt = previous?.PublishedAt,
                CreatedAt = previous?.CreatedAt ?? ZEnv.Now,
                ContentHash = previous?.ContentHash,
                ModifiedAt = previous?.ModifiedAt,
                Subtitle = previous?.Subtitle,
                Description = previous?.Description,

                SeoTitle = SeoTitle ?? previous?.SeoTitle,
                RedirectToPath = RedirectToPath,

                Sections = Sections.Select(s => new WebSectionMeta
                {
                    Context = context,
                    Id = Id + "#" + s.Slug,
                    Slug = s.Slug,
                    Heading = s.Heading,
                    Flags = previous?.Sections.FirstOrDefault(p => p.Slug == s.Slug)?.Flags ?? default(WebPageSectionFlags)
                }).ToList()
            };

            // Written last: its existence is what later Write calls and WriteRelationships check.
            File.WriteAllText(metaFile, ZJson.PrettyPrintObject(meta));

            return true;
        }

        /// <summary>
        /// Renames each file SectionAsset recognises to the current index of its slug. The pattern
        /// splits "05-scales_image.png" into "05", "scales" and "_image.png"; the slug is taken
        /// lazily, so "05-a_b_image.png" gives slug "a_b", because the kind part cannot contain an
        /// underscore.
        /// </summary>
        private void MoveSectionAssets(string dir)
        {
            var wanted = new Dictionary<string, int>(StringComparer.Ordinal);
            for (int i = 0; i < Sections.Count; i++)
            {
                wanted[Sections[i].Slug] = i;
            }

            foreach (var file in Directory.GetFiles(dir))
            {
                var m = SectionAsset.Match(Path.GetFileName(file));
                if (!m.Success)
                {
                    continue;
                }

                int index;
                // Assets of slugs the page no longer has keep their old names.
                if (!wanted.TryGetValue(m.Groups[2].Value, out index))
                {
                    continue;
                }

                // "05-scales_image.png" with scales now at index 2 becomes "02-scales_image.png";
                // a file already named that way is skipped.
                var renamed = string.Format("{0:00}-{1}{2}", index, m.Groups[2].Value, m.Groups[3].Value);
                if (Path.GetFileName(file) == renamed)
                {
                    continue;
                }

                var target = Path.Combine(dir, renamed);

                // File.Move does not overwrite, so a file already at the new name is removed first
                // and the moved asset takes its place.
                if (File.Exists(target))
                {
                    File.Delete(target);
                }

                File.Move(file, target);
            }
        }

        /// Writes _relationships.json beside the page's _meta.json, unless the page is not
        /// written yet, the file is already there, or there is nothing to write.
        public bool WriteRelationships(string webPagesDir)
        {
            var dir = Path.Combine(webPagesDir, Id);

            if (!File.Exists(Path.Combine(dir, "_meta.json")))
            {
                return false;
            }

            var path = Path.Combine(dir, "_relationships.json");
            // An existing _relationships.json is never replaced, even after a forced Write.
            if (File.Exists(path))
            {
                return false;
            }

            if (!Relationships.Any(r => r.Value.Any()))
            {
                return false;
            }

            // Anchors whose target list is empty are left out of the file.
            var written = Relationships
                .Where(r => r.Value.Any())
                .ToDictionary(r => r.Key, r => r.Value);

            File.WriteAllText(path, ZJson.PrettyPrintObject(written));

            return true;
        }

        private void Validate()
        {
            // Limits: id non-blank and up to 200 characters, title and SEO title up to 128,
            // preview up to 160.
            if (string.IsNullOrWhiteSpace(Id) || Id.Length > 200)
            {
                throw new ArgumentException("Bad generated page id '" + Id + "'");
            }

            if (Title.Length > 128)
            {
                throw new ArgumentException(string.Format("{0}: title '{1}' is over {2} chars", Id, Title, 128));
            }

            if (SeoTitle != null && SeoTitle.Length > 128)
            {
                throw new ArgumentException(string.Format("{0}: seoTitle '{1}' is over {2} chars", Id, SeoTitle, 128));
            }

            if (Preview.Length > 160)
            {
                throw new ArgumentException(string.Format("{0}: preview is {1} chars, max {2}", Id, Preview.Length, 160));
            }

            // A redirect must point to a relative path other than its own id and carry no content;
            // it returns early, so the keyword and section checks below do not apply.
            if (RedirectToPath != null)
            {
                if (string.IsNullOrWhiteSpace(RedirectToPath) || RedirectToPath.StartsWith("/") || RedirectToPath == Id)
                {
                    throw new ArgumentException(Id + ": bad redirect target '" + RedirectToPath + "'");
                }

                if (Sections.Any() || Keywords.Any() || Relationships.Any(r => r.Value.Any()))
                {
                    throw new ArgumentException(Id + ": a redirect stub carries no sections, keywords or relationships");
                }

                return;
            }

            if (!Keywords.Any())
            {
                throw new ArgumentException(Id + ": a generated page must carry a keyword target");
            }

            if (!Sections.Any())
            {
                throw new ArgumentException(Id + ": no sections");
            }

            foreach (var s in Sections)
            {
                // Headings may have up to 55 characters and bodies up to 3999, and no "#" may
                // follow a line break in a body.
                if (s.Heading.Length > 55)
                {
                    throw new ArgumentException(string.Format("{0}: heading '{1}' is over {2} chars", Id, s.Heading, 55));
                }

                if (s.Body.Length >= 4000)
                {
                    throw new ArgumentException(string.Format("{0}#{1}: body is {2} chars, max {3}", Id, s.Slug, s.Body.Length, 4000));
                }

                if (s.Body.Contains("\n#"))
                {
                    throw new ArgumentException(Id + "#" + s.Slug + ": a body may not contain a markdown heading");
                }

                if (WebPageSection.IsActionSection(s.Slug) && s.Diagram != null)
                {
                    throw new ArgumentException(Id + "#" + s.Slug + ": an action section cannot also carry a diagram");
                }
            }

            // Slugs are compared with default string equality, so "Scales" and "scales" count as
            // different; every repeated slug is listed in the message.
            var duplicates = Sections.GroupBy(s => s.Slug).Where(g => g.Count() > 1).Select(g => g.Key).ToList();
            if (duplicates.Any())
            {
                throw new ArgumentException(Id + ": duplicate section slugs " + string.Join(", ", duplicates));
            }
        }
    }
}
