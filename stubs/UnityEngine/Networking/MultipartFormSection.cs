// Stand-in for UnityEngine.Networking's multipart form sections: named parts of a multipart/form-data body.
using System.Text;

namespace UnityEngine.Networking
{
    public interface IMultipartFormSection
    {
        string sectionName { get; }

        byte[] sectionData { get; }

        string fileName { get; }

        string contentType { get; }
    }

    public class MultipartFormDataSection : IMultipartFormSection
    {
        public MultipartFormDataSection(string name, string data) : this(name, Encoding.UTF8.GetBytes(data ?? ""), null)
        {
        }

        /// <summary>
        /// Null or empty data is accepted here, also through the string overload, whereas Unity
        /// throws ArgumentException for a section without body data.
        /// </summary>
        public MultipartFormDataSection(string name, byte[] data, string contentType = null)
        {
            sectionName = name;
            sectionData = data;
            this.contentType = contentType;
        }

        public string sectionName { get; }

        public byte[] sectionData { get; }

        public string fileName => null;

        public string contentType { get; }
    }

    public class MultipartFormFileSection : IMultipartFormSection
    {
        public MultipartFormFileSection(string fieldName, string data, Encoding dataEncoding, string fileName)
        {
            var encoding = dataEncoding ?? Encoding.UTF8;
            sectionName = fieldName;
            sectionData = encoding.GetBytes(data ?? "");
            this.fileName = string.IsNullOrEmpty(fileName) ? "file.txt" : fileName;
            contentType = "text/plain; charset=" + encoding.WebName;
        }

        public MultipartFormFileSection(string fieldName, byte[] data, string fileName, string contentType)
        {
            sectionName = fieldName;
            sectionData = data;
            this.fileName = string.IsNullOrEmpty(fileName) ? "file.dat" : fileName;
            this.contentType = string.IsNullOrEmpty(contentType) ? "application/octet-stream" : contentType;
        }

        public string sectionName { get; }

        public byte[] sectionData { get; }

        public string fileName { get; }

        public string contentType { get; }
    }
}
