using IZ.Core.Api.Types;
using IZ.Core.Api;
using System;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// `AdminRevisionDayObjectDescriptor` is a standard descriptor that enables
	/// object resolution via reflection for the object `AdminRevisionDay`.
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZObjectDescriptor" />
	public class AdminRevisionDayObjectDescriptor : ZObjectDescriptor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AdminRevisionDayObjectDescriptor" /> class.
		/// </summary>
		/// <param name="typeMap">An instance of ZTypeMap</param>
		public AdminRevisionDayObjectDescriptor (IZTypeMap typeMap) : base (typeMap, "AdminRevisionDay", "AdminRevisionDayInput", typeof(AdminRevisionDay), (bool)false, (bool)false, (byte) 0)
		{

			// Registers one descriptor per field. Any field of AdminRevisionDay without a
			// LoadProperty call here cannot be reached by name through this descriptor.
			LoadProperty(new AdminRevisionDayObjectDescriptor_Date_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_ObservedRevisionId_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_Impressions_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_Clicks_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_Quality_Property(typeMap));

			// The last four descriptors (Uuid, EventProperties, EventTags, Log) are marked ignored
			// for both input and output and are read-only. Context is the one exception and can
			// still be written.
			LoadProperty(new AdminRevisionDayObjectDescriptor_Uuid_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_EventProperties_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_EventTags_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_Log_Property(typeMap));

			LoadProperty(new AdminRevisionDayObjectDescriptor_Context_Property(typeMap));
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Date_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `date`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Date_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The default passed here is null rather than a DateTime. The final flag is false, as it
		/// is for the other non-nullable fields in this file.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_Date_Property (IZTypeMap typeMap) : base (typeMap, "Date", "date", typeof(DateTime), null, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			// A wrong object type fails here with the type named in the message. If o is null,
			// o.GetType() throws while the message is being built, so the caller still gets a
			// NullReferenceException, just without that text.
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Date;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// A null input stores default(DateTime), not an error. Any other boxed type, such as a
			// string date, throws InvalidCastException on the cast.
			x.Date = (DateTime)(val ?? default(DateTime));
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_ObservedRevisionId_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `observedRevisionId`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_ObservedRevisionId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The final flag is true, and the setter below accepts null, so this id may be absent.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_ObservedRevisionId_Property (IZTypeMap typeMap) : base (typeMap, "ObservedRevisionId", "observedRevisionId", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.ObservedRevisionId;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// With "as", a value that is not a string is stored as null instead of throwing.
			// Convert ids before calling.
			x.ObservedRevisionId = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Impressions_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `impressions`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Impressions_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The default is 0, and the final flag is false. The setter never stores null.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_Impressions_Property (IZTypeMap typeMap) : base (typeMap, "Impressions", "impressions", typeof(int), 0, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Impressions;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// Null becomes 0. Unboxing only succeeds for a boxed int: a boxed long such as 5L
			// throws InvalidCastException and is not converted.
			x.Impressions = (int)(val ?? 0);
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Clicks_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `clicks`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Clicks_Property : ZPropertyDescriptor
	{
		public AdminRevisionDayObjectDescriptor_Clicks_Property (IZTypeMap typeMap) : base (typeMap, "Clicks", "clicks", typeof(int), 0, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Clicks;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// Same rule as Impressions: null becomes 0, and only a boxed int is accepted.
			x.Clicks = (int)(val ?? 0);
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Quality_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `quality`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Quality_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// A non-null string field with no default. Unlike the nullable strings, the setter goes
		/// through RequireReference instead of "as".
		/// </summary>
		public AdminRevisionDayObjectDescriptor_Quality_Property (IZTypeMap typeMap) : base (typeMap, "Quality", "quality", typeof(string), null, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Quality;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// RequireReference is handed the field name "Quality", so keep it in step with the
			// property name if either is renamed.
			x.Quality = ZTypeDescriptor.RequireReference<string>(val, "Quality");
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Uuid_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `uuid`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Ignored for input and output, inherited, and with no SetValue override. The uuid can be
		/// read through this descriptor but is never assigned by it.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_Uuid_Property (IZTypeMap typeMap) : base (typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Uuid;
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_EventProperties_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `eventProperties`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Inherited dictionary kept out of the API in both directions. GetValue returns the
		/// instance's own dictionary reference, so changes made by a caller affect the record.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_EventProperties_Property (IZTypeMap typeMap) : base (typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.EventProperties;
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_EventTags_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `eventTags`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Same treatment as EventProperties: hidden from input and output, read-only through this
		/// descriptor.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_EventTags_Property (IZTypeMap typeMap) : base (typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.EventTags;
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Log_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `Log`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The logger is exposed only for reading and is kept out of the API schema.
		/// </summary>
		public AdminRevisionDayObjectDescriptor_Log_Property (IZTypeMap typeMap) : base (typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Log;
		}
	}

	/// <summary>
	/// `AdminRevisionDayObjectDescriptor_Context_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `Context`
	/// on the underlying GraphQL Object `AdminRevisionDay`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionDayObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public AdminRevisionDayObjectDescriptor_Context_Property (IZTypeMap typeMap) : base (typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), null, (bool)false)
		{
			// Hidden from input and output but still settable, so code working through descriptors
			// can attach a context to a record.
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			return x.Context;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionDay x = o as AdminRevisionDay ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionDay");
			// The name "Context" given to RequireReference must match the property name.
			x.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
}
