namespace Veldetro.Core.Types.Objects
{
	using global::System;
	using global::IZ.Core.Api;
	using global::IZ.Core.Api.Types;
	using global::System.Collections.Generic;
	using global::Veldetro.Core.Songs.Scores;
	
	
	/// <summary>Provides type descriptor details for the <c>Measure</c> type.</summary>
	public class MeasureObjectDescriptor_KeyId_Property : ZPropertyDescriptor
	{
		/// <summary>Initializes a new instance of the <c>MeasureObjectDescriptor_KeyId_Property</c> class.</summary>
		public MeasureObjectDescriptor_KeyId_Property(IZTypeMap typeMap) : 
				base(typeMap, "KeyId", "keyId", typeof(string), default, new HashSet<string>(), default, true)
		{
			// KeyId passes true as the last base argument, like Clef, and it is ignored for both
			// input and output.
			this.IsInputIgnored = true;
			// IsInherited is set here, and there is no setter.
			this.IsInherited = true;
			this.IsOutputIgnored = true;
		}
		/// <inheritdoc/>
		public override object GetValue(object o)
		{
			return ((o as Measure) ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).KeyId;
		}
	}
}
