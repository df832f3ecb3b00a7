/*
 * Maps the optional string PdfOffer.FileId under "fileId". GetValue and SetValue both cast the
 * target to PdfOffer and throw NullReferenceException for any other type.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_FileId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_FileId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FileId", "fileId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.FileId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // A val that isn't a string, for instance a Guid, sets FileId to null rather than
            // failing.
            input.FileId = val as string;
            
        }
    }
}
