//=============================================================================
//
// GPBoardTimeSpan.cs
//
// This script defines the time span filter for scores
//
//=============================================================================

/////////////////////////////////////////////////////////////////////////////////////
//
// GPBoardTimeSpan
//
// This enum defines the possible time spans used to filter scores
//
public enum GPBoardTimeSpan {
	/// <summary>
	/// Declared in reverse: ALL_TIME is 2 and TODAY 0, so values come from the numbers, not the
	/// order.
	/// </summary>
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0,
}
