/*
 * Describes DataFile to the IZ type system. DataFileObjectDescriptor builds one descriptor per
 * described member and registers them with LoadProperty, then registers two method descriptors
 * with LoadMethod. Each property descriptor reaches its member by casting the untyped target to
 * DataFile, throwing a NullReferenceException that names the runtime type when the cast fails.
 * Value-typed setters substitute a fallback for null and then unbox. Reference-typed setters use
 * either RequireReference or an `as` cast. Several members are read-only and flagged as ignored
 * for input and output. The only thing the descriptors share is the IZTypeMap each constructor
 * receives.
 */
using System;
using System.Collections.Generic;
using IZ.Core;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Observability.Logging;
using Veldetro.Core;
using Veldetro.Core.Files;
using Veldetro.Core.Users;

namespace Veldetro.Core.Types.Objects
{
    public class DataFileObjectDescriptor : ZObjectDescriptor
    {
        /// <summary>
        /// The second name argument is DataFileInput rather than a repeat of the type name, whereas
        /// DataFileAccessObjectDescriptor uses its own name twice.
        /// </summary>
        public DataFileObjectDescriptor(IZTypeMap typeMap) : base(typeMap, "DataFile", "DataFileInput", typeof(DataFile), default, default, 0)
        {
            // Each LoadProperty call receives a freshly built descriptor made with the same
            // typeMap, so every DataFileObjectDescriptor holds its own instances.
            this.LoadProperty(new DataFileObjectDescriptor_Id_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_HostedPath_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_CurrentVersionNum_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_CurrentVersion_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Access_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_ModifiedAt_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Versions_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Contents_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_ContentStr_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_User_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_UserId_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_ProductId_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Product_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_PublicPath_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Url_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_MimeType_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Checksum_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Size_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_CreatedAt_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Title_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Caption_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Width_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Height_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_KeyId_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_ItemId_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Uuid_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_EventProperties_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_EventTags_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Log_Property(typeMap));
            this.LoadProperty(new DataFileObjectDescriptor_Context_Property(typeMap));
            // The method descriptors are loaded only after every property descriptor.
            this.LoadMethod(new DataFileObjectDescriptor_GetCurrentVersion_Method(typeMap));
            this.LoadMethod(new DataFileObjectDescriptor_GetProduct_Method(typeMap));
        }
    }

    public class DataFileObjectDescriptor_Id_Property : ZPropertyDescriptor
    {
        public DataFileObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(typeMap, "Id", "id", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Id;
        }

