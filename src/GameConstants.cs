/*
 * Looks up a level's saved star count under the key Stars plus the level number, defaulting to 0.
 */
using UnityEngine;

public class GameConstants
{
    public static int getStars(int level)
    {
        return PlayerPrefs.GetInt("Stars" + level, 0);
    }
}
