/*
 * Reads and writes an InstallAttribution's TrackingPreference Permission. Unlike the other
 * descriptors here, the collection argument after the null default holds one null entry, and the
 * last argument is true. No Order is set.
 */
using System;
using IZ.Core.Api;
using Veldetro.Core.Analytics;
using Veldetro.Core.Users.Installs;

namespace Veldetro.Core.Types.Objects;

public class InstallAttributionObjectDescriptor_Permission_Property : IZ.Core.Api.Types.ZPropertyDescriptor
{
	public InstallAttributionObjectDescriptor_Permission_Property(IZTypeMap typeMap) : base(typeMap, "Permission", "permission", typeof(TrackingPreference), null, new() { null }, null, true)
	{
		IsSettable = true;
	}

	public override object? GetValue(object o)
	{
		// A null or non-InstallAttribution argument throws NullReferenceException.
		return ((o as InstallAttribution) ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Permission;
	}

	/// <summary>
	/// The as TrackingPreference conversion stores null both for null and for any value that is not
	/// a TrackingPreference. A wrong-typed value therefore clears Permission instead of throwing.
	/// </summary>
	public override void SetValue(object o, object? val)
	{
		((o as InstallAttribution) ?? throw new NullReferenceException($"{o.GetType()} is not a {"InstallAttribution"}")).Permission = val as TrackingPreference;
	}
}
