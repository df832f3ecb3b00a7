/*
 * Describes Measure to the IZ type system. The constructor registers thirty-six property
 * descriptors through LoadProperty and one GetMarks method descriptor through LoadMethod, and
 * builds each one from the shared type map. The descriptor classes below cast their target to
 * Measure and each read and write one long member, Id and StaffId.
 */
using System;
using System.Collections.Generic;
using IZ.Core.Api;
using IZ.Core.Api.Types;
using IZ.Core.Contexts;
using IZ.Core.Data;
using IZ.Core.Data.Attributes;
using IZ.Core.Observability.Logging;
using Veldetro.Core.Songs.Scores;

namespace Veldetro.Core.Types.Objects
{
	public class MeasureObjectDescriptor : ZObjectDescriptor
	{
		/// <summary>
		/// The base receives two different names, Measure and MeasureInput, and false for both
		/// flags, the same shape as MascotEditorPayload.
		/// </summary>
		public MeasureObjectDescriptor(IZTypeMap typeMap) : base(
			typeMap,
			"Measure",
			"MeasureInput",
			typeof(Measure),
			false,
			false,
			0)
		{
			// Id comes first; the staff, score part and score members after it mirror the Mark
			// chain without the Measure prefix.
			LoadProperty(new MeasureObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_StaffId_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Staff_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_StaffScorePartId_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_StaffScorePart_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_PracticeScorePart_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_StaffScorePartScoreId_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_StaffScorePartScore_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_NoteBeatDuration_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Tempo_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_TimeSignature_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Marks_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_KeySignature_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_PlayableIndex_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_PlayableHeading_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_MeasureRange_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Popularity_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Difficulty_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BeatNumber_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BeatDuration_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BarStyleRight_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BarStyleMiddle_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BarStyleLeft_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_BarStyles_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Bars_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Clef_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Flags_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_FlagVal_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_ParentUuid_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new MeasureObjectDescriptor_Context_Property(typeMap));
			// GetMarks is the only method registered, and it is loaded after every property.
			LoadMethod(new MeasureObjectDescriptor_GetMarks_Method(typeMap));
		}
	}

	/// <summary>
	/// Id is settable and inherited but has no tags, unlike StaffId, which has the "Full" tag and
	/// no IsInherited flag.
	/// </summary>
	public class MeasureObjectDescriptor_Id_Property : ZPropertyDescriptor
	{
		public MeasureObjectDescriptor_Id_Property(IZTypeMap typeMap) : base(
			typeMap,
			"Id",
			"id",
			typeof(long),
			0L,
			new HashSet<string>(), null, false)
		{
			IsSettable = true;
			IsInherited = true;
		}

		/// <summary>
		/// A target that is not a Measure turns the as-cast into null and raises
		/// NullReferenceException with the type's name.
		/// </summary>
		public override object GetValue(object o) => (o as Measure ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Id;

		/// <summary>
		/// Unboxing takes a boxed long only: 42L sets 42, null sets 0, and a boxed int throws
		/// InvalidCastException.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Measure ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).Id = (long)(val ?? 0L);
		}
	}

	public class MeasureObjectDescriptor_StaffId_Property : ZPropertyDescriptor
	{
		public MeasureObjectDescriptor_StaffId_Property(IZTypeMap typeMap) : base(
			typeMap,
			"StaffId",
			"staffId",
			typeof(long),
			0L,
			new HashSet<string> { "Full" }, null, false)
		{
			IsSettable = true;
		}

		public override object GetValue(object o) => (o as Measure ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffId;

		/// <summary>
		/// The same unboxing rule as Id applies, so a null value stores 0 and the staff id reads
		/// back as 0 rather than null.
		/// </summary>
		public override void SetValue(object o, object val)
		{
			(o as Measure ?? throw new NullReferenceException($"{o.GetType()} is not a Measure")).StaffId = (long)(val ?? 0L);
		}
	}
}
