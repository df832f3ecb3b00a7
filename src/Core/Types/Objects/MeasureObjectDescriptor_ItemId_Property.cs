namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_ItemId_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_ItemId_Property</c> class.</summary>
		public MeasureObjectDescriptor_ItemId_Property(IZTypeMap typeMap) : 
				base(typeMap, "ItemId", "itemId", typeof(long), 0L, new HashSet<string>(), default, false)
		{
			// ItemId is inherited, declared as a long with default 0L, and ignored for both input
			// and output. No setter is provided.
			this.IsInherited = true;
			this.IsInputIgnored = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			// The value comes back boxed as a long.
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).ItemId;
		}
	}
}
