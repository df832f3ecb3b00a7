/*
 * Builds the type-map descriptor for InstrumentSynthesizer: the constructor registers property
 * descriptors and then method descriptors through LoadProperty and LoadMethod. Each property class
 * pairs a GetValue that casts the incoming object with, where settable, a SetValue that converts
 * the loose object? value. Non-nullable enums, Int32 and DateTime unbox, with a fixed fallback
 * when val is null. Nullable members use as, so null or a mismatched value becomes null. Required
 * strings and the Sections list go through ZTypeDescriptor.RequireReference with the member name.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs;
using Veldetro.Core.Synths;

namespace Veldetro.Core.Types.Objects
{

    /// <summary>
    /// All registration happens in the constructor; the class adds nothing after construction.
    /// </summary>
    public class InstrumentSynthesizerObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The base receives the type name, a second name with an Input suffix, the CLR type, two
        /// false flags and 0; ZObjectDescriptor interprets those positional arguments.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "InstrumentSynthesizer", "InstrumentSynthesizerInput", typeof(InstrumentSynthesizer), false, false, 0)
        {
            // Twenty-seven properties are loaded in this order, followed by three methods, each
            // built with the same typeMap passed to this constructor.
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Visibility_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Origin_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_SourceSynthId_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_SourceRevision_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_OperationId_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Revision_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_ShareKey_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Description_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_CreatedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_UpdatedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_DeletedAt_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_OwnerName_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Package_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Name_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_ItemId_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_InstrumentCategory_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Sections_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_PublicOrder_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_UserId_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_User_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Id_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_KeyId_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Uuid_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_EventProperties_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_EventTags_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Log_Property(typeMap));
            LoadProperty(new InstrumentSynthesizerObjectDescriptor_Context_Property(typeMap));
            LoadMethod(new InstrumentSynthesizerObjectDescriptor_GetShareKey_Method(typeMap));
            LoadMethod(new InstrumentSynthesizerObjectDescriptor_GetOwnerName_Method(typeMap));
            LoadMethod(new InstrumentSynthesizerObjectDescriptor_GetSections_Method(typeMap));
        }
    }
    public class InstrumentSynthesizerObjectDescriptor_Visibility_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The descriptor default here is null, while SetValue substitutes Private for a null
        /// value; the two fallbacks are set independently.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_Visibility_Property(IZTypeMap typeMap) : base(typeMap, "Visibility", "visibility", typeof(SynthVisibility), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        /// <summary>
        /// The enum is returned boxed, so callers get an object? holding a SynthVisibility.
        /// </summary>
        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Visibility;
        /// <summary>
        /// A null val becomes SynthVisibility.Private. A non-null value is unboxed, so a value of
        /// an unrelated type, such as a string, throws InvalidCastException rather than being
        /// ignored.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Visibility = (SynthVisibility)(val ?? SynthVisibility.Private); }
    }
    public class InstrumentSynthesizerObjectDescriptor_Origin_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Origin_Property(IZTypeMap typeMap) : base(typeMap, "Origin", "origin", typeof(SynthOrigin), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Origin;
        /// <summary>
        /// Same unboxing rule as Visibility, with SynthOrigin.Unknown as the fallback for null.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Origin = (SynthOrigin)(val ?? SynthOrigin.Unknown); }
    }
    public class InstrumentSynthesizerObjectDescriptor_SourceSynthId_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_SourceSynthId_Property(IZTypeMap typeMap) : base(typeMap, "SourceSynthId", "sourceSynthId", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).SourceSynthId;
        /// <summary>
        /// val as String turns both null and a value of any other type into null without throwing,
        /// so a mistyped input clears SourceSynthId instead of failing.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).SourceSynthId = val as String; }
    }
    public class InstrumentSynthesizerObjectDescriptor_SourceRevision_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_SourceRevision_Property(IZTypeMap typeMap) : base(typeMap, "SourceRevision", "sourceRevision", typeof(Int32?), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsSettable = true;
        }

        /// <summary>
        /// A null SourceRevision boxes to a null reference, and a set one boxes as a plain Int32,
        /// not as Int32?.
        /// </summary>
        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).SourceRevision;
        /// <summary>
        /// Only a boxed Int32 survives the as Int32? conversion: val = 5 stores 5, while a boxed
        /// long 5L stores null.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).SourceRevision = val as Int32?; }
    }
    public class InstrumentSynthesizerObjectDescriptor_OperationId_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_OperationId_Property(IZTypeMap typeMap) : base(typeMap, "OperationId", "operationId", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            // OperationId is flagged out of output but not out of input, and it stays settable.
            IsOutputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).OperationId;
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).OperationId = val as String; }
    }
    public class InstrumentSynthesizerObjectDescriptor_Revision_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The Int32 default is a boxed 0, matching the 0 that SetValue substitutes for null.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_Revision_Property(IZTypeMap typeMap) : base(typeMap, "Revision", "revision", typeof(Int32), defaultValue: 0, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Revision;
        /// <summary>
        /// Null becomes 0. Any other value must be exactly a boxed Int32, so a boxed long 3L throws
        /// InvalidCastException on unboxing.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Revision = (Int32)(val ?? 0); }
    }
    public class InstrumentSynthesizerObjectDescriptor_ShareKey_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ShareKey is the only property here whose selection set holds just "Me". It is flagged
        /// out of input yet still has a setter.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_ShareKey_Property(IZTypeMap typeMap) : base(typeMap, "ShareKey", "shareKey", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { "Me"}, isNullable: true)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).ShareKey;
        /// <summary>
        /// Same rule as SourceSynthId: a non-string val clears the key to null.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).ShareKey = val as String; }
    }
    public class InstrumentSynthesizerObjectDescriptor_Description_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Description_Property(IZTypeMap typeMap) : base(typeMap, "Description", "description", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Description;
        /// <summary>
        /// Description uses the nullable as String rule, so passing null clears it.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Description = val as String; }
    }
    public class InstrumentSynthesizerObjectDescriptor_CreatedAt_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_CreatedAt_Property(IZTypeMap typeMap) : base(typeMap, "CreatedAt", "createdAt", typeof(DateTime), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).CreatedAt;
        /// <summary>
        /// Null becomes default(DateTime), which is DateTime.MinValue. A non-DateTime value, such
        /// as a date held in a string, throws InvalidCastException rather than being parsed.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).CreatedAt = (DateTime)(val ?? default(DateTime)); }
    }
    public class InstrumentSynthesizerObjectDescriptor_UpdatedAt_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_UpdatedAt_Property(IZTypeMap typeMap) : base(typeMap, "UpdatedAt", "updatedAt", typeof(DateTime?), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).UpdatedAt;
        /// <summary>
        /// Unlike CreatedAt, a null or non-DateTime val clears UpdatedAt to null; a string holding
        /// a date is not parsed.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).UpdatedAt = val as DateTime?; }
    }
    public class InstrumentSynthesizerObjectDescriptor_DeletedAt_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_DeletedAt_Property(IZTypeMap typeMap) : base(typeMap, "DeletedAt", "deletedAt", typeof(DateTime?), defaultValue: null, selectionSets: new HashSet<string> { }, isNullable: true)
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).DeletedAt;
        /// <summary>
        /// DeletedAt follows the same as DateTime? rule, so passing null clears it.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).DeletedAt = val as DateTime?; }
    }
    public class InstrumentSynthesizerObjectDescriptor_OwnerName_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The selection set contains a single null entry, which HashSet&lt;string&gt; allows and
        /// which sets it apart from the empty sets elsewhere. OwnerName is also flagged out of
        /// input.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_OwnerName_Property(IZTypeMap typeMap) : base(typeMap, "OwnerName", "ownerName", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { null }, isNullable: true)
        {
            IsInputIgnored = true;
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).OwnerName;
        /// <summary>
        /// Although OwnerName is flagged out of input, SetValue still writes it; a non-string val
        /// stores null.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).OwnerName = val as String; }
    }
    public class InstrumentSynthesizerObjectDescriptor_Package_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Package_Property(IZTypeMap typeMap) : base(typeMap, "Package", "package", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Package;
        /// <summary>
        /// Package is declared non-nullable. Its value goes through RequireReference&lt;String&gt;
        /// with "Package" as the name, instead of the silent as cast used for the nullable strings.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Package = ZTypeDescriptor.RequireReference<String>(val, "Package"); }
    }
    public class InstrumentSynthesizerObjectDescriptor_Name_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_Name_Property(IZTypeMap typeMap) : base(typeMap, "Name", "name", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Name;
        /// <summary>
        /// Name is handled the same way as Package, with "Name" passed as the name.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Name = ZTypeDescriptor.RequireReference<String>(val, "Name"); }
    }
    public class InstrumentSynthesizerObjectDescriptor_ItemId_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// ItemId is read-only here: it has no SetValue override, is flagged out of both input and
        /// output, and is marked inherited.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : base(typeMap, "ItemId", "itemId", typeof(String), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsInputIgnored = true;
            IsOutputIgnored = true;
            IsInherited = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).ItemId;
    }
    public class InstrumentSynthesizerObjectDescriptor_InstrumentCategory_Property : ZPropertyDescriptor
    {
        public InstrumentSynthesizerObjectDescriptor_InstrumentCategory_Property(IZTypeMap typeMap) : base(typeMap, "InstrumentCategory", "instrumentCategory", typeof(InstrumentCategory), defaultValue: null, selectionSets: new HashSet<string> { })
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).InstrumentCategory;
        /// <summary>
        /// Null falls back to InstrumentCategory.Piano; any other value is unboxed as
        /// InstrumentCategory.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).InstrumentCategory = (InstrumentCategory)(val ?? InstrumentCategory.Piano); }
    }
    public class InstrumentSynthesizerObjectDescriptor_Sections_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The selection set holds null, "Seed" and "Me", the same three entries as the
        /// GetSynthFile method descriptor on InstrumentSynthSection.
        /// </summary>
        public InstrumentSynthesizerObjectDescriptor_Sections_Property(IZTypeMap typeMap) : base(typeMap, "Sections", "sections", typeof(List<InstrumentSynthSection>), defaultValue: null, selectionSets: new HashSet<string> { null, "Seed", "Me"})
        {
            IsSettable = true;
        }

        public override object? GetValue(object o) => (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Sections;
        /// <summary>
        /// The value is passed to RequireReference with List&lt;InstrumentSynthSection&gt; as the
        /// generic argument and "Sections" as the name, and the result replaces the current
        /// Sections value.
        /// </summary>
        public override void SetValue(object o, object? val) { (o as InstrumentSynthesizer ?? throw new NullReferenceException($"{o?.GetType()} is not a InstrumentSynthesizer")).Sections = ZTypeDescriptor.RequireReference<List<InstrumentSynthSection>>(val, "Sections"); }
    }
}
