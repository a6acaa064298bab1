/*
 * Two integer enums: nine modes for picking sub-items, numbered 0 (Disabled) to 8, and a sub-item
 * kind that is either a clip (0) or an item (1).
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////

public enum AudioPickSubItemMode {
	Disabled = 0,
	Random = 1,
	RandomNotSameTwice = 2,
	Sequence = 3,
	SequenceWithRandomStart = 4,
	AllSimultaneously = 5,
	TwoSimultaneously = 6,
	StartLoopSequenceWithFirst = 7,
	RandomNotSameTwiceOddsEvens = 8,
}

////////////////////////////////////////////////////////////////////////////////

public enum AudioSubItemType {
	Clip 	= 0,
	Item 	= 1,
}

////////////////////////////////////////////////////////////////////////////////
