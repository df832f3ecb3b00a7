/*
 * Describes ScoreVersionGrant to the type map. The object descriptor registers the type under the
 * name ScoreVersionGrant, with input name ScoreVersionGrantInput, and its constructor builds and
 * loads one property descriptor per exposed member. Each property descriptor casts the target to
 * ScoreVersionGrant before reading, and UploadId also writes through RequireReference.
 */
namespace Veldetro.Core.Types.Objects {
    public class ScoreVersionGrantObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor {
        /// <summary>
        /// The two false flags and the byte 0 go straight to the base. The properties are loaded in
        /// the listed order, each built with the same type map passed in here.
        /// </summary>
        public ScoreVersionGrantObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "ScoreVersionGrant", "ScoreVersionGrantInput", typeof(Veldetro.Core.Songs.Scores.ScoreVersionGrant), false, false, (byte)0) {
            LoadProperty(new ScoreVersionGrantObjectDescriptor_UploadId_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_Url_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_UploadMethod_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_UploadContentType_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_UploadContentLength_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_ExpiresAt_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new ScoreVersionGrantObjectDescriptor_Context_Property(typeMap));
        }
    }
    /// <summary>
    /// Settable string descriptor for UploadId, with a null default, an empty string set and no
    /// ignore flags.
    /// </summary>
    public class ScoreVersionGrantObjectDescriptor_UploadId_Property : IZ.Core.Api.Types.ZPropertyDescriptor {
        public ScoreVersionGrantObjectDescriptor_UploadId_Property(IZ.Core.Api.IZTypeMap typeMap) : base(typeMap, "UploadId", "uploadId", typeof(string), (object)null, new System.Collections.Generic.HashSet<string>(), (IZ.Core.Data.Attributes.IApiAuthorize)null, false) {
            IsSettable = true;
        }
        public override object GetValue(object o) {
            return ((o as Veldetro.Core.Songs.Scores.ScoreVersionGrant) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreVersionGrant", (object)o.GetType()))).UploadId;
        }
        /// <summary>
        /// A non-ScoreVersionGrant target throws NullReferenceException naming its type; otherwise
        /// val passes through RequireReference&lt;string&gt; before being stored.
        /// </summary>
        public override void SetValue(object o, object val) {
            ((o as Veldetro.Core.Songs.Scores.ScoreVersionGrant) ?? throw new System.NullReferenceException(string.Format("{0} is not a ScoreVersionGrant", (object)o.GetType()))).UploadId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "UploadId");
        }
    }
}
