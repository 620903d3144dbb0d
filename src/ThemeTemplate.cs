/*
 * Lazily parses a delimited text into a static cache of theme rows keyed by their first field.
 * SetSerializeCsv stores the text and marks the cache stale, and each lookup calls Serialize,
 * which rebuilds the dictionary once until new text is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ThemeTemplate
{
    public string key;
    public string BalloonPrefix;
    public int BalloonCount;

    protected static Dictionary<string, ThemeTemplate> msData = new Dictionary<string, ThemeTemplate>();

    protected static string sCSV = ""; 
	
    protected static bool sInitialized = false;

    public static void SetSerializeCsv(string csv){
        sCSV = csv;
        sInitialized = false;
    }

    protected static void Serialize()
    {
        if(sInitialized){
            return;
        }
        sInitialized = true;
        ConfigManager.Initialize();
        msData.Clear();

    	
        var datas = sCSV.Split(new string[] { "%-%\n" }, System.StringSplitOptions.None);
        foreach (var data in datas)
        {
    	    var values = data.Split(new string[] { "%^%" }, System.StringSplitOptions.None);
            var t = new ThemeTemplate();
            t.key=values[0];
            t.BalloonPrefix=values[1];
            // A non-numeric count leaves BalloonCount at 0.
            int.TryParse(values[2],out t.BalloonCount);
            // A duplicate key makes Add throw.
            msData.Add(t.key, t);
        }
    }

    public static List<ThemeTemplate> Lis(params object[] keys)
    {
        Serialize();
        string key = "";
        foreach(var k in keys)
        {
            key += k.ToString() + ":";
        }

        List<ThemeTemplate> list = new List<ThemeTemplate>();
        foreach(var kv in msData)
        {
            // The trailing colon keeps whole segments: keys ("a") match "a" and "a:b" but not
            // "ab"; no keys gives an empty prefix that matches every row.
            if((kv.Key.ToString() + ":").StartsWith(key))
            {
                list.Add(kv.Value);
            }
        }
        return list;
    }

    public static Dictionary<string,ThemeTemplate> Dic()
    {
        Serialize();
        // Returns the live cache itself, so changes by callers persist until the next rebuild.
        return msData;
    }

    public static ThemeTemplate Tem(params object[] keys)
    {
        Serialize();
        // Keys join with ":", so Tem("a", 2) looks up "a:2", returning null when absent.
        string key = keys[0].ToString();

        if (keys.Length > 1)
        {
            for (int i = 1; i < keys.Length; i++)
            {
                key +=":"+ keys[i].ToString();  
            }
        }

        ThemeTemplate m;
        if (msData.TryGetValue(key.ToString(), out m))
        {
            return m;
        }
        return null;
    }
}
