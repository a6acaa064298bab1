//=============================================================================
//
// GPConnectionState.cs
//
// This script defines the different states of connection to Google Play Services
//
//=============================================================================

/////////////////////////////////////////////////////////////////////////////////////
//
// GPConnectionState
//
// This enum defines the possible connection states
public enum GPConnectionState {
	/// <summary>
	/// Values rise 0 to 3 with setup; an unset field is 0, read as unconfigured.
	/// </summary>
	STATE_UNCONFIGURED,
	STATE_DISCONNECTED,
	STATE_CONNECTING,
	STATE_CONNECTED
}
