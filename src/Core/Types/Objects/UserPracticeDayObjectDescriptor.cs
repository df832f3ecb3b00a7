/*
 * Builds the IZ type map description of UserPracticeDay by constructing one descriptor object per
 * member and passing each to the base ZObjectDescriptor. Each property descriptor class casts its
 * target to UserPracticeDay inside GetValue and SetValue, so the map can read and write members of
 * an object it holds only as object. Every descriptor is built from the same typeMap that is
 * passed to this constructor.
 */
namespace Veldetro.Core.Types.Objects
{
	
	/// <summary>
	/// The description for the <see cref="Veldetro.Core.Grading.PracticePlanning.UserPracticeDay" /> type.
	/// </summary>
	public class UserPracticeDayObjectDescriptor : IZ.Core.Api.Types.ZObjectDescriptor
	{	
	
		/// <summary>
		/// The base call names the output type UserPracticeDay and the input type
		/// UserPracticeDayInput, and marks it as neither an interface nor a scalar, with type code
		/// 0.
		/// </summary>
		public UserPracticeDayObjectDescriptor(IZ.Core.Api.IZTypeMap typeMap)
		: base(typeMap, "UserPracticeDay", "UserPracticeDayInput", typeof(Veldetro.Core.Grading.PracticePlanning.UserPracticeDay), isInterface: false, isScalar: false, typeCode: 0)
		{
			// Registers 21 property descriptors in this order, before the single method
			// descriptor, and creates each one fresh from the shared typeMap.
			LoadProperty(new UserPracticeDayObjectDescriptor_PracticePlanId_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_PracticePlan_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_StreakDay_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_MinutesPlayed_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_MinutesWarmup_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_AttemptsMade_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_ScoresOpened_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_Sessions_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_DayNum_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_KeySignatureTime_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_CreatedAt_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_UserId_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_User_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_Id_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_KeyId_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_ItemId_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_Uuid_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_EventProperties_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_EventTags_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_Log_Property(typeMap));
			LoadProperty(new UserPracticeDayObjectDescriptor_Context_Property(typeMap));
			// GetUser is the only method registered, and its descriptor is constructed the same
			// way as the property ones.
			LoadMethod(new UserPracticeDayObjectDescriptor_GetUser_Method(typeMap));
		}
	}
	
}
