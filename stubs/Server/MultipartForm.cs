// Stand-in for the program's server: the parts of a multipart/form-data body.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Veldetro.Server
{
    /// <summary>
    /// The parts of a multipart/form-data body by their form name, as bytes.
    /// </summary>
    public static class MultipartForm
    {
        private static readonly Regex Boundary = new Regex("boundary=\"?([^\";]+)\"?", RegexOptions.IgnoreCase);
        private static readonly Regex PartName = new Regex("[;:]\\s*name=\"?([^\";\r\n]*)\"?", RegexOptions.IgnoreCase);

        public static Dictionary<string, byte[]> Read(string contentType, byte[] body)
        {
            Match b = Boundary.Match(contentType);
            if (!b.Success)
            {
                throw new InvalidDataException("The form names no boundary");
            }
            byte[] delimiter = Encoding.ASCII.GetBytes("--" + b.Groups[1].Value);
            var parts = new Dictionary<string, byte[]>(StringComparer.Ordinal);
            int at = IndexOf(body, delimiter, 0);
            while (at >= 0)
            {
                int start = at + delimiter.Length;
                if (start + 1 < body.Length && body[start] == '-' && body[start + 1] == '-')
                {
                    break;
                }
                int next = IndexOf(body, delimiter, start);
                if (next < 0)
                {
                    break;
                }
                int headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headersEnd > 0 && headersEnd < next)
                {
                    string headers = Encoding.UTF8.GetString(body, start, headersEnd - start);
                    int contentStart = headersEnd + 4;
                    int contentEnd = next - 2 >= contentStart && body[next - 2] == '\r' ? next - 2 : next;
                    Match name = PartName.Match(headers);
                    if (name.Success)
                    {
                        parts[name.Groups[1].Value] = body.AsSpan(contentStart, contentEnd - contentStart).ToArray();
                    }
                }
                at = next;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] find, int from)
        {
            int i = data.AsSpan(from).IndexOf(find);
            return i < 0 ? -1 : from + i;
        }
    }
}
