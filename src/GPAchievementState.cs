//=============================================================================
//
// GPAchievementState.cs
//
// This script defines the hidden, revealed and unlocked state of an achievement.
//
//=============================================================================

/////////////////////////////////////////////////////////////////////////////////////
//
// GPAchievementState
//
// Define achievement states
//
public enum GPAchievementState {
	/// <summary>
	/// Implicit values by order: unlocked 0, revealed 1, hidden 2; keep this order.
	/// </summary>
	STATE_UNLOCKED,
	STATE_REVEALED,
	STATE_HIDDEN
}
