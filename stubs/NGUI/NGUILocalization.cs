// Stand-in for NGUI (Unity's UI package): Localization, the table of texts by language that NGUI reads from the
// "Localization" text asset, a CSV whose first row is "KEY,<language>,<language>…"; the chosen language is saved
// in PlayerPrefs "Language".
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
    static string[] mLanguages;
    static string mLanguage;
    static bool mLoaded;

    /// <summary>The languages of the loaded table; null when the game ships none.</summary>
    public static string[] knownLanguages
    {
        get { Load(); return mLanguages; }
    }

    /// <summary>The current language: the saved choice, else the table's first.</summary>
    public static string language
    {
        get
        {
            if (mLanguage == null)
            {
                Load();
                mLanguage = PlayerPrefs.GetString("Language", mLanguages != null && mLanguages.Length > 0 ? mLanguages[0] : "English");
            }
            return mLanguage;
        }
        set
        {
            if (mLanguage == value) return;
            mLanguage = value;
            PlayerPrefs.SetString("Language", value);
        }
    }

    static void Load()
    {
        if (mLoaded) return;
        mLoaded = true;
        TextAsset asset = Resources.Load<TextAsset>("Localization");
        if (asset == null || string.IsNullOrEmpty(asset.text)) return;
        string header = asset.text.Split('\n')[0].Trim('\r');
        List<string> languages = new List<string>(header.Split(','));
        if (languages.Count < 2) return;
        languages.RemoveAt(0);
        mLanguages = languages.ToArray();
    }
}
