/*
 * Describes four web page document types, WebPageDocument, WebPageDocumentProduct,
 * WebPageDocumentProvenance and WebPageDocumentQuestion, to the IZ type map, so members can be
 * read and written by name without reflection. Each property descriptor class handles one member:
 * its constructor passes the member's PascalCase and camelCase names, its CLR type and flags to
 * the ZPropertyDescriptor base, and its GetValue and SetValue overrides cast the incoming object
 * to the owning type and then read or assign that member. Each object descriptor constructor
 * builds its property list by calling LoadProperty once per member, in the order those members are
 * registered. Every property descriptor receives the same typeMap instance that its object
 * descriptor received. The Uuid, EventProperties, EventTags, Log and Context descriptors repeat
 * for every type, with the same flags each time.
 */
#pragma warning restore 0108
namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes WebPageDocument.Provenance as a settable member that takes part in both input and
    /// output, because it sets no ignore flag. Its value type, WebPageDocumentProvenance, has its
    /// own object descriptor further down, so the type map can describe the nested object too.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_Provenance_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        /// <summary>
        /// The sixth argument is a set holding a single null entry, not an empty set. In this file
        /// only Provenance and Product Sources are built that way, so keep the two in step if that
        /// argument's handling changes.
        /// </summary>
        public WebPageDocumentObjectDescriptor_Provenance_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Provenance", "provenance", typeof(Veldetro.Core.WebPages.WebPageDocumentProvenance), null, new System.Collections.Generic.HashSet<string> {null}, null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            // The as cast also accepts subclasses of WebPageDocument. A wrong type throws
            // NullReferenceException carrying the runtime type name. A null o fails earlier,
            // inside o.GetType() while the message string is built, and so throws without that
            // message.
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            return target.Provenance;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            // Unlike the optional string setters below, which use an as cast, this setter passes
            // the value and the member name "Provenance" to RequireReference, so any rejection can
            // name the member.
            target.Provenance = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<Veldetro.Core.WebPages.WebPageDocumentProvenance>(val, "Provenance");
        }
    }

    /// <summary>
    /// Uuid is read-only through this descriptor: it never sets IsSettable and has no SetValue
    /// override, so writes fall through to whatever the base class does. It is marked ignored for
    /// both input and output and marked inherited.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_Uuid_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            // In this file these three flags always appear together on Uuid, EventProperties,
            // EventTags, Log and Context for every type, so a member added to that shared group
            // should carry all three.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            // Returns the target's Uuid exactly as its getter provides it, with no conversion or
            // fallback.
            return target.Uuid;
        }

    }

    /// <summary>
    /// Same read-only, ignored and inherited pattern as Uuid, but typed as a string-to-object
    /// dictionary. GetValue hands back whatever the getter returns, so callers should not assume
    /// they receive a copy.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_EventProperties_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            // A null o or a wrong type fails the same way as in the Provenance getter.
            return target.EventProperties;
        }

    }

    /// <summary>
    /// EventTags mirrors EventProperties: same dictionary type, same flags, and a read-only
    /// accessor.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_EventTags_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            return target.EventTags;
        }

    }

    /// <summary>
    /// Describes the Log member as an IZLogger. It is read-only, hidden from input and output, and
    /// inherited like the rest of the shared group.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_Log_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            return target.Log;
        }

    }

    /// <summary>
    /// Context is the only member of the ignored, inherited group in this file that is also
    /// settable. It stays hidden from input and output, but code holding the descriptor can still
    /// assign it through SetValue.
    /// </summary>
    public class WebPageDocumentObjectDescriptor_Context_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            // IsSettable is set here alongside the three shared flags. Throughout this file, a
            // descriptor that sets IsSettable also overrides SetValue.
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            return target.Context;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocument ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocument");
            // Goes through RequireReference, typed to IZContext and named "Context", rather than a
            // plain as cast.
            target.Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers WebPageDocumentProduct under the object name "WebPageDocumentProduct" and the
    /// input name "WebPageDocumentProductInput". The last three constructor arguments are false,
    /// false and 0 for every object descriptor in this file.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor
        : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public WebPageDocumentProductObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageDocumentProduct", "WebPageDocumentProductInput", typeof(Veldetro.Core.WebPages.WebPageDocumentProduct), false, false, 0)
        {
            // The first five loads are the product's own members and the last five are the shared
            // Uuid, event, Log and Context group. This call order is the order in which the
            // descriptor receives its properties.
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_ProductId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_Sources_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_ImageFileId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_ImageFileVersionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_ImageAlt_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProductObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// ProductId is a settable string whose default argument is null and whose sixth argument is an
    /// empty set. It has no trailing flag, which sets it apart from the optional image strings.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_ProductId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_ProductId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ProductId", "productId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // A wrong object type throws NullReferenceException whose message says the object is
            // not a WebPageDocumentProduct.
            return target.ProductId;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // Assigns through RequireReference with the name "ProductId". The image setters below
            // instead turn any value that is not a string into null.
            target.ProductId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "ProductId");
        }
    }

    /// <summary>
    /// Sources is a settable List&lt;string&gt;. Its sixth argument is the set holding one null
    /// entry, the same shape used for Document Provenance.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_Sources_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_Sources_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Sources", "sources", typeof(System.Collections.Generic.List<string>), null, new System.Collections.Generic.HashSet<string> {null}, null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.Sources;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // The RequireReference call is typed to List<string>, so assignment is checked against
            // the list type rather than a bare cast.
            target.Sources = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<System.Collections.Generic.List<string>>(val, "Sources");
        }
    }

    /// <summary>
    /// The extra trailing true passed to the base constructor appears in this file only on string
    /// members whose setters use as string: ImageFileId, ImageFileVersionId, ImageAlt,
    /// SourceContentHash and Body.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_ImageFileId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_ImageFileId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ImageFileId", "imageFileId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.ImageFileId;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // The as cast never throws on a wrong type. For example, "f1" is stored as "f1", while
            // a boxed 42 or null is stored as null.
            target.ImageFileId = val as string;
        }
    }

    /// <summary>
    /// Same shape as ImageFileId: a settable string with the trailing true flag and a lenient
    /// setter.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_ImageFileVersionId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_ImageFileVersionId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ImageFileVersionId", "imageFileVersionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.ImageFileVersionId;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // As with ImageFileId, a non-string value quietly clears the member instead of
            // failing.
            target.ImageFileVersionId = val as string;
        }
    }

    /// <summary>
    /// ImageAlt follows the same optional-string pattern as the two image identifiers above it.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_ImageAlt_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_ImageAlt_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "ImageAlt", "imageAlt", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.ImageAlt;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // A non-string value becomes null here as well, so a caller cannot tell a wrong type
            // from an intentional clear.
            target.ImageAlt = val as string;
        }
    }

    /// <summary>
    /// Product's copy of the shared Uuid descriptor differs from the document's copy only in the
    /// cast target type and the exception message.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_Uuid_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.Uuid;
        }

    }

    /// <summary>
    /// Read-only accessor for the product's EventProperties dictionary, hidden from input and
    /// output.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_EventProperties_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.EventProperties;
        }

    }

    /// <summary>
    /// Read-only accessor for the product's EventTags dictionary, with the same flags as
    /// EventProperties.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_EventTags_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.EventTags;
        }

    }

    /// <summary>
    /// Exposes the product's Log for reading only. There is no setter, as in the other shared Log
    /// descriptors.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_Log_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.Log;
        }

    }

    /// <summary>
    /// Product Context: ignored for input and output but settable, matching the document's Context
    /// descriptor.
    /// </summary>
    public class WebPageDocumentProductObjectDescriptor_Context_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProductObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            return target.Context;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProduct ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProduct");
            // A wrong or null object fails at the cast before RequireReference is reached, so the
            // context value is only checked for a valid target.
            target.Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers WebPageDocumentProvenance under "WebPageDocumentProvenance" and
    /// "WebPageDocumentProvenanceInput". Its single domain member, SourceContentHash, is loaded
    /// first, followed by the five shared members.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor
        : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageDocumentProvenance", "WebPageDocumentProvenanceInput", typeof(Veldetro.Core.WebPages.WebPageDocumentProvenance), false, false, 0)
        {
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_SourceContentHash_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentProvenanceObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// SourceContentHash is an optional settable string: it carries the trailing true flag and its
    /// setter uses an as cast.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_SourceContentHash_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_SourceContentHash_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "SourceContentHash", "sourceContentHash", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            // Returns the stored hash string unchanged. The descriptor computes nothing itself.
            return target.SourceContentHash;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            // A non-string value stores null. For example, a boxed byte array ends up as null, not
            // an exception.
            target.SourceContentHash = val as string;
        }
    }

    /// <summary>
    /// Provenance's Uuid descriptor: read-only, hidden from input and output, and inherited.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_Uuid_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_Uuid_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Uuid", "uuid", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            return target.Uuid;
        }

    }

    /// <summary>
    /// Provenance's EventProperties descriptor, with the same read-only dictionary accessor as on
    /// the other types.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_EventProperties_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_EventProperties_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventProperties", "eventProperties", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            return target.EventProperties;
        }

    }

    /// <summary>
    /// Provenance's EventTags descriptor, also read-only.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_EventTags_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_EventTags_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "EventTags", "eventTags", typeof(System.Collections.Generic.Dictionary<string, object>), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            return target.EventTags;
        }

    }

    /// <summary>
    /// Provenance's Log descriptor. It has no SetValue and no IsSettable.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_Log_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_Log_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            return target.Log;
        }

    }

    /// <summary>
    /// Provenance's Context descriptor, the settable member of the shared group.
    /// </summary>
    public class WebPageDocumentProvenanceObjectDescriptor_Context_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentProvenanceObjectDescriptor_Context_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            return target.Context;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentProvenance ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentProvenance");
            // As with the other Context setters, the value passes through RequireReference, typed
            // to IZContext, under the name "Context".
            target.Context = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
        }
    }

    /// <summary>
    /// Registers WebPageDocumentQuestion under "WebPageDocumentQuestion" and
    /// "WebPageDocumentQuestionInput". Six domain members, QuestionId through Answers, are loaded
    /// before the five shared ones, and that call order is the order the descriptor receives them.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor
        : IZ.Core.Api.Types.ZObjectDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "WebPageDocumentQuestion", "WebPageDocumentQuestionInput", typeof(Veldetro.Core.WebPages.WebPageDocumentQuestion), false, false, 0)
        {
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_QuestionId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Order_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Heading_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Body_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_CorrectAnswerId_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Answers_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new Veldetro.Core.Types.Objects.WebPageDocumentQuestionObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// QuestionId is a settable string whose setter uses RequireReference, unlike the lenient
    /// as-cast strings.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_QuestionId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor_QuestionId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "QuestionId", "questionId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // A wrong object type throws NullReferenceException whose message names
            // WebPageDocumentQuestion.
            return target.QuestionId;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // Assigns through RequireReference under the name "QuestionId".
            target.QuestionId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "QuestionId");
        }
    }

    /// <summary>
    /// Order is the only value-type member in this file. Its fifth base argument is 0 rather than
    /// null, the same value SetValue falls back to.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Order_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor_Order_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Order", "order", typeof(int), 0, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // Returns the int boxed as object, so callers must unbox it to int.
            return target.Order;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // A null val becomes 0. A boxed int such as 3 unboxes to 3. A boxed long such as 3L
            // throws InvalidCastException, because unboxing to int requires a boxed int.
            target.Order = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Heading is a settable string without the trailing true flag, so its setter uses
    /// RequireReference rather than the as cast used for Body.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Heading_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor_Heading_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Heading", "heading", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            return target.Heading;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // Assigns through RequireReference under the name "Heading". Compare Body below, where
            // a non-string value becomes null.
            target.Heading = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "Heading");
        }
    }

    /// <summary>
    /// Body is the question's optional string: it carries the trailing true flag and has a lenient
    /// setter.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_Body_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor_Body_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "Body", "body", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null, true)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            return target.Body;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // A value that is not a string, or null, clears Body without an exception.
            target.Body = val as string;
        }
    }

    /// <summary>
    /// CorrectAnswerId is a settable string that follows the stricter RequireReference pattern,
    /// like QuestionId and Heading.
    /// </summary>
    public class WebPageDocumentQuestionObjectDescriptor_CorrectAnswerId_Property
        : IZ.Core.Api.Types.ZPropertyDescriptor
    {
        public WebPageDocumentQuestionObjectDescriptor_CorrectAnswerId_Property(IZ.Core.Api.IZTypeMap typeMap)
            : base(typeMap, "CorrectAnswerId", "correctAnswerId", typeof(string), null, new System.Collections.Generic.HashSet<string>(), null)
        {
            IsSettable = true;
        }


        public override object GetValue(object o)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // Returns the stored identifier as is. Nothing here checks it against the question's
            // answers.
            return target.CorrectAnswerId;
        }


        public override void SetValue(object o, object val)
        {
            var target = o as Veldetro.Core.WebPages.WebPageDocumentQuestion ?? throw new System.NullReferenceException($"{o.GetType()} is not a WebPageDocumentQuestion");
            // Assigns through RequireReference under the name "CorrectAnswerId", so the value
            // follows the same rules as the other strict members.
            target.CorrectAnswerId = IZ.Core.Api.Types.ZTypeDescriptor.RequireReference<string>(val, "CorrectAnswerId");
        }
    }

}
