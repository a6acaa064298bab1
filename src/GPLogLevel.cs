//=============================================================================
//
// GPLogLevel.cs
//
// This script defines the different log levels
//
//=============================================================================

/////////////////////////////////////////////////////////////////////////////////////
//
// GPLogLevel
//
// This enum defines the possible log levels
//
public enum GPLogLevel {
	/// <summary>
	/// Ordered least to most severe, 0 to 3, so levels compare numerically.
	/// </summary>
	VERBOSE,
	INFO,
	WARNING,
	ERROR
}
