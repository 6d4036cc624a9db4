/*
 * Holds shared preference key strings, other lookup strings, and two gameplay numbers used across
 * the game.
 */
using UnityEngine;

namespace Tanq.Utils
{
    public static class Constants
    {
        /// <summary>
        /// These fields are static but neither const nor readonly, so any code can reassign them at
        /// run time.
        /// </summary>
        public static string PREFS_TANK_BODY = "TANK_BODY";
        public static string PREFS_TANK_BARREL = "TANK_BARREL";
        public static string PREFS_TANK_COLOR = "TANK_COLOR";
        public static string PREFS_PLAYER_NAME = "PLAYER_NAME";
        public static string PREFS_MAP_NAME = "MAP_NAME";
        /// <summary>
        /// The stored key is the string value, which differs from the field name.
        /// </summary>
        public static string PREFS_AI_COUNT = "WAR_AI_COUNT";
        public static string PREFS_AUDIO_LEVEL = "GAME_AUDIO_LEVEL";
        public static string PREFS_SFX_LEVEL = "GAME_SFX_LEVEL";
        public static string PREFS_LANG = "GAME_LANG";
        public static string GAME_BACK_TO_MAP = "GAME_BACK_TO_MAP";
        public static string BOUNDS_BOTTOM = "BottomBound";
        public static string BOUNDS_LEFT = "LeftBound";
        public static string BOUNDS_RIGHT = "RightBound";
        public static string PAN_BOUNDS = "PanBounds";
        /// <summary>
        /// Default turn length and the maximum shot power, as plain numbers with no unit attached
        /// here.
        /// </summary>
        public static float TURN_TIME_DURATON = 15f;
        public static float MAX_POWER = 60f;
    }
}
