/*
 * Describes MascotEditorPayload to the IZ type system. The constructor builds one descriptor per
 * member from the shared type map and registers each through LoadProperty, and each descriptor
 * casts its target to MascotEditorPayload before reading or writing. Four string members, the
 * catalog and config JSON and their Sha256 strings, are settable and carry no IsInherited flag.
 * The other five are flagged inherited and ignored for input and output, and among them only
 * Context has a setter.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Mascot;

namespace Veldetro.Core.Types.Objects
{
	public class MascotEditorPayloadObjectDescriptor : ZObjectDescriptor
	{
		/// <summary>
		/// The second name, MascotEditorPayloadInput, differs from the first, whereas
		/// MarketingConsentRule passes the same name twice; both flags here are false.
		/// </summary>
		public MascotEditorPayloadObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap,
			"MascotEditorPayload",
			"MascotEditorPayloadInput",
			typeof(MascotEditorPayload),
			false,
			false,
			0)
		{
			// Every descriptor is built from the typeMap handed to this constructor, so each
			// member here has its own descriptor class and its own LoadProperty line.
			LoadProperty(new MascotEditorPayloadObjectDescriptor_CatalogJson_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_ConfigJson_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_CatalogSha256_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_ConfigSha256_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new MascotEditorPayloadObjectDescriptor_Context_Property(typeMap));
		}
	}

	/// <summary>
	/// CatalogJson is a plain string member with no tags and a null default; it is settable and,
	/// unlike the inherited members below, has no IsInherited flag.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_CatalogJson_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_CatalogJson_Property(IZTypeMap typeMap) : base(
			typeMap,
			"CatalogJson",
			"catalogJson",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		/// <summary>
		/// For a target that is not a MascotEditorPayload, the as-cast gives null and the ?? throws
		/// NullReferenceException naming its type; a null target fails earlier, in o.GetType().
		/// </summary>
		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).CatalogJson;

		/// <summary>
		/// The stored string comes from RequireReference&lt;string&gt; with the member name;
		/// ConfigJson, CatalogSha256 and ConfigSha256 repeat this setter with their own names.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).CatalogJson = RequireReference<string>(val, "CatalogJson");
		}
	}

	public class MascotEditorPayloadObjectDescriptor_ConfigJson_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_ConfigJson_Property(IZTypeMap typeMap) : base(
			typeMap,
			"ConfigJson",
			"configJson",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).ConfigJson;

		public override void SetValue(object o, object val)
		{
			(o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).ConfigJson = RequireReference<string>(val, "ConfigJson");
		}
	}

	/// <summary>
	/// CatalogSha256 is stored as a plain string; nothing in this file computes it or compares it
	/// with CatalogJson.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_CatalogSha256_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_CatalogSha256_Property(IZTypeMap typeMap) : base(
			typeMap,
			"CatalogSha256",
			"catalogSha256",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).CatalogSha256;

		public override void SetValue(object o, object val)
		{
			(o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).CatalogSha256 = RequireReference<string>(val, "CatalogSha256");
		}
	}

	/// <summary>
	/// ConfigSha256 pairs with ConfigJson the same way and is stored as given.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_ConfigSha256_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_ConfigSha256_Property(IZTypeMap typeMap) : base(
			typeMap,
			"ConfigSha256",
			"configSha256",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).ConfigSha256;

		public override void SetValue(object o, object val)
		{
			(o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).ConfigSha256 = RequireReference<string>(val, "ConfigSha256");
		}
	}

	/// <summary>
	/// Uuid and every member after it are inherited and carry both ignore flags; Uuid,
	/// EventProperties, EventTags and Log override only GetValue.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Uuid",
			"uuid",
			typeof(string),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).Uuid;
	}

	public class MascotEditorPayloadObjectDescriptor_EventProperties_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_EventProperties_Property(IZTypeMap typeMap) : base(
			typeMap,
			"EventProperties",
			"eventProperties",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).EventProperties;
	}

	public class MascotEditorPayloadObjectDescriptor_EventTags_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_EventTags_Property(IZTypeMap typeMap) : base(
			typeMap,
			"EventTags",
			"eventTags",
			typeof(Dictionary<string, object>),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).EventTags;
	}

	/// <summary>
	/// Log is typed IZLogger and has no setter here.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_Log_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_Log_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Log",
			"log",
			typeof(IZLogger),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).Log;
	}

	/// <summary>
	/// Context keeps the ignore and inherited flags but, unlike Log, is settable.
	/// </summary>
	public class MascotEditorPayloadObjectDescriptor_Context_Property : ZPropertyDescriptor
	{
		public MascotEditorPayloadObjectDescriptor_Context_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Context",
			"context",
			typeof(IZContext),
			null,
			new HashSet<string>(), null, false)
		{
			IsInputIgnored = true;
			IsOutputIgnored = true;
			IsSettable = true;
			IsInherited = true;
		}

		public override object GetValue(object o) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).Context;

		/// <summary>
		/// The context is stored through RequireReference&lt;IZContext&gt;, with "Context" as the
		/// name.
		/// </summary>
		public override void SetValue(object o, object val) => (o as MascotEditorPayload ?? throw new NullReferenceException($"{o.GetType()} is not a MascotEditorPayload")).Context = RequireReference<IZContext>(val, "Context");
	}
}
