/*
 * Holds key-to-text pairs parsed lazily from a CSV string. Rows end with %-%\n and the two columns
 * are split by %^%. Every lookup calls Serialize first, which parses only once until
 * SetSerializeCsv stores a new string and clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class StringTemplate
{
    public string key;
    public string text;
    protected static Dictionary<string, StringTemplate> msData = new Dictionary<string, StringTemplate>();
    protected static string sCSV = "";
    protected static bool sInitialized = false;
    public static void SetSerializeCsv(string csv)
    {
        sCSV = csv;
        sInitialized = false;
    }

    protected static void Serialize()
    {
        if (sInitialized) return;

        sInitialized = true;

        ConfigManager.Initialize();
        msData.Clear();
        string[] Rows = sCSV.Split(new string[] { "%-%\n" }, System.StringSplitOptions.None);

        for (int iRow = 0; iRow < Rows.Length; iRow++)
        {
            string[] Cols = Rows[iRow].Split(new string[] { "%^%" }, System.StringSplitOptions.None);

            StringTemplate info = new StringTemplate();

            info.key = Cols[0];
            info.text = Cols[1];

            // Dictionary.Add throws on a repeated key, and a row without the column separator
            // throws on Cols[1].
            msData.Add(info.key, info);
        }
    }

    public static List<StringTemplate> Lis(params System.Object[] keys)
    {
        Serialize();
        string indexkey = "";

        foreach(var key in keys) {
            indexkey += key.ToString() + ":";
        }

        var infos = new List<StringTemplate>();

        foreach(var info in msData) {
            // Appending a colon makes the match work on whole key parts. The key notify matches
            // notify and notify:nextday but not notifyday.
            if((info.Key.ToString() + ":").StartsWith(indexkey)) {
                infos.Add(info.Value);
            }
        }

        return infos;
    }

    public static Dictionary<string, StringTemplate> Dic()
    {
        Serialize();
        return msData;
    }

    public static StringTemplate Tem(params System.Object[] keys)
    {
        Serialize();
        // Parts are joined with colons, so notify and nextday look up notify:nextday, and a
        // missing key returns null.
        string indexkey = keys[0].ToString();

        if(keys.Length > 1) {
            for(int i = 1; i < keys.Length; i++) {
                indexkey += ":" + keys[i].ToString();
            }
        }

        StringTemplate template;

        if (msData.TryGetValue(indexkey.ToString(), out template))
        {
            return template;
        }
        
        return null;
    }
}