        /// <summary>
        /// Id is settable and inherited, and its setter uses RequireReference&lt;string&gt; rather
        /// than an `as` cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Id = val.RequireReference<string>("Id");
        }
    }

    public class DataFileObjectDescriptor_HostedPath_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// HostedPath is inherited and carries both ignore flags, with no setter, so it can only be
        /// read through this descriptor.
        /// </summary>
        public DataFileObjectDescriptor_HostedPath_Property(IZTypeMap typeMap) : base(typeMap, "HostedPath", "hostedPath", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsInherited = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).HostedPath;
        }
    }

    public class DataFileObjectDescriptor_CurrentVersionNum_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The 0u passed as the default matches the value SetValue substitutes for null, so both
        /// paths agree on zero.
        /// </summary>
        public DataFileObjectDescriptor_CurrentVersionNum_Property(IZTypeMap typeMap) : base(typeMap, "CurrentVersionNum", "currentVersionNum", typeof(uint), 0u, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).CurrentVersionNum;
        }

        /// <summary>
        /// A null val becomes 0u. Any boxed value that is not exactly a uint, such as a boxed int 3
        /// or a long, throws InvalidCastException on unboxing rather than converting.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).CurrentVersionNum = (uint)(val ?? 0u);
        }
    }

    public class DataFileObjectDescriptor_CurrentVersion_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The string set holds the single entry Full; every other descriptor in this file passes
        /// an empty set.
        /// </summary>
        public DataFileObjectDescriptor_CurrentVersion_Property(IZTypeMap typeMap) : base(typeMap, "CurrentVersion", "currentVersion", typeof(DataFileVersion), default, new HashSet<string>() { "Full" }, default, default)
        {
            this.IsSettable = true;
            // CurrentVersion names CurrentVersionFile as its child property, while Versions names
            // File, and both use Cascade.
            this.ChildPropertyName = "CurrentVersionFile";
            this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).CurrentVersion;
        }

        /// <summary>
        /// Setting CurrentVersion here does not update CurrentVersionNum or Versions, since each
        /// has its own setter.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).CurrentVersion = val.RequireReference<DataFileVersion>("CurrentVersion");
        }
    }

    public class DataFileObjectDescriptor_Access_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// The default passed here, OwnerAdmin, is the same value SetValue falls back to.
        /// </summary>
        public DataFileObjectDescriptor_Access_Property(IZTypeMap typeMap) : base(typeMap, "Access", "access", typeof(DataFileAccess), DataFileAccess.OwnerAdmin, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Access;
        }

        /// <summary>
        /// A null val stores DataFileAccess.OwnerAdmin instead of leaving the previous value.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Access = (DataFileAccess)(val ?? DataFileAccess.OwnerAdmin);
        }
    }

    public class DataFileObjectDescriptor_ModifiedAt_Property : ZPropertyDescriptor
    {
        public DataFileObjectDescriptor_ModifiedAt_Property(IZTypeMap typeMap) : base(typeMap, "ModifiedAt", "modifiedAt", typeof(DateTime), default, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).ModifiedAt;
        }

        /// <summary>
        /// A null val becomes default(DateTime), whereas a boxed DateTimeOffset or a string throws
        /// InvalidCastException on the cast.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).ModifiedAt = (DateTime)(val ?? default(DateTime));
        }
    }

    public class DataFileObjectDescriptor_Versions_Property : ZPropertyDescriptor
    {
        public DataFileObjectDescriptor_Versions_Property(IZTypeMap typeMap) : base(typeMap, "Versions", "versions", typeof(List<DataFileVersion>), default, new HashSet<string>(), default, default)
        {
            this.IsSettable = true;
            this.ChildPropertyName = "File";
            this.ChildDeleteBehavior = IZ.Core.Data.Attributes.ApiDeleteBehavior.Cascade;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Versions;
        }

        /// <summary>
        /// Versions is replaced as a whole list through RequireReference; individual versions are
        /// not merged here.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Versions = val.RequireReference<List<DataFileVersion>>("Versions");
        }
    }

    public class DataFileObjectDescriptor_Contents_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// Contents (byte[]) and ContentStr carry both ignore flags but, unlike HostedPath, are not
        /// inherited, and neither has a setter.
        /// </summary>
        public DataFileObjectDescriptor_Contents_Property(IZTypeMap typeMap) : base(typeMap, "Contents", "contents", typeof(byte[]), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).Contents;
        }
    }

    public class DataFileObjectDescriptor_ContentStr_Property : ZPropertyDescriptor
    {
        public DataFileObjectDescriptor_ContentStr_Property(IZTypeMap typeMap) : base(typeMap, "ContentStr", "contentStr", typeof(string), default, new HashSet<string>(), default, default)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).ContentStr;
        }
    }

    public class DataFileObjectDescriptor_User_Property : ZPropertyDescriptor
    {
        /// <summary>
        /// User carries both ignore flags yet is settable, and it passes true as the last base
        /// argument.
        /// </summary>
        public DataFileObjectDescriptor_User_Property(IZTypeMap typeMap) : base(typeMap, "User", "user", typeof(TuneUser), default, new HashSet<string>(), default, true)
        {
            this.IsInputIgnored = true;
            this.IsOutputIgnored = true;
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).User;
        }

        /// <summary>
        /// `as TuneUser` stores null for a null val or for one of any other type. Writing User does
        /// not change UserId, which has its own descriptor.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).User = val as TuneUser;
        }
    }

    public class DataFileObjectDescriptor_UserId_Property : ZPropertyDescriptor
    {
        public DataFileObjectDescriptor_UserId_Property(IZTypeMap typeMap) : base(typeMap, "UserId", "userId", typeof(string), default, new HashSet<string>(), default, true)
        {
            this.IsSettable = true;
        }

        public override object GetValue(object o)
        {
            return (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).UserId;
        }

        /// <summary>
        /// UserId follows the `as string` rule, so a non-string value clears it without an error.
        /// </summary>
        public override void SetValue(object o, object val)
        {
            (o as DataFile ?? throw new NullReferenceException($"{o.GetType()} is not a DataFile")).UserId = val as string;
        }
    }
}
