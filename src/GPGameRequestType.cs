//===========================================================================================
//
// GPGameRequestType.cs
//
// Google Play Request Type
//
//===========================================================================================
using System;

/////////////////////////////////////////////////////////////////////////////////////
//
public enum GPGameRequestType {
	/// <summary>
	/// Values start at 1, so a default-initialised field of this type, which holds 0, matches
	/// neither member.
	/// </summary>
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
