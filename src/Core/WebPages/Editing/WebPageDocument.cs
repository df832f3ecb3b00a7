/*
 * Merges an edited web page document with its stored version so that an edit cannot drop or change
 * protected section content. Apply copies page-level data from the stored document and pairs
 * sections by id. It restores media, actions and flags on protected sections, re-adding any the
 * edit left out, then renumbers sections and gives new ones slugs and ids. SplitOversized breaks
 * one section's body into several sections and records their slugs in a caller-supplied set. The
 * private clone helpers build fresh section, action and extension lists rather than handing stored
 * lists to the edited document.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Veldetro.Core.WebPages.Editing
{
    public class WebPageDocumentFinding
    {
        public Veldetro.Core.WebPages.Authoring.ProseSeverity Severity { get; set; }
        public string Category { get; set; }
        public string Message { get; set; }
        public bool BlocksSave { get; set; }
        public bool BlocksPublish { get; set; }

        /// <summary>
        /// Renders the severity upper-cased, then the category and message, as in "SEVERITY
        /// Category: Message".
        /// </summary>
        public override string ToString()
        {
            return Severity.ToString().ToUpperInvariant() + " " + Category + ": " + Message;
        }
    }

    public static class WebPageDocumentProtection
    {
        /// <summary>
        /// A section counts as protected if it has a diagram or video (by id or object), any
        /// action, a slug or id that WebPageSection.IsActionSection accepts, or any of three
        /// FlagVal bits set. A null section is never protected.
        /// </summary>
        public static bool IsProtected(WebPageDocumentSection section)
        {
            if (section == null)
            {
                return false;
            }

            if (!string.IsNullOrEmpty(section.DiagramId) || section.Diagram != null)
            {
                return true;
            }

            if (!string.IsNullOrEmpty(section.VideoId) || section.Video != null)
            {
                return true;
            }

            if (section.Actions != null && section.Actions.Count > 0)
            {
                return true;
            }

            if (WebPageSection.IsActionSection(section.Slug ?? "") ||
                WebPageSection.IsActionSection(section.SectionId ?? ""))
            {
                return true;
            }

            // Each mask tests one bit, so setting any one of the three bits is enough.
            var f = section.FlagVal;
            return (f & 0x20000000u) != 0u ||
                   (f & 0x40000000u) != 0u ||
                   (f & 0x10000000u) != 0u;
        }

        /// <summary>
        /// Edits incoming in place, using basis as the stored copy; a null basis means there is
        /// nothing to restore, and incoming is still normalised and renumbered.
        /// </summary>
        public static void Apply(WebPageDocument incoming, WebPageDocument basis)
        {
            if (incoming == null)
            {
                return;
            }

            // Strips whitespace and then surrounding slashes, so " /docs/intro/ " becomes
            // "docs/intro"; section ids below are prefixed with this value.
            incoming.PageId = (incoming.PageId ?? "").Trim().Trim('/');
            incoming.SchemaVersion = 1u;
            // These come only from the stored document, so with no basis they are cleared rather
            // than kept from the edit.
            incoming.RedirectToPath = basis?.RedirectToPath;
            incoming.Book = basis?.Book;
            if (basis != null)
            {
                // Keyword, ancestor, breadcrumb and relationship lists are replaced by copies of
                // the stored lists, so edits to them are discarded.
                incoming.Keywords = new List<string>(basis.Keywords);
                incoming.Ancestors = new List<string>(basis.Ancestors);
                incoming.BreadcrumbPaths = basis.BreadcrumbPaths?.ToList();
                incoming.Relationships = CloneRelated(basis.Relationships);
                incoming.Extensions = RestoreExtensions(incoming.Extensions, basis.Extensions);
                // Stored provenance wins unless it is null; a stored lesson fills in only when the
                // edit has none.
                incoming.Provenance = basis.Provenance ?? incoming.Provenance;
                if (incoming.Lesson == null && basis.Lesson != null)
                {
                    incoming.Lesson = basis.Lesson;
                }
            }

            // Maps each non-empty id to its first section in the edit; a later section reusing
            // that id is not indexed and is treated as a duplicate further down.
            var incomingById =
                new Dictionary<string, WebPageDocumentSection>(StringComparer.Ordinal);
            foreach (var s in incoming.Sections)
            {
                if (!string.IsNullOrEmpty(s.SectionId) && !incomingById.ContainsKey(s.SectionId))
                {
                    incomingById[s.SectionId] = s;
                }
            }

            if (basis != null)
            {
                foreach (var original in basis.Sections)
                {
                    // An unprotected stored section that was deleted in the edit stays deleted; if
                    // kept, only its id, slug and stored extensions are pinned.
                    if (!IsProtected(original))
                    {
                        if (incomingById.TryGetValue(original.SectionId, out var keep))
                        {
                            KeepIdentity(keep, original);
                        }

                        continue;
                    }

                    // A protected section missing from the edit is added back as a copy, so
                    // protected content cannot be removed this way.
                    if (!incomingById.TryGetValue(original.SectionId, out var current))
                    {
                        incoming.Sections.Add(CloneSection(original));
                        continue;
                    }

                    RestoreProtected(current, original);
                }
            }

            // Orders by the edit's Order values, with ordinal id as tie-break, before the
            // positions are renumbered.
            incoming.Sections = incoming.Sections.OrderBy(s => s.Order)
                .ThenBy(s => s.SectionId ?? "", StringComparer.Ordinal)
                .ToList();

            // Ids of stored sections decide which edited sections keep their identity unchanged.
            var existingIds = new HashSet<string>(
                (basis?.Sections ?? new List<WebPageDocumentSection>()).Select(s => s.SectionId), StringComparer.Ordinal);
            // Slugs held by surviving stored sections are reserved first, so a new section can
            // never claim one of them.
            var keptSlugs = new HashSet<string>(StringComparer.Ordinal);
            foreach (var s in incoming.Sections)
            {
                if (string.IsNullOrEmpty(s.Slug))
                {
                    continue;
                }

                if (existingIds.Contains(s.SectionId ?? "") && IsFirstWithId(s, incomingById))
                {
                    keptSlugs.Add(s.Slug);
                }
            }

            var order = 0;
            foreach (var s in incoming.Sections)
            {
                // Positions are reassigned from zero in sorted order, so orders 2, 5 and 9 become
                // 0, 1 and 2, including for sections that skip the rest of the loop.
                s.Order = order++;
                var preexisting = !string.IsNullOrEmpty(s.SectionId) && existingIds.Contains(s.SectionId) &&
                                  IsFirstWithId(s, incomingById);
                // A section carrying a stored id without being that id's first holder is treated
                // like a new section and gets a fresh id.
                var duplicate = !preexisting && !string.IsNullOrEmpty(s.SectionId) && existingIds.Contains(s.SectionId);
                if (preexisting)
                {
                    continue;
                }

                // The section at position 0 keeps whatever slug it has, even an empty one; later
                // sections with no slug or a reserved slug get a unique one from their heading or
                // current slug.
                if (s.Order > 0)
                {
                    if (string.IsNullOrEmpty(s.Slug) || keptSlugs.Contains(s.Slug))
                    {
                        s.Slug = WebPageSectionSlug.Unique(
                            string.IsNullOrEmpty(s.Slug) ? WebPageSectionSlug.FromHeading(s.Heading) : s.Slug,
                            keptSlugs);
                    }
                }

                if (!string.IsNullOrEmpty(s.Slug))
                {
                    keptSlugs.Add(s.Slug);
                }

                // A new section whose id is empty, repeats a stored section's id, or is not
                // prefixed with this page's id and "#", gets an id built from the page id and its
                // slug. With an empty slug the id is built from "" instead.
                if (duplicate || string.IsNullOrEmpty(s.SectionId) ||
                    !s.SectionId.StartsWith(incoming.PageId + "#", StringComparison.Ordinal))
                {
                    s.SectionId = WebPageSectionSlug.SectionId(incoming.PageId, s.Slug ?? "");
                }
            }

            incoming.Sort();
        }

        /// <summary>
        /// Returns the section itself when its body yields at most one piece. Otherwise the first
        /// piece keeps a copy of the original section, and each later piece becomes a plain section
        /// with only a heading and body. Every new slug is added to taken, so repeated calls with
        /// the same set stay unique.
        /// </summary>
        public static List<WebPageDocumentSection> SplitOversized(WebPageDocumentSection section, string pageId,
            ICollection<string> taken)
        {
            var pieces = WebPageRewriteDraft.SplitSections(section.Body ?? "");
            if (pieces.Count <= 1)
            {
                return new List<WebPageDocumentSection> {section};
            }

            var result = new List<WebPageDocumentSection>();
            for (var i = 0; i < pieces.Count; i++)
            {
                var piece = pieces[i];
                var heading = "";
                var body = piece;
                // A piece starting with "#" has its first line used as heading: "## Setup\nInstall
                // it" gives heading "Setup" and body "Install it", while "# Title" with no newline
                // gives an empty body.
                if (piece.StartsWith("#", StringComparison.Ordinal))
                {
                    var nl = piece.IndexOf('\n');
                    heading = (nl < 0 ? piece : piece.Substring(0, nl)).TrimStart('#').Trim();
                    body = nl < 0 ? "" : piece.Substring(nl + 1).Trim();
                }

                if (i == 0)
                {
                    // The first piece keeps the original id, media and actions; its heading is
                    // filled from the piece only when the original had none.
                    var first = CloneSection(section);
                    if (string.IsNullOrEmpty(first.Heading) && heading.Length > 0)
                    {
                        first.Heading = heading;
                    }

                    first.Body = body;
                    result.Add(first);
                    continue;
                }

                var slug = WebPageSectionSlug.Unique(WebPageSectionSlug.FromHeading(heading), taken);
                taken.Add(slug);
                result.Add(new WebPageDocumentSection
                {
                    SectionId = WebPageSectionSlug.SectionId(pageId, slug),
                    Slug = slug,
                    Order = section.Order + i,
                    Heading = heading,
                    Body = body
                });
            }

            return result;
        }

        /// <summary>
        /// True when the id is not indexed, such as a section re-added from the stored copy, or
        /// when this exact object is the indexed one; a null id is looked up as "".
        /// </summary>
        private static bool IsFirstWithId(WebPageDocumentSection s,
            Dictionary<string, WebPageDocumentSection> byId)
        {
            return !byId.TryGetValue(s.SectionId ?? "", out var first) || ReferenceEquals(first, s);
        }

        /// <summary>
        /// Pins the stored id and slug, and merges extensions with stored keys taking precedence.
        /// </summary>
        private static void KeepIdentity(WebPageDocumentSection current, WebPageDocumentSection original)
        {
            current.SectionId = original.SectionId;
            current.Slug = original.Slug;
            current.Extensions = RestoreExtensions(current.Extensions, original.Extensions);
        }

        private static void RestoreProtected(WebPageDocumentSection current, WebPageDocumentSection original)
        {
            // The diagram caption is read before the stored diagram replaces it, since it is the
            // only diagram detail an edit may change; heading and body stay as edited.
            var editedCaption = current.Diagram?.Caption;
            KeepIdentity(current, original);
            current.DiagramId = original.DiagramId;
            current.VideoId = original.VideoId;
            current.Diagram = WithCaption(original.Diagram, editedCaption);
            current.Video = original.Video;
            current.VideoAssetId = original.VideoAssetId;
            current.PosterAssetId = original.PosterAssetId;
            current.CaptionsAssetId = original.CaptionsAssetId;
            current.PreviewImageFileId = original.PreviewImageFileId;
            current.PreviewImageFileVersionId = original.PreviewImageFileVersionId;
            current.PreviewImageAlt = original.PreviewImageAlt;
            current.Classes = original.Classes;
            current.FlagVal = original.FlagVal;
            // Actions are copied so the merged section does not share action objects with the
            // stored one.
            current.Actions = original.Actions.Select(CloneAction).ToList();
        }

        /// <summary>
        /// Returns the stored diagram unchanged when there is none or the caption is blank or
        /// equal; otherwise builds a new diagram, leaving the stored one untouched.
        /// </summary>
        private static WebPageDocumentDiagram WithCaption(WebPageDocumentDiagram original, string caption)
        {
            if (original == null || string.IsNullOrWhiteSpace(caption) || caption == original.Caption)
            {
                return original;
            }

            return new WebPageDocumentDiagram
            {
                DiagramId = original.DiagramId,
                Title = original.Title,
                Caption = caption,
                Key = original.Key,
                KeySig = original.KeySig,
                Styles = new List<string>(original.Styles),
                Notes = original.Notes
            };
        }

        /// <summary>
        /// Actions and extensions go into new lists; the diagram, video and other fields are
        /// assigned as they stand.
        /// </summary>
        private static WebPageDocumentSection CloneSection(WebPageDocumentSection s)
        {
            return new WebPageDocumentSection
            {
                SectionId = s.SectionId,
                Slug = s.Slug,
                Order = s.Order,
                Heading = s.Heading,
                Body = s.Body,
                Classes = s.Classes,
                FlagVal = s.FlagVal,
                PreviewImageFileId = s.PreviewImageFileId,
                PreviewImageFileVersionId = s.PreviewImageFileVersionId,
                PreviewImageAlt = s.PreviewImageAlt,
                DiagramId = s.DiagramId,
                VideoId = s.VideoId,
                Diagram = s.Diagram,
                Video = s.Video,
                VideoAssetId = s.VideoAssetId,
                PosterAssetId = s.PosterAssetId,
                CaptionsAssetId = s.CaptionsAssetId,
                Actions = s.Actions.Select(CloneAction).ToList(),
                Extensions = CloneExtensions(s.Extensions)
            };
        }

        private static WebPageDocumentAction CloneAction(WebPageDocumentAction a)
        {
            return new WebPageDocumentAction
            {
                ActionId = a.ActionId,
                Order = a.Order,
                Title = a.Title,
                Url = a.Url,
                ActionType = a.ActionType,
                Preview = a.Preview,
                FlagVal = a.FlagVal,
                CoinCost = a.CoinCost,
                FileId = a.FileId,
                FileVersionId = a.FileVersionId,
                DesignId = a.DesignId,
                PageCount = a.PageCount
            };
        }

        private static List<WebPageDocumentRelated> CloneRelated(List<WebPageDocumentRelated> src)
        {
            return src.Select(r => new WebPageDocumentRelated { Heading = r.Heading, OtherId = r.OtherId }).ToList();
        }

        private static List<WebPageDocumentExtension> CloneExtensions(List<WebPageDocumentExtension> src)
        {
            return src.Select(e => new WebPageDocumentExtension { Key = e.Key, Payload = e.Payload }).ToList();
        }

        /// <summary>
        /// Stored entries come first and win on key clashes; edited entries add only new keys.
        /// Empty keys are dropped, and within either list the first entry for a key is kept. Stored
        /// [a:1] with edited [a:2, b:3] gives [a:1, b:3]; a null list counts as empty.
        /// </summary>
        private static List<WebPageDocumentExtension> RestoreExtensions(
            List<WebPageDocumentExtension> incoming,
            List<WebPageDocumentExtension> basis)
        {
            var protectedItems = basis ?? new List<WebPageDocumentExtension>();
            var incomingItems = incoming ?? new List<WebPageDocumentExtension>();
            var merged = new List<WebPageDocumentExtension>();
            var keys = new HashSet<string>(StringComparer.Ordinal);
            foreach (var item in protectedItems)
            {
                if (!string.IsNullOrEmpty(item.Key) && keys.Add(item.Key))
                {
                    merged.Add(new WebPageDocumentExtension { Key = item.Key, Payload = item.Payload });
                }
            }

            foreach (var item in incomingItems)
            {
                if (!string.IsNullOrEmpty(item.Key) && keys.Add(item.Key))
                {
                    merged.Add(new WebPageDocumentExtension { Key = item.Key, Payload = item.Payload });
                }
            }

            return merged;
        }
    }
}
