/*
 * Loads the raw text of every config table from Resources and hands it to each template class,
 * which parses it on first use. The language check only chooses between the Chinese and the
 * default string tables.
 */
using System;
using UnityEngine;

public class ConfigManager
{
    /// <summary>
    /// 语言转换
    /// chinese，symplifiedchinese，in
    /// </summary>
    public static Func<string, string> onLanguageConvert;
    private ConfigManager() { }
    /// <summary>
    /// Set before any table is loaded, so a load that throws is not retried until Reset.
    /// </summary>
    private static bool sInitialized;

    private static string GetConfigText(string name)
    {
        // Unity's Resources.Load returns null for a missing asset, so reading text then throws.
        TextAsset text = Resources.Load<TextAsset>(name);
        string result = text.text;
        Resources.UnloadAsset(text);
        return result;
    }

    public static void Reset()
    {
        // Forces every table to be reloaded, and each table then reparses on its next lookup.
        sInitialized = false;
        Initialize();
    }
    
    public static void Initialize()
    {
        if (sInitialized)
        {
            return;
        }

        sInitialized = true;
        string language = Application.systemLanguage.ToString().ToLower();
        // Folds Unity's Chinese, ChineseSimplified and ChineseTraditional into "chinese" before
        // the optional callback may replace the value.
        language = language.Contains("chinese") ? "chinese" : language;

        if (onLanguageConvert != null)
        {
            language = onLanguageConvert(language);
        }

        BalloonTemplate.SetSerializeCsv(GetConfigText("BalloonTemplate"));
        BoxTemplate.SetSerializeCsv(GetConfigText("BoxTemplate"));
        BulletTemplate.SetSerializeCsv(GetConfigText("BulletTemplate"));
        CharacterTemplate.SetSerializeCsv(GetConfigText("CharacterTemplate"));
        GlobalTemplate.SetSerializeCsv(GetConfigText("GlobalTemplate"));
        LevelTemplate.SetSerializeCsv(GetConfigText("LevelTemplate"));
        MessageTemplate.SetSerializeCsv(GetConfigText("MessageTemplate"));
        SoundTemplate.SetSerializeCsv(GetConfigText("SoundTemplate"));

        if (language == "chinese")
        {
            StringTemplate.SetSerializeCsv(GetConfigText("StringTemplate_Chinese"));
        }
        else
        {
            StringTemplate.SetSerializeCsv(GetConfigText("StringTemplate"));
        }

        ThemeTemplate.SetSerializeCsv(GetConfigText("ThemeTemplate"));
    }
}
