using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using IZ.Core.Contexts;
using IZ.Core.Exceptions;

namespace Veldetro.Core.Xml.MusicXml;

/// <summary>Unpacking compressed scores - a .mxl is a zip whose container.xml names the
/// score document.</summary>
/// <remarks><para>
/// A zip is two nested parsers - the container and then the document inside it - so it is
/// the easiest of the formats to attack: a few hundred kilobytes can expand to gigabytes
/// (a zip bomb), and a crafted entry name can reach outside the archive ("zip slip"). The
/// score document is read through a capped copy, and an entry whose name climbs out or is
/// rooted is refused.
/// </para><para>
/// The number of entries and the lengths they claim are checked before anything is read.
/// A compressed entry's stored length is what the file claims, so the bytes themselves are
/// counted as they are written too.
/// </para></remarks>
public static class MxlArchive
{
    /// <summary>The most entries an archive may hold.</summary>
    public const int MaxEntries = 200;

    /// <summary>The most bytes the entries may claim in total, and the most the score
    /// document may expand to.</summary>
    public const long MaxExpandedBytes = 50L * 1024 * 1024;

    /// <summary>The uncompressed score document, in bytes.</summary>
    public static byte[] Extract(IZContext context, byte[] bytes)
    {
        // The stream owns the caller's buffer read-only; disposing the archive also disposes the
        // stream.
        using var stream = new MemoryStream(bytes, writable: false);
        using var archive = new ZipArchive(stream, ZipArchiveMode.Read, leaveOpen: false);

        if (archive.Entries.Count > MaxEntries)
            throw new ParameterZException(context, archive.Entries.Count + " entries, over the " + MaxEntries + " cap");

        var claimed = 0L;
        // Each Length is what the entry header claims, so this only screens before reading; the
        // copy loop below counts the real bytes.
        foreach (var entry in archive.Entries) claimed += entry.Length;   // what the entries claim
        if (claimed > MaxExpandedBytes)
            throw new ParameterZException(context, claimed + " bytes expanded, over the " + MaxExpandedBytes + " cap");

        ZipArchiveEntry? document = null;
        // GetEntry matches names case-sensitively, so only these two spellings of the folder are
        // tried.
        var container = archive.GetEntry("META-INF/container.xml") ?? archive.GetEntry("meta-inf/container.xml");
        if (container != null)
        {
            var root = ReadContainerRoot(context, container);
            // Once a container exists, its rootfile must exist; there is no fallback to guessing.
            document = archive.GetEntry(root)
                       ?? throw new ParameterZException(context, "container.xml names a missing rootfile: " + root);
        }
        // Without a container, take the first file entry in archive order outside META-INF ending
        // in .xml or .musicxml. Directory entries have an empty Name.
        document ??= archive.Entries.FirstOrDefault(e =>
            !string.IsNullOrEmpty(e.Name) && !e.FullName.StartsWith("META-INF", StringComparison.OrdinalIgnoreCase)
                                          && (e.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase)
                                              || e.FullName.EndsWith(".musicxml", StringComparison.OrdinalIgnoreCase)))
            ?? throw new ParameterZException(context, "no score document in the container");

        // Any ".." in the name is refused, even inside a file name such as "a..b.xml". Only the
        // chosen document is checked.
        if (document.FullName.IndexOf("..", StringComparison.Ordinal) >= 0
            || Path.IsPathRooted(document.FullName.Replace('/', Path.DirectorySeparatorChar)))
            throw new ParameterZException(context, "entry escapes the container: " + document.FullName);

        using var entryStream = document.Open();
        using var output = new MemoryStream();
        var buffer = new byte[81920];
        int read;
        // With the 50 MiB cap (52,428,800 bytes), a document of exactly that size passes; the
        // chunk that would add one more byte throws, so the buffer never exceeds the cap.
        while ((read = entryStream.Read(buffer, 0, buffer.Length)) > 0)
        {
            if (output.Length + read <= MaxExpandedBytes) output.Write(buffer, 0, read);
            else throw new ParameterZException(context, "the score expands past the " + MaxExpandedBytes + " byte cap");
        }
        return output.ToArray();
    }

    /// <summary>The full-path attribute of the first rootfile element.</summary>
    static string ReadContainerRoot(IZContext context, ZipArchiveEntry container)
    {
        using var stream = container.Open();
        // The container is XML too, so it is read with the same limits as the score.
        using var reader = XmlReader.Create(stream, MusicXmlLimits.XmlSettings());
        while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element
                && string.Equals(reader.LocalName, "rootfile", StringComparison.OrdinalIgnoreCase))
            {
                var path = reader.GetAttribute("full-path");
                if (!string.IsNullOrEmpty(path)) return path;
            }
        throw new ParameterZException(context, "container.xml has no rootfile");
    }
}
