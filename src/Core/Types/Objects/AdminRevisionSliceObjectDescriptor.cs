using IZ.Core.Api.Types;
using IZ.Core.Api;
using System;
using IZ.Core.Data.Attributes;
using System.Collections.Generic;
using Veldetro.Core.Analytics;

namespace Veldetro.Core.Types.Objects
{
	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor` is a standard descriptor that enables
	/// object resolution via reflection for the object `AdminRevisionSlice`.
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZObjectDescriptor" />
	public class AdminRevisionSliceObjectDescriptor : ZObjectDescriptor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="AdminRevisionSliceObjectDescriptor" /> class.
		/// </summary>
		/// <param name="typeMap">An instance of ZTypeMap</param>
		public AdminRevisionSliceObjectDescriptor (IZTypeMap typeMap) : base (typeMap, "AdminRevisionSlice", "AdminRevisionSliceInput", typeof(AdminRevisionSlice), (bool)false, (bool)false, (byte) 0)
		{

			// Field registration for AdminRevisionSlice. It mirrors the day descriptor, adding
			// publication, title and play fields, and makes most metrics nullable.
			LoadProperty(new AdminRevisionSliceObjectDescriptor_RevisionId_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_PublicationId_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_PublishedAt_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_FirstCrawledAt_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Title_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_SeoTitle_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Preview_Property(typeMap));

			// Impressions and Clicks are int? here but int on AdminRevisionDay. Code copying
			// values between the two types has to decide how to map null to a number.
			LoadProperty(new AdminRevisionSliceObjectDescriptor_Impressions_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Clicks_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Position_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Sessions_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Launches_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Attempts_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_WindowQuality_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_SamplesComplete_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Uuid_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_EventProperties_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_EventTags_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Log_Property(typeMap));

			LoadProperty(new AdminRevisionSliceObjectDescriptor_Context_Property(typeMap));
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_RevisionId_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `revisionId`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_RevisionId_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The final flag is true, and the setter accepts null.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_RevisionId_Property (IZTypeMap typeMap) : base (typeMap, "RevisionId", "revisionId", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.RevisionId;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A value that is not a string is silently stored as null.
			x.RevisionId = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_PublicationId_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `publicationId`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_PublicationId_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_PublicationId_Property (IZTypeMap typeMap) : base (typeMap, "PublicationId", "publicationId", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.PublicationId;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			x.PublicationId = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_PublishedAt_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `publishedAt`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_PublishedAt_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// A nullable timestamp. Passing null clears it.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_PublishedAt_Property (IZTypeMap typeMap) : base (typeMap, "PublishedAt", "publishedAt", typeof(DateTime?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.PublishedAt;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// "as DateTime?" keeps only a boxed DateTime. A string or DateTimeOffset becomes null
			// without any error, unlike the day descriptor's Date setter, which would throw.
			x.PublishedAt = val as DateTime?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_FirstCrawledAt_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `firstCrawledAt`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_FirstCrawledAt_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_FirstCrawledAt_Property (IZTypeMap typeMap) : base (typeMap, "FirstCrawledAt", "firstCrawledAt", typeof(DateTime?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.FirstCrawledAt;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// Same as PublishedAt: any non-DateTime input is stored as null.
			x.FirstCrawledAt = val as DateTime?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Title_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `title`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Title_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// All text fields on the slice (Title, SeoTitle, Preview) have the nullable flag and no
		/// default.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Title_Property (IZTypeMap typeMap) : base (typeMap, "Title", "title", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Title;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A value that is not a string stores null.
			x.Title = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_SeoTitle_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `seoTitle`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_SeoTitle_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_SeoTitle_Property (IZTypeMap typeMap) : base (typeMap, "SeoTitle", "seoTitle", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.SeoTitle;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A value that is not a string stores null.
			x.SeoTitle = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Preview_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `preview`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Preview_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_Preview_Property (IZTypeMap typeMap) : base (typeMap, "Preview", "preview", typeof(string), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Preview;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A value that is not a string stores null.
			x.Preview = val as string;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Impressions_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `impressions`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Impressions_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Nullable count with no default. Null means no value, not zero.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Impressions_Property (IZTypeMap typeMap) : base (typeMap, "Impressions", "impressions", typeof(int?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Impressions;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// Only a boxed int survives "as int?". For example, 12L or 12.0 become null, which
			// differs from the day descriptor, where those throw.
			x.Impressions = val as int?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Clicks_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `clicks`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Clicks_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_Clicks_Property (IZTypeMap typeMap) : base (typeMap, "Clicks", "clicks", typeof(int?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Clicks;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// Same conversion rule as Impressions: anything other than a boxed int becomes null.
			x.Clicks = val as int?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Position_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `position`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Position_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The only double on the slice. A boxed int such as 3 is not converted and becomes null
		/// through "as double?", so supply 3.0.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Position_Property (IZTypeMap typeMap) : base (typeMap, "Position", "position", typeof(double?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Position;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A boxed float or decimal also yields null here.
			x.Position = val as double?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Sessions_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `sessions`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Sessions_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Sessions, Launches and Attempts share the int? rule: null when unset or when given any
		/// non-int value.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Sessions_Property (IZTypeMap typeMap) : base (typeMap, "Sessions", "sessions", typeof(int?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Sessions;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A boxed long becomes null rather than being narrowed.
			x.Sessions = val as int?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Launches_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `launches`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Launches_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_Launches_Property (IZTypeMap typeMap) : base (typeMap, "Launches", "launches", typeof(int?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Launches;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A boxed long becomes null rather than being narrowed.
			x.Launches = val as int?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Attempts_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `attempts`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Attempts_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_Attempts_Property (IZTypeMap typeMap) : base (typeMap, "Attempts", "attempts", typeof(int?), null, new HashSet<string>(), null, (bool)true)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Attempts;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// A boxed long becomes null rather than being narrowed.
			x.Attempts = val as int?;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_WindowQuality_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `windowQuality`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_WindowQuality_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// This string is not nullable, unlike the other strings on the slice. It corresponds to
		/// Quality on AdminRevisionDay.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_WindowQuality_Property (IZTypeMap typeMap) : base (typeMap, "WindowQuality", "windowQuality", typeof(string), null, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.WindowQuality;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// Writes go through RequireReference under the name "WindowQuality" instead of "as
			// string".
			x.WindowQuality = ZTypeDescriptor.RequireReference<string>(val, "WindowQuality");
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_SamplesComplete_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `samplesComplete`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_SamplesComplete_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The only bool. Its default is false, and the final flag is false.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_SamplesComplete_Property (IZTypeMap typeMap) : base (typeMap, "SamplesComplete", "samplesComplete", typeof(bool), false, new HashSet<string>(), null, (bool)false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.SamplesComplete;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// Null becomes false. A non-bool value, such as the string "true" or the number 1,
			// throws InvalidCastException.
			x.SamplesComplete = (bool)(val ?? false);
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Uuid_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `uuid`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Ignored for input and output and not settable through this descriptor.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Uuid_Property (IZTypeMap typeMap) : base (typeMap, "Uuid", "uuid", typeof(string), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Uuid;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_EventProperties_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `eventProperties`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Inherited and hidden from the API. The getter returns the live dictionary.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_EventProperties_Property (IZTypeMap typeMap) : base (typeMap, "EventProperties", "eventProperties", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.EventProperties;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_EventTags_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `eventTags`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// Same handling as EventProperties.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_EventTags_Property (IZTypeMap typeMap) : base (typeMap, "EventTags", "eventTags", typeof(Dictionary<string, object>), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.EventTags;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Log_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `Log`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		/// <summary>
		/// The logger is readable only and is kept out of the schema.
		/// </summary>
		public AdminRevisionSliceObjectDescriptor_Log_Property (IZTypeMap typeMap) : base (typeMap, "Log", "log", typeof(IZ.Core.Observability.Logging.IZLogger), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Log;
		}
	}

	/// <summary>
	/// `AdminRevisionSliceObjectDescriptor_Context_Property` is a standard descriptor that enables
	/// object attribute resolution via reflection for the attribute `Context`
	/// on the underlying GraphQL Object `AdminRevisionSlice`
	/// </summary>
	/// <seealso cref="global::IZ.Core.Api.Types.ZPropertyDescriptor" />

	public class AdminRevisionSliceObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public AdminRevisionSliceObjectDescriptor_Context_Property (IZTypeMap typeMap) : base (typeMap, "Context", "context", typeof(IZ.Core.Contexts.IZContext), null, new HashSet<string>(), null, (bool)false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			// Context is the only hidden field that stays settable, so a context can be attached
			// to a slice without being part of the API.
			IsSettable = true;

			IsInherited = true;
		}

		public override object GetValue(object o)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			return x.Context;
		}

		public override void SetValue(object o, object val)
		{
			AdminRevisionSlice x = o as AdminRevisionSlice ?? throw new NullReferenceException($"{o.GetType()} is not a AdminRevisionSlice");
			// The name "Context" passed to RequireReference must match the property name.
			x.Context = ZTypeDescriptor.RequireReference<IZ.Core.Contexts.IZContext>(val, "Context");
		}
	}
}
