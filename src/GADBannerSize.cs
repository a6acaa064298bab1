/*
 * Banner size choices numbered from 1, so the default value 0 matches none.
 */
using UnityEngine;

public enum GADBannerSize
{
    BANNER = 1,
    SMART_BANNER = 2,
    FULL_BANNER = 3,
    LEADERBOARD = 4,
    MEDIUM_RECTANGLE = 5
}
