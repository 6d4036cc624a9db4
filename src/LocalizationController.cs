using System.Collections.Generic;
using System.IO;
using Tanq.Utils;
using UnityEngine;

/// <summary>
/// Loads the texts of the language stored under GAME_LANG (English when unset) from
/// StreamingAssets/localization_LANG.json and hands them out by key.
/// </summary>
public class LocalizationController : MonoBehaviour
{
    public static LocalizationController Instance;

    private Dictionary<string, string> localizedText = new Dictionary<string, string>();

    void Awake()
    {
        Instance = this;
        var lang = Storage.LoadValue(Constants.PREFS_LANG);
        LoadLocalizedText("localization_" + (lang == string.Empty ? "en" : lang) + ".json");
    }

    public void LoadLocalizedText(string fileName)
    {
        var filePath = Path.Combine(Application.streamingAssetsPath, fileName);
        if (!File.Exists(filePath))
        {
            Debug.Log("Cannot find file " + filePath);
            return;
        }

        var data = JsonUtility.FromJson<LocalizationData>(File.ReadAllText(filePath));
        foreach (var item in data.items)
        {
            localizedText[item.key] = item.value;
        }
    }

    /// <summary>
    /// A key with no text comes back as it is.
    /// </summary>
    public string GetLocalizedValue(string key)
    {
        return localizedText.TryGetValue(key, out var value) ? value : key;
    }
}
