// Stand-in for the program's server: the store of users' compositions, in memory.
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using IZ.Core.Auth;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Exceptions;
using IZ.Core.Json;
using IZ.Core.Utils;
using Veldetro.Core.Songs;
using Veldetro.Core.Songs.Composition;
using Veldetro.Core.Songs.Scores;
using Veldetro.Core.Users;
using Veldetro.Core.Xml.MusicXml;

namespace Veldetro.Server
{
    /// <summary>
    /// Each composition keeps its revisions, one a save, owned by the user who made it. A save
    /// made against an older revision is a conflict, a save sent again (same save id) a replay.
    /// Exports are MusicXML, built by the program's composition builder and score writer.
    /// </summary>
    public class CompositionStore : ICompositionStore
    {
        private class Entry
        {
            public string OwnerId { get; set; }
            public string LastSaveId { get; set; }
            public bool Finalized { get; set; }
            public List<(string Title, string EventsJson)> Revisions { get; } = new List<(string, string)>();
        }

        private readonly Dictionary<string, Entry> _entries = new Dictionary<string, Entry>();
        private readonly IZContext _context;

        public CompositionStore(IZContext context)
        {
            _context = context;
        }

        public Task<CompositionSaved> Read(TuneUser user, string scoreId, uint? revision)
        {
            lock (_entries)
            {
                Entry entry = Owned(user, scoreId);
                uint number = revision ?? (uint)entry.Revisions.Count;
                if (number < 1 || number > entry.Revisions.Count)
                {
                    throw new NotFoundZException(_context, $"No revision {number} of this composition");
                }
                return Task.FromResult(Answer(CompositionSaveKind.Saved, null, scoreId, number, entry));
            }
        }

        public Task<CompositionSaved> Save(TuneUser user, CompositionSaveArgs args)
        {
            lock (_entries)
            {
                if (args.Finalize && user.Role <= ZUserRole.Virtual)
                {
                    return Task.FromResult(Refusal(CompositionSaveKind.SignupRequired, "Sign up to keep this piece.", args));
                }
                if (args.Hash != null && args.Hash != args.EventsJson.ToChecksum())
                {
                    return Task.FromResult(Refusal(CompositionSaveKind.Reject, "The piece arrived damaged; save it again.", args));
                }
                string scoreId = args.ScoreId ?? ModelId.GenerateId();
                if (!_entries.TryGetValue(scoreId, out Entry entry))
                {
                    if (args.ScoreId != null)
                    {
                        throw new NotFoundZException(_context, SongsQuery.NotFoundMessage);
                    }
                    _entries[scoreId] = entry = new Entry { OwnerId = user.Id };
                }
                if (entry.OwnerId != user.Id)
                {
                    throw new NotFoundZException(_context, SongsQuery.NotFoundMessage);
                }
                if (args.SaveId != null && args.SaveId == entry.LastSaveId)
                {
                    return Task.FromResult(Answer(CompositionSaveKind.Replay, null, scoreId, (uint)entry.Revisions.Count, entry));
                }
                if ((args.ExpectedRevision ?? 0) != entry.Revisions.Count)
                {
                    return Task.FromResult(Answer(CompositionSaveKind.Conflict, "This piece was saved elsewhere meanwhile.", scoreId, (uint)entry.Revisions.Count, entry));
                }
                entry.Revisions.Add((args.Title, args.EventsJson));
                entry.LastSaveId = args.SaveId;
                entry.Finalized |= args.Finalize;
                return Task.FromResult(Answer(CompositionSaveKind.Saved, null, scoreId, (uint)entry.Revisions.Count, entry));
            }
        }

        public Task<CompositionExport> Export(TuneUser user, string scoreId, CompositionFormat format, uint revision)
        {
            (string Title, string EventsJson) saved;
            lock (_entries)
            {
                Entry entry = Owned(user, scoreId);
                if (revision < 1 || revision > entry.Revisions.Count)
                {
                    throw new NotFoundZException(_context, $"No revision {revision} of this composition");
                }
                saved = entry.Revisions[(int)revision - 1];
            }
            if (format != CompositionFormat.MusicXml)
            {
                throw new ParameterZException(_context, "This server exports MusicXML only");
            }
            var document = ZJson.DeserializeObject<CompositionDocument>(_context, saved.EventsJson) ?? new CompositionDocument();
            CompositionBuilt built = CompositionScoreBuilder.Build(_context, document.Events, document.Settings, document.TakeEnds);
            if (built.Refused != null || built.Score == null)
            {
                throw new ParameterZException(_context, built.Refused ?? "Nothing to export");
            }
            built.Score.Title = saved.Title;
            string fileName = CompositionNames.FileName(saved.Title, format);
            return Task.FromResult(new CompositionExport
            {
                Context = _context,
                FileName = fileName,
                ContentType = CompositionNames.ContentType(format),
                Disposition = CompositionNames.Disposition(fileName),
                CacheControl = CompositionNames.CacheControl,
                BodyBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(MusicXmlScoreWriter.Write(built.Score))),
            });
        }

        public Task<int> PruneExpired(DateTime now) => Task.FromResult(0);

        /// <summary>Drops one of the user's compositions; false when the user has none of that id.</summary>
        public bool Delete(TuneUser user, string scoreId)
        {
            lock (_entries)
            {
                return scoreId != null && _entries.TryGetValue(scoreId, out Entry entry) && entry.OwnerId == user?.Id && _entries.Remove(scoreId);
            }
        }

        private Entry Owned(TuneUser user, string scoreId) =>
            scoreId != null && _entries.TryGetValue(scoreId, out Entry entry) && entry.OwnerId == user?.Id
                ? entry
                : throw new NotFoundZException(_context, SongsQuery.NotFoundMessage);

        private CompositionSaved Answer(CompositionSaveKind kind, string reason, string scoreId, uint revision, Entry entry) => new CompositionSaved
        {
            Context = _context,
            Kind = kind.ToString(),
            Reason = reason,
            ScoreId = scoreId,
            Revision = revision,
            Title = revision > 0 ? entry.Revisions[(int)revision - 1].Title : null,
            EventsJson = revision > 0 ? entry.Revisions[(int)revision - 1].EventsJson : null,
        };

        private CompositionSaved Refusal(CompositionSaveKind kind, string reason, CompositionSaveArgs args) => new CompositionSaved
        {
            Context = _context,
            Kind = kind.ToString(),
            Reason = reason,
            ScoreId = args.ScoreId,
            Revision = args.ExpectedRevision ?? 0,
            Title = args.Title,
        };
    }
}
