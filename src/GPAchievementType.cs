//===========================================================================================
//
// GPAchievementType.cs
//
// Define the achievement type (e.g. a Standard or Incremental Achievement)
//
//===========================================================================================

/////////////////////////////////////////////////////////////////////////////////////
//
// GPAchievementType
//
// Define achievement types
//
public enum GPAchievementType {
	/// <summary>
	/// Standard is 0 and incremental 1 by declaration order; new members go last.
	/// </summary>
	TYPE_STANDARD,
	TYPE_INCREMENTAL
}
