/*
 * Gives the type map read and write access to PdfOffer.FileVersionId. It is a string whose
 * descriptor is built with the final argument true, like FileId and DesignId.
 */
namespace Veldetro.Core.Types.Objects
{
    public class PdfOfferObjectDescriptor_FileVersionId_Property : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public PdfOfferObjectDescriptor_FileVersionId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "FileVersionId", "fileVersionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            this.IsSettable = true;
        }

        public override object? GetValue(object o)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            
            return input.FileVersionId;
        }

        public override void SetValue(object o, object? val)
        {
            var input = o as Veldetro.Core.WebPages.PdfOffer ?? throw new System.NullReferenceException($"{o.GetType()} is not a {nameof(Veldetro.Core.WebPages.PdfOffer)}");
            // Null or non-string values become null here. Only a string reaches FileVersionId
            // unchanged.
            input.FileVersionId = val as string;
            
        }
    }
}
