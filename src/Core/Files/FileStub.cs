/*
 * Carries one file's path, title, caption and contents from a DataFileContent into the data layer,
 * keyed by its file id. UpdateDataModel asks the stored DataFile to create a version, raises
 * public preview files to public-read access, and saves the seed only if either step changed
 * something.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IZ.Core.Contexts;
using IZ.Core.Data.Seeds;
using IZ.Core.Data;

namespace Veldetro.Core.Files
{
    public class FileStub : DataStubId<DataFile>
    {
        public string FilePath { get; }
        public string Title { get; }
        public string Caption { get; }
        public byte[] Contents { get; }

        internal IReadOnlyCollection<FileVersionChecksum> Earlier { get; set; }

        internal bool ReleasedElsewhere { get; set; }

        public FileStub(DataFileContent dfc) : base(dfc.FileId)
        {
            FilePath = dfc.FilePath;
            Title = dfc.Title;
            Caption = dfc.Caption;
            Contents = dfc.Contents;
        }

        protected override async Task UpdateDataModel(IZContext context, DataFile dbData, bool isInsert)
        {
            // A non-null result from TryCreateVersion counts as a change.
            var changed = dbData.TryCreateVersion(FilePath, Title, Caption, Contents, Earlier, ReleasedElsewhere) != null;

            // Public preview files are always publicly readable.
            if (FileSeed.IsPublicPreview(ItemId) && dbData.Access < DataFileAccess.PublicRead)
            {
                dbData.Access = DataFileAccess.PublicRead;
                changed = true;
            }

            if (changed)
                await context.Data.SaveSeedAsync();
        }
    }
}
