/*
 * Thin wrapper over Unity PlayerPrefs that saves and loads string, int and float values by key. A
 * value must be loaded with the same type it was saved as.
 */
using UnityEngine;

namespace Tanq.Utils
{
    public static class Storage
    {
        public static void SaveValue(string key, string value)
        {
            PlayerPrefs.SetString(key, value);
        }
        
        public static void SaveValue(string key, int value)
        {
            PlayerPrefs.SetInt(key, value);
        }
        
        public static void SaveValue(string key, float value)
        {
            PlayerPrefs.SetFloat(key, value);
        }
        
        public static string LoadValue(string key)
        {
            // A missing key yields an empty string.
            return PlayerPrefs.GetString(key, string.Empty);
        }
        
        public static int LoadValueInt(string key)
        {
            // A missing key yields PlayerPrefs' default of 0, as it does for the float loader
            // below.
            return PlayerPrefs.GetInt(key);
        }
        
        public static float LoadValueFloat(string key)
        {
            return PlayerPrefs.GetFloat(key);
        }
    }
}
