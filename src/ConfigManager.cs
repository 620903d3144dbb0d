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
    private static bool sInitialized;

    private static string GetConfigText(string name)
    {
        TextAsset text = Resources.Load<TextAsset>(name);
        string result = text.text;
        Resources.UnloadAsset(text);
        return result;
    }

    public static void Reset()
    {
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
        string ss = Application.systemLanguage.ToString().ToLower();
        ss = ss.Contains("chinese") ? "chinese" : ss;

        if (onLanguageConvert != null)
        {
            ss = onLanguageConvert(ss);
        }

        BalloonTemplate.SetSerializeCsv(GetConfigText("BalloonTemplate"));
        BoxTemplate.SetSerializeCsv(GetConfigText("BoxTemplate"));
        BulletTemplate.SetSerializeCsv(GetConfigText("BulletTemplate"));
        CharacterTemplate.SetSerializeCsv(GetConfigText("CharacterTemplate"));
        GlobalTemplate.SetSerializeCsv(GetConfigText("GlobalTemplate"));
        LevelTemplate.SetSerializeCsv(GetConfigText("LevelTemplate"));
        MessageTemplate.SetSerializeCsv(GetConfigText("MessageTemplate"));
        SoundTemplate.SetSerializeCsv(GetConfigText("SoundTemplate"));

        if (ss == "chinese")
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
