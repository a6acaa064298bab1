/*
 * Two integer-backed enums: Android activity result codes, where success is -1 and cancel is 0,
 * and months numbered from 0 (January) to 11 (December).
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////

public enum AdroidActivityResultCodes {
	RESULT_OK 	   = -1,
	RESULT_CANCELED = 0,
	RESULT_FIRST_USER = 1
}

////////////////////////////////////////////////////////////////////////////////

public enum AndroidMonth {
	JANUARY 	= 0,
	FEBRUARY 	= 1,
	MARCH 		= 2,
	APRIL 		= 3,
	MAY 		= 4,
	JUNE 		= 5,
	JULY 		= 6,
	AUGUST 		= 7,
	SEPTEMBER 	= 8,
	OCTOBER 	= 9,
	NOVEMBER 	= 10,
	DECEMBER 	= 11
}

////////////////////////////////////////////////////////////////////////////////
