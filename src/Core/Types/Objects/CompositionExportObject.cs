/*
 * Describes CompositionExport to the IZ API type system. The object descriptor registers ten
 * property descriptors against the same IZTypeMap, and the FileName descriptor accesses its member
 * by casting the untyped object to CompositionExport. A failed cast throws NullReferenceException
 * that names the runtime type. FileName can be set, and writes go through
 * ZTypeDescriptor.RequireReference with the property name.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
    public class CompositionExportObjectDescriptor : ZObjectDescriptor {
        /// <summary>
        /// The base receives "CompositionExport" and "CompositionExportInput", the
        /// CompositionExport type, two false flags and a zero byte. No method descriptors are
        /// loaded, only properties in this order.
        /// </summary>
        public CompositionExportObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "CompositionExport", "CompositionExportInput", typeof(CompositionExport), false, false, (byte)0) {
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_FileName_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_ContentType_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_Disposition_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_CacheControl_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_BodyBase64_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty((ZPropertyDescriptor)new CompositionExportObjectDescriptor_Context_Property(typeMap));
        }
    }
    public class CompositionExportObjectDescriptor_FileName_Property : ZPropertyDescriptor {
        /// <summary>
        /// A settable String with a null default, an empty name set, no authorization and false as
        /// the final flag.
        /// </summary>
        public CompositionExportObjectDescriptor_FileName_Property(IZTypeMap typeMap) : base(typeMap, "FileName", "fileName", typeof(String), (Object)null, new HashSet<string>(), (IApiAuthorize)null, false) {
            this.IsSettable = true;
        }

        public override Object GetValue(Object o)
        {
            return (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).FileName;
        }

        /// <summary>
        /// Unlike an `as` cast, the value is passed to RequireReference&lt;String&gt; along with
        /// "FileName" before being assigned. A null o fails at o.GetType() before any message is
        /// formatted.
        /// </summary>
        public override void SetValue(Object o, Object val)
        {
            (o as CompositionExport ?? throw new System.NullReferenceException(string.Format("{0} is not a CompositionExport", o.GetType()))).FileName = ZTypeDescriptor.RequireReference<String>(val, "FileName");
        }
    }
}
