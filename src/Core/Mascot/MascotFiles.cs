/*
 * Reads the mascot catalog and the canonical config from the mascot folder of the asset storage
 * and returns both texts with their hashes for the editor. LoadEditorPayload calls Read for each
 * file and hashes each text with Sha256. Read maps the relative name to an asset path and throws
 * NotFoundZException when no file is there.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Core.Mascot
{
    /// <summary>
    /// The mascot's files in the asset directory: the catalog of slots, skins, palettes and
    /// animations, and the canonical config.
    /// </summary>
    public static class MascotFiles
    {
        public const string Dir = "mascot";
        public const string CatalogJsonFn = "catalog.json";
        public const string ConfigJsonFn = "config.json";

        public static MascotEditorPayload LoadEditorPayload(IZContext context)
        {
            // The catalog is read first, so a missing catalog throws before the config is looked
            // at.
            string catalog = Read(context, CatalogJsonFn);
            string config = Read(context, ConfigJsonFn);
            return new MascotEditorPayload
            {
                Context = context,
                CatalogJson = catalog,
                ConfigJson = config,
                CatalogSha256 = Sha256(catalog),
                ConfigSha256 = Sha256(config),
            };
        }

        private static string Read(IZContext context, string fileName)
        {
            // Path.Combine uses the platform separator, so this is "mascot/catalog.json" on Unix.
            string path = context.App.Storage.Assets.GetAssetPath(Path.Combine(Dir, fileName));
            if (!File.Exists(path)) throw new NotFoundZException(context, $"No mascot file {Dir}/{fileName}");
            return File.ReadAllText(path);
        }

        /// <summary>
        /// This is the same computation as MascotHash.Sha256, so both give equal hashes for the
        /// same text: 64 lower-case hex characters over the UTF-8 bytes.
        /// </summary>
        private static string Sha256(string text) =>
            Convert.ToHexStringLower(SHA256.HashData(Encoding.UTF8.GetBytes(text)));
    }
}
