/*
 * Caches named float settings from a text table, each row a key and one number, parsed lazily on
 * the first lookup after SetSerializeCsv.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class GlobalTemplate
{
	/// <summary>
	/// File
	/// </summary>
	public string key;
	/// <summary>
	/// value
	/// </summary>
	public float value;

	/// <summary>
	/// Shared by all callers. Dic hands out this same instance, so edits made through it change
	/// what later lookups see.
	/// </summary>
	protected static Dictionary<string, GlobalTemplate> msData = new Dictionary<string, GlobalTemplate>();
	protected static string sCSV = "";
	protected static bool sInitialized = false;
	
	public static void SetSerializeCsv(string csv)
    {
		sCSV = csv;
		sInitialized = false;
    }

	protected static void Serialize()
	{
		if (sInitialized)
		{
			return;
		}

		sInitialized = true;
		ConfigManager.Initialize();
		msData.Clear();
		string[] ss = sCSV.Split(new string[1] { "%-%\n" }, StringSplitOptions.None);
		for (int i = 0; i < ss.Length; i++)
		{
			string[] ss2 = ss[i].Split(new string[1] { "%^%" }, StringSplitOptions.None);
			GlobalTemplate item = new GlobalTemplate();
			item.key = ss2[0];
			// float.TryParse uses the current culture, so under a culture with a comma decimal
			// separator "0.5" fails. A failed parse leaves value at 0.
			float.TryParse(ss2[1], out item.value);
			msData.Add(item.key, item);
		}
	}

	public static List<GlobalTemplate> Lis(params System.Object[] keys)
	{
		Serialize();
		string prefix = "";
		foreach (System.Object v in keys)
		{
			prefix += v.ToString() + ":";
		}
		List<GlobalTemplate> list = new List<GlobalTemplate>();
		foreach (KeyValuePair<string, GlobalTemplate> pair in msData)
		{
			if ((pair.Key.ToString() + ":").StartsWith(prefix))
			{
				list.Add(pair.Value);
			}
		}
		return list;
	}

	public static Dictionary<string, GlobalTemplate> Dic()
	{
		Serialize();
		return msData;
	}

	public static GlobalTemplate Tem(params System.Object[] keys)
	{
		Serialize();
		GlobalTemplate result;
		// Tem("a", 2) joins to "a:2"; an absent key returns null.
		string key = keys[0].ToString();
		if (keys.Length > 1)
		{
			for (int i = 1; i < keys.Length; i++)
			{
				key = key + ":" + keys[i].ToString();
			}
		}
		return msData.TryGetValue(key.ToString(), out result) ? result : null;
	}

}
