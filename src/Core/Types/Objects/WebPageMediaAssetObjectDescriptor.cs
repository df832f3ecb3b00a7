/*
 * Describes WebPageMediaAsset as named properties. WebPageMediaAssetObjectDescriptor creates one
 * descriptor per member with the given type map and registers each through LoadProperty. Each
 * descriptor reads, and when settable writes, its member by casting the target to
 * WebPageMediaAsset. String members come in two kinds: OwnerId, OperationId, ContentType and
 * Checksum pass false as the last base argument and route values through
 * ZTypeDescriptor.RequireReference, while PageId, ScoreId, SoundFontSampleId, SynthAssetId and
 * FileId pass true and assign `val as string`, which turns any non-string into null. Numeric and
 * enum setters replace null with 0 or Unknown before unboxing.
 */
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using IZ.Core.Api.Types;
using IZ.Core.Data.Attributes;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Registers WebPageMediaAsset with "WebPageMediaAssetInput" as its second name and the same
    /// false, false and zero-byte arguments that WebPageHistoryObjectDescriptor uses.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// LoadProperty is called in the written order. First come OwnerId and the page, score,
        /// sample and synth asset identifiers, then OperationId, Kind and State, and the content
        /// and file metadata. After these come the storage fields, Error, the timestamp members and
        /// CountsAsPending, and finally Id, KeyId, ItemId and the identity, event, log and context
        /// members.
        /// </summary>
        public WebPageMediaAssetObjectDescriptor(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "WebPageMediaAsset",
            "WebPageMediaAssetInput",
            typeof(Veldetro.Core.WebPages.WebPageMediaAsset),
            false,
            false,
            (byte) 0
        )
        {

            // OwnerId is loaded first, ahead of the page, score, sample and synth asset
            // identifiers, whose setters accept null.
            LoadProperty(new WebPageMediaAssetObjectDescriptor_OwnerId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_PageId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_ScoreId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_SoundFontSampleId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_SynthAssetId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_OperationId_Property(typeMap));
            // Kind and State are the two enum-typed members, loaded together after OperationId.
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Kind_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_State_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_ContentType_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Checksum_Property(typeMap));
            // Size, Width, Height and DurationSeconds are the numeric members, and their setters
            // treat null as zero.
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Size_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Width_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Height_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_DurationSeconds_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_FileId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_FileVersionId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_StorageBucket_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_StorageKey_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_PublicKey_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Error_Property(typeMap));
            // The seven members ending in "At" are loaded together, from GrantExpiresAt through
            // UpdatedAt.
            LoadProperty(new WebPageMediaAssetObjectDescriptor_GrantExpiresAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_ExpiresAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_ValidatedAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_AttachedAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_PromotedAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_CountsAsPending_Property(typeMap));
            // Id, KeyId and ItemId precede Uuid and the event, log and context members, matching
            // the way WebPageHistoryObjectDescriptor puts Uuid, EventProperties, EventTags, Log
            // and Context last.
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new WebPageMediaAssetObjectDescriptor_Context_Property(typeMap));
        }
    }

    /// <summary>
    /// OwnerId is a settable string with a null default and false as its last base argument. Its
    /// setter routes values through RequireReference, unlike the page and score identifiers that
    /// follow.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_OwnerId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_OwnerId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "OwnerId",
            "ownerId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// A target that is not a WebPageMediaAsset makes the `as` cast return null and raises
        /// NullReferenceException with the runtime type's full name followed by " is not a
        /// WebPageMediaAsset". A null target throws earlier, from o.GetType().
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).OwnerId;
        }

        /// <summary>
        /// The target is cast before val is evaluated. Then val goes to
        /// ZTypeDescriptor.RequireReference&lt;System.String&gt; with the name "OwnerId", and the
        /// result is stored.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).OwnerId = ZTypeDescriptor.RequireReference<System.String>(val, "OwnerId");
        }

    }

    /// <summary>
    /// PageId passes true as the last base argument, the first of five string members in this
    /// descriptor that do so. Each of them assigns with `as string` rather than RequireReference.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_PageId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_PageId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "PageId",
            "pageId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            true
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns PageId, which may be null, since the setter below can store null.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).PageId;
        }

        /// <summary>
        /// `val as string` never throws. A string is stored unchanged, while null, a boxed 7 or any
        /// other non-string all store null, so a wrongly typed value clears PageId without an
        /// error.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).PageId = (val as string);
        }

    }

    /// <summary>
    /// ScoreId has the same shape as PageId: a string with a null default, true as the last base
    /// argument, and settable.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_ScoreId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_ScoreId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "ScoreId",
            "scoreId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            true
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns ScoreId with the same WebPageMediaAsset cast and error message as every getter
        /// in this descriptor set.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).ScoreId;
        }

        /// <summary>
        /// As with PageId, a non-string val stores null in ScoreId instead of throwing.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).ScoreId = (val as string);
        }

    }

    /// <summary>
    /// SoundFontSampleId follows the PageId pattern, with true as the last base argument and an `as
    /// string` setter.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_SoundFontSampleId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_SoundFontSampleId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "SoundFontSampleId",
            "soundFontSampleId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            true
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns the stored SoundFontSampleId, which is null after a null or non-string
        /// assignment.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).SoundFontSampleId;
        }

        /// <summary>
        /// Stores val when it is a string and null otherwise.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).SoundFontSampleId = (val as string);
        }

    }

    /// <summary>
    /// SynthAssetId is the fourth identifier with true as the last base argument and a setter that
    /// accepts null.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_SynthAssetId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_SynthAssetId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "SynthAssetId",
            "synthAssetId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            true
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).SynthAssetId;
        }

        /// <summary>
        /// Any non-string val, null included, leaves SynthAssetId null after this call.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).SynthAssetId = (val as string);
        }

    }

    /// <summary>
    /// OperationId is also a string identifier, but it passes false as the last base argument and
    /// uses RequireReference in its setter, the same pairing as OwnerId.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_OperationId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_OperationId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "OperationId",
            "operationId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).OperationId;
        }

        /// <summary>
        /// Hands val to RequireReference&lt;System.String&gt; under the name "OperationId" and
        /// assigns whatever it returns.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).OperationId = ZTypeDescriptor.RequireReference<System.String>(val, "OperationId");
        }

    }

    /// <summary>
    /// Kind is typed as the enum WebPageMediaKind yet passes null as its default, unlike the
    /// numeric members that pass 0, 0L or 0d. Its setter supplies WebPageMediaKind.Unknown when val
    /// is null.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_Kind_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Kind_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Kind",
            "kind",
            typeof(Veldetro.Core.WebPages.Editing.WebPageMediaKind),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns the Kind enum boxed as object.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Kind;
        }

        /// <summary>
        /// `val ?? Unknown` turns null into WebPageMediaKind.Unknown before the unboxing cast. A
        /// boxed WebPageMediaKind is stored as is, while a string naming a kind is not parsed and
        /// throws InvalidCastException.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Kind = (Veldetro.Core.WebPages.Editing.WebPageMediaKind)((val ?? Veldetro.Core.WebPages.Editing.WebPageMediaKind.Unknown));
        }

    }

    /// <summary>
    /// State mirrors Kind with the WebPageMediaState enum: a null default argument, settable, and
    /// Unknown as the setter's fallback.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_State_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_State_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "State",
            "state",
            typeof(Veldetro.Core.WebPages.Editing.WebPageMediaState),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns State boxed as its enum type, the same type the setter expects back.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).State;
        }

        /// <summary>
        /// A null val stores WebPageMediaState.Unknown. Other values are unboxed directly to
        /// WebPageMediaState, so a string throws InvalidCastException.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).State = (Veldetro.Core.WebPages.Editing.WebPageMediaState)((val ?? Veldetro.Core.WebPages.Editing.WebPageMediaState.Unknown));
        }

    }

    /// <summary>
    /// ContentType is a settable string whose setter uses RequireReference, matching OwnerId,
    /// OperationId and Checksum rather than the identifiers that accept null.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_ContentType_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_ContentType_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "ContentType",
            "contentType",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).ContentType;
        }

        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).ContentType = ZTypeDescriptor.RequireReference<System.String>(val, "ContentType");
        }

    }

    /// <summary>
    /// Checksum is the last of the four strings that pair false as the last base argument with a
    /// RequireReference setter.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_Checksum_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Checksum_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Checksum",
            "checksum",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Checksum;
        }

        /// <summary>
        /// The value is stored as RequireReference returns it; nothing in this setter checks the
        /// checksum's format or length.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Checksum = ZTypeDescriptor.RequireReference<System.String>(val, "Checksum");
        }

    }

    /// <summary>
    /// Size is typed Int64 and uses the long literal 0L as its default, so the default has the same
    /// boxed type the setter unboxes.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_Size_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Size_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Size",
            "size",
            typeof(System.Int64),
            0L,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns Size boxed as a long, which can be passed straight back into SetValue.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Size;
        }

        /// <summary>
        /// Null becomes 0L; otherwise val must be a boxed long. For example, a boxed 1024L stores
        /// 1024, while a boxed int 1024 throws InvalidCastException because unboxing does not
        /// widen.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Size = (long)(val ?? 0L);
        }

    }

    /// <summary>
    /// Width is an Int32 with default 0. Values are stored as given, zero and negatives included.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_Width_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Width_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Width",
            "width",
            typeof(System.Int32),
            0,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Width comes back as a boxed int, the form SetValue requires.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Width;
        }

        /// <summary>
        /// Null stores 0; a boxed int is unboxed, and a boxed long or double throws
        /// InvalidCastException.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Width = (int)(val ?? 0);
        }

    }

    /// <summary>
    /// Height has the same shape as Width: an Int32 with default 0, and settable.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_Height_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_Height_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "Height",
            "height",
            typeof(System.Int32),
            0,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Height;
        }

        /// <summary>
        /// Same conversion as Width: null becomes 0 and only a boxed int is accepted.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).Height = (int)(val ?? 0);
        }

    }

    /// <summary>
    /// DurationSeconds is a Double whose default is the double literal 0d, so the boxed default
    /// unboxes with the setter's cast.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_DurationSeconds_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_DurationSeconds_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "DurationSeconds",
            "durationSeconds",
            typeof(System.Double),
            0d,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            false
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// DurationSeconds comes back as a boxed double, so a value read here round-trips through
        /// SetValue without conversion.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).DurationSeconds;
        }

        /// <summary>
        /// Null becomes 0.0, and a boxed 90.5 stores 90.5. A boxed int 90 throws
        /// InvalidCastException, so whole-second durations must arrive as doubles.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).DurationSeconds = (double)(val ?? 0d);
        }

    }

    /// <summary>
    /// FileId is the fifth string with true as the last base argument and an `as string` setter, so
    /// it can be cleared by passing null.
    /// </summary>
    public class WebPageMediaAssetObjectDescriptor_FileId_Property : ZPropertyDescriptor
    {
        public WebPageMediaAssetObjectDescriptor_FileId_Property(
        IZ.Core.Api.IZTypeMap typeMap
        ) : base(
            typeMap,
            "FileId",
            "fileId",
            typeof(System.String),
            null,
            new System.Collections.Generic.HashSet<string>
            {
            },
            null,
            true
        )
        {
            this.IsSettable = true;

        }

        /// <summary>
        /// Returns FileId, which is null whenever the setter last received null or a non-string.
        /// </summary>
        public override object GetValue(
        object o
        )
        {
            return
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).FileId;
        }

        /// <summary>
        /// Stores val if it is a string and null otherwise, without going through RequireReference.
        /// </summary>
        public override void SetValue(
        object o,
        object val
        )
        {
            (
                (o as Veldetro.Core.WebPages.WebPageMediaAsset)
                ??
                throw new System.NullReferenceException(
                    string.Format(
                        "{0} is not a WebPageMediaAsset",
                        o.GetType()
                    )
                )
            ).FileId = (val as string);
        }
    }

}
