/*
 * Holds the leaderboard id that reportScore sends scores to.
 */
using UnityEngine;

public static class DogFlyResources
{
    public const string leaderboard_bestheight = "LEADERBOARD_ID_PLACEHOLDER";
}
