/*
 * Defines descriptors that expose web page objects to the IZ type map. Each descriptor class wraps
 * one method or property of WebPageRelated, WebPageSectionChange or WebPageSection. The object
 * descriptors for WebPageSectionChange and WebPageSection build their member lists in their
 * constructors, calling LoadProperty or LoadMethod once per member and passing along the IZTypeMap
 * they were given. Callers hand Invoke, GetValue or SetValue an untyped object; every accessor
 * here casts it with as and throws NullReferenceException naming the runtime type when the cast
 * fails. Setters convert the incoming object? by property kind: strings through as, ints and the
 * kind enum by unboxing with a default for null, and required references through
 * ZTypeDescriptor.RequireReference.
 */
using IZ.Core.Api.Types;
using IZ.Core.Api;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using System;
using System.Collections.Generic;
using Veldetro.Core.WebPages;
using Veldetro.Core.WebPages.Editing;

namespace Veldetro.Core.Types.Objects
{
    /// <summary>
    /// Exposes WebPageRelated.GetPage to the type map as a query method named "GetPage" whose
    /// declared result type is WebPageContent; the class declares no fields of its own.
    /// </summary>
    public class WebPageRelatedObjectDescriptor_GetPage_Method
        : ZMethodDescriptor
    {
        /// <summary>
        /// The base call passes an empty collection literal, a list holding "Full", null and false.
        /// GetOther's constructor passes the same arguments after the name, so the two descriptors
        /// differ only in their name and in the member Invoke calls.
        /// </summary>
        public WebPageRelatedObjectDescriptor_GetPage_Method
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "GetPage",
                ApiExecutionType.Query,
                [],
                typeof (WebPageContent),
                ["Full"],
                null,
                false
            )
        {
        }

