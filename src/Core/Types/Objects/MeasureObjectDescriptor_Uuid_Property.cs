namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_Uuid_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_Uuid_Property</c> class.</summary>
		public MeasureObjectDescriptor_Uuid_Property(IZTypeMap typeMap) : 
				base(typeMap, "Uuid", "uuid", typeof(string), default, new HashSet<string>(), default, false)
		{
			// Uuid is inherited and ignored for both input and output. Unlike ParentUuid, it has
			// no setter.
			this.IsInherited = true;
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The getter returns the measure's Uuid string after the Measure cast check.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Uuid;
		}
	}
}
