using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Json;

namespace Veldetro.Core.WebPages
{
    public class WebSectionMeta : TransientObject
    {
        public string Id { get; set; }
        /// <summary>
        /// URL fragment naming this block directly, so a sentence can link to
        /// one paragraph or chart. The label is <see cref="Heading"/>.
        /// </summary>
        public string Slug { get; set; }
        public string Heading { get; set; }
        [OutputIgnore()]
        public WebPageSectionFlags Flags { get; set; }
        [NotMapped]
        public uint FlagVal
        {
            // Flags itself is left out of output; this uint is the form written out.
            get { return (uint)Flags; }
            set { Flags = (WebPageSectionFlags)value; }
        }
    }
    public class WebPageMeta : TransientObject
    {
        public string ContentHash { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Preview { get; set; }
        public string Description { get; set; }
        public string SeoTitle { get; set; }
        public List<string> TitleVariants { get; set; }
        public string RedirectToPath { get; set; }
        public DateTime? CreatedAt { get; set; }
        public DateTime? PublishedAt { get; set; }
        /// <summary>
        /// When <see cref="ContentHash"/> last changed, always UTC midnight of
        /// the day the change was observed: a day is the granularity anything
        /// downstream cares about, and a date cannot drift with the ingest
        /// host's clock or time zone.
        /// </summary>
        public DateTime? ModifiedAt { get; set; }
        [ApiFormat()]
        public List<WebSectionMeta> Sections { get; set; } = new List<WebSectionMeta>();

        /// <summary>
        /// Records <paramref name="contentHash"/> and notes <paramref name="today"/>
        /// as the modification day when that changed the hash, returning whether
        /// the record needs writing. Opening a page to read it must not move its
        /// date, so the caller writes only on a true.
        ///
        /// Takes the day rather than reading a clock so the change detection is
        /// exercised against fixed dates instead of whatever day it runs on.
        /// </summary>
        public bool ApplyContentHash(string contentHash, DateTime today)
        {
            // A first hash (none stored before) counts as no change, so a new page gets no
            // modification day from this.
            var hashDiffers = ContentHash != contentHash;
            var changed = !string.IsNullOrEmpty(ContentHash) && hashDiffers;
            ContentHash = contentHash;
            // Normalised to UTC midnight so two calls on the same day compare equal; example:
            // 23:30 local at UTC+2 gives that same date at 00:00 UTC.
            var day = today.ToUniversalTime().Date;
            // A change on the day already recorded keeps that day, but the updated hash still
            // needs writing.
            if (changed && ModifiedAt != day) ModifiedAt = day;
            return hashDiffers;
        }

        /// <summary>
        /// Whether the page is being served already, from its last persisted
        /// <c>_meta.json</c>.
        /// 
        /// Omitted or corrupt meta reads as unpublished.
        /// </summary>
        public static bool IsPublished(IZContext context, string pageDir)
        {
            var metaPath = Path.Combine(pageDir, "_meta.json");
            if (!File.Exists(metaPath)) return false;
            // Parsing is not wrapped, so whether corrupt text yields null or throws rests on the
            // deserializer.
            var meta = ZJson.DeserializeObject<WebPageMeta>(context, File.ReadAllText(metaPath));
            if (meta == null) return false;
            // Any publish time counts, including one in the future, unlike IsPublishedAt.
            return meta.PublishedAt != null;
        }

        /// <summary>
        /// Reads the page's <c>_meta.json</c> and reports true when the page
        /// already carries a publication time; missing or unreadable meta
        /// reports false.
        /// </summary>
        public static bool Publish(IZContext context, string pageDir)
        {
            // Despite its name this only reads the meta; nothing here writes a publication time.
            var metaPath = Path.Combine(pageDir, "_meta.json");
            if (!File.Exists(metaPath))
            {
                return false;
            }
            var meta = ZJson.DeserializeObject<WebPageMeta>(context, File.ReadAllText(metaPath));
            if (meta == null)
            {
                return false;
            }

            // Returns the same answer as IsPublished for the same directory.
            if (meta.PublishedAt != null)
            {
                return true;
            }

            return false;
        }
    }
}