        /// <summary>
        /// Neither context nor args is read. The result is whatever GetPage returns, boxed as
        /// object? and passed back without a null check.
        /// </summary>
        public override object? Invoke
        (
            IZContext context,
            object? o,
            params object?[]? args
        )
        {
            // The as cast yields null both for a null o and for an object of another type, so both
            // cases reach the throw. For a non-null object of the wrong type the message reads
            // "<runtime type> is not a WebPageRelated". For a null o, evaluating o.GetType()
            // inside the message throws its own NullReferenceException first, so the caller gets
            // that exception without this text.
            return (
                o as WebPageRelated
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageRelated"
                )
            ).GetPage ();
        }
    }

    /// <summary>
    /// Has the same shape as the GetPage descriptor but is bound to WebPageRelated.GetOther, and is
    /// also declared as a query returning WebPageContent.
    /// </summary>
    public class WebPageRelatedObjectDescriptor_GetOther_Method
        : ZMethodDescriptor
    {
        /// <summary>
        /// Registered under "GetOther"; the arguments after the name match the GetPage descriptor
        /// one for one.
        /// </summary>
        public WebPageRelatedObjectDescriptor_GetOther_Method
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "GetOther",
                ApiExecutionType.Query,
                [],
                typeof (WebPageContent),
                ["Full"],
                null,
                false
            )
        {
        }

        /// <summary>
        /// Ignores context and args and forwards to GetOther on the cast object, returning its
        /// result unchanged.
        /// </summary>
        public override object? Invoke
        (
            IZContext context,
            object? o,
            params object?[]? args
        )
        {
            // Uses the same cast-or-throw guard as GetPage's Invoke. Wrong types get a message
            // naming their runtime type, while a null o fails earlier, inside o.GetType().
            return (
                o as WebPageRelated
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageRelated"
                )
            ).GetOther ();
        }
    }

    /// <summary>
    /// Binds WebPageRelated.GetPreviewImageFile as a query whose declared result type is
    /// Core.Files.DataFile rather than WebPageContent.
    /// </summary>
    public class WebPageRelatedObjectDescriptor_GetPreviewImageFile_Method
        : ZMethodDescriptor
    {
        /// <summary>
        /// Unlike GetPage and GetOther, this passes a one-element list holding null instead of
        /// "Full", and true instead of false as the last argument. Copying the siblings' arguments
        /// here would change how the base descriptor is configured for this method.
        /// </summary>
        public WebPageRelatedObjectDescriptor_GetPreviewImageFile_Method
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "GetPreviewImageFile",
                ApiExecutionType.Query,
                [],
                typeof (Core.Files.DataFile),
                [null],
                null,
                true
            )
        {
        }

        /// <summary>
        /// The file object is returned exactly as GetPreviewImageFile produced it; context and args
        /// play no part.
        /// </summary>
        public override object? Invoke
        (
            IZContext context,
            object? o,
            params object?[]? args
        )
        {
            // The cast guard is identical to the two method descriptors above; only the member
            // called after the cast differs.
            return (
                o as WebPageRelated
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageRelated"
                )
            ).GetPreviewImageFile ();
        }
    }

    /// <summary>
    /// Registers WebPageRevisionSource with the type map; its constructor loads no properties or
    /// methods.
    /// </summary>
    public class WebPageRevisionSourceObjectDescriptor
        : ZObjectDescriptor
    {
        /// <summary>
        /// The same string is passed for both names, followed by false then true.
        /// WebPageSectionChangeKind's descriptor uses this pattern too. The WebPageSectionChange
        /// and WebPageSection descriptors instead pass a second name ending in Input and omit the
        /// two flags.
        /// </summary>
        public WebPageRevisionSourceObjectDescriptor
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WebPageRevisionSource",
                "WebPageRevisionSource",
                typeof (WebPageRevisionSource),
                false,
                true
            )
        {
        }
    }

    /// <summary>
    /// Registers the WebPageSectionChangeKind enum, whose Unknown member the Kind property setter
    /// stores when it is given null.
    /// </summary>
    public class WebPageSectionChangeKindObjectDescriptor
        : ZObjectDescriptor
    {
        /// <summary>
        /// Uses the fully qualified enum type; the name arguments and the trailing false, true
        /// follow the WebPageRevisionSource descriptor.
        /// </summary>
        public WebPageSectionChangeKindObjectDescriptor
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WebPageSectionChangeKind",
                "WebPageSectionChangeKind",
                typeof (Veldetro.Core.WebPages.Editing.WebPageSectionChangeKind),
                false,
                true
            )
        {
        }
    }

    /// <summary>
    /// Describes a WebPageSectionChange record. Its constructor builds the property list from the
    /// accessor classes that follow, with one LoadProperty call each, and it loads no methods.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor
        : ZObjectDescriptor
    {
        /// <summary>
        /// Passes "WebPageSectionChange" and the separate "WebPageSectionChangeInput" name, and
        /// omits the two trailing flags passed by the plain type descriptors above.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WebPageSectionChange",
                "WebPageSectionChangeInput",
                typeof (WebPageSectionChange)
            )
        {
            // Each property descriptor gets the same typeMap this object descriptor received.
            // Kind, Heading, Slug, the two word counts and the two texts are settable. Of the
            // members loaded after them, only Context also has a setter.
            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Kind_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Heading_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Slug_Property
                (
                    typeMap
                )
            );

            // WordsBefore and WordsAfter are this record's two int members; their descriptors pass
            // 0 where the string descriptors pass null.
            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_WordsBefore_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_WordsAfter_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_BeforeText_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_AfterText_Property
                (
                    typeMap
                )
            );

            // Every descriptor from Uuid onward sets IsInputIgnored, IsOutputIgnored and
            // IsInherited.
            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Uuid_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new
                    WebPageSectionChangeObjectDescriptor_EventProperties_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_EventTags_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Log_Property
                (
                    typeMap
                )
            );

            // Context is loaded last. It is the one member of this record that is flagged ignored
            // for input and output and still has a setter.
            LoadProperty
            (
                new WebPageSectionChangeObjectDescriptor_Context_Property
                (
                    typeMap
                )
            );
        }
    }

    /// <summary>
    /// Read-write accessor for the Kind enum of a WebPageSectionChange.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Kind_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// Passes the enum type and null where the int properties pass 0, then an empty collection
        /// and no further arguments.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor_Kind_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Kind",
                "kind",
                typeof (Veldetro.Core.WebPages.Editing.WebPageSectionChangeKind),
                null,
                []
            )
        {
            // Kind is marked settable to go with the SetValue override below. The ignored members
            // without a setter, such as Uuid and Log, leave this flag unset.
            IsSettable = true;
        }

        /// <summary>
        /// Returns the enum value boxed as object.
        /// </summary>
        public override object? GetValue
        (
            object? o
        )
        {
            // Same guard as the method descriptors: a mismatched object is reported by its runtime
            // type, and a null o fails inside GetType.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Kind;
        }

        /// <summary>
        /// A null val stores WebPageSectionChangeKind.Unknown, and a boxed enum value is unboxed
        /// directly. A val of an unrelated boxed type, such as the string "Added", makes the
        /// unboxing cast throw InvalidCastException. Any conversion from raw input text therefore
        /// has to happen before this call.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Kind = (Veldetro.Core.WebPages.Editing.WebPageSectionChangeKind)
                (
                    val
                    ??
                    Veldetro.Core.WebPages.Editing.WebPageSectionChangeKind
                        .Unknown
                );
        }
    }

    /// <summary>
    /// Read-write accessor for the nullable Heading text of a WebPageSectionChange.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Heading_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// The final true is passed by every string property in this file whose setter converts
        /// with as. WebPageSection's Id and Slug pass false here, and their setters use
        /// RequireReference instead.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor_Heading_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Heading",
                "heading",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        /// <summary>
        /// Returns the stored string as it is, null included.
        /// </summary>
        public override object? GetValue
        (
            object? o
        )
        {
            // Same cast guard: a wrong type is named in the message, and a null o throws from
            // GetType.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Heading;
        }

        /// <summary>
        /// val as string never throws. A string is stored as given, while null or any non-string,
        /// for example a boxed int 5, stores null and so silently clears the heading.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Heading = val as string;
        }
    }

    /// <summary>
    /// Read-write accessor for the Slug of a change record. Unlike WebPageSection's Slug, it is
    /// nullable and its setter does not go through RequireReference.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Slug_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// Passes true as the last argument, like Heading, where WebPageSection's Slug descriptor
        /// passes false.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor_Slug_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Slug",
                "slug",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the change's Slug, which may be null.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Slug;
        }

        /// <summary>
        /// Uses the same as-based conversion as Heading, so a non-string val clears Slug to null
        /// rather than failing.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Slug = val as string;
        }
    }

    /// <summary>
    /// Read-write int accessor for WordsBefore on a change record.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_WordsBefore_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// The fifth argument is 0, matching the 0 that SetValue substitutes for null, and the
        /// argument list ends after the empty collection.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor_WordsBefore_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WordsBefore",
                "wordsBefore",
                typeof (int),
                0,
                []
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // The int is boxed on return, so callers always receive a non-null object for this
            // property.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).WordsBefore;
        }

        /// <summary>
        /// val ?? 0 turns null into a boxed int 0 before unboxing, so null stores 0. A boxed int 12
        /// stores 12, but a boxed long 12 or the string "12" throws InvalidCastException, because
        /// unboxing needs exactly an int.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).WordsBefore = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Read-write int accessor for WordsAfter, built the same way as WordsBefore.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_WordsAfter_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_WordsAfter_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WordsAfter",
                "wordsAfter",
                typeof (int),
                0,
                []
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns WordsAfter boxed, never null.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).WordsAfter;
        }

        /// <summary>
        /// Follows the same unboxing rules as WordsBefore: only a boxed int or null is accepted,
        /// and null stores 0. A boxed short 3, for instance, throws InvalidCastException instead of
        /// widening.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).WordsAfter = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Read-write accessor for the nullable BeforeText string of a change record.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_BeforeText_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_BeforeText_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "BeforeText",
                "beforeText",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns BeforeText as stored, null included.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).BeforeText;
        }

        /// <summary>
        /// As with Heading, a non-string value is stored as null rather than rejected, so a wrongly
        /// typed input erases the existing text.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).BeforeText = val as string;
        }
    }

    /// <summary>
    /// Read-write accessor for the nullable AfterText string, mirroring BeforeText.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_AfterText_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_AfterText_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "AfterText",
                "afterText",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns AfterText as stored.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).AfterText;
        }

        /// <summary>
        /// The as conversion stores null for any non-string val, the same as BeforeText.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).AfterText = val as string;
        }
    }

    /// <summary>
    /// Uuid accessor for a change record. Only GetValue is overridden, and the property is flagged
    /// ignored for both input and output.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Uuid_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// Passes false as the last argument, unlike the nullable text properties above.
        /// </summary>
        public WebPageSectionChangeObjectDescriptor_Uuid_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Uuid",
                "uuid",
                typeof (string),
                null,
                [],
                null,
                false
            )
        {
            // These three flags are set together on each member from Uuid through Context; Context
            // alone adds IsSettable.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the change's Uuid string unchanged.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Uuid;
        }
    }

    /// <summary>
    /// EventProperties accessor typed as Dictionary&lt;string, object?&gt;; only GetValue is
    /// overridden.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_EventProperties_Property
        : ZPropertyDescriptor
    {
        /// <summary>
        /// The arguments after the names are the same as in the EventTags descriptor: the same
        /// dictionary type, null, an empty collection, null and false.
        /// </summary>
        public
        WebPageSectionChangeObjectDescriptor_EventProperties_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "EventProperties",
                "eventProperties",
                typeof (Dictionary<string , object?>),
                null,
                [],
                null,
                false
            )
        {
            // Same three flags as Uuid, so the dictionary is excluded from input and output while
            // remaining readable through GetValue.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the EventProperties value held by the change object.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).EventProperties;
        }
    }

    /// <summary>
    /// EventTags accessor, with the same type, arguments and flags as EventProperties.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_EventTags_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_EventTags_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "EventTags",
                "eventTags",
                typeof (Dictionary<string , object?>),
                null,
                [],
                null,
                false
            )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the EventTags value held by the change object.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).EventTags;
        }
    }

    /// <summary>
    /// Log accessor typed as IZLogger. It has no setter and is excluded from input and output.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Log_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_Log_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Log",
                "log",
                typeof (IZLogger),
                null,
                [],
                null,
                false
            )
        {
            // Carries the same flag trio as Uuid, EventProperties and EventTags.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the change's Log reference.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Log;
        }
    }

    /// <summary>
    /// Context accessor typed as IZContext. It is the only member of WebPageSectionChange that is
    /// both ignored for input and output and settable.
    /// </summary>
    public class WebPageSectionChangeObjectDescriptor_Context_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionChangeObjectDescriptor_Context_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Context",
                "context",
                typeof (IZContext),
                null,
                [],
                null,
                false
            )
        {
            // IsSettable is added on top of the three flags the other inherited members carry,
            // pairing with the SetValue override below.
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the change's Context reference.
            return (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Context;
        }

        /// <summary>
        /// Unlike the string setters, the value and the property name "Context" go to
        /// ZTypeDescriptor.RequireReference&lt;IZContext&gt;, and whatever that helper returns is
        /// stored. There is no as-cast fallback to null on this path.
        /// </summary>
        public override void SetValue
        (
            object? o ,
            object? val
        )
        {
            (
                o as WebPageSectionChange
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSectionChange"
                )
            ).Context
                = ZTypeDescriptor.RequireReference<IZContext>
                (
                    val,
                    "Context"
                );
        }
    }

    /// <summary>
    /// Describes WebPageSection. Its constructor loads the section's properties and then five
    /// methods, each built from the same typeMap.
    /// </summary>
    public class WebPageSectionObjectDescriptor
        : ZObjectDescriptor
    {
        /// <summary>
        /// Passes "WebPageSection" and "WebPageSectionInput", following the change record's
        /// descriptor.
        /// </summary>
        public WebPageSectionObjectDescriptor
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WebPageSection",
                "WebPageSectionInput",
                typeof (WebPageSection)
            )
        {
            // All LoadProperty calls come first, in one block, and the LoadMethod calls follow at
            // the end of the constructor.
            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Id_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Slug_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Order_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Heading_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Body_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Classes_Property
                (
                    typeMap
                )
            );

            // The ContentId, PlayId, WatchId and DownloadId descriptors set IsInputIgnored and
            // IsOutputIgnored and override only GetValue.
            LoadProperty
            (
                new WebPageSectionObjectDescriptor_ContentId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PlayId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_WatchId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_DownloadId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PosterUrl_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PreviewImageFileId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PreviewImageFile_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new
                    WebPageSectionObjectDescriptor_PreviewImageFileVersionId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PreviewImageAlt_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Image_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_DiagramId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Diagram_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_VideoId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Video_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_ProductId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Product_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Flags_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_FlagVal_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_HeadingLevel_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Actions_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_WebPage_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_PageId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Markdown_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_KeyId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_ItemId_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Uuid_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_EventProperties_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_EventTags_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Log_Property
                (
                    typeMap
                )
            );

            LoadProperty
            (
                new WebPageSectionObjectDescriptor_Context_Property
                (
                    typeMap
                )
            );

            // Methods are loaded after every property.
            // WebPageSectionObjectDescriptor_GetPreviewImageFile_Method is a separate class from
            // WebPageRelatedObjectDescriptor_GetPreviewImageFile_Method at the top of this file.
            LoadMethod
            (
                new WebPageSectionObjectDescriptor_GetPreviewImageFile_Method
                (
                    typeMap
                )
            );

            LoadMethod
            (
                new WebPageSectionObjectDescriptor_GetDiagram_Method
                (
                    typeMap
                )
            );

            LoadMethod
            (
                new WebPageSectionObjectDescriptor_GetProduct_Method
                (
                    typeMap
                )
            );

            LoadMethod
            (
                new WebPageSectionObjectDescriptor_GetVideo_Method
                (
                    typeMap
                )
            );

            LoadMethod
            (
                new WebPageSectionObjectDescriptor_GetActions_Method
                (
                    typeMap
                )
            );
        }
    }

    /// <summary>
    /// Id accessor for a section: settable and inherited, with writes routed through
    /// RequireReference.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Id_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Id_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Id",
                "id",
                typeof (string),
                null,
                [],
                null,
                false
            )
        {
            // Id is both settable and IsInherited, but unlike the inherited members of
            // WebPageSectionChange it is not excluded from input or output.
            IsSettable = true;
            IsInherited = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the section's Id string.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Id;
        }

        /// <summary>
        /// The value goes through RequireReference&lt;string&gt; with the name "Id", so it does not
        /// share the silent as-to-null conversion of Heading or Body.
        /// </summary>
        public override void SetValue
        (
            object? o ,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Id
                = ZTypeDescriptor.RequireReference<string>
                (
                    val,
                    "Id"
                );
        }
    }

    /// <summary>
    /// Slug accessor for a section. It passes false as the last argument and its setter uses
    /// RequireReference, unlike the change record's Slug.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Slug_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Slug_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Slug",
                "slug",
                typeof (string),
                null,
                [],
                null,
                false
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the section's Slug.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Slug;
        }

        /// <summary>
        /// Handled the same way as Id, with "Slug" passed as the name given to RequireReference.
        /// </summary>
        public override void SetValue
        (
            object? o ,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Slug
                = ZTypeDescriptor.RequireReference<string>
                (
                    val,
                    "Slug"
                );
        }
    }

    /// <summary>
    /// Read-write int accessor for a section's Order, shaped like WordsBefore with 0 as the fifth
    /// argument.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Order_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Order_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Order",
                "order",
                typeof (int),
                0,
                []
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns Order boxed, never null.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Order;
        }

        /// <summary>
        /// Null stores 0 and a boxed int 3 stores 3. A boxed double 3.0 throws
        /// InvalidCastException, because unboxing does not convert numeric types.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Order = (int)(val ?? 0);
        }
    }

    /// <summary>
    /// Read-write accessor for a section's nullable Heading string.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Heading_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Heading_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Heading",
                "heading",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns Heading as stored, null included.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Heading;
        }

        /// <summary>
        /// A non-string val, such as a boxed int, stores null instead of raising an error.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Heading = val as string;
        }
    }

    /// <summary>
    /// Read-write accessor for the nullable Body string of a section.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Body_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Body_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Body",
                "body",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns Body unchanged.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Body;
        }

        /// <summary>
        /// The as conversion means a wrongly typed value empties the body rather than failing.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Body = val as string;
        }
    }

    /// <summary>
    /// Read-write accessor for the section's Classes string, which is nullable like Heading and
    /// Body.
    /// </summary>
    public class WebPageSectionObjectDescriptor_Classes_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_Classes_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "Classes",
                "classes",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns Classes as stored.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Classes;
        }

        /// <summary>
        /// A non-string val stores null, the same as the other nullable text setters.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).Classes = val as string;
        }
    }

    /// <summary>
    /// ContentId accessor, readable only through GetValue and ignored for input and output. It
    /// still passes true as the last argument, like the nullable strings.
    /// </summary>
    public class WebPageSectionObjectDescriptor_ContentId_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_ContentId_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "ContentId",
                "contentId",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            // IsSettable is left unset and no SetValue override exists, so this accessor only
            // reads.
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns the section's ContentId.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).ContentId;
        }
    }

    /// <summary>
    /// PlayId accessor with the same arguments and flags as ContentId.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PlayId_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PlayId_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "PlayId",
                "playId",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns PlayId as stored.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).PlayId;
        }
    }

    /// <summary>
    /// WatchId accessor, another read-only string excluded from input and output.
    /// </summary>
    public class WebPageSectionObjectDescriptor_WatchId_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_WatchId_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "WatchId",
                "watchId",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns WatchId as stored.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).WatchId;
        }
    }

    /// <summary>
    /// DownloadId accessor, configured like ContentId, PlayId and WatchId.
    /// </summary>
    public class WebPageSectionObjectDescriptor_DownloadId_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_DownloadId_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "DownloadId",
                "downloadId",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns DownloadId as stored.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).DownloadId;
        }
    }

    /// <summary>
    /// PosterUrl accessor. Unlike the four id strings above, it is settable and not flagged
    /// ignored.
    /// </summary>
    public class WebPageSectionObjectDescriptor_PosterUrl_Property
        : ZPropertyDescriptor
    {
        public WebPageSectionObjectDescriptor_PosterUrl_Property
        (
            IZTypeMap typeMap
        )
            : base
            (
                typeMap,
                "PosterUrl",
                "posterUrl",
                typeof (string),
                null,
                [],
                null,
                true
            )
        {
            // Only IsSettable is set, so PosterUrl stays included in input and output.
            IsSettable = true;
        }

        public override object? GetValue
        (
            object? o
        )
        {
            // Returns PosterUrl, which may be null.
            return (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).PosterUrl;
        }

        /// <summary>
        /// val as string stores null for null or any non-string, so passing a Uri object instead of
        /// its text clears the poster URL.
        /// </summary>
        public override void SetValue
        (
            object? o,
            object? val
        )
        {
            (
                o as WebPageSection
                ??
                throw new NullReferenceException
                (
                    $"{o.GetType ()} is not a "
                    +
                    "WebPageSection"
                )
            ).PosterUrl = val as string;
        }
    }
}
