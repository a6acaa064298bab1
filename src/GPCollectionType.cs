//=============================================================================
//
// GPCollectionType.cs
//
// This script defines the collection type for leaderboards
//
//=============================================================================


/////////////////////////////////////////////////////////////////////////////////////
//
// GPCollectionType
//
// This enum defines the possible collections for leaderboards (either public or social)
//
public enum GPCollectionType {
	/// <summary>
	/// GLOBAL is 0 and FRIENDS 1 by order; a new member must go last.
	/// </summary>
	GLOBAL,
	FRIENDS
}
